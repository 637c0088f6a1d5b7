/*
 * Holds a measurement history parsed from delimited text rows and exports it as CSV. Each row
 * becomes a CMeasureHisto whose constructor picks the V1 or V2 field layout, scales raw integers
 * into physical units and turns sentinel values into null. CDataLoggerMeasuresHisto collects these
 * rows with AddItem and produces the header, while each row produces its own line. The histo's
 * version and measure type should match those of the rows. Header columns come from the
 * discriminant list for that version and type, while line columns depend on the row's Version and
 * the measure type passed in.
 */
using System;
using System.Text;
using System.Collections.Generic;

using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger.Bean.Measures {
  /// <summary>
  /// Model des données contenues dans les fichiers
  /// LxxxxLH.bin
  /// </summary>
  public sealed class CDataLoggerMeasuresHisto : IDataLoggerHistoryBean, IDataLoggerHistoryBase {
    private int m_iVersionLh = 1;
    private Util_LH.EMeasure_Type m_eMeasure_Type;
    private List<CMeasureHisto> m_lstMesures = new List<CMeasureHisto>();

    /// <summary>
    /// Datetime en UTC
    /// </summary>
    public DateTime DateTimeUtc1, DateTimeUtc2;

    /// <summary>
    /// durée de restitution de l' historique 
    /// </summary>
    public int IProfondeurHeures;

    public int NbItemAppended;

    public CDataLoggerMeasuresHisto() {
      ((IDataLoggerHistoryBase)this)._resetDatas();
    }

    public CDataLoggerMeasuresHisto(int iVersionLh, Util_LH.EMeasure_Type eMeasure_Type) {
      ((IDataLoggerHistoryBase)this)._resetDatas();
      m_iVersionLh = iVersionLh;
      m_eMeasure_Type = eMeasure_Type;
    }

    public List<CMeasureHisto> ListMeasures { get { return m_lstMesures; } set { m_lstMesures = value; } }

    void IDataLoggerHistoryBase.ClearDatas() {
      m_lstMesures.Clear();
      ((IDataLoggerHistoryBase)this)._resetDatas();
    }

    void IDataLoggerHistoryBase._resetDatas() {
      // Resets the dates to default(DateTime) and the two counters to -1, the values these fields
      // use to mean not set; both constructors and ClearDatas run this.
      DateTimeUtc1 = DateTimeUtc2 = new DateTime();
      IProfondeurHeures = NbItemAppended = -1;
    }

    bool IDataLoggerHistoryBase.IsEmptyDatas() {
      return m_lstMesures.Count == 0;
    }

    List<T> IDataLoggerHistoryBase.GetListDatas<T>() {
      return m_lstMesures as List<T>;
    }

    string IDataLoggerHistoryBean.GetCsvHeader(string sSensorName, DateTime dtLocal1, DateTime dtLocal2) {
      List<Util_LH.EVoie_Discriminant> lstDiscrim;
      string sCsvSepar = ((IDataLoggerHistoryBean)this).GetCsvSeparator();
      StringBuilder sb = new StringBuilder(110);

      // Format argument {2} is CRLF, so the title sits on its own line and the column header row
      // starts with Date.
      sb.Append(string.Format(L._T_("Liste des mesures du {0} au {1}{2}Date"),
        Util_mesures.DateTime_To_string_DD_MM_YYYY_hh_mm_ss(dtLocal1),
          Util_mesures.DateTime_To_string_DD_MM_YYYY_hh_mm_ss(dtLocal2), "\r\n"));
      // Here only version 1 picks the first discriminant list, and every other value picks the V2
      // list.
      lstDiscrim = ((m_iVersionLh == 1) ? Util_LH.GetListDiscriminant(m_eMeasure_Type) : Util_LH.GetListDiscriminantV2(m_eMeasure_Type));
      // Each discriminant adds one separator-led column built by _getCsvHeader_Item; sensor S,
      // label L and unit U give "S L(U)".
      foreach (Util_LH.EVoie_Discriminant sVoieLabel in lstDiscrim) {
        sb.Append(sCsvSepar);
        sb.Append(_getCsvHeader_Item(sSensorName, L._T_(Util_LH.DescriptionValueOf(sVoieLabel)), Util_LH.GetVoie_Unit_string(sVoieLabel)));
      }
      return sb.ToString();
    }

    string IDataLoggerHistoryBean.GetCsvSeparator() {
      return ";";
    }
    DateTime IDataLoggerHistoryBean.GetDateTimeUtc1() {
      return DateTimeUtc1;
    }
    DateTime IDataLoggerHistoryBean.GetDateTimeUtc2() {
      return DateTimeUtc2;
    }

    public void AddItem(CMeasureHisto measure) {
      m_lstMesures.Add(measure);
    }

    private string _getCsvHeader_Item(string sSensorName, string sVoieName, string sVoieUnite) {
      return sSensorName + " " + sVoieName + "(" + sVoieUnite + ")";
    }
  }
  public sealed class CMeasureHisto : IDataLoggerDataBean, IDataLoggerDataBase {
    private const int CSV_PRECISION = 2;
    private const int CSV_PRECISION_3 = 3;
    private const int CSV_PRECISION_1 = 1;
    private const int CSV_PRECISION_2 = 2;

    public CMeasureHisto() { }

    /// <summary>
    /// Version 1 uses the V1 layout and any other value the V2 layout; errors from the Parse calls
    /// propagate to the caller.
    /// </summary>
    public CMeasureHisto(DateTime dt_UTC, String[] splitResult, int iVersion = 1) {
      if (iVersion == 1) {
        CMeasureHistoV1(dt_UTC, splitResult);
      } else {
        CMeasureHistoV2(dt_UTC, splitResult);
      }
    }

    public void CMeasureHistoV2(DateTime dt_UTC, String[] splitResult) {
      int iIndex = 0;
      // Field 0 carries the row version and field 1 is skipped. The values run from field 2 (Id)
      // to field 9 (conductivity).
      byte iVersion = byte.Parse(splitResult[0]);
      Version = iVersion;
      iIndex = 2;
      Date_UTC = dt_UTC;
      Id = uint.Parse(splitResult[iIndex++]);
      uint iAirPressure = uint.Parse(splitResult[iIndex++]);
      // Int32.MaxValue, read as uint, marks a missing air pressure; otherwise the value is in
      // hundredths, so 101325 gives 1013.25.
      AirPressure = (iAirPressure == (uint)(Int32.MaxValue)) ? null : ((double?)iAirPressure / 100);
      short iAtemp = short.Parse(splitResult[iIndex++]);
      // V2 temperatures are in hundredths, so 2150 gives 21.5, and Int16.MaxValue gives null.
      AirTemp = (iAtemp == Int16.MaxValue) ? null : ((double?)iAtemp / 100);
      short iWTemp = short.Parse(splitResult[iIndex++]);
      WaterTemp = (iWTemp == Int16.MaxValue) ? null : ((double?)iWTemp / 100);
      int iWPress = int.Parse(splitResult[iIndex++]);
      WaterPressure = (iWPress == Int32.MaxValue) ? null : ((double?)iWPress / 100);
      int iMeasure = int.Parse(splitResult[iIndex++]);
      // Thousandths: 12345 gives 12.345.
      Measure = (iMeasure == Int32.MaxValue) ? null : ((double?)iMeasure / 1000);
      byte iVoltage = byte.Parse(splitResult[iIndex++]);
      // Tenths in a byte: 36 gives 3.6, and 255 marks no value.
      Voltage = (iVoltage == 255) ? null : ((double?)iVoltage / 10);
      int ic = int.Parse(splitResult[iIndex++]);
      Conductivite = (ic == Int32.MaxValue) ? null : ((double?)ic / 1000);
    }
    public void CMeasureHistoV1(DateTime dt_UTC, String[] splitResult) {
      // V1 skips field 0 and reads Id through voltage from fields 1 to 7. Version is not set, so
      // it stays 0 and no conductivity column is written.
      int iIndex = 1;
      Date_UTC = dt_UTC;
      Id = uint.Parse(splitResult[iIndex++]);
      //on récupère les valeurs du capteur en unsigned pour correspondre aux valeurs invalides
      uint iAirPressure = uint.Parse(splitResult[iIndex++]);
      // The V1 missing-pressure sentinel is uint.MaxValue, unlike V2.
      AirPressure = (iAirPressure == uint.MaxValue) ? null : ((double?)iAirPressure / 100);
      short iAtemp = short.Parse(splitResult[iIndex++]);
      // V1 temperatures are in tenths, so 215 gives 21.5.
      AirTemp = (iAtemp == Int16.MaxValue) ? null : ((double?)iAtemp / 10);
      short iWTemp = short.Parse(splitResult[iIndex++]);
      WaterTemp = (iWTemp == Int16.MaxValue) ? null : ((double?)iWTemp / 10);
      int iWPress = int.Parse(splitResult[iIndex++]);
      WaterPressure = (iWPress == Int32.MaxValue) ? null : ((double?)iWPress / 100);
      int iMeasure = int.Parse(splitResult[iIndex++]);
      Measure = (iMeasure == Int32.MaxValue) ? null : ((double?)iMeasure / 1000);
      byte iVoltage = byte.Parse(splitResult[iIndex++]);
      Voltage = (iVoltage == 255) ? null : ((double?)iVoltage / 10);
    }

    public DateTime Date_UTC { get; set; }
    public uint Id { get; set; }
    public double? AirTemp { get; set; }
    public double? AirPressure { get; set; }
    public double? WaterTemp { get; set; }
    public double? WaterPressure { get; set; }
    public double? Measure { get; set; }
    public double? Voltage { get; set; }
    public byte Version { get; set; }
    public double? Conductivite { get; set; }

    DateTime IDataLoggerDataBase.GetDateTime_Local() {
      // Date_UTC is converted with ToLocalTime, which treats an Unspecified kind as UTC.
      return this.Date_UTC.ToLocalTime();
    }

    long IDataLoggerDataBase.GetDateTime_Epoch() {
      return Util_mesures.DateTime_To_Epoch(this.Date_UTC);
    }

    string IDataLoggerDataBean.GetCsvLine(Util_LH.EMeasure_Type eMeasure_Type, string sCsvSepar) {
      StringBuilder sb = new StringBuilder(80);

      // Columns are the local date, air pressure (2 decimals), voltage, air and water temperatures
      // (1 decimal each) and water pressure (2), then conductivity (3) only for Version 2.
      sb.Append(Util_mesures.DateTime_To_string_DD_MM_YYYY_hh_mm_ss(((IDataLoggerDataBase)this).GetDateTime_Local()));
      sb.Append(sCsvSepar).Append(Util_strings.doubleToStringPrec(this.AirPressure, CSV_PRECISION));
      sb.Append(sCsvSepar).Append(Util_strings.doubleToStringPrec(this.Voltage, CSV_PRECISION_1));
      sb.Append(sCsvSepar).Append(Util_strings.doubleToStringPrec(this.AirTemp, CSV_PRECISION_1));
      sb.Append(sCsvSepar).Append(Util_strings.doubleToStringPrec(this.WaterTemp, CSV_PRECISION_1));
      sb.Append(sCsvSepar).Append(Util_strings.doubleToStringPrec(this.WaterPressure, CSV_PRECISION));
      if (Version == 2) { // Nouvelle version avec ajout de la conductivité
        sb.Append(sCsvSepar).Append(Util_strings.doubleToStringPrec(this.Conductivite, CSV_PRECISION_3));
      }
      // Niveau and Rabattement both end the line with the measure at 3 decimals, since appending
      // "" adds nothing. Any other type returns an empty string instead of the partial line.
      switch (eMeasure_Type) {
        case Util_LH.EMeasure_Type.Niveau:
          sb.Append(sCsvSepar).Append(Util_strings.doubleToStringPrec(this.Measure, CSV_PRECISION_3)).Append("");
          break;
        case Util_LH.EMeasure_Type.Rabattement:
          sb.Append(sCsvSepar).Append("").Append(Util_strings.doubleToStringPrec(this.Measure, CSV_PRECISION_3));
          break;
        default:
          return "";
      }
      return sb.ToString();
    }
  }
}
