/*
 * Builds and serializes a measurement feed under flux_mesures: an identification element and a
 * mesures list of voie elements, each holding timestamped mesure values. CDataLoggerMeasuresBean
 * keeps the voies twice, in a list that is serialized and in a dictionary keyed by discriminant
 * for lookup. The two must agree, so after ListVoies is assigned, DoIndex has to rebuild the
 * dictionary before GetVoie or AddMeasureToVoie can find anything. The typical flow is to
 * construct with bFullInit true and call CreateLstVoies. Then call AddMeasureToVoie for each
 * reading, and Get_Mesure_Courante to read the latest niveau_eau and rabattement values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger.Bean.Measures {
  [XmlRoot("flux_mesures")]
  public sealed class CDataLoggerMeasuresBean : IDataLoggerBean {
    public const int DEFAULT_NB_VOIES = 6;
    public const string STR_TYPE_VOIE = "ENTREE ANALOGIQUE";

    private List<CVoieBean> m_lstVoies;
    private Dictionary<Util_LH.EVoie_Discriminant, CVoieBean> m_dicoVoies;

    public CDataLoggerMeasuresBean() {
    }

    /// <summary>
    /// Only bFullInit true allocates the identification, list and dictionary. The parameterless
    /// path leaves both collections null until ListVoies is assigned, and AddVoie then drops voies
    /// silently.
    /// </summary>
    public CDataLoggerMeasuresBean(bool bFullInit) {
      if (bFullInit) {
        Identification = new CDataLoggerIdentificationBean();
        m_dicoVoies = new Dictionary<Util_LH.EVoie_Discriminant, CVoieBean>(DEFAULT_NB_VOIES);
        ListVoies = new List<CVoieBean>(DEFAULT_NB_VOIES);
      }
    }

    [XmlElement("identification")]
    public CDataLoggerIdentificationBean Identification { get; set; }

    [XmlArray("mesures")]
    [XmlArrayItem("voie")]
    public List<CVoieBean> ListVoies {
      get {
        return m_lstVoies;
      }
      set {
        m_lstVoies = value;
        // Assigning a list discards the index without refilling it, so DoIndex must be called
        // afterwards.
        m_dicoVoies = new Dictionary<Util_LH.EVoie_Discriminant, CVoieBean>(DEFAULT_NB_VOIES);
      }
    }

    public void AddVoie(ushort iDiscriminant, string sDesignation, byte iUnit, byte iNo_voie, string sTypeVoie) {
      AddVoie(new CVoieBean(iDiscriminant, sDesignation, iUnit, iNo_voie, sTypeVoie));
    }

    public void AddVoie(CVoieBean voie) {
      try {
        m_lstVoies.Add(voie);
        // A duplicate discriminant throws here after the list Add has already succeeded, so the
        // list holds both voies while the dictionary keeps the first.
        m_dicoVoies.Add((Util_LH.EVoie_Discriminant)voie.IDiscriminant, voie);
      } catch (Exception) {
        ; // Si deux éléments ont la même clé, l' exception est levée par le Add. 
      }
    }

    public void CreateLstVoies(Util_LH.EMeasure_Type eMeasure_Type, int iVersionLh = 1) {
      // Any iVersionLh other than 2 selects the first-version discriminant list. Each voie is
      // named after its enum member and gets its unit and index from Util_LH.
      foreach (Util_LH.EVoie_Discriminant eDiscrim in (iVersionLh == 2) ? Util_LH.GetListDiscriminantV2(eMeasure_Type) : Util_LH.GetListDiscriminant(eMeasure_Type)) {
        AddVoie((ushort)eDiscrim, eDiscrim.ToString(), Util_LH.GetVoie_Unit(eDiscrim), Util_LH.GetVoie_Indice(eDiscrim), STR_TYPE_VOIE);
      }
    }

    public CVoieBean GetVoie(Util_LH.EVoie_Discriminant eVoie_Discriminant) {
      try {
        // A missing key throws KeyNotFoundException and a null dictionary throws
        // NullReferenceException; both end in null.
        return m_dicoVoies[eVoie_Discriminant];
      } catch (Exception) {
        return null;
      }
    }

    /// <summary>
    /// Ajoute une nouvelle mesure à la voie désignée par son discriminant.
    /// </summary>
    /// <param name="eVoie_Discriminant"></param>
    /// <param name="dValue"></param>
    /// <param name="lDateEpoch"></param>
    public void AddMeasureToVoie(Util_LH.EVoie_Discriminant eVoie_Discriminant, double? dValue, long lDateEpoch) {
      try {
        // Unknown discriminants are ignored through the catch, and a null value is skipped rather
        // than stored.
        CVoieBean voie = m_dicoVoies[eVoie_Discriminant];
        if (dValue.HasValue) {
          voie.AddMeasure(dValue.Value, lDateEpoch);
        }
      } catch (Exception) {
        ;
      }
    }

    public void Get_Mesure_Courante(out double? dNiveau_m, out double? dRabattement_m) {
      CVoieBean objVoie;
      CMeasureBean lastMeasure;

      // Each output stays null unless its voie exists and has at least one measure. The two reads
      // are independent, so a missing niveau_eau voie does not prevent reading rabattement.
      dRabattement_m = dNiveau_m = null;

      try {
        objVoie = this.GetVoie(Util_LH.EVoie_Discriminant.niveau_eau);
        if (objVoie != null) {
          lastMeasure = objVoie.GetLastMeasure();
          if (lastMeasure != null) {
            dNiveau_m = lastMeasure.DValeur;
          }
        }
      } catch (Exception) { ; }
      try {
        objVoie = this.GetVoie(Util_LH.EVoie_Discriminant.rabattement);
        if (objVoie != null) {
          lastMeasure = objVoie.GetLastMeasure();
          if (lastMeasure != null) {
            dRabattement_m = lastMeasure.DValeur;
          }
        }
      } catch (Exception) { ; }
    }

    void IDataLoggerBean.DoIndex() {
      // Probablement plus rapide de recréer les Arrays, mais on conserve les Add.
      // Les nouvelles références des arrays sont faites côté client. Il faudra donc restaurer ainsi le tableau d' index.
      m_dicoVoies.Clear();
      foreach (CVoieBean voie in m_lstVoies) {
        try {
          m_dicoVoies.Add((Util_LH.EVoie_Discriminant)voie.IDiscriminant, voie);
        } catch (Exception) {
          ;
        }
      }
    }
  }

  /// <summary>
  /// Holds one channel's attributes and its measures. XmlElement on ListMeasure writes each measure
  /// as a mesure child directly inside voie, with no wrapper element.
  /// </summary>
  public sealed class CVoieBean : IDataLoggerHistoryBase {
    private List<CMeasureBean> m_lstMeasures = new List<CMeasureBean>(1);

    public CVoieBean() {
    }

    public CVoieBean(ushort iDiscriminant, string sDesignation, byte iUnit, byte iNo_voie, string sTypeVoie) {
      IDiscriminant = iDiscriminant;
      StrDesignation = sDesignation;
      IUnit = iUnit;
      INo_voie = iNo_voie;
      StrType = sTypeVoie;
    }

    [XmlAttribute("discriminant")]
    public ushort IDiscriminant { get; set; }

    [XmlAttribute("unite")]
    public byte IUnit { get; set; }

    [XmlAttribute("designation")]
    public string StrDesignation { get; set; }

    [XmlAttribute("no_voie")]
    public byte INo_voie { get; set; }

    [XmlAttribute("type")]
    public string StrType { get; set; }

    [XmlElement("mesure")]
    public List<CMeasureBean> ListMeasure {
      get {
        return m_lstMeasures;
      }
      set {
        m_lstMeasures = value;
      }
    }

    void IDataLoggerHistoryBase.ClearDatas() {
      m_lstMeasures.Clear();
    }

    void IDataLoggerHistoryBase._resetDatas() {
      // Rien à faire avec cet objet.
    }

    bool IDataLoggerHistoryBase.IsEmptyDatas() {
      return m_lstMeasures.Count == 0;
    }

    List<T> IDataLoggerHistoryBase.GetListDatas<T>() {
      return m_lstMeasures as List<T>;
    }

    public void AddMeasure(double dValue, long lDateEpoch) {
      AddMeasure(new CMeasureBean(dValue, lDateEpoch));
    }

    public void AddMeasure(CMeasureBean measure) {
      m_lstMeasures.Add(measure);
    }

    public CMeasureBean GetMeasure(long lDateEpoch) {
      // Returns the first measure whose timestamp matches, or null; later duplicates are never
      // reached.
      foreach (CMeasureBean measure in ListMeasure) {
        if (measure.Horodatage_Epoch == lDateEpoch) {
          return measure;
        }
      }
      return null;
    }

    public CMeasureBean GetLastMeasure() {
      // Last means last appended, not latest timestamp; an empty list gives -1 and therefore null.
      int iLast = m_lstMeasures.Count - 1;

      if (iLast < 0) {
        return null;
      }
      return m_lstMeasures[iLast];
    }
  }

  public sealed class CMeasureBean : IDataLoggerDataBase {
    public CMeasureBean() {
    }

    public CMeasureBean(double dValue, long lDateEpoch) {
      DValeur = dValue;
      Horodatage_Epoch = lDateEpoch;
    }

    [XmlAttribute("horodatage")]
    public long Horodatage_Epoch { get; set; }

    [XmlAttribute("valeur")]
    public double DValeur { get; set; }

    DateTime IDataLoggerDataBase.GetDateTime_Local() {
      return Util_mesures.Epoch_To_DateTime_Local(Horodatage_Epoch);
    }

    long IDataLoggerDataBase.GetDateTime_Epoch() {
      return Horodatage_Epoch;
    }
  }
}
