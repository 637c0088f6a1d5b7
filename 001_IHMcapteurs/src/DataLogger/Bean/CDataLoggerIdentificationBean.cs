/*
 * Holds a data logger's identification, which XmlSerializer maps onto four XML attributes:
 * designation, hydro code, serial number and software version.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean {
    public class CDataLoggerIdentificationBean {
        [XmlAttribute("designation")]
        public string StrDesignation { get; set; }
        [XmlAttribute("code_hydro_3")]
        public string StrCodeHydro { get; set; }
        [XmlAttribute("no_serie")]
        public string StrSerial_Number { get; set; }
        [XmlAttribute("version")]
        public string StrSoft_version { get; set; }
    }
}
