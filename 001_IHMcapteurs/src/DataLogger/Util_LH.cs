/*
 * Gathers constants, enums and lookup helpers for the LH data logger: channel discriminants and
 * their indices, units and translated labels, alarm limits and unit factors, time units, export
 * file names and transmission protocols. Most helpers are switch tables keyed by an enum. For
 * values they do not list, they return an empty string, 0 or a fixed fallback. Labels go through
 * Localizer.Translate, so they follow the language current at call time. The class keeps no state
 * beyond two static arrays built once from the discriminant enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger {
    /// <summary>
    /// LH Constants
    /// </summary>
    public static class Util_LH {
        #region Discriminants
        /// <summary>
        /// Enum.GetValues and Enum.GetNames both order members by value, so index i of this array
        /// and of VOIE_DISCRIMINANT_NAMES describe the same channel. The order runs from
        /// pression_atmospherique (0x100) to conductivite (0x107).
        /// </summary>
        public static EVoie_Discriminant[] VOIE_DISCRIMINANTS = (EVoie_Discriminant[])Enum.GetValues(typeof(EVoie_Discriminant));
        public static string[] VOIE_DISCRIMINANT_NAMES = Enum.GetNames(typeof(EVoie_Discriminant));

        /// <summary>
        /// Codes start at 0x100 and run without gaps, which lets GetVoie_Indice turn a code into an
        /// index by subtracting IFIRST_DISCRIMINANT.
        /// </summary>
        public enum EVoie_Discriminant {
            pression_atmospherique = 0x100,
            tension_batterie = 0x101,
            temperature_air = 0x102,
            temperature_eau = 0x103,
            pression_eau = 0x104,
            niveau_eau = 0x105,
            rabattement = 0x106,
            conductivite = 0x107,
        }

        /// <summary>
        /// This numbering differs from the discriminant indices. Niveaux (5) stands for both
        /// niveau_eau and rabattement in GetVoieIndexString, and WaterCond is 6, whereas
        /// conductivite's discriminant index is 7.
        /// </summary>
        public enum EIndex_Channel {
            AirPression = 0,
            BatterieVolt = 1,
            AirTemp = 2,
            WaterTemp = 3,
            WaterPression = 4,
            Niveaux = 5,
            WaterCond = 6
        }

        private const int IFIRST_DISCRIMINANT = 0x100;
        /// <summary>
        /// Seven is the length of the list GetListDiscriminant returns for _undefined; eight is the
        /// length GetListDiscriminantV2 returns for it.
        /// </summary>
        public const int NB_DISCRIMINANTS = 7;
        public const int NB_DISCRIMINANTS_V2 = 8;
        #endregion Discriminants

        #region Files
        public const string C_FIN_ERREUR = "erreur_";
        public const string FILE_HISTO_MESURES = "measure";
        public const string FILE_HISTO_LOG_JT = "log";
        public const int FILE_HISTO_NOVOL = 1;

        #endregion Files

        /// <summary>
        /// Compares the model with LHC ignoring case, so "lhc" matches too. sModel must not be
        /// null.
        /// </summary>
        public static bool IsLH_Communiquant(string sModel) {
            return sModel.Equals(LH_COMMUNIQUANT, StringComparison.OrdinalIgnoreCase);
        }

        private const string LH_COMMUNIQUANT = "LHC";

        /// <summary>
        /// Longueur cable
        /// </summary>
        public const int LONGUEUR_CABLE_METERS_MIN = 0;
        public const int LONGUEUR_CABLE_METERS_MAX = 500;
        /// <summary>
        /// Tiran air
        /// </summary>
        public const int ALARME_SEUIL_METERS_MIN = 0;
        public const int ALARME_SEUIL_METERS_MAX = 500;

        public const int ALARME_HYSTERESIS_MM_MIN = 0;
        public const int ALARME_HYSTERESIS_MM_MAX = 500000;
        /// <summary>
        /// Also returned by GetVoie_Indice for any discriminant it does not list.
        /// </summary>
        public const int ALARME_PHONES = 0xff;

        public enum EDistanceType {
            LongueurCable = 0,
            TiranAir = 1
        }

        public const int ALARME_TEXT = 63;

        public const int NIVEAU_MIN = -500;
        public const int NIVEAU_MAX = 500;

        /// <summary>
        /// Format du fichier d'export
        /// </summary>
        public enum EExportFileType {
            xml = 0,
            csv = 1
        }

        #region Unités
        /// <summary>
        /// These are 604800, 86400 and 3600 seconds.
        /// </summary>
        public const int NB_SECS_SEMAINE = 60 * 60 * 24 * 7;
        public const int NB_SECS_JOUR = 60 * 60 * 24;
        public const int NB_SECS_HEURE = 60 * 60;

        public enum EIndex_TimeUnit {
            Hours = 0,
            Days = 1,
            _error = 2
        }

        public enum EIndex_TimeUnit_HistoryMeasures {
            Hours = 0,
            Days = 1,
            Month = 2,
        }
        #endregion Unités

        #region Mesures
        public const int MCC_SIZE = 3;
        public const int MNC_SIZE = 3;

        public enum EMeasure_Type {
            Niveau = 0,
            Rabattement = 1,
            _undefined = 2
        }

        #region Fichiers
        /// <summary>
        /// Ligne non fichier
        /// </summary>
        public const char SEPAR_LINE = '\n';

        public enum EType_Data {
            Mesures = 0,
            Journal_Transmissions = 1,
            Alarmes = 2,
            Fichier_Tous = 3
        }

        public enum EType_SubXMLPart {
            Measure = 0,
            Transmission = 1,
            Modem = 2
        }

        /// <summary>
        /// Renvoi du tableau des voies "visibles" (=> réception des discriminants)
        /// contenues dans les fichiers de mesures
        /// </summary>
        /// <returns>La liste des voies visibles</returns>
        public static List<EVoie_Discriminant> GetListDiscriminantV2(
            EMeasure_Type eMeasure_Type) {
            // Starts with six channels, conductivity included, then adds niveau_eau, rabattement
            // or both according to the measure type. Any other value adds nothing. Example:
            // Rabattement gives seven entries ending with rabattement, and _undefined gives eight.
            List<EVoie_Discriminant> lstVoies = new List<EVoie_Discriminant> {
                EVoie_Discriminant.pression_atmospherique,
                EVoie_Discriminant.tension_batterie,
                EVoie_Discriminant.temperature_air,
                EVoie_Discriminant.temperature_eau,
                EVoie_Discriminant.pression_eau,
                EVoie_Discriminant.conductivite
            };

            switch (eMeasure_Type) {
                case EMeasure_Type.Niveau:
                    lstVoies.Add(EVoie_Discriminant.niveau_eau);
                    break;
                case EMeasure_Type.Rabattement:
                    lstVoies.Add(EVoie_Discriminant.rabattement);
                    break;
                case EMeasure_Type._undefined:
                    lstVoies.Add(EVoie_Discriminant.niveau_eau);
                    lstVoies.Add(EVoie_Discriminant.rabattement);
                    break;
            }

            return lstVoies;
        }

        public static List<EVoie_Discriminant> GetListDiscriminant(EMeasure_Type eMeasure_Type) {
            // Same as GetListDiscriminantV2 but without conductivite: five base channels, so
            // Niveau gives six entries and _undefined gives seven.
            List<EVoie_Discriminant> lstVoies = new List<EVoie_Discriminant> {
                EVoie_Discriminant.pression_atmospherique,
                EVoie_Discriminant.tension_batterie,
                EVoie_Discriminant.temperature_air,
                EVoie_Discriminant.temperature_eau,
                EVoie_Discriminant.pression_eau
            };

            switch (eMeasure_Type) {
                case EMeasure_Type.Niveau:
                    lstVoies.Add(EVoie_Discriminant.niveau_eau);
                    break;
                case EMeasure_Type.Rabattement:
                    lstVoies.Add(EVoie_Discriminant.rabattement);
                    break;
                case EMeasure_Type._undefined:
                    lstVoies.Add(EVoie_Discriminant.niveau_eau);
                    lstVoies.Add(EVoie_Discriminant.rabattement);
                    break;
            }

            return lstVoies;
        }

        /// <summary>
        /// Returns a per-channel unit code. Level and rabattement share one code, both pressures
        /// share another and both temperatures another. Unlisted values give 0.
        /// </summary>
        public static byte GetVoie_Unit(EVoie_Discriminant eVoie_Discriminant) {
            switch (eVoie_Discriminant) {
                case EVoie_Discriminant.niveau_eau:
                case EVoie_Discriminant.rabattement:
                    return 1;
                case EVoie_Discriminant.pression_atmospherique:
                case EVoie_Discriminant.pression_eau:
                    return 14;
                case EVoie_Discriminant.tension_batterie:
                    return 20;
                case EVoie_Discriminant.temperature_air:
                case EVoie_Discriminant.temperature_eau:
                    return 36;
                case EVoie_Discriminant.conductivite:
                    return 39;
                default:
                    return 0;
            }
        }

        public static byte GetVoie_Indice(EVoie_Discriminant eVoie_Discriminant) {
            byte bRes;
            switch (eVoie_Discriminant) {
                case EVoie_Discriminant.pression_atmospherique:
                case EVoie_Discriminant.tension_batterie:
                case EVoie_Discriminant.temperature_air:
                case EVoie_Discriminant.temperature_eau:
                case EVoie_Discriminant.pression_eau:
                case EVoie_Discriminant.niveau_eau:
                case EVoie_Discriminant.rabattement:
                case EVoie_Discriminant.conductivite:
                    // Subtracting 0x100 gives a zero-based index: niveau_eau (0x105) becomes 5 and
                    // conductivite (0x107) becomes 7.
                    bRes = (byte)(eVoie_Discriminant - IFIRST_DISCRIMINANT);
                    break;
                default:
                    // An unlisted value yields 0xff, outside the 0 to 7 range of the listed
                    // channels.
                    bRes = ALARME_PHONES;
                    break;
            }
            return bRes;
        }

        public static string GetVoie_Unit_string(EVoie_Discriminant eVoie_Discriminant) {
            switch (eVoie_Discriminant) {
                case EVoie_Discriminant.conductivite:
                    return "µs";
                case EVoie_Discriminant.pression_atmospherique:
                case EVoie_Discriminant.pression_eau:
                    return "mbar";
                case EVoie_Discriminant.tension_batterie:
                    return "V";
                case EVoie_Discriminant.temperature_air:
                case EVoie_Discriminant.temperature_eau:
                    return "°C";
                case EVoie_Discriminant.niveau_eau:
                case EVoie_Discriminant.rabattement:
                    return "m";
                default:
                    return "";
            }
        }

        public static string GetVoieIndexString(
            EVoie_Discriminant eVoie_Discriminant,
            EMeasure_Type? eMesureType = null) {
            // niveau_eau passes the optional measure type through, so without one the label is the
            // combined Niveau/Rabattement text. rabattement always forces the Rabattement label.
            switch (eVoie_Discriminant) {
                case EVoie_Discriminant.conductivite:
                    return GetChannel_String(EIndex_Channel.WaterCond);
                case EVoie_Discriminant.pression_atmospherique:
                    return GetChannel_String(EIndex_Channel.AirPression);
                case EVoie_Discriminant.pression_eau:
                    return GetChannel_String(EIndex_Channel.WaterPression);
                case EVoie_Discriminant.tension_batterie:
                    return GetChannel_String(EIndex_Channel.BatterieVolt);
                case EVoie_Discriminant.temperature_air:
                    return GetChannel_String(EIndex_Channel.AirTemp);
                case EVoie_Discriminant.temperature_eau:
                    return GetChannel_String(EIndex_Channel.WaterTemp);
                case EVoie_Discriminant.niveau_eau:
                    return GetChannel_String(EIndex_Channel.Niveaux, eMesureType);
                case EVoie_Discriminant.rabattement:
                    return GetChannel_String(EIndex_Channel.Niveaux, EMeasure_Type.Rabattement);
                default:
                    return "";
            }
        }

        /// <summary>
        /// _undefined and any other value give an empty string. This also reaches GetChannel_String
        /// when it is passed Niveaux with _undefined.
        /// </summary>
        public static string GetMeasure_Type_String(EMeasure_Type eMeasure_Type) {
            switch (eMeasure_Type) {
                case EMeasure_Type.Niveau:
                    return Localizer.Translate("Niveau");
                case EMeasure_Type.Rabattement:
                    return Localizer.Translate("Rabattement");
                default:
                    return "";
            }
        }

        public enum EOperation {
            Op_Mise_a_echelle = 0,
            Op_TiranAir = 1
        }

        /// <summary>
        /// Reads the first DescriptionAttribute on the enum field, including subclasses such as
        /// LocalizableDescriptionAttribute, whose constructor translates its key when
        /// GetCustomAttributes builds it. With no attribute the member name is returned. For
        /// example, ETemperature_Ref._20Degres gives "20°C" and ESensor.SFP gives "SFP".
        /// </summary>
        public static string DescriptionValueOf(Enum value) {
            DescriptionAttribute[] attributes =
                (DescriptionAttribute[])value.GetType().GetField(value.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// Cette conversion est uniquement en mode langue courante (pas pour l'xsd)
        /// </summary>
        /// <returns></returns>
        public static string GetChannel_String(EIndex_Channel eIndex_Channel,
            EMeasure_Type? eMesureType = null) {
            switch (eIndex_Channel) {
                case EIndex_Channel.Niveaux:
                    // A null measure type gives the combined label. A non-null value goes to
                    // GetMeasure_Type_String, so _undefined yields an empty string.
                    if (eMesureType != null)
                        return GetMeasure_Type_String((EMeasure_Type)eMesureType);
                    else
                        return Localizer.Translate("Niveau/Rabattement");
                case EIndex_Channel.WaterTemp:
                    return Localizer.Translate("Température de l'Eau");
                case EIndex_Channel.BatterieVolt:
                    return Localizer.Translate("Tension de la Batterie");
                case EIndex_Channel.WaterCond:
                    return Localizer.Translate("Conductivité");
                case EIndex_Channel.AirPression:
                    return Localizer.Translate("Pression Atmosphérique");
                case EIndex_Channel.AirTemp:
                    return Localizer.Translate("Température de l'Air");
                case EIndex_Channel.WaterPression:
                    return Localizer.Translate("Pression de l'Eau");
                default:
                    // Reached only by a value outside EIndex_Channel, and this text is not
                    // translated.
                    return "NOT POSSIBLE";
            }
        }

        /// <summary>
        /// Returns the scaled unit label for a channel's alarm threshold and hysteresis: the unit
        /// from GetChannelAlarmUnit divided by the factor from GetChannelAlarmUnitFactor, such as
        /// "°C/100" for temperatures. Unlisted channels give an empty string.
        /// </summary>
        public static string GetChannelAlarmThresholdHyterisis(EIndex_Channel eIndex) {
            string sUnit = "";
            switch (eIndex) {
                case EIndex_Channel.Niveaux:
                    sUnit = "mm"; break;
                case EIndex_Channel.WaterTemp:
                    sUnit = "°C/100"; break;
                case EIndex_Channel.BatterieVolt:
                    sUnit = "V/10"; break;
                case EIndex_Channel.WaterCond:
                    sUnit = "µs"; break;
                case EIndex_Channel.AirPression:
                    sUnit = "mbar/100"; break;
                case EIndex_Channel.AirTemp:
                    sUnit = "°C/100"; break;
                case EIndex_Channel.WaterPression:
                    sUnit = "mbar/100"; break;
                default: break;
            }
            return sUnit;
        }

        /// <summary>
        /// Each factor is the ratio between the unit from GetChannelAlarmUnit and the scaled unit
        /// from GetChannelAlarmThresholdHyterisis. A level of 1.25 m times 1000 gives 1250 mm, and
        /// 12.6 V times 10 gives 126 in V/10. Unlisted channels give 0.
        /// </summary>
        public static int GetChannelAlarmUnitFactor(EIndex_Channel eIndex) {
            int iFactor = 0;
            switch (eIndex) {
                case EIndex_Channel.Niveaux:
                    iFactor = 1000; break;
                case EIndex_Channel.WaterTemp:
                    iFactor = 100; break;
                case EIndex_Channel.BatterieVolt:
                    iFactor = 10; break;
                case EIndex_Channel.WaterCond:
                    iFactor = 1; break;
                case EIndex_Channel.AirPression:
                    iFactor = 100; break;
                case EIndex_Channel.AirTemp:
                    iFactor = 100; break;
                case EIndex_Channel.WaterPression:
                    iFactor = 100; break;
                default: break;
            }
            return iFactor;
        }

        /// <summary>
        /// Unscaled counterpart of GetChannelAlarmThresholdHyterisis; unlisted channels give an
        /// empty string.
        /// </summary>
        public static string GetChannelAlarmUnit(EIndex_Channel eIndex) {
            string sUnit = "";
            switch (eIndex) {
                case EIndex_Channel.Niveaux:
                    sUnit = "m"; break;
                case EIndex_Channel.WaterTemp:
                    sUnit = "°C"; break;
                case EIndex_Channel.BatterieVolt:
                    sUnit = "V"; break;
                case EIndex_Channel.WaterCond:
                    sUnit = "µs"; break;
                case EIndex_Channel.AirPression:
                    sUnit = "mbar"; break;
                case EIndex_Channel.AirTemp:
                    sUnit = "°C"; break;
                case EIndex_Channel.WaterPression:
                    sUnit = "mbar"; break;
                default: break;
            }
            return sUnit;
        }


        /// <summary>
        /// Cette conversion est uniquement en mode langue courante (pas pour l'xsd)
        /// </summary>
        public static string GetMeasure_Type_String(EType_Compensation eType_Compensation) {
            // Overload chosen by parameter type. None and any unlisted value both give the Sans
            // Compensation label.
            switch (eType_Compensation) {
                case EType_Compensation.EauDouce:
                    return Localizer.Translate("Eau Douce");
                case EType_Compensation.EauSalee:
                    return Localizer.Translate("Eau Salée");
                default:
                    return Localizer.Translate("Sans Compensation");
            }
        }

        /// <summary>
        /// Fichier_Tous and unlisted values give an empty string rather than a translated label.
        /// The translation keys of the other cases themselves contain quotes.
        /// </summary>
        public static string SGetTypeFichier_string(EType_Data eType_Fichier) {
            switch (eType_Fichier) {
                case EType_Data.Mesures:
                    return Localizer.Translate("'historique des mesures'");
                case EType_Data.Journal_Transmissions:
                    return Localizer.Translate("'journal de transmission'");
                case EType_Data.Alarmes:
                    return Localizer.Translate("'alarmes'");
                case EType_Data.Fichier_Tous:
                default:
                    return "";
            }
        }

        /// <summary>
        /// Builds prefix + serial + extension, so Mesures with ".csv" and serial "A12" gives
        /// "mesures_A12.csv". No dot is added, so sFullExt must include it. Alarmes and
        /// Fichier_Tous return an empty string.
        /// </summary>
        public static string GetExportFichier_Nom(EType_Data eType_Fichier,
            string sFullExt, string sLH_SerialNumber) {
            switch (eType_Fichier) {
                case EType_Data.Mesures:
                    return "mesures_" + sLH_SerialNumber + sFullExt;
                case EType_Data.Journal_Transmissions:
                    return "journal_transmission_" + sLH_SerialNumber + sFullExt;
                case EType_Data.Fichier_Tous:
                default:
                    return "";
            }
        }

        #endregion Fichiers

        /// <summary>
        /// None is -1, so Datalogger and SFP take 0 and 1.
        /// </summary>
        public enum ESensor {
            None = -1,
            Datalogger,
            SFP
        }

        public enum ETemperature_Ref {
            /// <summary>
            /// These Description texts are what DescriptionValueOf returns for the two members.
            /// </summary>
            [Description("20°C")]
            _20Degres = 20,
            [Description("25°C")]
            _25Degres = 25
        }

        public enum EType_Compensation {
            /// <summary>
            /// The key is translated when the attribute is built, so DescriptionValueOf returns the
            /// text in the language current at that moment.
            /// </summary>
            [LocalizableDescription("Sans Compensation")]
            None = 0,
            [LocalizableDescription("Eau Douce")]
            EauDouce = 1,
            [LocalizableDescription("Eau Salée")]
            EauSalee = 2
        }
        #endregion Mesures

        #region Modem
        /// <summary>
        /// Protocol for file transfer by APN
        /// </summary>
        public enum EProtocol_Transmission {
            /// <summary>
            /// Values run from 0 to 5 without gaps, and SGetProtocol_String accepts exactly that
            /// range.
            /// </summary>
            aucun = 0,
            ftp = 1,
            mqtt = 2,
            sms = 3,
            mqtt_automatique = 4,
            ftp_automatique = 5,
        }

        /// <summary>
        /// Determines if apn password and username are important
        /// </summary>
        /// <param name="eProtocol_Transmission"></param>
        /// <returns></returns>
        public static bool _isProtocol_withAPN(EProtocol_Transmission eProtocol_Transmission) {
            // True for FTP and MQTT, manual or automatic. aucun, sms and any unlisted value give
            // false.
            switch (eProtocol_Transmission) {
                case EProtocol_Transmission.ftp:
                case EProtocol_Transmission.mqtt:
                case EProtocol_Transmission.mqtt_automatique:
                case EProtocol_Transmission.ftp_automatique:
                    return true;
                case EProtocol_Transmission.aucun:
                case EProtocol_Transmission.sms:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Conversion int vers string seulement pour les valeurs del 'enum'
        /// </summary>
        /// <param name="iProtocol"></param>
        /// <returns></returns>
        public static string SGetProtocol_String(int iProtocol) {
            // For an int-based enum, GetHashCode returns the underlying value, so the upper bound
            // is 5. Thus 4 gives "mqtt_automatique", while 7 or -1 gives the translated Inconnu
            // prefix followed by the number.
            if (iProtocol >= 0 && iProtocol <= EProtocol_Transmission.ftp_automatique.GetHashCode()) {
                return ((EProtocol_Transmission)iProtocol).ToString();
            }
            else {
                return Localizer.Translate("Inconnu : ") + iProtocol.ToString();
            }
        }
        #endregion Modem
    }
}
