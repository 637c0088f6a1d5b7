/*
 * Describes a sensor product settings document for XmlSerializer. The root produit element holds
 * identity fields, a parametrage block with a fast and a normal transmission mode, and a list of
 * height/flow points.
 */
using System.Xml.Serialization;

namespace IHM_capteurs
{
    [XmlRootAttribute("produit")]
    public class CParamCapteur
    {
        [XmlAttribute("type")]
        public string _type;

        public string identifiant { get; set; }
        public string noserie { get; set; }

        [XmlElement("parametrage")]
        public CParametrages _param;

        public double version { get; set; }

        PointHD[] m_lstPointsHD;
     
        /// <summary>
        /// With XmlElement on an array, each point becomes a repeated hauteur_debit element
        /// directly under the root, with no wrapper element.
        /// </summary>
        [XmlElement("hauteur_debit")]
        public PointHD[] ListPointsHD
        {
            get
            {
                return m_lstPointsHD;
            }
            set
            {
                m_lstPointsHD = value;
            }
        }
    }

    public class CParametrages
    {
        [XmlElement("maheure_radio")]
        public bool _maheureRadio;

        [XmlElement("mode_rapide")]
        public ModeTrans _moderapide;

        [XmlElement("mode_normal")]
        public ModeTrans _modenormal;

    }

    public class ModeTrans
    {

        [XmlElement("p_acq_sec")]
        public int _periodeAcqSec;

        [XmlElement("nb_acq_moy")]
        public int _nbAcqMoy;

        [XmlElement("limite_inf_mode")]
        public double _limiteInfMode;

        [XmlElement("freq_trans")]
        public int _freqTrans;
    }


    public class PointHD
    {
        [XmlElement("hauteur")]
        public double Hauteur { get; set; }

        [XmlElement("debit")]
        public double Debit { get; set; }

    }

    /// <summary>
    /// Holds the same height/flow pair as PointHD but serializes the height as a hauteur_m element.
    /// The empty constructor is the one XmlSerializer uses to create instances.
    /// </summary>
    public class CPointHD
    {
        public CPointHD() { }

        public CPointHD(double ht, double deb)
        {
            valHaut = ht;
            valDebit = deb;
        }
        [XmlElement("hauteur_m")]
        public double valHaut { get; set; }

        [XmlElement("debit")]
        public double valDebit { get; set; }


    }


}
