/*
 * Provides the shared XML handling for data logger commands whose reply, and for writes also the
 * request, is a bean of type T. Xml_BufferToBean first validates a reply against the XSD named at
 * construction, then deserializes it into m_DataLoggerBean and indexes it. Xml_BeanToBuffer does
 * the reverse and leaves out null properties. Problems from the validator, the serializer or
 * exceptions go into one pending message buffer. Xml_CheckError logs and empties that buffer, so
 * messages left pending by one step can change the result of the next.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IHM_capteurs.i18n;
using IHM_capteurs.Appli;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger.Command
{
    public abstract class Command_Parse_XML<T> : CommandDataLogger where T : IDataLoggerBean, new()
    {
        /// <summary>
        /// Holds the bean to send for write commands and, after a parse, the received bean; it
        /// keeps its previous value when deserialization throws.
        /// </summary>
        protected T m_DataLoggerBean = default(T);
        private readonly string m_sXSD_SubPath;
        private int m_nbXmlErrors;
        private int m_nbXmlWarnings;
        private StringBuilder m_sbXmlErrors;

        /****************************************************************************************************/
        protected enum EOpXml
        {
            lecture = 0,
            ecriture,
            validation,
        };


        /****************************************************************************************************/
        public Command_Parse_XML(ContainerControl parentControl, CAppliDataLogger appliMultiC, CAppliDataLogger.EChannelDataLogger eChannelDataLogger, string sXSD_SubPath, string sCommand, bool bCheckResponse)
            : base(parentControl, appliMultiC, eChannelDataLogger, sCommand, bCheckResponse)
        {
            m_sXSD_SubPath = sXSD_SubPath;
        }


        /****************************************************************************************************/
        /// <summary>
        /// Décode le buffer pour renvoyé le résultat
        /// </summary>
        protected ECommandError Xml_BufferToBean(string sRetXML)
        {
            // Stored in m_eCommandError but kept there only for a failed validation; a successful
            // parse returns its code without storing it.
            m_eCommandError = _xml_Validate(sRetXML);
            if (m_eCommandError != ECommandError.Cmd_Ok)
            {
                return m_eCommandError;
            }

            return _xml_Parse(sRetXML);
        }

        /// <summary>
        /// Encode l'objet résultat dans le buffer
        /// </summary>
        protected string Xml_BeanToBuffer()
        {
            StringWriter swOut = new StringWriter();
            try
            {
                XmlAttributes attrs = null;
                XmlAttributeOverrides ors = null;
                Type typeBean = typeof(T);
                // Each public property of T that is null on the bean gets an XmlIgnore override
                // and is left out of the output. Value-type properties are never null and always
                // appear. When no property is null, the plain serializer is used.
                foreach (PropertyInfo propBean in typeBean.GetProperties())
                {
                    string sPropName = propBean.Name;
                    object oPropValue = propBean.GetValue(m_DataLoggerBean, null);
                    if (oPropValue == null)
                    {
                        if (attrs == null)
                        {
                            attrs = new XmlAttributes() { XmlIgnore = true };
                            ors = new XmlAttributeOverrides();
                        }
                        ors.Add(typeBean, sPropName, attrs);
                    }
                }

                XmlSerializer serTmp = (ors != null) ? new XmlSerializer(typeBean, ors) : new XmlSerializer(typeBean);
                serTmp.Serialize(swOut, m_DataLoggerBean);
                return swOut.ToString();
            }
            catch (Exception e)
            {
                AddErrorMsg_XML(GetMsgError_XML(EOpXml.ecriture, e));
            }
            finally
            {
                swOut.Close();
            }

            // Reached only after an exception; null tells the caller that serialization failed,
            // and the reason stays pending in the message buffer.
            return null;
        }

        private ECommandError _xml_Validate(string sXML)
        {
            try
            {
                StringReader oReader = new StringReader(sXML);
                string sPath = Util_Files.GetXSD_FullPath(m_sXSD_SubPath);

                XmlReaderSettings oSettings = new XmlReaderSettings();

                oSettings.Schemas.Add("", sPath);
                oSettings.ValidationType = ValidationType.Schema;
                oSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
                oSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                ValidationEventHandler oValidationHandler = new ValidationEventHandler(_validationEventHandler);
                oSettings.ValidationEventHandler += oValidationHandler;

                XmlReader oValReader = XmlReader.Create(oReader, oSettings);

                XmlDocument doc = new XmlDocument();
                // Loading the document through the validating reader drives validation. Schema
                // errors go to the handler instead of throwing, so the error count is checked
                // before returning Cmd_Ok.
                doc.Load(oValReader);

                // Only counted errors fail this check. A reply with warnings alone returns Cmd_Ok,
                // but its warning messages stay pending, so _xml_Parse later reports
                // Cmd_Warning_Xml_Parse even when deserialization succeeds.
                if (m_nbXmlErrors == 0)
                {
                    return ECommandError.Cmd_Ok;
                }
            }
            catch (Exception e)
            {
                AddErrorMsg_XML(GetMsgError_XML(EOpXml.validation, e));
            }

            // Exceptions, such as malformed XML or an unreadable XSD, also end up here; the
            // pending messages are logged with both counters and then cleared.
            Xml_CheckError(true);

            return ECommandError.Cmd_Error_Xml_Not_Valid;
        }

        private ECommandError _xml_Parse(string sXML)
        {
            try
            {
                StringReader oReader = new StringReader(sXML);
                XmlSerializer oSerializer = new XmlSerializer(typeof(T));

                m_DataLoggerBean = (T)oSerializer.Deserialize(oReader);

                // DoIndex runs on each freshly deserialized bean before it is handed out.
                m_DataLoggerBean.DoIndex();
            }
            catch (Exception e)
            {
                AddErrorMsg_XML(GetMsgError_XML(EOpXml.lecture, e));
            }

            // Any pending message, whether from this parse or left by validation warnings, makes
            // the result a warning instead of an error.
            if (!Xml_CheckError(false))
            {
                return ECommandError.Cmd_Warning_Xml_Parse;
            }

            // Reached only when nothing was recorded and the bean is still null.
            if (m_DataLoggerBean == null)
            {
                return ECommandError.Cmd_Error_Xml_Parse;
            }

            return ECommandError.Cmd_Ok;
        }

        /// <summary>
        /// Returns true when no message is pending. Otherwise it logs the messages, with counts
        /// when bWithCounters is set, clears the buffer and both counters, and returns false, so an
        /// immediate second call returns true.
        /// </summary>
        protected bool Xml_CheckError(bool bWithCounters)
        {
            if (m_sbXmlErrors == null)
            {
                return true;
            }

            Util_log.LogDebugMessage(
                "ERREUR XML " + (bWithCounters ? (m_nbXmlErrors + " erreur(s), " + m_nbXmlWarnings + " warning(s) :\n") : "") + m_sbXmlErrors.ToString(), ELog_Level.Log_Error);

            m_sbXmlErrors.Clear();
            m_nbXmlErrors = m_nbXmlWarnings = 0;
            m_sbXmlErrors = null;

            return false;
        }

        /****************************************************************************************************/
        private void _validationEventHandler(object sender, ValidationEventArgs e)
        {
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    m_nbXmlErrors++;
                    break;
                case XmlSeverityType.Warning:
                    m_nbXmlWarnings++;
                    break;
            }

            AddErrorMsg_XML(string.Format(e.Severity.ToString() + L._T_(" validation XML {0}"), e.Message));
        }

        protected void AddErrorMsg_XML(string sMsg)
        {
            // Messages are joined with newlines: the first one creates the buffer, and each later
            // one adds a separator before its text.
            if (m_sbXmlErrors == null)
            {
                m_sbXmlErrors = new StringBuilder(10);
            }
            else
            {
                m_sbXmlErrors.Append('\n');
            }

            m_sbXmlErrors.Append(sMsg);
        }

        protected string GetMsgError_XML(EOpXml eOpXml, Exception eXML)
        {
            // The operation name comes from the enum, for example "lecture", and the exception's
            // message is followed by its full text including the stack trace.
            string sMsgError = eXML != null ? (" : Exception :\n" + eXML.Message + "\n" + eXML.ToString()) : "";

            return string.Format(L._T_("Erreur XML en {0}{1}"), eOpXml.ToString(), sMsgError);
        }

        public T GetDataLoggerBean()
        {
            return m_DataLoggerBean;
        }
    }
}
