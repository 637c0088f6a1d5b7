/*
 * Transmission settings serialized as XML attributes: integer period, maximum depth, reference and
 * protocol values, plus one boolean per quantity that may be included in a transmission.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean.Parameters {
  public class CTransmission_Parameters {
    public CTransmission_Parameters() {
    }

    [XmlAttribute("period")]
    public int IPeriod_Transmission { get; set; }

    [XmlAttribute("maximum_depth")]
    public int IMaximum_Depth { get; set; }

    [XmlAttribute("reference")]
    public int IReference { get; set; }

    [XmlAttribute("protocol")]
    public int IProtocol { get; set; }

    /// <summary>
    /// XmlSerializer writes these flags as true or false and reads them back from those XML boolean
    /// forms.
    /// </summary>
    [XmlAttribute("send_atmospheric_pressure")]
    public bool BSend_Atmospheric_Pressure { get; set; }

    [XmlAttribute("send_battery_voltage")]
    public bool BSend_Battery_Voltage { get; set; }

    [XmlAttribute("send_air_temp")]
    public bool BSend_Air_Temp { get; set; }

    [XmlAttribute("send_water_temp")]
    public bool BSend_Water_Temp { get; set; }

    [XmlAttribute("send_water_pressure")]
    public bool BSend_Water_Pressure { get; set; }

    [XmlAttribute("send_measure")]
    public bool BSend_Measure { get; set; }
  }
}
