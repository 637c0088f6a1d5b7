/*
 * Reads the data logger's current parameters. It sends the empty element "<LH/>" on the parameter
 * channel, validates the reply against "LH/parametres.xsd" and deserializes it into a
 * CDataLoggerParametersBean. Errors appear in a message box and are logged together with the raw
 * reply.
 */
using System;
using System.Windows.Forms;
using IHM_capteurs.Appli;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.DataLogger.Bean.Parameters;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger.Command
{
    public class Command_Parameter_Read : Command_Parse_XML<CDataLoggerParametersBean>
    {
        /// <summary>
        /// Demande du paramètrage actuel
        /// </summary>
        private static readonly string CMD_PARAMETRAGE_XML_READ = "<LH/>";
        /// <summary>
        /// Fin de Retour de la demande du paramètrage actuel
        /// </summary>
        public static readonly string CMD_PARAM_END_RET = Command_Parameter_Write_Single.CMD_PARAMETRAGE_END_RET;

        public Command_Parameter_Read(UserControl parentControl, CAppliDataLogger appliMultiC)
            : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_PARAM, "LH/parametres.xsd", CMD_PARAMETRAGE_XML_READ, true)
        {
        }


        /****************************************************************************************************/
        protected override ECommandError CheckReturn(string sRet)
        {
            // Returns the validation code first; parse warnings or errors are reported only for a
            // reply that passed the schema.
            return Xml_BufferToBean(sRet);
        }

        protected override string GetEndCommandString_Ok()
        {
            return CMD_PARAM_END_RET;
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            string sMsg = string.Format(L._T_("Impossible de lire le paramètrage !\n{0}"), GetCommandError(sResult));
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sMsg, L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage("ERREUR : " + sMsg + "\n" + sResult + (ex != null ? ex.ToString() : ""), ELog_Level.Log_Error);
        }
    }
}
