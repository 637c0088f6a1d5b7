/*
 * Alarm settings read and written by XmlSerializer as attributes of a single element, with integer
 * levels, string contact and message fields, and one boolean.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean.Parameters {
  public class CAlarm_Parameters {
    public CAlarm_Parameters() {
    }

    /// <summary>
    /// The attribute still applies to the property after the blank line.
    /// </summary>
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
}
