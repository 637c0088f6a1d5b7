/*
 * Models measurement files for XmlSerializer under the root listmesures, in two layouts chosen by
 * the static CMesuresBean.s_iVersion_Fichier. In version 1 every channel of a Mesure is a Voie in
 * one voies list, with its value in a valeur element. In version 2, eight echo and eight power
 * values are attributes of voies_echos and voies_puissances, other channels go in autres_voies,
 * and each value sits in a val attribute. Every Mesure and Voie accessor reads that static
 * version, so it must be set before lists are created, filled or read, and it applies to all
 * objects at once. In version 2, channel index 0–7 is an echo, 8–15 a power and 16 onward an entry
 * of the other list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace IHM_capteurs.Radius
{
    /// <summary>
    /// Version du format XML des fichiers de mesures : 1 = liste unique de voies, 2 = échos, puissances et autres voies séparés.
    /// </summary>
    public enum Mesures_XML_Version
    {
        /// <summary>
        /// Stored in the XML as the integer 1 or 2 through Version_Fichier.
        /// </summary>
        FICHIER_VERSION_1 = 1,
        FICHIER_VERSION_2 = 2
    }

    //Entete,  Mesures sont un seul fichier car il est de capteur en capteur en fonction des années possible que deux capteurs
    // aient le même folder , les différencier par un entête est plus simple

    [XmlRoot("listmesures")]
    public class CMesuresEntete
    {
        /// <summary>
        /// Uses the same root and element names as CMesuresBean, so a measurement file can be
        /// deserialized as this class to read only its version and sensor serial. XmlSerializer
        /// skips the mesures element it does not map.
        /// </summary>
        [XmlElement("version_fichier")]
        public int Version_Fichier;

        [XmlElement("capteur")]
        public string NoSerie;

        public CMesuresEntete()
        {
            // A file without a version_fichier element reads as version 1.
            Version_Fichier = 1;
        }
    }

    [XmlRoot("listmesures")]
    public class CMesuresBean
    {
        /// <summary>
        /// Shared by every bean, Mesure and Voie, so two files of different versions cannot be
        /// handled at the same time.
        /// </summary>
        public static Mesures_XML_Version s_iVersion_Fichier; // doit être statique pour devenir globale dans le beanXMl
        private List<Mesure> _lstMes;

        /// <summary>
        /// XmlSerializer also calls this constructor, so deserialization starts in version 1 and
        /// switches only when the version_fichier element is read. If that element precedes
        /// mesures, the measurements are read in the right layout.
        /// </summary>
        public CMesuresBean() { s_iVersion_Fichier = Mesures_XML_Version.FICHIER_VERSION_1; }

        /// <summary>
        /// The int is cast without a range check; any value other than 1 takes the default
        /// branches, which is the version 2 layout.
        /// </summary>
        public CMesuresBean(int iVersion) { s_iVersion_Fichier = ((Mesures_XML_Version)iVersion); }

        /// <summary>
        /// Routes the XML version element into the static field, so reading a file changes the
        /// version for all objects.
        /// </summary>
        [XmlElement("version_fichier")]
        public int Version_Fichier { get { return (int)s_iVersion_Fichier; } set { s_iVersion_Fichier = ((Mesures_XML_Version)value); } }

        [XmlElement("capteur")]
        public string NoSerie { get; set; }

        /// <summary>
        /// Null until createLstMes or deserialization runs; addMes, getMes and clearLstMes then
        /// fail on null, while getNbMes returns 0.
        /// </summary>
        [XmlArray("mesures")]
        [XmlArrayItem("mesure")]
        public List<Mesure> LstMes { get { return _lstMes; } set { _lstMes = value; } }

        public List<Mesure> getLstMes() { return _lstMes; }

        public Mesure getMes(int iMes) { return _lstMes[iMes]; }

        public int getNbMes()
        {
            int iMesures = 0;
            if (_lstMes != null) { iMesures = _lstMes.Count; }
            return iMesures;
        }

        /// <summary>
        /// Takes the label from the first measurement, so at least one must exist; all measurements
        /// are assumed to share the same channel layout.
        /// </summary>
        public string getVoieLibelle(int iVoie) { return _lstMes[0].getVoieLibelle(iVoie); }

        public void addMes(Mesure mes) { _lstMes.Add(mes); }

        public void clearLstMes() { _lstMes.Clear(); }

        public void createLstMes() { _lstMes = new List<Mesure>(); }
    }

    public class Mesure
    {
        [XmlAttribute("date")]
        public System.DateTime _dateMesure;

        //v0_91 et encore qelques versions
        private List<Voie> _lstVoies;
        /// <summary>
        /// Used only in version 2, where createLstVoies creates it; a null value writes no element.
        /// </summary>
        [XmlElement("voies_echos")]
        public Voies_Echos Voies_echos;
        [XmlElement("voies_puissances")]
        public Voies_Puissances Voies_puissances;

        //v0_92
        private List<Voie> _lstVoiesAutres;

        [XmlArray("voies")]
        [XmlArrayItem("voie")]
        public List<Voie> LstVoies
        {
            // Returns null in version 2, so no voies element is written; the setter also discards
            // input in that version.
            get {
                Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
                switch (iVersion)
                {
                    case Mesures_XML_Version.FICHIER_VERSION_1:
                        return _lstVoies;                        
                    default:
                        return null;
                } } 

            set {
                Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
                switch (iVersion)
                {
                    case Mesures_XML_Version.FICHIER_VERSION_1:
                        _lstVoies = value;
                        break;
                    default:
                        _lstVoies = null;
                        break;
                }
            }
        }

        [XmlArray("autres_voies")]
        [XmlArrayItem("voie")]
        public List<Voie> LstVoiesAutres
        {
            // Mirror of LstVoies: active only in version 2, null and discarded in version 1.
            get {
                Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
                switch (iVersion)
                {
                    case Mesures_XML_Version.FICHIER_VERSION_1:
                        return null;
                    default:
                        return _lstVoiesAutres;
                } }

            set {
                Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
                switch (iVersion)
                {
                    case Mesures_XML_Version.FICHIER_VERSION_1:
                        _lstVoiesAutres = null;
                        break;
                    default:
                        _lstVoiesAutres = value;
                        break;
                }
            }
        }

        public int getNbVoies()
        {
            Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
            switch (iVersion)
            {
                case Mesures_XML_Version.FICHIER_VERSION_1:
                    return _lstVoies != null ? _lstVoies.Count : 0;
                default:
                    // Counts only the echo and power slots that were set, not a fixed eight each;
                    // all three containers must exist. Example: 8 echoes, 8 powers and 2 others
                    // give 18.
                    return Voies_echos.getNbVoies_EchosPuissances() + Voies_puissances.getNbVoies_EchosPuissances() + _lstVoiesAutres.Count; ;
            }
        }

        /// <summary>
        /// In version 2, index 0–7 gives sample1–sample8, 8–15 gives puissance1–puissance8, and 16
        /// onward reads the other list. Example: 9 gives puissance2, and 17 gives the type of the
        /// second other channel.
        /// </summary>
        public string getVoieType(int iVoie)
        {
            Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
            switch (iVersion)
            {
                case Mesures_XML_Version.FICHIER_VERSION_1:
                    return _lstVoies[iVoie]._type;
                default:
                    if (iVoie <= 7)
                        return "sample"+(iVoie + 1);
                    else if (iVoie < 8 + 8)
                        return "puissance" + (iVoie - 8 + 1);
                    else
                        return _lstVoiesAutres[iVoie - 8 - 8]._type;
            }
        }

        /// <summary>
        /// Echoes and powers have no unit in version 2; in version 1 the stored unit is used, which
        /// addVoieEcho and addVoiePuissance leave null.
        /// </summary>
        private string getVoieUnite(int iVoie)
        {
            Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
            switch (iVersion)
            {
                case Mesures_XML_Version.FICHIER_VERSION_1:
                    return _lstVoies[iVoie]._unite;
                default:
                    if (iVoie < 8 + 8)
                        return null;
                    else
                        return _lstVoiesAutres[iVoie - 8 - 8]._unite;
            }
        }

        public string getVoieLibelle(int iVoie)
        {
            string sVoie = getVoieType(iVoie);
            if (iVoie>=0&&iVoie<8+8)
            {
                // Drops the one-digit slot number for the first sixteen indexes, in both versions:
                // sample3 becomes sample and puissance8 becomes puissance.
                sVoie = sVoie.Remove(sVoie.Length - 1);
            }

            string sUnite = getVoieUnite(iVoie);
            // Example: type niveau with unit m gives "niveau (m)"; a null or empty unit leaves the
            // type alone.
            return string.IsNullOrEmpty(sUnite) ? sVoie : sVoie + " (" + sUnite + ")";
        }

        /// <summary>
        /// Version 1 parses the valeur text. In version 2, echoes and powers come from the slot
        /// dictionaries, where an unset slot reads 0.0, and other channels come from their val
        /// attribute at index minus 16.
        /// </summary>
        public double getVoieValeur(int iVoie)
        {
            Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
            switch (iVersion)
            {
                case Mesures_XML_Version.FICHIER_VERSION_1:
                    return _lstVoies[iVoie].getVal_V1(); ;
                default:
                    if (iVoie <= 7)
                        return Voies_echos.getVal(iVoie);
                    else if (iVoie < 8 + 8)
                        return Voies_puissances.getVal(iVoie - 8);
                    else
                        return _lstVoiesAutres[iVoie - 8 - 8].getVal_V2();
            }
        }

        /// <summary>
        /// Unlike getVoieValeur, version 2 indexes the other list directly from 0, with no offset
        /// of 16.
        /// </summary>
        public double getSurverseValeur(int iVoie)
        {
            Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
            switch (iVersion)
            {
                case Mesures_XML_Version.FICHIER_VERSION_1:
                    return _lstVoies[iVoie].getVal_V1();
                default:
                    return _lstVoiesAutres[iVoie].getVal_V2();
            }
        }

        /// <summary>
        /// Must run before any add method; version 1 creates only the single list, version 2
        /// creates the other list and both slot containers.
        /// </summary>
        public void createLstVoies()
        {
            Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
            switch (iVersion)
            {
                case Mesures_XML_Version.FICHIER_VERSION_1:
                    _lstVoies = new List<Voie>();
                    break;
                default:
                    _lstVoiesAutres = new List<Voie>();
                    Voies_echos = new Voies_Echos();
                    Voies_puissances = new Voies_Puissances();
                    break;
            }
        }

        /// <summary>
        /// Version 1 appends a new Voie, so call order fixes its position; version 2 stores it in
        /// slot iVoieEcho and overwrites any earlier value. Example: index 2 gives type sample3 in
        /// version 1.
        /// </summary>
        public void addVoieEcho(int iVoieEcho, double dMesure)
        {
            Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
            switch (iVersion)
            {
                case Mesures_XML_Version.FICHIER_VERSION_1:
                    Voie voie = new Voie("sample" + (iVoieEcho+1).ToString(), null, dMesure);
                    _lstVoies.Add(voie);
                    break;
                default:
                    Voies_echos.setVoie(iVoieEcho, dMesure);
                    break;
            }
        }

        public void addVoiePuissance(int iVoiePuissance, double dMesure)
        {
            Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
            switch (iVersion)
            {
                case Mesures_XML_Version.FICHIER_VERSION_1:
                    Voie voie = new Voie("puissance" + (iVoiePuissance+1).ToString(), null, dMesure);
                    _lstVoies.Add(voie);
                    break;
                default:
                    Voies_puissances.setVoie(iVoiePuissance, dMesure);
                    break;
            }
        }

        /// <summary>
        /// The Voie constructor picks the value field by the version current at construction time.
        /// </summary>
        public void addVoie(string type, string unit,double dMesure)
        {
            Voie voie = new Voie(type, unit, dMesure);
            Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
            switch (iVersion)
            {
                case Mesures_XML_Version.FICHIER_VERSION_1:
                    _lstVoies.Add(voie);
                    break;
                default:
                    _lstVoiesAutres.Add(voie);
                    break;
            }
        }
    }

    public class Voie
    {
        [XmlAttribute("type")]
        public string _type;
        [XmlAttribute("unite")]
        public string _unite;
        /// <summary>
        /// Version 1 writes the value as a valeur element and version 2 as a val attribute. The
        /// unused one stays null, so the serializer writes neither the element nor the attribute.
        /// </summary>
        [XmlElement("valeur")]
        public string _sValeur { get { return m_sValeur; } set { m_sValeur = value; } }
        [XmlAttribute("val")]
        public string _sVal2 { get { return m_sVal2; } set { m_sVal2 = value; } }

        private string m_sValeur;
        private string m_sVal2;

        private void _setVal(double val)
        {
            Mesures_XML_Version iVersion = CMesuresBean.s_iVersion_Fichier;
            switch (iVersion)
            {
                case Mesures_XML_Version.FICHIER_VERSION_1:
                    // The en-US culture always writes a dot as the decimal mark, so 1.5 becomes
                    // "1.5" on any machine; the getters parse with the same culture.
                    _sValeur = val.ToString(CultureInfo.GetCultureInfo("en-US"));
                    break;
                default:
                    _sVal2 = val.ToString(CultureInfo.GetCultureInfo("en-US"));
                    break;
            }
        }

        public double getVal_V1()
        {
            // A missing value reads as 0.0; text that is not a number makes double.Parse throw.
            return _sValeur != null ? double.Parse(_sValeur, CultureInfo.GetCultureInfo("en-US")) : 0.0; ;
        }

        public double getVal_V2()
        {
            return _sVal2 != null ? double.Parse(_sVal2, CultureInfo.GetCultureInfo("en-US")) : 0.0; ;
        }

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer.
        /// </summary>
        public Voie() { }

        public Voie(string type, string unit, double val)
        {
            _type = type;
            _unite = unit;
            _setVal(val);
        }
    }

    public abstract class Voies_EchosPuissances
    {
        /// <summary>
        /// Keys are slot indexes 0–7 and only set slots are present, so the count can be below
        /// eight.
        /// </summary>
        private IDictionary<int, double> _dicoVals = new Dictionary<int, double>(); // tableau associatif

        protected Voies_EchosPuissances(int nbVoies)
        {
            _dicoVals = new Dictionary<int, double>(nbVoies);
        }

        public int getNbVoies_EchosPuissances()
        {
            return _dicoVals.Count;
        }
        public double getVal(int iVoie)
        {
            // An unset slot reads 0.0, the same as a measured zero.
            return _dicoVals.ContainsKey(iVoie) ? _dicoVals[iVoie] : 0.0;
        }
        public void setVoie(int iVoie, double dMesure)
        {
            // The indexer adds the slot or overwrites its previous value.
            _dicoVals[iVoie] = dMesure;
        }
    }

    public class Voies_Echos : Voies_EchosPuissances
    {
        /// <summary>
        /// Each sampleN attribute maps to slot N−1. The serializer writes all eight, with 0 for
        /// unset slots, so a file read back fills all eight slots.
        /// </summary>
        [XmlAttribute("sample1")]
        public double Val1 { get { return getVal(0); } set { setVoie(0, value); } }
        [XmlAttribute("sample2")]
        public double Val2 { get { return getVal(1); } set { setVoie(1, value); } }
        [XmlAttribute("sample3")]
        public double Val3 { get { return getVal(2); } set { setVoie(2, value); } }
        [XmlAttribute("sample4")]
        public double Val4 { get { return getVal(3); } set { setVoie(3, value); } }
        [XmlAttribute("sample5")]
        public double Val5 { get { return getVal(4); } set { setVoie(4, value); } }
        [XmlAttribute("sample6")]
        public double Val6 { get { return getVal(5); } set { setVoie(5, value); } }
        [XmlAttribute("sample7")]
        public double Val7 { get { return getVal(6); } set { setVoie(6, value); } }
        [XmlAttribute("sample8")]
        public double Val8 { get { return getVal(7); } set { setVoie(7, value); } }

        /// <summary>
        /// Capacity of eight, one per sample slot.
        /// </summary>
        public Voies_Echos():base(8) {}
    }

    public class Voies_Puissances : Voies_EchosPuissances
    {
        /// <summary>
        /// Same mapping as the echoes: puissanceN uses slot N−1, and all eight attributes are
        /// written and read back.
        /// </summary>
        [XmlAttribute("puissance1")]
        public double Val1 { get { return getVal(0); } set { setVoie(0, value); } }
        [XmlAttribute("puissance2")]
        public double Val2 { get { return getVal(1); } set { setVoie(1, value); } }
        [XmlAttribute("puissance3")]
        public double Val3 { get { return getVal(2); } set { setVoie(2, value); } }
        [XmlAttribute("puissance4")]
        public double Val4 { get { return getVal(3); } set { setVoie(3, value); } }
        [XmlAttribute("puissance5")]
        public double Val5 { get { return getVal(4); } set { setVoie(4, value); } }
        [XmlAttribute("puissance6")]
        public double Val6 { get { return getVal(5); } set { setVoie(5, value); } }
        [XmlAttribute("puissance7")]
        public double Val7 { get { return getVal(6); } set { setVoie(6, value); } }
        [XmlAttribute("puissance8")]
        public double Val8 { get { return getVal(7); } set { setVoie(7, value); } }

        public Voies_Puissances() : base(8) { }
    }
}
