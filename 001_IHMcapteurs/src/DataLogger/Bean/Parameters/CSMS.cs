/*
 * SMS settings holding one phone number string, serialized as an XML attribute.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean.Parameters {
  public class CSMS {
    public CSMS() {
    }

    [XmlAttribute("phone_number")]
    public string StrPhone_number { get; set; }
  }
}
