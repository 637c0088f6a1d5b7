/*
 * Sends one parameter change to the logger as a small XML document on the parameter channel. The
 * constructor fixes the opening tag with version 2. GetCommand adds one sub-element, chosen by
 * EWriteCommand and holding the caller's value, then closes the LH element. The reply is parsed
 * into a CDataLoggerParametersV2Bean. SDisplayError is public and static, so it can be called
 * without an instance.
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
    /// Ecriture commande ecriture des parametres dans la memoire de l'enregistreur.
    /// </summary>
    public class Command_ParameterV2_Write_Single : Command_Parse_XML<CDataLoggerParametersV2Bean>
    {
        // Début de la commande
        public static readonly string CMD_PARAMETRAGE_XML_WRITE_START0 = "<LH";
        public static readonly string CMD_PARAMETRAGE_XML_WRITE_START = "<LH>";
        // fin de la commande

        private static readonly string CMD_PARAMETRAGE_XML_WRITE_END = "</LH>";
        // Retour de task : fin commande.
        public static readonly string CMD_PARAMETRAGE_END_RET = CMD_PARAMETRAGE_XML_WRITE_END + "\n";


        public enum EWriteCommand
        { start_stop, offset };
        private readonly EWriteCommand m_eWriteCommand;
        private readonly string m_sParameters;

        /// <summary>
        /// The base command becomes &lt;LH version="2"&gt;, since 2u formats as "2".
        /// </summary>
        public Command_ParameterV2_Write_Single(ContainerControl parent, CAppliDataLogger appliMultiC, EWriteCommand eWriteCommand, string sParameters)
        : base(parent, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_PARAM, "LH/parametres_v2.xsd", CMD_PARAMETRAGE_XML_WRITE_START0 + " version=\"" + 2u + "\">", true)
        {
            m_eWriteCommand = eWriteCommand;
            m_sParameters = sParameters;
        }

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
            // For start_stop with parameters "1" this gives <LH version="2"><control
            // scheduler="1"/></LH>; for offset the inner element is <measure offset_measure="…"/>.
            return m_sCommand + "<" + _getSubCommand() + "=\"" + m_sParameters + "\"/>" + CMD_PARAMETRAGE_XML_WRITE_END;
        }

        protected override ECommandError CheckReturn(string sRet)
        {
            return Xml_BufferToBean(sRet); ;
        }

        protected override string GetEndCommandString_Ok()
        {
            return CMD_PARAMETRAGE_END_RET;
        }

        protected override void DisplayError(string sResult, Exception ex)
        {
            // The enum name, "start_stop" or "offset", stands in for the command name in the
            // message.
            SDisplayError(m_parentControl, m_eWriteCommand.ToString(), sResult, ex);
        }
        public static void SDisplayError(ContainerControl parent, string sCommand, string sResult, Exception ex)
        {
            // The raw reply is shown under a "Retour" heading only when it is not empty; the log
            // gets the same text plus any exception.
            string sRetour = (!string.IsNullOrEmpty(sResult)) ? string.Format(L._T_("\nRetour :\n {0}"), sResult) : "";
            string sError = string.Format(L._T_("Impossible d'envoyer la commande {0} !\n{1}"), sCommand, sRetour);
            Util_forms.Invoke_ShowMessageBox(parent, sError, L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Util_log.LogDebugMessage(sError + ((ex!=null) ? ex.ToString() : ""), ELog_Level.Log_Error);
        }

    }
}
