/*
 * Reads the data logger's identity with the "info" command: model, versions, serial number, names
 * and codes, plus modem and SFP details. CheckReturn splits the reply into key/value pairs and
 * copies each known key into its own string field, and the getters then expose those fields. The
 * fields are cleared before each parse and again if parsing throws. A caller therefore reads
 * either the values of the last accepted reply or empty strings.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using System;
using System.Windows.Forms;

namespace IHM_capteurs.DataLogger.Command
{
    /// <summary>
    /// Commande info
    /// </summary>
    class Command_Info : CommandDataLogger
    {
        private const string CMD_INFO = "info";

        private const int NB_PARAM_INFO = 16; // 16 parametres.
        private const int NB_ARG_INFO = (NB_PARAM_INFO * 2); // " param =" +"valeur"

        // Variable d'état de l'enregistreur
        private string m_sLH_Model = "";
        /// <summary>
        /// Every field holds "" until a reply with the exact piece count is parsed; a key absent
        /// from that reply leaves its field empty.
        /// </summary>
        private string m_sLH_Soft_version = "";
        private string m_sLH_Hard_version = "";
        private string m_sLH_Serial_number = "";
        private string m_sLH_Fab_date = "";
        private string m_sLH_Name = "";
        private string m_sLH_Hydro_code = "";
        private string m_sLH_Client_code = "";

        private string m_sModem_Fabricant = "";
        private string m_sModem_Modele = "";
        private string m_sModem_IMEI = "";
        private string m_sModem_firmware = "";

        private string m_sSfp_model 	= "";
        private string m_sSfp_version 	= "";
        private string m_sSfp_serial	= "";

        public Command_Info(UserControl parentControl, CAppliDataLogger appliMultiC)
        : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD, CMD_INFO, true)
        {
        }

        /// <summary>
        /// Clears all fifteen fields. It is called on entry to CheckReturn so nothing survives from
        /// an earlier run, and from the catch so a half-read reply is not exposed.
        /// </summary>
        private void _reset()
        {
            m_sLH_Model = 	m_sLH_Soft_version = 	m_sLH_Hard_version = 	m_sLH_Serial_number = "";
            m_sLH_Fab_date = m_sLH_Name =	m_sLH_Hydro_code = "";
            m_sLH_Client_code = "";
            m_sModem_Fabricant = 	m_sModem_Modele = 	m_sModem_IMEI = 	m_sModem_firmware = "";
            m_sSfp_model 	= 	m_sSfp_version 	= 	m_sSfp_serial	= "";
        }

        /// <summary>
        /// The reply is not passed to base.CheckReturn; it is judged only by its split count and by
        /// the parse below.
        /// </summary>
        protected override ECommandError CheckReturn(string sRet)
        {
            _reset();
            try
            {
                char[] delimit = new[] { '=', '\n' };
                // Splitting on both '=' and '\n' flattens the reply into alternating keys and
                // values. "model=A\nname=B" gives 4 pieces, and a trailing '\n' adds one empty
                // piece that counts toward the total.
                string[] sInfos = sRet.Split(delimit);
                ///////////////////////////////////////////////////
                // Check ok
                if (sInfos.Length != NB_ARG_INFO)
                {
                    // Length / 2 is integer division, so a reply of 31 pieces is logged as 15
                    // parameters read.
                    Util_log.LogDebugMessage("ERREUR 'info' nombre parametres lus=" + sInfos.Length / 2 + ", au lieu de " + NB_PARAM_INFO, ELog_Level.Log_Error);
                    // A wrong count is returned as a logger error rather than a bad response, and
                    // the fields stay empty from the reset above.
                    return ECommandError.Cmd_Error_LH;
                }
                // on parcourt chaque element de la liste des parametres envoyés par l'enregistreur
                for (int i = 0; i < NB_ARG_INFO; i++)
                {
                    // test le mot clé, lit la valeur
                    string sOperateur = sInfos[i];
                    // Keys are matched case-insensitively, and a matching key consumes its value
                    // with ++i so the loop steps on to the next key. An unrecognised key consumes
                    // only its own slot, so its value is then tested as a key. A repeated key
                    // keeps its last value. If the final piece (index 31) matches a key, ++i
                    // reaches 32 and the read throws, which the catch turns into Cmd_Bad_Response.
                    if (sOperateur.Equals("model", StringComparison.OrdinalIgnoreCase))
                    { m_sLH_Model = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("soft_version", StringComparison.OrdinalIgnoreCase))
                    { m_sLH_Soft_version = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("hard_version", StringComparison.OrdinalIgnoreCase))
                    { m_sLH_Hard_version = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("serial_number", StringComparison.OrdinalIgnoreCase))
                    { m_sLH_Serial_number = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("fab_date", StringComparison.OrdinalIgnoreCase))
                    { m_sLH_Fab_date = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("name", StringComparison.OrdinalIgnoreCase))
                    { m_sLH_Name = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("hydro_code", StringComparison.OrdinalIgnoreCase))
                    { m_sLH_Hydro_code = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("client_code", StringComparison.OrdinalIgnoreCase))
                    { m_sLH_Client_code = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("modem_manufacturer", StringComparison.OrdinalIgnoreCase))
                    { m_sModem_Fabricant = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("modem_model", StringComparison.OrdinalIgnoreCase))
                    { m_sModem_Modele = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("modem_firmware", StringComparison.OrdinalIgnoreCase))
                    { m_sModem_firmware = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("IMEI", StringComparison.OrdinalIgnoreCase))
                    { m_sModem_IMEI = sInfos[++i]; }
                    else
                    if(sOperateur.Equals("sfp_model", StringComparison.OrdinalIgnoreCase))
                    { m_sSfp_model = sInfos[++i]; }
                    else
                    if(sOperateur.Equals("sfp_version", StringComparison.OrdinalIgnoreCase))
                    { m_sSfp_version = sInfos[++i]; }
                    else
                    if (sOperateur.Equals("sfp_serial", StringComparison.OrdinalIgnoreCase))
                    { m_sSfp_serial = sInfos[++i]; }
                }
                // Known keys missing from the reply do not make the command fail; their fields
                // simply stay empty.
                return ECommandError.Cmd_Ok;
            }
            catch (Exception ex)
            {
                Util_log.LogDebugMessage("ERREUR lecture parametres LH !\n" + ex.ToString(), ELog_Level.Log_Error);
                _reset();
                // Also covers a null reply and an index run past the end of the pieces.
                return ECommandError.Cmd_Bad_Response;
            }
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            string sError = string.Format(L._T_("Impossible de lire les informations de l'enregistreur!\n{0}"), GetCommandError(sResult));
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sError, L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage("ERREUR : " + sError + "\n" + sResult + ((ex!=null) ? ex.ToString() : ""), ELog_Level.Log_Error);
        }

        /// <summary>
        /// The getters return the values of the last accepted reply, or "" before any CheckReturn
        /// and after a failed one.
        /// </summary>
        public string GetLH_Model()
        {
            return m_sLH_Model;
        }

        public string GetLH_Soft_version()
        {
            return m_sLH_Soft_version;
        }

        public string GetLH_Hard_version()
        {
            return m_sLH_Hard_version;
        }

        public string GetLH_Serial_number()
        {
            return m_sLH_Serial_number;
        }

        public string GetLH_Fab_date()
        {
            return m_sLH_Fab_date;
        }

        public string GetLH_Name()
        {
            return m_sLH_Name;
        }

        public string GetLH_Hydro_code()
        {
            return m_sLH_Hydro_code;
        }

        public string GetLH_Client_code()
        {
            return m_sLH_Client_code;
        }

        public string GetSfp_model()
        {
            return m_sSfp_model;
        }

        public string GetSfp_version()
        {
            return m_sSfp_version;
        }

        public string GetSfp_serial()
        {
            return m_sSfp_serial;
        }

        public string GetModem_Fabricant()
        {
            return m_sModem_Fabricant;
        }

        public string GetModem_Model()
        {
            return m_sModem_Modele;
        }

        public string GetModem_firmware()
        {
            return m_sModem_firmware;
        }

        public string GetModem_IMEI()
        {
            return m_sModem_IMEI;
        }
    }
}
