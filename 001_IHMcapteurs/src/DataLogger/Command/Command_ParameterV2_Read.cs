/*
 * Reads the logger's stored parameters by sending the empty element "<LH/>" on the parameter
 * channel. The XML reply is parsed into a CDataLoggerParametersV2Bean against
 * "LH/parametres_v2.xsd". The reply end marker is taken from Command_Parameter_Write_Single, so
 * this read recognises the same terminator as that write command.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.DataLogger.Bean.ParametersV2;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using System;
using System.Windows.Forms;

namespace IHM_capteurs.DataLogger.Command
{
    /// <summary>
    /// Recupere les préférences stockées en mémoire de l'enregistreur.
    /// </summary>
    public class Command_ParameterV2_Read : Command_Parse_XML<CDataLoggerParametersV2Bean>
    {
        private static readonly string CMD_PARAMETRAGE_XML_READ = "<LH/>";
        public static readonly string CMD_PARAM_END_RET = Command_Parameter_Write_Single.CMD_PARAMETRAGE_END_RET;

        public Command_ParameterV2_Read(UserControl parentControl, CAppliDataLogger appliMultiC)
        : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_PARAM, "LH/parametres_v2.xsd", CMD_PARAMETRAGE_XML_READ, true)
        {
        }

        /// <summary>
        /// Acceptance rests only on Xml_BufferToBean; base.CheckReturn is not called.
        /// </summary>
        protected override ECommandError CheckReturn(string sRet)
        {
            return Xml_BufferToBean(sRet); ;
        }

        protected override string GetEndCommandString_Ok()
        {
            return CMD_PARAM_END_RET;
        }

        /// <summary>
        /// The user sees the decoded error, while the raw reply and any exception are logged.
        /// </summary>
        protected override void DisplayError(string sResult, Exception ex)
        {
            string sError = string.Format(L._T_("Impossible de lire le paramètrage !\n{0}"), GetCommandError(sResult));
            Util_forms.Invoke_ShowMessageBox(m_parentControl, sError, L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage("ERREUR : " + sError + "\n" + sResult + ((ex!=null) ? ex.ToString() : ""), ELog_Level.Log_Error);
        }
    }
}
