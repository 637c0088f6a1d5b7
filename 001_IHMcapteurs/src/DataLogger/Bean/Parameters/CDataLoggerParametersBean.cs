/*
 * Models the whole logger parameter set as the XML root element LH, so XmlSerializer reads or
 * writes one object tree. Each child element maps to one section: identification, control,
 * measure, modem, transmission, FTP, MQTT, the alarm list and SMS. The version attribute passes
 * through a setter that turns zero into the default version. UpdateMeasureNeeded compares two such
 * trees to tell whether the measure section changed in a way that matters, so both objects need a
 * measure section before that call.
 */
using IHM_capteurs.DataLogger.Bean;
using System.Xml;
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean.Parameters {
    [XmlRoot("LH")]
    public sealed class CDataLoggerParametersBean : IDataLoggerBean
    {
        public const uint XSD_DEFAULT_VERSION = 1;

        private uint _IVersion;
        [XmlAttribute("version")]
        public uint IVersion
        {
            get
            {
                return _IVersion;
            }
            set
            {
                // An explicit 0 is stored as XSD_DEFAULT_VERSION, so version="0" reads back as 1.
                // When the attribute is absent the setter is not called and the field keeps 0.
                _IVersion = value == 0 ? XSD_DEFAULT_VERSION : value;
            }
        }

        [XmlElement("identification")]
        public CIdentification_Parametrage identification { get; set; }
        [XmlElement("control")]
        public CControl control { get; set; }
        [XmlElement("measure")]
        public CMeasure_Parameters measure { get; set; }
        [XmlElement("modem")]
        public CModem modem { get; set; }
        [XmlElement("transmission")]
        public CTransmission_Parameters transmission { get; set; }
        [XmlElement("ftp")]
        public CFTP ftp { get; set; }
        [XmlElement("mqtt")]
        public CMQTT mqtt { get; set; }

        private System.Collections.Generic.List<CAlarm_Parameters> m_lstAlarm;
        [XmlArray("alarms"), XmlArrayItem("alarm")]
        public System.Collections.Generic.List<CAlarm_Parameters> alarms
        {
            get
            {
                return m_lstAlarm;
            }
            set
            {
                m_lstAlarm = value;
            }
        }

        [XmlElement("sms")]
        public CSMS sms { get; set; }

        #region IDataLoggerBean Members
        /// <summary>
        /// Required by IDataLoggerBean and left empty for this type.
        /// </summary>
        void IDataLoggerBean.DoIndex()
        {
        }
        #endregion IDataLoggerBean Members

        /// <summary>
        /// True is measure type changes, or 
        /// Offset, Vert. Dist. or Water Density changes
        /// </summary>
        public bool UpdateMeasureNeeded(in CDataLoggerParametersBean dataLoggerParametersBean) {
            // Returns at the first difference found, so any other measure field, or any other
            // section, can differ without making it return true. Both objects must have a non-null
            // measure section.
            if (this.measure.IMeasure_Type != dataLoggerParametersBean.measure.IMeasure_Type) {
                return true;
            }
            else if (this.measure.IOffset_Measure != dataLoggerParametersBean.measure.IOffset_Measure) {
                return true;
            }
            else if (this.measure.IVertical_Distance != dataLoggerParametersBean.measure.IVertical_Distance) {
                return true;
            }
            else if (this.measure.IWater_Density != dataLoggerParametersBean.measure.IWater_Density) {
                return true;
            }
            return false;
        }
    }
}
