/*
 * Applies the same pattern as the 420 beans to two RS485 radar models. Fields marked XmlIgnore in
 * the abstract base hold the values, and each concrete class re-exposes them as properties that
 * the serializer writes. Only the NRV_RS485 class maps the sensitivity field.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.Radars
{
    /// <summary>
    /// Classe mère pour les classes des radars RS485
    /// </summary>
    public abstract class CRadarRS485_AbstractBean
    {
        [XmlIgnore]
        public string _Ident;
        [XmlIgnore]
        public string _Version;
        [XmlIgnore]
        public int _dAbsEcho;
        /// <summary>
        /// Slave number held in one byte, so its values run from 0 to 255; it is written as the
        /// noEsclave element.
        /// </summary>
        [XmlIgnore]
        public byte _noEsclave;
        [XmlIgnore]
        public int _Plage_Utile_min, _Plage_Utile_max;
        /// <summary>
        /// Sensitivity here is a ushort, narrower than the uint used by the 420 beans.
        /// </summary>
        [XmlIgnore]
        public ushort _SensibiliteNRV;
    }

    /// <summary>
    /// Root element name for this model; Ident, Version and the useful range bounds carry no
    /// XmlElement attribute and use their property names.
    /// </summary>
    [XmlRoot(ElementName = "NRV_RS485")]
    public class CNRV_RS485_Bean : CRadarRS485_AbstractBean
    {
        public string Ident { get { return _Ident; } set { _Ident = value; } }

        public string Version { get { return _Version; } set { _Version = value; } }

        [XmlElement("dist_abs_echo")]
        public int dAbsEcho { get { return _dAbsEcho; } set { _dAbsEcho = value; } }

        [XmlElement("noEsclave")]
        public byte noEsclave { get { return _noEsclave; } set { _noEsclave = value; } }

        public int Plage_Utile_min { get { return _Plage_Utile_min; } set { _Plage_Utile_min = value; } }

        public int Plage_Utile_max { get { return _Plage_Utile_max; } set { _Plage_Utile_max = value; } }

        public ushort Sensibilite { get { return _SensibiliteNRV; } set { _SensibiliteNRV = value; } }

    }



    /// <summary>
    /// Classe pour les radars RS485 CRUZOE
    /// </summary>
    [XmlRoot(ElementName = "CRUZOE")]
    public class CCruzoeBean : CRadarRS485_AbstractBean
    {
        public string Ident { get { return _Ident; } set { _Ident = value; } }

        public string Version { get { return _Version; } set { _Version = value; } }

        [XmlElement("dist_abs_echo")]
        public int dAbsEcho { get { return _dAbsEcho; } set { _dAbsEcho = value; } }

        [XmlElement("noEsclave")]
        public byte noEsclave { get { return _noEsclave; } set { _noEsclave = value; } }
        
        public int Plage_Utile_min { get { return _Plage_Utile_min; } set { _Plage_Utile_min = value; } }

        /// <summary>
        /// CRUZOE exposes no sensitivity property, so _SensibiliteNRV stays 0 after
        /// deserialization.
        /// </summary>
        public int Plage_Utile_max { get { return _Plage_Utile_max; } set { _Plage_Utile_max = value; } }
    }
}
