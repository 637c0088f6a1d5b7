/*
 * Builds a data-logger command that erases one kind of stored data, chosen by an
 * Util_LH.EType_Data value, and reports a failure to the user. The type is turned into command
 * text before the base class is built. It is also kept, so that the error message can name the
 * data concerned.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using System;
using System.Windows.Forms;

namespace IHM_capteurs.DataLogger.Command
{
    /// <summary>
    /// Commande Effac mesures
    /// </summary>
    public class Command_Clean : CommandDataLogger
    {
        private const string CMD_CLEAN_MEASURES = "clean-measures";
        private const string CMD_CLEAN_LOGS = "clean-log";
        private const string CMD_CLEAN_FILES = "clean-files";
        private readonly Util_LH.EType_Data m_eType_Data;

        /// <summary>
        /// Static because it runs inside the base constructor call, before any instance field
        /// exists. Mesures gives "clean-measures", Journal_Transmissions gives "clean-log",
        /// Fichier_Tous gives "clean-files", and any other type gives an empty command.
        /// </summary>
        private static string _getCmdString(Util_LH.EType_Data eType)
        {
            switch(eType)
            {
                case Util_LH.EType_Data.Mesures:
                    return CMD_CLEAN_MEASURES;
                case Util_LH.EType_Data.Journal_Transmissions:
                    return CMD_CLEAN_LOGS;
                case Util_LH.EType_Data.Fichier_Tous:
                    return CMD_CLEAN_FILES;

            }
            return "";
        }

        public Command_Clean(UserControl parentControl, CAppliDataLogger appliMultiC, Util_LH.EType_Data eType_Data)
        : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD, _getCmdString(eType_Data), true)
        {
            m_eType_Data = eType_Data;
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            // Names the data type through Util_LH.SGetTypeFichier_string and appends the decoded
            // command error; the raw reply and any exception go only to the log.
            string sError = string.Format(L._T_("Echec effacement du fichier {0} !\n{1}"), Util_LH.SGetTypeFichier_string(m_eType_Data), GetCommandError(sResult));
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sError, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage("ERREUR : " + sError + "\n" + sResult + ((ex != null) ? ex.ToString() : ""), ELog_Level.Log_Error);
        }
    }
}
