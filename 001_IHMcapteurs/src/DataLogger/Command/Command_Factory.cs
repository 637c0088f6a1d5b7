/*
 * Sends "set-default-parameter" on the command channel so the data logger loads its factory
 * configuration, then tells the user whether it worked. The base class runs the exchange; this
 * class supplies only the command text, a failure box with the decoded error and a confirmation
 * box on success.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using System;
using System.Windows.Forms;

namespace IHM_capteurs.DataLogger.Command
{
    /// <summary>
    /// Commande OF
    /// </summary>
    public class Command_Factory : CommandDataLogger
    {
        private const string CMD_DEFAULT_PARAMETERS = "set-default-parameter";

        public Command_Factory(UserControl parentControl, CAppliDataLogger appliMultiC)
        : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD, CMD_DEFAULT_PARAMETERS, true)
        {
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            // The decoded error from GetCommandError follows the fixed message; the raw reply and
            // any exception go only to the log.
            string sError = string.Format(L._T_("Echec écriture de la configuration usine !\n{0}"), GetCommandError(sResult));
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sError, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage("ERREUR : " + sError + "\n" + sResult + ((ex!=null) ? ex.ToString() : ""), ELog_Level.Log_Error);
        }

        protected override void DisplayOk()
        {
            Util_forms.Invoke_ShowMessageBox(m_parentControl, L._T_("Chargement de la configuration usine effectué"),
            L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
