/*
 * Decodes binary records read from an LH data logger into measure or transmission-event objects,
 * and converts lists of those objects into XML beans. MC_Datas_To_HistoryItem decodes one record
 * per call at the given offset and advances that offset, so a caller calls it in a loop until it
 * returns eReadEnd. Because the record type is passed by ref, a type read from a record's first
 * byte is written back to the caller. The record layout version is inferred from the record
 * length. The two XML conversion methods take the lists built from those records and choose
 * version-specific channels or alarm bits by testing whether the logger's software version starts
 * with "2".
 */
using System;

using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger
{
    /// <summary>
    /// Class permettant de convertir les enregistrements binaires en <see cref="IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto"/>  ou en  <see cref="IHM_capteurs.DataLogger.Bean.Events.CEvent"/>
    /// </summary>
    internal static class ConvertRecBin_DataLogger
    {
        /// <summary>
        /// Nb de champs dans un tableau de mesure par MultiCanalClientCheckHistory
        /// </summary>
        private const int NB_MC_FIELDS_MEASURES = 8;
        /// <summary>
        /// Nb de champs d'un enregistrement pour la version 2 des enregistreurs LH
        /// </summary>
        private const int NB_MC_FIELDS_MEASURES_V2 = 10;
        /// <summary>
        /// Nb de champs dans un tableau d'événements par MultiCanalClientCheckHistory
        /// </summary>
        private const int NB_MC_FIELDS_EVENTS_V04 = 9;
        /// <summary>
        /// Nb de champs dans un tableau d'événements par MultiCanalClientCheckHistory
        /// </summary>
        public const int NB_MC_FIELDS_EVENTS_V05 = 13;

        /// <summary>
        /// Conversion des données brutes en mesure ou événement
        /// </summary>
        /// <param name="dataMC">données à lire - format MultiCanalClientCheckHistory </param>
        /// <param name="eType_Data">type de données à lire</param>
        /// <param name="offset">offset de lecture</param>
        /// <param name="measure">mesure convertie</param>
        /// <param name="evt">événement converti</param>
        /// <param name="dtMeasureUtc"> date UTC de l'enregistrement</param>
        /// <param name="type">Type de la trame</param>
        public static EReadStatus MC_Datas_To_HistoryItem(byte[] dataMC, IHM_capteurs.DataLogger.Util_LH.EType_Data eType_Data,
            ref int offset, ref IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto measure, ref IHM_capteurs.DataLogger.Bean.Events.CEvent evt, ref DateTime dtMeasureUtc, ref IHM_capteurs.Appli.CAppliFFS.typeFFS_data type)
        {
            // Declared outside the try block so the catch handler can log whatever line was
            // decoded before the failure.
            string sRecordLine = "";
            try {
                // An offset equal to the buffer length means every record has been consumed, and
                // this is the signal for the caller to stop looping.
                if (dataMC.Length == offset)
                    return EReadStatus.eReadEnd;

                int iNb_Bytes_Read;
                // ReadNextRecBin also reports how many bytes it consumed. The offset is advanced
                // by that count before the record is checked for null, so an empty record is still
                // skipped on the next call.
                byte[] bufferData = ConvertRecBin.ReadNextRecBin(ref dataMC, offset, out iNb_Bytes_Read);
                offset += iNb_Bytes_Read;

                // A null record is reported as a successful but empty read, so a caller's loop
                // continues with the next record.
                if (bufferData == null)
                    return EReadStatus.eReadOkEmpty;

                // For a sub-typed record, the first byte holds the real record type. That byte is
                // stored in the ref type, and the remaining bytes are shifted left by one and the
                // array is shrunk. For example, a record [t, a, b] leaves type = t and buffer [a,
                // b].
                if (type == IHM_capteurs.Appli.CAppliFFS.typeFFS_data.typeFFS_subType)
                {
                    type = (IHM_capteurs.Appli.CAppliFFS.typeFFS_data)bufferData[0];

                    Array.Copy(bufferData, 1, bufferData, 0, (bufferData.Length - 1));
                    Array.Resize(ref bufferData, bufferData.Length - 1);
                    // A record of one byte carries only the type and has no fields to decode.
                    if (bufferData.Length == 0)
                        return EReadStatus.eReadOkEmpty;
                }

                // Version 2 is assumed when a measure record is 30 bytes or longer, or when a
                // transmission-log record is 32 bytes or longer. Every other case is version 1.
                // For example, a 29-byte measure record is decoded with the version 1 layout.
                int iLH_Version = (bufferData.Length >= 30 && type == IHM_capteurs.Appli.CAppliFFS.typeFFS_data.typeFFS_LH_measure) || (bufferData.Length >= 32 && type == IHM_capteurs.Appli.CAppliFFS.typeFFS_data.typeFFS_LH_Log_JT) ? 2 : 1;

                switch (type)
                {
                    case IHM_capteurs.Appli.CAppliFFS.typeFFS_data.typeFFS_LH_measure:
                        if (iLH_Version == 1)
                        {
                            // The field types listed here are decoded in order into a
                            // tab-separated line that is split below. This layout has 8 fields,
                            // matching NB_MC_FIELDS_MEASURES.
                            sRecordLine = ConvertRecBin.RecBinToString(bufferData, new string[] {
                                                    "date",  // : Date
                                                    "uint32", // : Vbat
                                                    "uint32", // : Pression atmosphérique
                                                    "int16",  // : Temp air
                                                    "int16",  // : Temp eau
                                                    "int32",  // : Pression
                                                    "int32",  // : Mesure
                                                    "uint8" }, 0); // Status
                        }
                        else
                        {
                            // Version 2 adds a leading device byte and a trailing conductivity
                            // int32, giving 10 fields. The date therefore becomes column 1 instead
                            // of column 0.
                            sRecordLine = ConvertRecBin.RecBinToString(bufferData, new string[] {
                                           "uint8",  // : Device
                                           "date",  // : Date
                                           "uint32", // : Vbat
                                           "uint32", // : Pression atmosphérique
                                           "int16",  // : Temp air
                                           "int16",  // : Temp eau
                                           "int32",  // : Pression
                                           "int32",  // : Mesure
                                           "uint8",  // : Status
                                           "int32"   // : Conductivité
                            }, 0);
                        }
                        break;

                    case IHM_capteurs.Appli.CAppliFFS.typeFFS_data.typeFFS_LH_Log_JT:
                        // The two transmission-log layouts differ only in the error field, which
                        // is 16 bits in version 2 and 8 bits in version 1.
                        if (iLH_Version == 2)
                        {
                            sRecordLine = ConvertRecBin.RecBinToString(bufferData, new string[] {
                                            "date",        // : date
                                            "uint32",      // : tension_batterie
                                            "uint16",      // : reseau
                                            "uint8",       // : rssi
                                            "uint8",       // : ber
                                            "uint8",       // : alarmes
                                            "uint8",       // : connection_time
                                            "uint16",      // : error
                                            "uint8",       // : status
                                            "buffer_uint8",// : protocole
                                            "buffer_uint8",// : comment
                                            "uint16",      // : mcc
                                            "uint32",      // : cid
                                            "uint8",       // : LAC
                                            "int16"       // : RxDbm
                            }, 3);
                        }
                        else
                        {
                            sRecordLine = ConvertRecBin.RecBinToString(bufferData, new string[] {
                                            "date",        // : date
                                            "uint32",      // : tension_batterie
                                            "uint16",      // : reseau
                                            "uint8",       // : rssi
                                            "uint8",       // : ber
                                            "uint8",       // : alarmes
                                            "uint8",       // : connection_time
                                            "uint8",       // : error
                                            "uint8",       // : status
                                            "buffer_uint8",// : protocole
                                            "buffer_uint8",// : comment
                                            "uint16",      // : mcc
                                            "uint32",      // : cid
                                            "uint8",       // : LAC
                                            "int16"       // : RxDbm
                            }, 3);
                        }
                        break;

                    default:
                        // Any other type returns without decoding. The offset has already moved
                        // past the record, so the caller can simply read on.
                        return EReadStatus.eReadUnknownType;
                }
                // A decoder that produced nothing is treated the same way as an empty record.
                if (sRecordLine.Length == 0)
                    return EReadStatus.eReadOkEmpty;

                string[] column = sRecordLine.Split("\t".ToCharArray()[0]);
                bool bIs_Column_Good = false;
                // The minimum column count depends on the requested data kind and not on the
                // record type: 8 columns for version 1 measures, 10 for version 2 measures, and 9
                // for the transmission log in either version. Any other eType_Data value leaves
                // the flag false, and the record is reported as too short.
                switch (eType_Data)
                {
                    case Util_LH.EType_Data.Mesures:
                        bIs_Column_Good = column.Length >= (iLH_Version == 1 ? NB_MC_FIELDS_MEASURES : NB_MC_FIELDS_MEASURES_V2);
                        break;
                    case Util_LH.EType_Data.Journal_Transmissions:
                        bIs_Column_Good = column.Length >= NB_MC_FIELDS_EVENTS_V04;
                        break;
                }
                if (!bIs_Column_Good)
                {
                    IHM_capteurs.Utils.Util_log.LogDebugMessage("pas de mesure pour la ligne " + sRecordLine + " :\nLigne trop courte :" + column.Length, IHM_capteurs.Utils.ELog_Level.Log_Debug);
                    return EReadStatus.eReadToShort;
                }
                // lecture de la date UTC
                if (iLH_Version == 1 || type == IHM_capteurs.Appli.CAppliFFS.typeFFS_data.typeFFS_LH_Log_JT)
                    dtMeasureUtc = Util_mesures.String_To_DateTime(column[0]);
                else
                    dtMeasureUtc = Util_mesures.String_To_DateTime(column[1]);

                // Only the output that matches eType_Data is replaced. The other ref argument
                // keeps whatever the caller passed in, while dtMeasureUtc is always written back
                // once this point is reached.
                switch (
                    eType_Data)
                {
                    case Util_LH.EType_Data.Mesures:
                        // The version is passed on so the constructor can map the columns of
                        // either measure layout.
                        measure = new IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto(dtMeasureUtc, column, iLH_Version);
                        break;
                    case Util_LH.EType_Data.Journal_Transmissions:
                        evt = new IHM_capteurs.DataLogger.Bean.Events.CEvent(dtMeasureUtc, column);
                        break;
                }
            } catch (Exception ex)
            {
                // A failure while decoding or parsing is logged together with the partial line and
                // reported as eReadException. The offset stays advanced if the failure happened
                // after the record was read.
                IHM_capteurs.Utils.Util_log.LogDebugMessage("Echec ajout ligne :" + ex.Message + "\n" + sRecordLine, IHM_capteurs.Utils.ELog_Level.Log_Debug);
                return EReadStatus.eReadException;
            }
            return EReadStatus.eReadOk;
        }
        /// <summary>
        /// Conversion format LH en format XML <see cref="DataLogger.Bean.Measures.CDataLoggerMeasuresBean"/>
        /// </summary>
        /// <param name="eMeasure_Type">type de mesures</param>
        /// <param name="identification">bean d'identification DL</param>
        /// <param name="measuresHistoLH">bean avec mesures historique dans format LH-6/7</param>
        /// <param name="measuresHistoXML">bean avec mesures historique dans format XML <see cref="DataLogger.Bean.Measures.CDataLoggerMeasuresBean"/></param>
        public static bool Measures_History_LH_To_XmlBean(IHM_capteurs.DataLogger.Util_LH.EMeasure_Type eMeasure_Type,
            IHM_capteurs.DataLogger.Bean.CDataLoggerIdentificationBean identification, in IHM_capteurs.DataLogger.Bean.Measures.CDataLoggerMeasuresHisto measuresHistoLH,
            ref IHM_capteurs.DataLogger.Bean.Measures.CDataLoggerMeasuresBean measuresHistoXML)
        {
            // Nothing is converted and measuresHistoXML keeps its previous value when there are no
            // measures.
            if (measuresHistoLH == null || measuresHistoLH.ListMeasures.Count == 0)
                return false;

            measuresHistoXML = new DataLogger.Bean.Measures.CDataLoggerMeasuresBean(bFullInit : true) { Identification = identification };
            // The channel set is built for version 2 when the software version starts with "2",
            // and for version 1 otherwise. The same test further down decides whether conductivity
            // points are added, so the two tests must stay in step.
            measuresHistoXML.CreateLstVoies(eMeasure_Type, identification.StrSoft_version.StartsWith("2") ? 2 : 1);
            // Each measure adds one point per channel, all stamped with the epoch seconds of the
            // measure's UTC date.
            foreach (IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto histoMeasure in measuresHistoLH.ListMeasures)
            {
                // If one measure fails, its remaining channels are skipped but the points it
                // already added stay. The loop then moves on to the next measure.
                try {
                    // conversion epoch et récupération tension
                    long lEpochSecond = Util_mesures.DateTime_To_Epoch(histoMeasure.Date_UTC);
                    measuresHistoXML.AddMeasureToVoie(Util_LH.EVoie_Discriminant.pression_atmospherique, histoMeasure.AirPressure, lEpochSecond);
                    measuresHistoXML.AddMeasureToVoie(Util_LH.EVoie_Discriminant.tension_batterie, histoMeasure.Voltage, lEpochSecond);
                    measuresHistoXML.AddMeasureToVoie(Util_LH.EVoie_Discriminant.temperature_air, histoMeasure.AirTemp, lEpochSecond);
                    measuresHistoXML.AddMeasureToVoie(Util_LH.EVoie_Discriminant.temperature_eau, histoMeasure.WaterTemp, lEpochSecond);
                    measuresHistoXML.AddMeasureToVoie(Util_LH.EVoie_Discriminant.pression_eau, histoMeasure.WaterPressure, lEpochSecond);
                    if (identification.StrSoft_version.StartsWith("2"))
                    {
                        measuresHistoXML.AddMeasureToVoie(Util_LH.EVoie_Discriminant.conductivite, histoMeasure.Conductivite, lEpochSecond);
                    }
                    // The main measure goes either to the water-level channel or to the
                    // rabattement channel. Any other measure type drops it.
                    switch (eMeasure_Type)
                    {
                        case IHM_capteurs.DataLogger.Util_LH.EMeasure_Type.Niveau:
                            measuresHistoXML.AddMeasureToVoie(Util_LH.EVoie_Discriminant.niveau_eau, histoMeasure.Measure, lEpochSecond);
                            break;
                        case IHM_capteurs.DataLogger.Util_LH.EMeasure_Type.Rabattement:
                            measuresHistoXML.AddMeasureToVoie(Util_LH.EVoie_Discriminant.rabattement, histoMeasure.Measure, lEpochSecond);
                            break;
                    }
                }
                catch (Exception) { // on ignore les mesures en échec
                }
            }
            // Returns true once the bean has been created, even if every single measure failed to
            // convert.
            return true;
        }
        /// <summary>
        /// Conversion format LH en format XML <see cref="DataLogger.Bean.Measures.CDataLoggerMeasuresBean"/>
        /// </summary>
        /// <param name="identification">bean d'identification DL</param>
        /// <param name="logLH">bean avec mesures historique dans format LH-6/7</param>
        /// <param name="logXML">bean avec mesures historique dans format XML <see cref="DataLogger.Bean.Measures.CDataLoggerMeasuresBean"/></param>
        /// <returns>true si conversion réussie</returns>
        public static bool Log_History_LH_To_XmlBean(IHM_capteurs.DataLogger.Bean.CDataLoggerIdentificationBean identification,
            in IHM_capteurs.DataLogger.Bean.Events.CDataLoggerEvents logLH,
            ref IHM_capteurs.DataLogger.Bean.Events.CDataLoggerEventsBean logXML,
            int iLHVersion = 1)
        {
            // Emptiness is tested through the IDataLoggerHistoryBase interface. The method returns
            // false without touching logXML when there is nothing to convert.
            if (logLH == null || ((IHM_capteurs.DataLogger.Bean.IDataLoggerHistoryBase)logLH).IsEmptyDatas())
                return false;

            logXML = new IHM_capteurs.DataLogger.Bean.Events.CDataLoggerEventsBean() { Identification = identification };
            foreach (IHM_capteurs.DataLogger.Bean.Events.CEvent eventLH in logLH.ListEvents)
            {
                try {
                    // conversion epoch et récupération tension
                    IHM_capteurs.DataLogger.Bean.Events.CTransmission_EventsBean xmlTransmission = new DataLogger.Bean.Events.CTransmission_EventsBean(
                        horodatage_Epoch : Util_mesures.DateTime_To_Epoch(eventLH.Date_UTC),
                        iRssi : eventLH.IRssi,
                        iBer : eventLH.IBer,
                        iConnection_time : eventLH.IConnection_time,
                        iError : eventLH.IError,
                        sProtocol : eventLH.GetProtocolString(),
                        tension_batterie : eventLH.Tension_batterie,
                        cell_event : new DataLogger.Bean.Events.CCell_Event(
                                        mcc : eventLH.MCC,
                                        mnc : eventLH.MNC,
                                        lac : eventLH.LAC,
                                        cid : eventLH.CID,
                                        res : eventLH.RESEAU,
                                        rxdbm : eventLH.RxDbm));
                    // The alarm bitmask is decoded only when it is non-zero, so a transmission
                    // without alarms never has SetAlarms called on it.
                    if (eventLH.IAlarmes != 0)
                    {
                        System.Collections.Generic.List<IHM_capteurs.DataLogger.Bean.Events.CAlarm_Events> xmlLstAlarmEvent = new System.Collections.Generic.List<IHM_capteurs.DataLogger.Bean.Events.CAlarm_Events>();
                        if (identification.StrSoft_version.StartsWith("2"))
                        {
                            // For version 2 software, bits 0 to 14 each map to alarm number bit +
                            // 1. For example, IAlarmes = 5 (bits 0 and 2) gives alarms 1 and 3.
                            // Bit 15 and higher bits are not examined.
                            for (int i = 0; i < 15; i++)
                            {
                                int iDiscriminant = (1 << i);
                                if ((eventLH.IAlarmes & iDiscriminant) == iDiscriminant)
                                {
                                    xmlLstAlarmEvent.Add(new IHM_capteurs.DataLogger.Bean.Events.CAlarm_Events(i + 1));
                                }
                            }
                        }
                        else
                        {
                            // For other software versions, only bits 0 and 1 are read, giving
                            // alarms 1 and 2, and all higher bits are ignored.
                            if ((eventLH.IAlarmes & 1u) == 1u)
                            {
                                xmlLstAlarmEvent.Add(new IHM_capteurs.DataLogger.Bean.Events.CAlarm_Events(1));
                            }

                            if ((eventLH.IAlarmes & 2u) == 2u)
                            {
                                xmlLstAlarmEvent.Add(new IHM_capteurs.DataLogger.Bean.Events.CAlarm_Events(2));
                            }
                        }
                        xmlTransmission.SetAlarms(xmlLstAlarmEvent);
                    }
                    // The transmission is added only after all of its fields and alarms have been
                    // built, so an exception anywhere above drops the whole event.
                    logXML.AddTransmission(xmlTransmission);
                }
                catch (Exception) { // on ignore les mesures en échec
                }
            }
            // Returns true once the bean exists, whatever number of events failed individually.
            return true;
        }

        /// <summary>
        /// Status de lecture
        /// </summary>
        public enum EReadStatus
        {
            /// <summary>
            /// Lecture avec succès
            /// </summary>
            eReadOk,
            /// <summary>
            /// Lecture avec succès mais l'enregistrement était vide
            /// </summary>
            eReadOkEmpty,
            /// <summary>
            /// l'enregistrement lu était trop court
            /// </summary>
            eReadToShort,
            /// <summary>
            /// Type d'enregistrement inconnu
            /// </summary>
            eReadUnknownType,
            /// <summary>
            /// fin de lecture
            /// </summary>
            eReadEnd,
            /// <summary>
            /// Exception à la lecture
            /// </summary>
            eReadException
        }
    }
}
