/*
 * Starts acquisition, transmission or alarm sending on the logger. The command text is chosen from
 * an Util_LH.EType_Data value before the base class is built. The type is kept so that a failure
 * message can say which request failed.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using System;
using System.Windows.Forms;

namespace IHM_capteurs.DataLogger.Command
{
    /// <summary>
    /// Commande start acquisition, ou start transmission, ou start alarms.
    /// </summary>
    public class Command_Start : CommandDataLogger
    {
        private const string CMD_START_ACQUISITION = "start-acquisition";
        private const string CMD_START_TRANSMISSION = "start-transmission";
        private const string CMD_START_ALARMS = "start-alarms";

        private readonly Util_LH.EType_Data m_eType_Data;

        /// <summary>
        /// Static because it is called in the base constructor call. Mesures gives
        /// "start-acquisition", Journal_Transmissions gives "start-transmission", Alarmes gives
        /// "start-alarms", and any other type gives an empty command.
        /// </summary>
        private static string _sGetCmdString(Util_LH.EType_Data eType)
        {
            switch (eType)
            {
                case Util_LH.EType_Data.Mesures:
                    return CMD_START_ACQUISITION;
                case Util_LH.EType_Data.Journal_Transmissions:
                    return CMD_START_TRANSMISSION;
                case Util_LH.EType_Data.Alarmes:
                    return CMD_START_ALARMS;
            }
            return "";
        }

        public Command_Start(UserControl parentControl, CAppliDataLogger appliMultiC, Util_LH.EType_Data eType_Data)
        : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD, _sGetCmdString(eType_Data), true)
        {
            m_eType_Data = eType_Data;
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            string sMsg;
            switch (m_eType_Data)
            {
                case Util_LH.EType_Data.Mesures:
                    sMsg = L._T_("La demande d'envoi de mesure a échoué !");
                    break;

                case Util_LH.EType_Data.Journal_Transmissions:
                    sMsg = L._T_("La demande d'envoi de transmission a échoué !");
                    break;

                case Util_LH.EType_Data.Alarmes:
                    sMsg = L._T_("La demande d'envoi des alarmes a échoué !");
                    break;

                // For any other type, such as Fichier_Tous, the failure is only logged and no
                // message box is shown.
                default:
                    Util_log.LogDebugMessage("ERREUR commande '" + m_eType_Data +"' inconnue : " + sResult, ELog_Level.Log_Error);
                    return;
            }
            // The decoded error is appended under the type-specific message; the raw reply and any
            // exception go only to the log.
            sMsg += "\n" + GetCommandError(sResult);
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sMsg, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage("ERREUR : " + sMsg + "\n" + sResult + ((ex!=null) ? ex.ToString() : ""), ELog_Level.Log_Error);
        }
    }
}
