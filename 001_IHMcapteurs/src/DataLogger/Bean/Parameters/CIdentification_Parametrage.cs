/*
 * Holds the identification section of the parameters, which XmlSerializer maps onto the name,
 * code_hydro and code_client XML attributes.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean.Parameters
{
    public class CIdentification_Parametrage
    {
        [XmlAttribute("name")]
        public string StrName { get; set; }
        [XmlAttribute("code_hydro")]
        public string StrCodeHydro { get; set; }
        [XmlAttribute("code_client")]
        public string StrCodeClient { get; set; }
    }
}
