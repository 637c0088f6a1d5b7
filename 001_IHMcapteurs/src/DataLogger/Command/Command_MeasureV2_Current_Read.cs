/*
 * Requests the logger's current measures with "measure-current" and turns the XML reply into a
 * CDataLoggerMeasuresBean, checked against "LH/FLUX_MESURES.xsd". The reply is treated as complete
 * at the closing flux_mesures tag, and the whole buffer goes straight to the XML parser.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using System;
using System.Windows.Forms;

namespace IHM_capteurs.DataLogger.Command
{
    /// <summary>
    /// Recupere les mesures courantes enregistrées.
    /// </summary>
    public class Command_MeasureV2_Current_Read : Command_Parse_XML<CDataLoggerMeasuresBean>
    {
        // Lecture mesures courantes.
        private const string CMD_MEASURE_CURRENT = "measure-current";
        // Retour de task : fin commande.
        public const string CMD_END_RET = "</flux_mesures>\n";

        public Command_MeasureV2_Current_Read(UserControl parentControl, CAppliDataLogger appliMultiC)
        : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD,
        "LH/FLUX_MESURES.xsd", CMD_MEASURE_CURRENT, false)
        {
        }


        /// <summary>
        /// Skips base.CheckReturn, so acceptance depends only on the result of Xml_BufferToBean.
        /// </summary>
        protected override ECommandError CheckReturn(string sRet)
        {
            return Xml_BufferToBean(sRet);
        }

        /// <summary>
        /// Replaces the base class's end marker, because this reply ends with the measure stream's
        /// closing tag followed by a newline.
        /// </summary>
        protected override string GetEndCommandString_Ok()
        {
            return CMD_END_RET;
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            string sError = string.Format(L._T_("Impossible de lire les mesures courantes !\n{0}"), GetCommandError(sResult));
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sError, L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage("ERREUR : " + sError + "\n" + sResult + ((ex!=null) ? ex.ToString() : ""), ELog_Level.Log_Error);
        }
    }
}
