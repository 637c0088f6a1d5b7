/*
 * Reads the data logger's current measures. It sends "measure-current" on the command channel,
 * validates the reply against "LH/FLUX_MESURES.xsd" and deserializes it into a
 * CDataLoggerMeasuresBean through the Command_Parse_XML helpers. A failure shows a message box.
 */
using System;
using System.Windows.Forms;
using IHM_capteurs.Appli;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger.Command
{
    public class Command_Measure_Current_Read : Command_Parse_XML<CDataLoggerMeasuresBean>
    {
        /// <summary>
        /// Demande des mesures courantes
        /// </summary>
        private const string CMD_MEASURE_CURRENT = "measure-current";
        /// <summary>
        /// Fin de retour de la demande des mesures courantes
        /// </summary>
        public const string CMD_END_RET = "</flux_mesures>\n";

        public Command_Measure_Current_Read(UserControl parentControl, CAppliDataLogger appliMultiC)
            : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD, "LH/FLUX_MESURES.xsd", CMD_MEASURE_CURRENT, false)
        {
        }


        protected override ECommandError CheckReturn(string sRet)
        {
            return Xml_BufferToBean(sRet);
        }

        protected override string GetEndCommandString_Ok()
        {
            return CMD_END_RET;
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            // GetCommandError turns the reply into the detail line; the full reply and any
            // exception go only to the log.
            string sMsg = string.Format(L._T_("Impossible de lire les mesures courantes !\n{0}"), GetCommandError(sResult));
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sMsg, L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage("ERREUR : " + sMsg + "\n" + sResult + (ex != null ? ex.ToString() : ""), ELog_Level.Log_Error);
        }
    }
}
