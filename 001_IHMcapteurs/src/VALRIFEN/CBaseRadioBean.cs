/*
 * Models the base radio's configuration for XML serialization: identity fields, slave number and
 * speed, and the connection and module lists.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IHM_capteurs.VALRIFEN
{
    [XmlRoot("Base Radio")]
    public class CBaseRadioBean
    {
        public string Ident { get; set; }
        public string Version { get; set; }
        public int NoEsclave { get; set; }


        [XmlElement("vitesse_esclave")]
        public int VitesseEscl { get; set; }

        [XmlArray("ListeConnexions")]
        [XmlArrayItem("connexion")]
        public List<CConnexion> ListeConnexions
        {
            get { return m_lstConnexions; }
            set { m_lstConnexions = value; }
        }
        /// <summary>
        /// The lists start empty, not null. The capacities 3 and 10 are only initial sizes, not
        /// limits, and a setter may replace a list with null.
        /// </summary>
        private List<CConnexion> m_lstConnexions = new List<CConnexion>(3);

        [XmlArray("ListeModules")]
        [XmlArrayItem("module")]
        public List<CModule> ListeModules
        {
            get { return m_lstModules; }
            set { m_lstModules = value; }
        }
        private List<CModule> m_lstModules = new List<CModule>(10);
    }
}
