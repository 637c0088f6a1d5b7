/*
 * Models one transmission attempt for XML. Its epoch timestamp, radio quality values, connection
 * time, error code, protocol and battery voltage are written as attributes, followed by a nested
 * alarmes list and a cellule element describing the serving cell. CAlarm_Events carries only an
 * alarm number, and CCell_Event holds the cell identifiers. The timestamp is converted to local
 * time through Util_mesures for the data-base interface.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger.Bean.Events {
  /// <summary>
  /// Bean dédié à la transmission sur le web
  /// </summary>
  public sealed class CTransmission_EventsBean : IDataLoggerDataBase {
    private List<CAlarm_Events> m_lstAlarms = new List<CAlarm_Events>();

    public CTransmission_EventsBean() {
    }

    public CTransmission_EventsBean(long horodatage_Epoch, byte iRssi, byte iBer,
        uint iConnection_time, byte iError, string sProtocol, decimal tension_batterie, CCell_Event cell_event) {
      Cell_Event = cell_event;
      Horodatage_Epoch = horodatage_Epoch;
      IRssi = iRssi;
      IBer = iBer;
      IConnection_time = iConnection_time;
      IError = iError;
      StrProtocol = sProtocol;
      Tension_batterie = tension_batterie;
    }

    [XmlAttribute("horodatage")]
    public long Horodatage_Epoch { get; set; }

    [XmlAttribute("rssi")]
    public byte IRssi { get; set; }

    [XmlAttribute("ber")]
    public byte IBer { get; set; }

    [XmlAttribute("temps_connexion")]
    public uint IConnection_time { get; set; }

    [XmlAttribute("code_erreur")]
    public byte IError { get; set; }

    [XmlAttribute("protocole")]
    public string StrProtocol { get; set; }

    [XmlAttribute("tension_batterie")]
    public decimal Tension_batterie { get; set; }

    [XmlArray("alarmes")]
    [XmlArrayItem("alarme")]
    public List<CAlarm_Events> ListAlarms {
      get {
        return m_lstAlarms;
      }
      set {
        m_lstAlarms = value;
      }
    }

    /// <summary>
    /// Spécifique pour batcheck.
    /// </summary>
    /// <param name="lstAlarms"></param>
    public void SetAlarms(List<CAlarm_Events> lstAlarms) {
      // Stores the caller's list reference itself, so later changes to that list show up here,
      // just as with the ListAlarms setter.
      m_lstAlarms = lstAlarms;
    }


    [XmlElement("cellule")]
    public CCell_Event Cell_Event { get; set; }

    System.DateTime IDataLoggerDataBase.GetDateTime_Local() {
      return Util_mesures.Epoch_To_DateTime_Local(Horodatage_Epoch);
    }

    public long GetDateTime_Epoch() {
      return Horodatage_Epoch;
    }
  }

  public class CAlarm_Events {
    public CAlarm_Events() {
    }

    public CAlarm_Events(int iNum) {
      INum = iNum;
    }

    [XmlAttribute("num")]
    public int INum { get; set; }
  }

  public sealed class CCell_Event {
    private string m_mcc;
    private string m_mnc;

    public CCell_Event() {
      // Sets three NUL characters, which the getters strip, so a default cell reads back empty
      // strings for MCC and MNC.
      MCC = MNC = "\0\0\0";
    }

    public CCell_Event(string mcc, string mnc, ushort lac, uint cid, string res, long rxdbm) {
      MCC = mcc;
      MNC = mnc;
      LAC = lac;
      CID = cid;
      Reseau = res;
      RxDbm = rxdbm;
    }

    [XmlAttribute("mcc")]
    public string MCC { get { return m_mcc.Replace("\0", ""); } set { m_mcc = value; } }

    [XmlAttribute("mnc")]
    public string MNC { get { return m_mnc.Replace("\0", ""); } set { m_mnc = value; } }

    [XmlAttribute("lac")]
    public ushort LAC { get; set; }

    [XmlAttribute("cid")]
    public uint CID { get; set; }

    [XmlAttribute("reseau")]
    public string Reseau { get; set; }

    [XmlAttribute("rxDbm")]
    public long RxDbm { get; set; }
  }
}
