/*
 * Turns one logger event record, already split into text fields, into a typed CEvent, and gathers
 * such events in CDataLoggerEvents for CSV export. The CEvent constructor reads the fields by
 * fixed position. Its getters turn the error and protocol codes into display text, and GetCsvLine
 * writes the values in the same column order as the header built by
 * CDataLoggerEvents.GetCsvHeader. CDataLoggerEvents owns the event list plus a date range and two
 * counters, which _resetDatas puts back to their empty values. Callers fill the list with AddItem
 * and read it through ListEvents or GetListDatas.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger.Bean.Events
{
    /// <summary>
    /// Holds one event as read from the logger. Every value is set by the constructor, which throws
    /// an index, format or overflow exception if the record is too short or a field does not parse,
    /// so no partly filled event is returned.
    /// </summary>
    public sealed class CEvent : IDataLoggerDataBean, IDataLoggerDataBase
    {
        private string m_mcc;
        private string m_mnc;

        public CEvent(DateTime dtUTC, string[] splitResult)
        {
            // Element 0 of splitResult is not read here, because the date arrives separately as
            // dtUTC; reading starts at element 1.
            int iSplit = 1;

            Date_UTC = dtUTC;

            // Element 1 packs two values: its low 24 bits give Id, and on the next line its top 8
            // bits give IVersion. iSplit is not advanced here, so both lines read the same
            // element. Example: 33554723 (0x02000123) gives Id 291 and IVersion 2.
            Id = uint.Parse(splitResult[iSplit]) & 0xFFFFFF;
            uint iVersionConnection_time = uint.Parse(splitResult[iSplit++]);
            IVersion = (byte) (iVersionConnection_time >> 24);
            // From here each field is read in turn: connection time at 2, RSSI 3, BER 4, error 5,
            // protocol 6, alarms 7, battery 8, MCC 9-11, MNC 12-14, LAC 15, CID 16, network 17 and
            // RxDbm 18, so the record needs at least 19 elements.
            IConnection_time = uint.Parse(splitResult[iSplit++]);
            IRssi = byte.Parse(splitResult[iSplit++]);
            IBer = byte.Parse(splitResult[iSplit++]);
            IError = byte.Parse(splitResult[iSplit++]);
            IProtocol = byte.Parse(splitResult[iSplit++]);
            IAlarmes = uint.Parse(splitResult[iSplit++]);
            // Battery voltage arrives in tenths of a volt, and decimal division keeps the
            // fraction, so 36 becomes 3.6.
            Tension_batterie = (decimal) byte.Parse(splitResult[iSplit++]) / 10;
            // MCC and MNC each arrive as three byte values decoded as ASCII characters. The fourth
            // byte is 0, so each resulting string is four characters long and ends with U+0000.
            // The same buffer is refilled for MNC after MCC has been decoded.
            byte[] octet = new byte[4];
            ASCIIEncoding ascii = new ASCIIEncoding();
            octet[0] = byte.Parse(splitResult[iSplit++]);
            octet[1] = byte.Parse(splitResult[iSplit++]);
            octet[2] = byte.Parse(splitResult[iSplit++]);
            octet[3] = 0;
            MCC = ascii.GetString(octet);
            octet[0] = byte.Parse(splitResult[iSplit++]);
            octet[1] = byte.Parse(splitResult[iSplit++]);
            octet[2] = byte.Parse(splitResult[iSplit++]);
            octet[3] = 0;
            MNC = ascii.GetString(octet);
            LAC = ushort.Parse(splitResult[iSplit++]);
            CID = uint.Parse(splitResult[iSplit++]);

            string[] asReseauG = {
                "2G",
                "3G",
                "4G"
            };
            // The network code indexes asReseauG: 0 gives 2G, 1 gives 3G, 2 gives 4G, and any
            // value from 3 to 255 leaves RESEAU empty. byte.Parse rules out negative codes.
            int iReseauG = byte.Parse(splitResult[iSplit++]);
            if (iReseauG >= asReseauG.Length)
            {
                RESEAU = "";
            }
            else
            {
                RESEAU = asReseauG[iReseauG];
            }

            // The last field is read without advancing iSplit. It is parsed as a 16-bit signed
            // value, so it ranges from -32768 to 32767 even though the property is a long.
            RxDbm = short.Parse(splitResult[iSplit]);
        }

        public DateTime Date_UTC { get; set; }
        public uint Id { get; set; }
        public uint IConnection_time { get; set; }
        public byte IVersion { get; set; }
        public byte IRssi { get; set; }
        public byte IBer { get; set; }
        public byte IError { get; set; }

        /// <summary>
        /// Maps IError to a localized message. 0 means no error and gives an empty string, codes 1
        /// to 33 have fixed texts, and any other code gives the unknown-error text followed by the
        /// number, so 40 gives that prefix then 40.
        /// </summary>
        public string GetErrorString()
        {
            return IError switch
            {
                0 => "",
                1 => L._T_("Erreur inconnue"),
                2 => L._T_("Erreur d'allocation mémoire"),
                3 => L._T_("Aucun APN"),
                4 => L._T_("Erreur d'allumage du modem"),
                5 => L._T_("Pas de tension modem"),
                6 => L._T_(
                    "Erreur lors de la recherche d'opérateurs"),
                7 => L._T_("Aucune carte SIM"),
                8 => L._T_("Carte SIM bloquée par code PIN"),
                9 => L._T_("Carte SIM bloquée par code PUK"),
                10 => L._T_("Erreur lors de la configuration du modem"),
                11 => L._T_(
                    "Enregistrement sur le réseau de l'opérateur refusé"),
                12 => L._T_(
                    "Enregistrement sur le réseau de l'opérateur stoppé"),
                13 => L._T_(
                    "Enregistrement sur le réseau de l'opérateur en dépassement de délai"),
                14 => L._T_(
                    "Erreur d'enregistrement sur le réseau de l'opérateur"),
                15 => L._T_("Erreur commande modem"),
                16 => L._T_("Aucun signal GPRS/3G"),
                17 => L._T_("Message SMS trop long"),
                18 => L._T_("Erreur commande d'envoi SMS"),
                19 => L._T_("Échec d'envoi alarme"),
                20 => L._T_("Échec d'envoi FTP"),
                21 => L._T_("Échec d'envoi SMS"),
                22 => L._T_("Échec d'envoi MQTT"),
                23 => L._T_("Erreur de connexion GPRS/3G"),
                24 => L._T_("Erreur de déconnexion GPRS/3G"),
                25 => L._T_("Port MQTT invalide"),
                26 => L._T_("Erreur de connexion MQTT"),
                27 => L._T_("Erreur de publication MQTT"),
                28 => L._T_("Transmission annulée"),
                29 => L._T_("Erreur d'extinction du modem"),
                30 => L._T_("Erreur de connexion FTP"),
                31 => L._T_("Erreur d'accès au chemin FTP"),
                32 => L._T_("Protocole inconnu"),
                33 => L._T_(
                    "SMS pas de numéro de téléphone"),
                _ => L._T_("Erreur inconnue : ") + IError
            };
        }

        public byte IProtocol { get; set; }

        public string GetProtocolString()
        {
            return Util_LH.SGetProtocol_String(IProtocol);
        }

        public uint IAlarmes { get; set; }
        public decimal Tension_batterie { get; set; }

        public string MCC
        {
            get => m_mcc;
            set => m_mcc = value;
        }

        public string MNC
        {
            get => m_mnc;
            set => m_mnc = value;
        }

        public ushort LAC { get; set; }

        public uint CID { get; set; }

        public string RESEAU { get; set; }

        public long RxDbm { get; set; }

        /// <summary>
        /// ToLocalTime uses the machine's time zone and treats Date_UTC as UTC unless its Kind is
        /// Local. The CSV line is written with this local value.
        /// </summary>
        DateTime IDataLoggerDataBase.GetDateTime_Local()
        {
            return Date_UTC.ToLocalTime();
        }

        long IDataLoggerDataBase.GetDateTime_Epoch()
        {
            return Utils.Util_mesures.DateTime_To_Epoch(Date_UTC);
        }

        /// <summary>
        /// Builds one row in the column order of GetCsvHeader: local time first, then the raw
        /// values, with the error and protocol codes replaced by their texts. The separator comes
        /// from the caller.
        /// </summary>
        string IDataLoggerDataBean.GetCsvLine(Util_LH.EMeasure_Type eMeasure_Type, string sCsvSepar)
        {
            return Utils.Util_mesures.DateTime_To_string_YYYYMMDD_HHmmss(((IDataLoggerDataBase) this).GetDateTime_Local()) + sCsvSepar +
                   Id + sCsvSepar +
                   IConnection_time + sCsvSepar +
                   IRssi + sCsvSepar +
                   IBer + sCsvSepar +
                   GetErrorString() + sCsvSepar +
                   GetProtocolString() + sCsvSepar +
                   IAlarmes + sCsvSepar +
                   Tension_batterie + sCsvSepar +
                   MCC + sCsvSepar +
                   MNC + sCsvSepar +
                   LAC + sCsvSepar +
                   CID + sCsvSepar +
                   RESEAU + sCsvSepar +
                   RxDbm;
        }
    }

    /// <summary>
    /// Collects the events of one read-out. The constructor starts the range and counters in their
    /// reset state.
    /// </summary>
    public sealed class CDataLoggerEvents : IDataLoggerHistoryBean, IDataLoggerHistoryBase
    {
        public DateTime DateTimeUtc1;
        public DateTime DateTimeUtc2;

        /// <summary>
        /// -1 marks both values as not yet known, and _resetDatas puts them back to -1.
        /// </summary>
        public int IProfondeurHeures, NbItemAppended;

        private List<CEvent> m_lstEvents = new List<CEvent>();

        public CDataLoggerEvents()
        {
            ((IDataLoggerHistoryBase) this)._resetDatas();
        }

        public List<CEvent> ListEvents
        {
            get => m_lstEvents;
            set => m_lstEvents = value;
        }


        void IDataLoggerHistoryBase.ClearDatas()
        {
            m_lstEvents.Clear();
            ((IDataLoggerHistoryBase) this)._resetDatas();
        }

        /// <summary>
        /// Resets the date range to default(DateTime) and the two counters to -1 but leaves the
        /// list as it is. ClearDatas empties the list and then calls this.
        /// </summary>
        void IDataLoggerHistoryBase._resetDatas()
        {
            DateTimeUtc1 = DateTimeUtc2 = default(DateTime);
            IProfondeurHeures = NbItemAppended = -1;
        }

        bool IDataLoggerHistoryBase.IsEmptyDatas()
        {
            return m_lstEvents.Count == 0;
        }

        /// <summary>
        /// Returns the same list object only when T is CEvent. For any other T the as-cast yields
        /// null, because a List of another element type does not match.
        /// </summary>
        List<T> IDataLoggerHistoryBase.GetListDatas<T>()
        {
            return (object) m_lstEvents as List<T>;
        }

        string IDataLoggerHistoryBean.GetCsvHeader(string sSensorName, DateTime dtLocal1, DateTime dtLocal2)
        {
            // calcul du séparateur CSV
            string sCsvSepar = ((IDataLoggerHistoryBean) this).GetCsvSeparator();
            // The header names the fifteen columns written by GetCsvLine, in the same order, with
            // the separator after each one, the last included.
            return string.Format(L._T_(
                "Date et Heure{0}Id{0}Durée de connexion{0}RSSI{0}BER{0}Code d'erreur{0}Protocole{0}Alarmes{0}Tension_batterie{0}MCC{0}MNC{0}LAC{0}CID{0}RESEAU{0}RxDBM{0}"),
                sCsvSepar);
        }

        /// <summary>
        /// The header always uses this tab, while rows use whatever separator the caller passes to
        /// GetCsvLine.
        /// </summary>
        string IDataLoggerHistoryBean.GetCsvSeparator()
        {
            return "\t";
        }

        DateTime IDataLoggerHistoryBean.GetDateTimeUtc1()
        {
            return DateTimeUtc1;
        }

        DateTime IDataLoggerHistoryBean.GetDateTimeUtc2()
        {
            return DateTimeUtc2;
        }

        /// <summary>
        /// Appends without any check for duplicates or date order, so ListEvents keeps insertion
        /// order.
        /// </summary>
        public void AddItem(CEvent evt)
        {
            m_lstEvents.Add(evt);
        }
    }
}
