/*
 * Starts the logger's operator search with "start-operator-search" on the command channel and
 * tells the user the outcome. A failure may come from the exchange or from an EOperator_Codes
 * value passed to the public overload. Either way it shows one fixed message and logs the details.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using System;
using System.Windows.Forms;

namespace IHM_capteurs.DataLogger.Command
{
    public class Command_Search_Operators : CommandDataLogger
    {
        private const string CMD_OPERATORS_SEARCH = "start-operator-search";

        public Command_Search_Operators(UserControl parentControl, CAppliDataLogger appliMultiC)
        : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD, CMD_OPERATORS_SEARCH, true)
        {
        }

        protected override void DisplayOk()
        {
            Util_forms.Invoke_ShowMessageBox(m_parentControl,
                L._T_("Lancement de la recherche des opérateurs effectuée"),
                L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            // The same fixed text is shown whatever the cause, with an Information icon; the
            // decoded error and the raw reply reach only the log.
            string sError = L._T_("La recherche des opérateurs a échoué.\nVeuillez réessayer ultérieurement.");
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sError, L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            Util_log.LogDebugMessage("ERREUR : " + sError + "\n" + GetCommandError(sResult) + "\n" + sResult + "\n" + ((ex != null) ? ex.ToString() : ""), ELog_Level.Log_Error);
        }

        public void DisplayError(EOperator_Codes eOperator_Codes)
        {
            // Turns the code into text and passes it where a raw reply would go, with no
            // exception.
            DisplayError(GetOperator_Code_StringMessage(eOperator_Codes), null);
        }

        private string GetOperator_Code_StringMessage(EOperator_Codes eOperator_Codes)
        {
            // Only erreur_search_in_progress has a text; any other code adds nothing.
            switch (eOperator_Codes)
            {
                case EOperator_Codes.erreur_search_in_progress:
                    return L._T_("\n(Recherche déjà en cours)");
            }
            return "";
        }
    }
}
