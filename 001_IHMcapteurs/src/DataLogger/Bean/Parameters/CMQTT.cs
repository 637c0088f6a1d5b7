/*
 * MQTT publishing settings serialized as XML attributes: broker address and credentials, one topic
 * string per published quantity, and flags for retained and JSON messages.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean.Parameters {
  public class CMQTT {
    public CMQTT() {
    }

    [XmlAttribute("hostname")]
    public string StrHostName_MQTT { get; set; }

    /// <summary>
    /// A ushort port accepts 0 to 65535, so a larger value in the XML makes deserialization fail.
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

    /// <summary>
    /// The XML names differ from the property names here: water_level maps to
    /// StrTopic_Measure_Niveau and dewatering to StrTopic_Measure_Rabattement.
    /// </summary>
    [XmlAttribute("topic_water_level")]
    public string StrTopic_Measure_Niveau { get; set; }

    [XmlAttribute("topic_dewatering")]
    public string StrTopic_Measure_Rabattement { get; set; }

    [XmlAttribute("topic_cell_info")]
    public string StrTopic_Cell_Info { get; set; }

    [XmlAttribute("retain")]
    public bool BRetain { get; set; }

    [XmlAttribute("json")]
    public bool BJson { get; set; }

    [XmlAttribute("login")]
    public string StrLogin_MQTT { get; set; }

    [XmlAttribute("password")]
    public string StrPassword_MQTT { get; set; }
  }
}
