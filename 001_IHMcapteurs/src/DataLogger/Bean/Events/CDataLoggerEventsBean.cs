/*
 * Serializes a history of transmission events under a flux_evenements root, with a fixed version
 * attribute, an identification element and one transmission element per list entry. Callers fill
 * it through AddTransmission or by replacing ListTransmissions, and look entries up by epoch
 * timestamp. The IDataLoggerHistoryBase members clear the list or test whether it is empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using IHM_capteurs.DataLogger.Bean.Parameters;

namespace IHM_capteurs.DataLogger.Bean.Events {
  /// <summary>
  /// Bean dédié à la structure du fichier xml de transmission
  /// </summary>
  [XmlRoot("flux_evenements")]
  public sealed class CDataLoggerEventsBean : IDataLoggerHistoryBase {
    private List<CTransmission_EventsBean> m_lstTransmissions = new List<CTransmission_EventsBean>();

    public CDataLoggerEventsBean() {
    }

    [XmlAttribute("version")]
    public long Version { get { return 1L; } set { } }

    [XmlElement("identification")]
    public CDataLoggerIdentificationBean Identification { get; set; }

    [XmlElement("transmission")]
    public List<CTransmission_EventsBean> ListTransmissions {
      get {
        return m_lstTransmissions;
      }
      set {
        m_lstTransmissions = value;
      }
    }

    public void AddTransmission(CTransmission_EventsBean transmission_Event) {
      m_lstTransmissions.Add(transmission_Event);
    }

    /// <summary>
    /// Scans the list in order and returns the first transmission whose timestamp equals the
    /// argument, or null when none does.
    /// </summary>
    public CTransmission_EventsBean GetTransmission(long lHorodatage_Epoch) {
      foreach (CTransmission_EventsBean events in ListTransmissions) {
        if (events.Horodatage_Epoch == lHorodatage_Epoch) {
          return events;
        }
      }
      return null;
    }

    void IDataLoggerHistoryBase.ClearDatas() {
      m_lstTransmissions.Clear();
    }

    void IDataLoggerHistoryBase._resetDatas() {
      // Rien à faire avec cet objet.
    }

    bool IDataLoggerHistoryBase.IsEmptyDatas() {
      return m_lstTransmissions.Count == 0;
    }

    List<T> IDataLoggerHistoryBase.GetListDatas<T>() {
      // List is invariant, so the as cast yields the list only when T is exactly
      // CTransmission_EventsBean, and null for any other T.
      return m_lstTransmissions as List<T>;
    }
  }
}
