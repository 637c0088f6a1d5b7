/*
 * Modem access settings, an APN plus login and password strings, serialized as XML attributes.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean.Parameters {
  public class CModem {
    public CModem() {
    }

    [XmlAttribute("apn")]
    public string StrAPN { get; set; }

    [XmlAttribute("login")]
    public string StrLogin_Modem { get; set; }

    [XmlAttribute("password")]
    public string StrPassword_Modem { get; set; }
  }
}
