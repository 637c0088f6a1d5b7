/*
 * Describes one radio connection for XML serialization, with its radio address, name, Jbus slave
 * address and timeout.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.VALRIFEN
{

    public class CConnexion
    {
        [XmlElement("adresse_radio")]
        public string IdRadio { get; set; }
        public string Nom { get; set; }
        [XmlElement("adresse_jbus_slave")]
        public int AdrJbusSlave { get; set; }
        public long Timeout { get; set; }
    }
}
