/*
 * Describes one sensor's configuration for XML under the root Radius: identity and version,
 * automatic time setting, two acquisition modes, a default value, its on or off state, units, an
 * echo validity threshold, and tables of HD points and parasite echo points. Properties without an
 * XmlElement name use their own property names as element names. Both tables start as empty lists,
 * so a new bean can be filled without creating them first.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace IHM_capteurs.Radius
{
    [XmlRoot("Radius")]
    public class CRadiusBean
    {
        public string Ident { get; set; }
        public string Noserie { get; set; }
        public string Version { get; set; }
        public bool HeureAuto { get; set; }

        //2 modes mesures
        [XmlElement("Mode_normal")]
        public CMode ModeNormal { get; set; }
        /// <summary>
        /// Both modes are null on a new bean until deserialization or the caller sets them.
        /// </summary>
        [XmlElement("Mode_rapide")]
        public CMode ModeRapide { get; set; }
        public double ValeurEnCasDeDefaut { get; set; }
        public bool Marche { get; set; }

        ////unites d'affichages
        public string UniteDesVolumes { get; set; }
        [XmlElement("Seuil_Validite_Echos")]
        public double SeuilValiditeEchos { get; set; }

        public string UniteDeTemps { get; set; }

        ////hd2b   
        private List<CPointHD> m_lstPointsHD = new List<CPointHD>();
        /// <summary>
        /// The setter accepts any list, null included, and replaces the initial empty one.
        /// </summary>
        [XmlArray("tableHD")]
        [XmlArrayItem("point")]
        public List<CPointHD> ListePointsHD { get { return m_lstPointsHD; } set { m_lstPointsHD = value; } }

        ////echos parasites
        private List<CPointEcho> m_lstPointsEcho = new List<CPointEcho>();
        [XmlArray("tableEchos")]
        [XmlArrayItem("point")]
        public List<CPointEcho> ListePointsEcho { get { return m_lstPointsEcho; } set { m_lstPointsEcho = value; } }
       
    }    // fin cradiusbean

    public class CMode
    {
        public CMode()
        {
            // Defaults: period 60, one acquisition averaged, threshold 1, frequency 1.
            // XmlSerializer calls this constructor first, so an element missing from the file
            // keeps its default.
            pAcqSec = 60; NbreAcqMoy = 1; Seuil = 1; FreqTransMes = 1;
        }

        public CMode(int pAcq, int nbreAcq, double seuil, int freq)
        {
            pAcqSec = pAcq;
            NbreAcqMoy = nbreAcq;
            Seuil = seuil;
            FreqTransMes = freq;
        }

        [XmlElement("Periode_acquis")]
        public int pAcqSec { get; set; }
        [XmlElement("Nbre_acquis_moy")]
        public int NbreAcqMoy { get; set; }
        [XmlElement("Seuil_bascule")]
        public double Seuil { get; set; }
        [XmlElement("Transmis_frequence_mesure")]
        public int FreqTransMes { get; set; }
    }

    public class CPointEcho
    {
        public CPointEcho() { }

        public CPointEcho(double dist, double puiss) { valDist = dist; valPuiss = puiss; }

        /// <summary>
        /// Element names are distance_m and puissance, so a file must use them to fill these
        /// values.
        /// </summary>
        [XmlElement("distance_m")]
        public double valDist { get; set; }
        [XmlElement("puissance")]
        public double valPuiss { get; set; }

    }
}
