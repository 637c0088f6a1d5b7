/*
 * Describes one module for XML serialization: slave, output, sensor and measure numbers, plus the
 * values mapped to 4 mA and 20 mA.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.VALRIFEN
{
    public class CModule
    {
        public int NoSlave { get; set; }
        public int NoSortie { get; set; }
        public int NoCapteur { get; set; }
        public int NoMesure { get; set; }
        [XmlElement("valeur_4mA")]
        public double Val4mA { get; set; }
        [XmlElement("valeur_20mA")]
        public double Val20mA { get; set; }
    }
}
