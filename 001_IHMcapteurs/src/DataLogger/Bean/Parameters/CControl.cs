/*
 * Control settings holding one integer scheduler value, serialized as an XML attribute.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean.Parameters {
  public class CControl {
    public CControl() {
    }

    [XmlAttribute("scheduler")]
    public int IScheduler { get; set; }
  }
}
