/*
 * Writes a whole parameter set. The caller's bean is serialized to XML as the command text and
 * sent on the parameter channel. The reply is validated and deserialized back into the same field,
 * replacing the bean that was sent. Success shows an information box; failure reuses the shared
 * error display of Command_Parameter_Write_Single.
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
    public class Command_Parameter_Write_Set : Command_Parse_XML<CDataLoggerParametersBean>
    {
        /// <summary>
        /// Paramètrage de DataLogger
        /// </summary>
        /// <param name="parentControl"></param>
        /// <param name="appliMultiC"></param>
        /// <param name="dataLoggerParametersBean"></param>
        public Command_Parameter_Write_Set(UserControl parentControl, CAppliDataLogger appliMultiC, CDataLoggerParametersBean dataLoggerParametersBean)
            : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_PARAM, "LH/parametres.xsd", Command_Parameter_Write_Single.CMD_PARAMETRAGE_XML_WRITE_START, false)
        {
            m_DataLoggerBean = dataLoggerParametersBean;
        }


        /****************************************************************************************************/
        protected override string GetCommand()
        {
            // Serialization must come first, because Xml_CheckError reads the errors it records.
            // Any recorded error, or a null or empty result, gives an empty command, and the check
            // also clears those errors.
            string sCmd = Xml_BeanToBuffer();
            if (!Xml_CheckError(false) || string.IsNullOrEmpty(sCmd))
            {
                return "";
            }

            return sCmd;
        }

        protected override ECommandError CheckReturn(string sRet)
        {
            // cf aussi Command_Parameter_Read#CheckReturn
            return Xml_BufferToBean(sRet);
        }

        protected override string GetEndCommandString_Ok()
        {
            return Command_Parameter_Write_Single.CMD_PARAMETRAGE_END_RET;
        }

        protected override void DisplayOk()
        {
            Util_forms.Invoke_ShowMessageBox(m_parentControl, CParaErrModIHM.GetErrorName(-65499, null, null), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            // base.GetCommand() bypasses the override above, so the error box does not name the
            // serialized XML.
            Command_Parameter_Write_Single.SDisplayError(m_parentControl, base.GetCommand(), sResult, ex);
        }
    }
}
