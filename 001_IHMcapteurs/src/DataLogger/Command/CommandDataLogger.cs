/*
 * Base for one command sent to the data logger over a chosen channel. ProcessCommand takes the
 * text from GetCommand, sends it through CAppliDataLogger.SendCmd, classifies the reply with
 * CheckReturn, then calls DisplayOk or DisplayError. Subclasses change each step by overriding
 * these virtual methods. The reply and the resulting code are kept in fields, so GetCommandError,
 * GetCommandError_Code and GetReturnedString describe the last ProcessCommand call and are meant
 * to be read after it.
 */
using System;
using System.Windows.Forms;
using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using static IHM_capteurs.Appli.CAppliDataLogger;

namespace IHM_capteurs.DataLogger.Command
{
    public abstract class CommandDataLogger
    {
        /// <summary>
        /// Negative codes are warnings: ProcessCommand reports them to the caller as Cmd_Ok while
        /// keeping the real code for GetCommandError_Code. Positive codes are failures.
        /// </summary>
        public enum ECommandError
        {
            Cmd_Ok = 0,
            Cmd_Bad_Cmd = 1,
            Cmd_Bad_Response = 2,
            Cmd_Warning_Xml_Parse = -1,
            Cmd_Error_Xml_Not_Valid = 3,
            Cmd_Error_Xml_Parse = 4,
            Cmd_Error_LH = 5
        }

        protected readonly ContainerControl m_parentControl;
        private readonly CAppliDataLogger m_appliMultiC;
        private readonly EChannelDataLogger m_eChannelDataLogger;

        // Variables pouvant être utilisées par les classes filles dans tous les cas pour du log
        protected readonly string m_sCommand;
        private readonly bool m_bCheckResponse;
        private string m_sReturnedString;
        protected ECommandError m_eCommandError;

        /// <summary>
        /// If the reply contains the command text, returns the reply with every copy of that text
        /// removed, so command abc with reply abcERR gives ERR. Otherwise returns a localized
        /// message for the current code, with the code itself appended for any value not listed.
        /// </summary>
        protected string GetCommandError(string sRet)
        {
            if (!string.IsNullOrEmpty(sRet) && sRet.Contains(m_sCommand))
            {
                return sRet.Replace(m_sCommand, "");
            }

            return m_eCommandError switch
            {
                ECommandError.Cmd_Ok => L._T_("Commande ok"),
                ECommandError.Cmd_Bad_Cmd => L._T_("Chaine de commande à envoyer à l'enregistreur incorrecte"),
                ECommandError.Cmd_Bad_Response => L._T_("Réponse de l'enregistreur incorrecte"),
                ECommandError.Cmd_Error_Xml_Not_Valid => L._T_("Erreur de validation XML"),
                ECommandError.Cmd_Warning_Xml_Parse or ECommandError.Cmd_Error_Xml_Parse => L._T_(
                    "Erreur de parsing XML ou de version"),
                ECommandError.Cmd_Error_LH => L._T_("Erreur retournée par l'enregistreur"),
                _ => L._T_("Erreur inconnue ") + m_eCommandError
            };
        }

        public string GetCommandError()
        {
            return GetCommandError(m_sReturnedString);
        }

        public ECommandError GetCommandError_Code()
        {
            return m_eCommandError;
        }

        protected CommandDataLogger(ContainerControl parentControl, CAppliDataLogger appliMultiC,
            EChannelDataLogger eChannelDataLogger, string sCommand, bool bCheckResponse)
        {
            m_parentControl = parentControl;
            m_appliMultiC = appliMultiC;
            m_eChannelDataLogger = eChannelDataLogger;
            m_sCommand = sCommand;
            m_bCheckResponse = bCheckResponse;
        }

        /// <summary>
        /// An empty command sets Cmd_Bad_Cmd and clears the reply without sending anything.
        /// Otherwise the reply is stored and checked. Cmd_Ok calls DisplayOk only when bDisplayOk
        /// is set. A warning calls DisplayError only when bDisplayOk is set, and still returns
        /// Cmd_Ok. Any positive code, including Cmd_Bad_Cmd, always reaches DisplayError and is
        /// returned.
        /// </summary>
        public ECommandError ProcessCommand(bool bDisplayOk)
        {
            string cmd = GetCommand();
            if (string.IsNullOrEmpty(cmd))
            {
                m_eCommandError = ECommandError.Cmd_Bad_Cmd;
                m_sReturnedString = null;
            }
            else
            {
                m_sReturnedString = m_appliMultiC.SendCmd(m_eChannelDataLogger, cmd, false);
                m_eCommandError = CheckReturn(m_sReturnedString);
                if (m_eCommandError == ECommandError.Cmd_Ok)
                {
                    if (bDisplayOk)
                    {
                        DisplayOk();
                    }

                    return ECommandError.Cmd_Ok;
                }

                if (m_eCommandError < ECommandError.Cmd_Ok)
                {
                    if (bDisplayOk)
                    {
                        DisplayError(m_sReturnedString, null);
                    }

                    return ECommandError.Cmd_Ok;
                }
            }

            DisplayError(m_sReturnedString, null);
            return m_eCommandError;
        }

        /// <summary>
        /// A null or empty reply, or one without the command text, comes back unchanged. With
        /// bOnlyStartingPart, the text before the first occurrence of the command is returned.
        /// Otherwise the first m_sCommand.Length characters are dropped, wherever the command was
        /// found, and line feeds are removed, so command get with reply get\n12\n gives 12.
        /// </summary>
        public string GetReturnedString(bool bOnlyStartingPart)
        {
            if (string.IsNullOrEmpty(m_sReturnedString))
            {
                return m_sReturnedString;
            }

            int iStartingPart = m_sReturnedString.IndexOf(m_sCommand);
            if (iStartingPart == -1)
            {
                return m_sReturnedString;
            }

            if (bOnlyStartingPart)
            {
                return m_sReturnedString.Substring(0, iStartingPart);
            }

            if (m_sReturnedString.Length <= m_sCommand.Length)
            {
                return m_sReturnedString;
            }

            return m_sReturnedString.Substring(m_sCommand.Length).Replace("\n", "");
        }

        protected virtual string GetCommand()
        {
            return m_sCommand;
        }

        /// <summary>
        /// With checking off, every reply counts as Cmd_Ok. With it on, sRet must be non-null and
        /// must end with GetEndCommandString_Ok; any other reply gives Cmd_Error_LH.
        /// </summary>
        protected virtual ECommandError CheckReturn(string sRet)
        {
            if (!m_bCheckResponse || sRet.EndsWith(GetEndCommandString_Ok()))
            {
                return ECommandError.Cmd_Ok;
            }

            return ECommandError.Cmd_Error_LH;
        }

        /// <summary>
        /// Default success marker, trailing line feed included, that subclasses may override.
        /// </summary>
        protected virtual string GetEndCommandString_Ok()
        {
            return "commande_ok\n";
        }

        protected virtual void DisplayOk()
        {
        }

        /// <summary>
        /// Logs at error level the command and the message from GetCommandError, then the raw reply
        /// and the exception when each is not null.
        /// </summary>
        protected virtual void DisplayError(string sResult, Exception ex)
        {
            Util_log.LogDebugMessage(
                "ERREUR commande " + m_sCommand + " : " + GetCommandError(sResult) +
                (sResult != null ? "\n" + sResult : "") + (ex != null ? "\n" + ex : ""), ELog_Level.Log_Error);
        }
    }
}
