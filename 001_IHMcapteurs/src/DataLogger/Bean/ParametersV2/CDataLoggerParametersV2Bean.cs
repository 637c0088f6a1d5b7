/*
 * Describes the logger's version 2 parameter document as classes that XmlSerializer maps to and
 * from XML. The root element LH holds identification, control, modem, measure, transmission, FTP,
 * MQTT and SMS sections, and each property's attribute gives its XML element or attribute name.
 * Each class has a public parameterless constructor, which XmlSerializer needs and which leaves
 * nested objects and lists null. The constructors taking bInit instead build a default tree: seven
 * measure channels with two alarms each, two FTP servers and a wakeup block. The root bean also
 * offers UpdateMeasureNeeded to tell whether a new parameter set changes the measure settings, and
 * the measure section gives named shortcuts to channels by position.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger.Bean.ParametersV2
{
    [XmlRoot("LH")]
    public sealed class CDataLoggerParametersV2Bean : IDataLoggerBean
    {
        /// <summary>
        /// Version used in place of 0 when IVersion is assigned.
        /// </summary>
        public const uint XSD_DEFAULT_VERSION = 2;
        private uint _IVersion;

        public CDataLoggerParametersV2Bean()
        {
        }

        [XmlAttribute("version")]
        public uint IVersion
        {
            get => _IVersion;
            // Assigning 0 stores XSD_DEFAULT_VERSION instead, so setting 0 reads back 2. A bean
            // whose IVersion is never assigned still reads 0, since the backing field starts at 0.
            set => _IVersion = value == 0 ? XSD_DEFAULT_VERSION : value;
        }

        [XmlElement("identification")]
        public CIdentification_Parametrage identification { get; set; }

        [XmlElement("control")]
        public CControl control { get; set; }

        [XmlElement("modem")]
        public CModem modem { get; set; }

        [XmlElement("measure")]
        public CMeasure_Parameters measure { get; set; }

        [XmlElement("transmission")]
        public CTransmission_Parameters transmission { get; set; }

        [XmlElement("ftp")]
        public CFTP ftp { get; set; }

        [XmlElement("mqtt")]
        public CMQTT mqtt { get; set; }

        [XmlElement("sms")]
        public CSMS sms { get; set; }

        void IDataLoggerBean.DoIndex()
        {
        }

        /// <summary>
        /// Returns true as soon as one of four measure settings differs from the other bean:
        /// measure type, offset, vertical distance or water density. Channels, conductivity,
        /// intervals and start timestamp are not compared, so changes there alone give false. Both
        /// beans must have a non-null measure section. The in modifier only stops the method from
        /// reassigning the reference; the bean itself can still be changed.
        /// </summary>
        public bool UpdateMeasureNeeded(in CDataLoggerParametersV2Bean dataLoggerParametersBean)
        {
            if (measure.IMeasure_Type != dataLoggerParametersBean.measure.IMeasure_Type)
            {
                return true;
            }

            if (measure.IOffset_Measure != dataLoggerParametersBean.measure.IOffset_Measure)
            {
                return true;
            }

            if (measure.IVertical_Distance != dataLoggerParametersBean.measure.IVertical_Distance)
            {
                return true;
            }

            if (measure.IWater_Density != dataLoggerParametersBean.measure.IWater_Density)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Identification attributes of the station; an attribute missing from the XML leaves its
    /// property null.
    /// </summary>
    public class CIdentification_Parametrage
    {
        [XmlAttribute("name")]
        public string StrName { get; set; }
        [XmlAttribute("code_hydro")]
        public string StrCodeHydro { get; set; }
        [XmlAttribute("code_client")]
        public string StrCodeClient { get; set; }
    }

    public class CControl
    {
        [XmlAttribute("scheduler")]
        public int IScheduler { get; set; }
    }

    /// <summary>
    /// Measure section: global measure attributes plus conductivity settings and the list of
    /// channels.
    /// </summary>
    public class CMeasure_Parameters
    {
        private List<CChannel> m_lstChannels;

        public CMeasure_Parameters()
        {
        }

        /// <summary>
        /// With bInit true, creates conductivity settings and seven channels, each with two empty
        /// alarms, so every channel shortcut below returns a channel. With false nothing is
        /// created, as with the parameterless constructor.
        /// </summary>
        public CMeasure_Parameters(bool bInit)
        {
            if (bInit)
            {
                conductivity = new CConductivity();
                m_lstChannels = new List<CChannel>
                {
                    new CChannel(bInit),
                    new CChannel(bInit),
                    new CChannel(bInit),
                    new CChannel(bInit),
                    new CChannel(bInit),
                    new CChannel(bInit),
                    new CChannel(bInit)
                };
            }
        }

        [XmlElement("conductivity")]
        public CConductivity conductivity { get; set; }

        [XmlArray("channels")]
        [XmlArrayItem("channel")]
        public List<CChannel> channels
        {
            get => m_lstChannels;
            set => m_lstChannels = value;
        }

        /// <summary>
        /// Each shortcut reads a fixed position in channels: 0 channelPressAtm, 1 channelVolt, 2
        /// channelTempAir, 3 channelTempWater, 4 channelPressWater, 5 channelNiv, 6 channelCond. A
        /// shortcut returns null when the list is too short, so with five channels channelNiv and
        /// channelCond are null, but channels itself must not be null. Being get-only, these are
        /// skipped by XmlSerializer.
        /// </summary>
        public CChannel channelNiv => m_lstChannels.Count <= 5 ? null : m_lstChannels[5];

        public CChannel channelTempWater => m_lstChannels.Count <= 3 ? null : m_lstChannels[3];

        public CChannel channelVolt => m_lstChannels.Count <= 1 ? null : m_lstChannels[1];

        public CChannel channelCond => m_lstChannels.Count <= 6 ? null : m_lstChannels[6];

        public CChannel channelPressAtm => m_lstChannels.Count <= 0 ? null : m_lstChannels[0];

        public CChannel channelTempAir => m_lstChannels.Count <= 2 ? null : m_lstChannels[2];

        public CChannel channelPressWater => m_lstChannels.Count <= 4 ? null : m_lstChannels[4];

        /// <summary>
        /// These measure attributes are plain integers stored as read. UpdateMeasureNeeded compares
        /// the first four of them.
        /// </summary>
        [XmlAttribute("water_density")]
        public int IWater_Density { get; set; }

        [XmlAttribute("offset_measure")]
        public int IOffset_Measure { get; set; }

        [XmlAttribute("vertical_distance")]
        public int IVertical_Distance { get; set; }

        [XmlAttribute("measure_type")]
        public int IMeasure_Type { get; set; }

        [XmlAttribute("measure_log_alarm_interval")]
        public int IMeasure_Log_Alarm_IntervalMeasure { get; set; }

        [XmlAttribute("measure_transmission_alarm_interval")]
        public int IMeasure_Transmission_Alarm_Interval { get; set; }

        [XmlAttribute("start_timestamp")]
        public int IStart_Timestamp { get; set; }
    }

    public class CConductivity
    {
        [XmlAttribute("reference_temperature")]
        public int IReference_Temperature { get; set; }

        [XmlAttribute("compensation_type")]
        public int ICompensation_Type { get; set; }
    }

    /// <summary>
    /// One measure channel with its log and transmission intervals and its alarm list.
    /// </summary>
    public class CChannel
    {
        private List<CAlarm> m_lstAlarm;

        public CChannel()
        {
        }

        /// <summary>
        /// bInit true gives exactly two default alarms; false leaves alarm null until it is set.
        /// </summary>
        public CChannel(bool bInit)
        {
            if (bInit)
            {
                // On crée 2 alarmes vides 
                m_lstAlarm = new List<CAlarm> {new CAlarm(), new CAlarm()};
            }
        }

        /// <summary>
        /// Serialized as an alarms element holding one alarm child per entry.
        /// </summary>
        [XmlArray("alarms")]
        [XmlArrayItem("alarm")]
        public List<CAlarm> alarm
        {
            get => m_lstAlarm;
            set => m_lstAlarm = value;
        }

        [XmlAttribute("log_interval")]
        public int ILog_Interval { get; set; }

        [XmlAttribute("transmission_interval")]
        public int ITransmission_Interval { get; set; }
    }

    /// <summary>
    /// One alarm of a channel. Threshold, hysteresis and activation are stored as read, with no
    /// range checks.
    /// </summary>
    public class CAlarm
    {
        [XmlAttribute("threshold")]
        public int IThreshold { get; set; }

        [XmlAttribute("hysteresis")]
        public int IHysteresis { get; set; }

        [XmlAttribute("activation")]
        public int IActiviation { get; set; }

        [XmlAttribute("phone_numbers")]
        public string StrPhone_Numbers { get; set; }

        [XmlAttribute("send_measures")]
        public bool BSend_Measures { get; set; }

        [XmlAttribute("text")]
        public string StrText_Alarm { get; set; }
    }

    /// <summary>
    /// Modem settings. Only the bInit constructor creates the wakeup block; otherwise it stays null
    /// unless the XML holds a wakeup element.
    /// </summary>
    public class CModem
    {
        public CModem()
        {
        }

        public CModem(bool bInit)
        {
            if (bInit)
            {
                wakeup = new CWakeup();
            }
        }

        [XmlElement("wakeup")]
        public CWakeup wakeup { get; set; }

        [XmlAttribute("apn")]
        public string StrAPN { get; set; }

        [XmlAttribute("login")]
        public string StrLogin_Modem { get; set; }

        [XmlAttribute("password")]
        public string StrPassword_Modem { get; set; }

    }

    /// <summary>
    /// Wake-up window made of an enable flag and start and end values kept as plain integers.
    /// </summary>
    public class CWakeup
    {
        public CWakeup()
        {
        }

        [XmlAttribute("enable")]
        public bool BEnable { get; set; }

        [XmlAttribute("start")]
        public int IStart { get; set; }

        [XmlAttribute("end")]
        public int IEnd { get; set; }
    }

    /// <summary>
    /// Transmission settings: one send flag per quantity plus depth, reference and protocol codes.
    /// </summary>
    public class CTransmission_Parameters
    {
        public CTransmission_Parameters()
        {
        }

        [XmlAttribute("maximum_depth")]
        public int IMaximum_Depth { get; set; }

        [XmlAttribute("reference")]
        public int IReference { get; set; }

        [XmlAttribute("send_battery_voltage")]
        public bool BSend_Battery_Voltage { get; set; }

        [XmlAttribute("protocol")]
        public int IProtocol { get; set; }

        [XmlAttribute("send_air_temp")]
        public bool BSend_Air_Temp { get; set; }

        [XmlAttribute("send_water_temp")]
        public bool BSend_Water_Temp { get; set; }

        [XmlAttribute("send_water_pressure")]
        public bool BSend_Water_Pressure { get; set; }

        [XmlAttribute("send_measure")]
        public bool BSend_Measure { get; set; }

        [XmlAttribute("send_atmospheric_pressure")]
        public bool BSend_Atmospheric_Pressure { get; set; }

        [XmlAttribute("send_conductivity")]
        public bool BSend_Conductivity { get; set; }
    }

    /// <summary>
    /// FTP section. bInit true creates two default servers; false leaves servers null.
    /// </summary>
    public class CFTP
    {
        private List<CFTP_Server> m_lstServer;

        public CFTP()
        {
        }

        public CFTP(bool bInit)
        {
            if (bInit)
            {
                m_lstServer = new List<CFTP_Server> {new CFTP_Server(), new CFTP_Server()};
            }
        }

        /// <summary>
        /// Serialized as a servers element holding one server child per entry.
        /// </summary>
        [XmlArray("servers")]
        [XmlArrayItem("server")]
        public List<CFTP_Server> servers
        {
            get => m_lstServer;
            set => m_lstServer = value;
        }

        [XmlAttribute("filename")]
        public string StrFileName { get; set; }

        [XmlAttribute("compression")]
        public bool BCompression { get; set; }

        /// <summary>
        /// The file format code is held in a byte, so only values 0 to 255 can be read.
        /// </summary>
        [XmlAttribute("file_format")]
        public byte Ifile_format { get; set; }
    }

    /// <summary>
    /// One FTP target, which also carries phone numbers and a text alongside its connection
    /// settings.
    /// </summary>
    public class CFTP_Server
    {
        public CFTP_Server()
        {
        }

        [XmlAttribute("is_enable")]
        public bool BIs_Enable { get; set; }

        [XmlAttribute("hostname")]
        public string StrHostName_FTP { get; set; }

        [XmlAttribute("login")]
        public string StrLogin_FTP { get; set; }

        [XmlAttribute("password")]
        public string StrPassword_FTP { get; set; }

        [XmlAttribute("port")]
        public int IPort_FTP { get; set; }

        [XmlAttribute("directory")]
        public string StrDirectory { get; set; }

        [XmlAttribute("passive")]
        public bool BPassive { get; set; }

        [XmlAttribute("phone_numbers")]
        public string StrPhone_numbers { get; set; }

        [XmlAttribute("text")]
        public string StrText { get; set; }
    }

    /// <summary>
    /// MQTT section: broker, credentials, one topic per published quantity, and retain and JSON
    /// flags.
    /// </summary>
    public class CMQTT
    {
        public CMQTT()
        {
        }

        [XmlAttribute("hostname")]
        public string StrHostName_MQTT { get; set; }

        /// <summary>
        /// The port is a ushort, so the XML value must lie between 0 and 65535 for it to be read.
        /// </summary>
        [XmlAttribute("port")]
        public ushort IPort_MQTT { get; set; }

        [XmlAttribute("topic_atmospheric_pressure")]
        public string StrTopic_Atmospheric_Pressure { get; set; }

        [XmlAttribute("topic_battery")]
        public string StrTopic_Battery { get; set; }

        [XmlAttribute("topic_air_temp")]
        public string StrTopic_Air_Temp { get; set; }

        [XmlAttribute("topic_water_temp")]
        public string StrTopic_Water_Temp { get; set; }

        [XmlAttribute("topic_water_pressure")]
        public string StrTopic_Water_Pressure { get; set; }

        [XmlAttribute("topic_water_level")]
        public string StrTopic_Measure_Niveau { get; set; }

        [XmlAttribute("topic_dewatering")]
        public string StrTopic_Measure_Rabattement { get; set; }

        [XmlAttribute("topic_cell_info")]
        public string StrTopic_Cell_Info { get; set; }

        [XmlAttribute("topic_conductivity")]
        public string StrTopic_Conductivity { get; set; }

        [XmlAttribute("retain")]
        public bool BRetain { get; set; }

        [XmlAttribute("json")]
        public bool BJson { get; set; }

        [XmlAttribute("login")]
        public string StrLogin_MQTT { get; set; }

        [XmlAttribute("password")]
        public string StrPassword_MQTT { get; set; }
    }

    /// <summary>
    /// Alarm attributes with the same XML names as CAlarm.
    /// </summary>
    public class CAlarm_Parameters
    {
        [XmlAttribute("threshold")]
        public int IThreshold { get; set; }

        [XmlAttribute("hysteresis")]
        public int IHysteresis { get; set; }

        [XmlAttribute("activation")]
        public int IActivation { get; set; }

        [XmlAttribute("phone_numbers")]
        public string StrPhone_numbers { get; set; }

        [XmlAttribute("send_measures")]
        public bool BSend_measures { get; set; }

        [XmlAttribute("text")]
        public string StrText { get; set; }
    }

    /// <summary>
    /// SMS section with a single phone number attribute.
    /// </summary>
    public class CSMS
    {
        [XmlAttribute("phone_number")]
        public string StrPhone_number { get; set; }
    }
}
