/*
 * Reads or sets the data logger's clock with the "date" command on the command channel. The shared
 * base keeps a local time in m_LH_DateTime_Local. The write subclass fills that field from its
 * constructor and sends it as UTC. The inherited CheckReturn runs for both subclasses and parses
 * the date in the reply back into the same field. The subclasses differ only in how the command is
 * built and in their error text.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using System;
using System.Windows.Forms;

namespace IHM_capteurs.DataLogger.Command
{
    /// <summary>
    /// Commande 'date' lecture ou ecriture
    /// </summary>
    abstract class Command_Date : CommandDataLogger
    {
        private static readonly string CMD_DATE_TIME = "date";
        protected DateTime m_LH_DateTime_Local;

        protected Command_Date(UserControl parentControl, CAppliDataLogger appliMultiC)
        : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD, CMD_DATE_TIME, true)
        {
        }

        /// <summary>
        /// Strips the 5-character "date=" prefix, then cuts the end-of-command marker (nb
        /// characters) plus one more character off the end. For a remainder of 15 + nb + 1
        /// characters, exactly the 15-character stamp is kept. The value, named as UTC, is
        /// converted with ToLocalTime. Any exception, such as a reply too short for the substrings
        /// or an unparsable stamp, gives false and DateTime.MinValue.
        /// </summary>
        protected bool ParseDate_DataLogger(string sRetDateTime_Utc, out DateTime dtLocal)
        {
            try
            {
                // Parse string sRet = "date=20180101_123558\n"
                string sRetourDate = sRetDateTime_Utc.Substring(5); // "20180101_123558\n"
                int nb = GetEndCommandString_Ok().Length;
                int LengthEnd = sRetourDate.Length - nb - 1;
                sRetourDate = sRetourDate.Substring(0, LengthEnd);
                // 20161103_095622
                dtLocal = Util_mesures.String_To_DateTime_YYYYMMDD_HHmmss(sRetourDate).ToLocalTime();
                return true;
            }
            catch (Exception ex)
            {
                Util_log.LogDebugMessage("ParseDate_DataLogger ex = " + ex, ELog_Level.Log_Error);
                dtLocal = DateTime.MinValue;
                return false;
            }
        }

        /// <summary>
        /// Runs the base check first and parses only a reply it accepts; a parse failure becomes
        /// Cmd_Bad_Response, so the write command's reply must also carry a date.
        /// </summary>
        protected override ECommandError CheckReturn(string sRet)
        {
            m_eCommandError = base.CheckReturn(sRet);
            if (m_eCommandError != ECommandError.Cmd_Ok)
                return m_eCommandError;
            //  Ordre Cmd_Ok(Cmd_Erreur) vérifié.
            // On traite le retour:
            bool bOk = ParseDate_DataLogger(sRet, out m_LH_DateTime_Local);
            return (bOk == false) ?
            ECommandError.Cmd_Bad_Response : ECommandError.Cmd_Ok;
        }

        public DateTime GetLH_DateTime_Local()
        {
            return m_LH_DateTime_Local;
        }
    }

    /// <summary>
    /// Commande de lecture date dans l'enregistreur.
    /// </summary>
    class Command_Date_Read : Command_Date
    {
        public Command_Date_Read(UserControl parentControl, CAppliDataLogger appliMultiC)
        : base(parentControl, appliMultiC)
        {
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            string sError = string.Format(L._T_("Impossible de lire l'heure de l'enregistreur !\n{0}"), GetCommandError(sResult));
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sError, L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage("ERREUR : " + sError + "\n" + sResult + ((ex!=null) ? ex.ToString() : ""), ELog_Level.Log_Error);
        }
    }

    /// <summary>
    /// Commande d'écriture date dans l'enregistreur.
    /// </summary>
    class Command_Date_Write : Command_Date
    {
        public Command_Date_Write(UserControl parentControl, CAppliDataLogger appliMultiC, DateTime dt)
        : base(parentControl, appliMultiC)
        {
            // Stored in the shared field so GetCommand can send it; a reply accepted by
            // CheckReturn later overwrites it with the date the logger returns.
            m_LH_DateTime_Local = dt;
        }

        /// <summary>
        /// Sends "date " followed by the time converted to UTC, in the YYYYMMDD_HHmmss form that
        /// the read side parses; an exception during conversion or formatting gives an empty
        /// command.
        /// </summary>
        protected override string GetCommand()
        {
            try
            {
                string sDateTimeUtc = Util_mesures.DateTime_To_string_YYYYMMDD_HHmmss(m_LH_DateTime_Local.ToUniversalTime());
                return m_sCommand + " " + sDateTimeUtc;
            }
            catch (Exception)
            {
                return "";
            }
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            string sError = string.Format(L._T_("Impossible de mettre à l'heure l'enregistreur !\n{0}"), GetCommandError(sResult));
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sError, L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage("ERREUR : " + sError + "\n" + sResult + ((ex!=null) ? ex.ToString() : ""), ELog_Level.Log_Error);
        }
    }
}
