/*
 * Measurement settings serialized by XmlSerializer as integer attributes for period, water
 * density, offset, vertical distance and measure type. All are kept as raw ints with no unit
 * conversion here.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean.Parameters {
  public class CMeasure_Parameters {
    public CMeasure_Parameters() {
    }

    [XmlAttribute("period")]
    public int IPeriod_Measure { get; set; }

    [XmlAttribute("water_density")]
    public int IWater_Density { get; set; }

    [XmlAttribute("offset_measure")]
    public int IOffset_Measure { get; set; }

    [XmlAttribute("vertical_distance")]
    public int IVertical_Distance { get; set; }

    [XmlAttribute("measure_type")]
    public int IMeasure_Type { get; set; }
  }
}
