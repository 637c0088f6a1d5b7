/*
 * Sends one parameter change, either a scheduler control or a measure offset, as a short XML write
 * on the parameter channel. The constructor gives the base an opening "<LH version="1">" string.
 * GetCommand appends one element, chosen by the EWriteCommand value, that carries the caller's
 * text as an escaped attribute, and then closes with "</LH>". The reply is validated and parsed
 * like the other parameter writes. SDisplayError builds the error box that
 * Command_Parameter_Write_Set also uses.
 */
using System;
using System.Security;
using System.Windows.Forms;
using IHM_capteurs.Appli;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.DataLogger.Bean.Parameters;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger.Command
{
    public class Command_Parameter_Write_Single : Command_Parse_XML<CDataLoggerParametersBean>
    {
        /// <summary>
        /// Paramètrage de DataLogger : démarrage / arrêt acquisition
        /// </summary>
        public enum EWriteCommand
        {
            start_stop,
            offset,
        }

        /// <summary>
        /// Has no closing bracket so that attributes can follow, as the constructor does with the
        /// version.
        /// </summary>
        public static readonly string CMD_PARAMETRAGE_XML_WRITE_START0 = "<LH";
        public static readonly string CMD_PARAMETRAGE_XML_WRITE_START = "<LH>";
        private static readonly string CMD_PARAMETRAGE_XML_WRITE_END = "</LH>";
        /// <summary>
        /// Also serves as the reply terminator for the parameter commands, and is one of the
        /// endings CAppliDataLogger waits for.
        /// </summary>
        public static readonly string CMD_PARAMETRAGE_END_RET = CMD_PARAMETRAGE_XML_WRITE_END + "\n";

        /// <summary>
        /// Paramètrage de DataLogger : correction du zéro
        /// </summary>
        public Command_Parameter_Write_Single(ContainerControl parent, CAppliDataLogger appliMultiC, EWriteCommand eWriteCommand, string sParameters)
            : base(parent, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_PARAM, "LH/parametres.xsd", CMD_PARAMETRAGE_XML_WRITE_START0 + " version=\"" + 1u + "\">", true)
        {
            m_eWriteCommand = eWriteCommand;
            m_sParameters = sParameters;
        }

        private readonly EWriteCommand m_eWriteCommand;
        private readonly string m_sParameters;

        private string _getSubCommand()
        {
            switch (m_eWriteCommand)
            {
                case EWriteCommand.start_stop:
                    return "control scheduler";
                case EWriteCommand.offset:
                    return "measure offset_measure";
            }

            return "";
        }

        protected override string GetCommand()
        {
            // The space in each sub-command splits it into an element and an attribute, so
            // start_stop with "on" appends <control scheduler="on"/></LH>. An undefined enum value
            // gives an empty name. SecurityElement.Escape turns &, <, >, " and ' into entities, so
            // the value stays inside its quotes.
            return m_sCommand + "<" + _getSubCommand() + "=\"" + SecurityElement.Escape(m_sParameters) + "\"/>" + CMD_PARAMETRAGE_XML_WRITE_END;
        }

        /****************************************************************************************************/
        protected override ECommandError CheckReturn(string sRet)
        {
            return Xml_BufferToBean(sRet);
        }

        protected override string GetEndCommandString_Ok()
        {
            return CMD_PARAMETRAGE_END_RET;
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            SDisplayError(m_parentControl, m_eWriteCommand.ToString(), sResult, ex);
        }

        public static void SDisplayError(ContainerControl parent, string sCommand, string sResult, Exception ex)
        {
            // The reply is shown only when it is non-empty.
            string sReturn = (!string.IsNullOrEmpty(sResult)) ? string.Format(L._T_("\nRetour :\n {0}"), sResult) : "";
            string sMsg = string.Format(L._T_("Impossible d'envoyer la commande {0} !\n{1}"), sCommand, sReturn);
            Util_forms.Invoke_ShowMessageBox(parent, sMsg, L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage(sMsg + (ex != null ? ex.ToString() : ""), ELog_Level.Log_Error);
        }
    }
}
