/*
 * Carries the settings of two 420 radar models for XML serialization. The abstract base holds
 * every value in public fields marked XmlIgnore, so the serializer does not write those fields
 * itself. Each concrete class re-exposes the fields as properties that read and write them
 * directly and choose the element names. Both subclasses map the same fields under the same names,
 * except that only the NRV_420 class maps the sensitivity field.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.Radars
{
    /// <summary>
    /// Classe mère pour les classes des radars 420
    /// </summary>
    public abstract class CRadar420_AbstractBean
    {
        // References
        [XmlIgnore]
        public string _Ident;
        [XmlIgnore]
        public string _Version;
      

        // parametres specifiques
        [XmlIgnore]
        public uint _uTempo_defaut; 
        [XmlIgnore]
        public uint _uCourant_defaut;
        [XmlIgnore]
        public uint _uProfondeur_lissage;

        // echelle
        [XmlIgnore]
        public string _selection_echelle;
        /// <summary>
        /// Both scale values come from the echelle_1 and echelle_2 elements through the subclass
        /// properties.
        /// </summary>
        [XmlIgnore]
        public int _iEchelle_1 , _iEchelle_2;

        [XmlIgnore]
        public string _type_mesure;

        /// <summary>
        /// The matching properties have no XmlElement attribute, so these two are written under the
        /// element names Plage_Utile_min and Plage_Utile_max.
        /// </summary>
        [XmlIgnore]
        public int _Plage_Utile_min, _Plage_Utile_max;

        // sensibilite
        [XmlIgnore]
        public uint _SensibiliteNRV;
    }

    /// <summary>
    /// Root element name used when a whole object of this class is serialized; properties with no
    /// XmlElement attribute, such as Ident and Version, use their property name as element name.
    /// </summary>
    [XmlRoot(ElementName = "NRV_420")]
    public class CNRV_420_Bean : CRadar420_AbstractBean
    {
        // References
        public string Ident { get { return _Ident; } set { _Ident = value; } }

        public string Version { get { return _Version; } set { _Version = value; } }

        // parametres specifiques
        [XmlElement("tempo_defaut")]
        public uint uTempo_defaut { get { return _uTempo_defaut; } set { _uTempo_defaut = value; } }

        [XmlElement("courant_defaut")]
        public uint uCourant_defaut { get { return _uCourant_defaut; } set { _uCourant_defaut = value; } }

        [XmlElement("profondeur_lissage")]
        public uint uProfondeur_lissage { get { return _uProfondeur_lissage; } set { _uProfondeur_lissage = value; } }

		[XmlElement("selection_echelle")]
        public string selection_echelle { get { return _selection_echelle; } set { _selection_echelle = value; } }

		// echelle
		[XmlElement("echelle_1")]
        public int iEchelle_1 { get { return _iEchelle_1; } set { _iEchelle_1 = value; } }

		[XmlElement("echelle_2")]
        public int iEchelle_2 { get { return _iEchelle_2; } set { _iEchelle_2 = value; } }
		
        /// <summary>
        /// Written as a type_mesure element, named after the property.
        /// </summary>
        public string type_mesure { get { return _type_mesure; } set { _type_mesure = value; } }

        public int Plage_Utile_min { get { return _Plage_Utile_min; } set { _Plage_Utile_min = value; } }

        public int Plage_Utile_max { get { return _Plage_Utile_max; } set { _Plage_Utile_max = value; } }
        
		// sensibilite
        public uint Sensibilite { get { return _SensibiliteNRV; } set { _SensibiliteNRV = value; } }

    }



    /// <summary>
    /// Classe des radars CR420
    /// </summary>
    [XmlRoot(ElementName = "CR420")]
    public class CCR420Bean : CRadar420_AbstractBean
    {
        // References
        public string Ident { get { return _Ident; } set { _Ident = value; } }

        public string Version { get { return _Version; } set { _Version = value; } }

        // parametres specifiques
        [XmlElement("tempo_defaut")]
        public uint uTempo_defaut { get { return _uTempo_defaut; } set { _uTempo_defaut = value; } }

        [XmlElement("courant_defaut")]
        public uint uCourant_defaut { get { return _uCourant_defaut; } set { _uCourant_defaut = value; } }

        [XmlElement("profondeur_lissage")]
        public uint uProfondeur_lissage { get { return _uProfondeur_lissage; } set { _uProfondeur_lissage = value; } }

		/// <summary>
		/// The scale selection is kept as a raw string, and nothing here checks it against
		/// echelle_1 or echelle_2.
		/// </summary>
		[XmlElement("selection_echelle")]
        public string selection_echelle { get { return _selection_echelle; } set { _selection_echelle = value; } }

		// echelle
		[XmlElement("echelle_1")]
        public int iEchelle_1 { get { return _iEchelle_1; } set { _iEchelle_1 = value; } }

		[XmlElement("echelle_2")]
        public int iEchelle_2 { get { return _iEchelle_2; } set { _iEchelle_2 = value; } }
		
        public string type_mesure { get { return _type_mesure; } set { _type_mesure = value; } }

        public int Plage_Utile_min { get { return _Plage_Utile_min; } set { _Plage_Utile_min = value; } }

        /// <summary>
        /// CR420 has no sensitivity property, so after a CR420 document is deserialized,
        /// _SensibiliteNRV keeps its default of 0.
        /// </summary>
        public int Plage_Utile_max { get { return _Plage_Utile_max; } set { _Plage_Utile_max = value; } }

    }
}
