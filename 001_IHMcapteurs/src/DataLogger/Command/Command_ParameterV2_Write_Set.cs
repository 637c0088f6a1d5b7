/*
 * Writes a whole CDataLoggerParametersV2Bean to the logger. The bean given to the constructor is
 * serialised to XML and sent on the parameter channel, and the reply is parsed back through the
 * same schema. Success shows a message looked up in CParaErrModIHM, and failure goes through
 * Command_Parameter_Write_Single.SDisplayError.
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
    /// Ecriture set parametres connu dans la memoire de l'enregistreur.
    /// </summary>
    public class Command_ParameterV2_Write_Set : Command_Parse_XML<CDataLoggerParametersV2Bean>
    {
        public Command_ParameterV2_Write_Set(UserControl parentControl, CAppliDataLogger appliMultiC, CDataLoggerParametersV2Bean dataLoggerParametersBean)
    : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_PARAM, "LH/parametres_v2.xsd", Command_Parameter_Write_Single.CMD_PARAMETRAGE_XML_WRITE_START, false)
        {
            m_DataLoggerBean = dataLoggerParametersBean;
        }

        protected override string GetCommand()
        {
            // Serialises when the command is requested. The XML is sent only if
            // Xml_CheckError(false) reports no error and the text is not empty; otherwise an empty
            // command is returned.
            string sXml = Xml_BeanToBuffer();
            if (Xml_CheckError(false) && !string.IsNullOrEmpty(sXml))
                return sXml;
            return "";
        }

        protected override ECommandError CheckReturn(string sRet)
        {
            return Xml_BufferToBean(sRet);
        }

        protected override string GetEndCommandString_Ok()
        {
            return Command_Parameter_Write_Single.CMD_PARAMETRAGE_END_RET;
        }

        protected override void DisplayOk()
        {
            Util_forms.Invoke_ShowMessageBox(m_parentControl, CParaErrModIHM.GetErrorName(-65499, null, null),
            L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            // Calls base.GetCommand() rather than this override, so the message names the base
            // command text instead of the serialised XML.
            Command_Parameter_Write_Single.SDisplayError(m_parentControl,  base.GetCommand(), sResult, ex);
        }
    }
}
