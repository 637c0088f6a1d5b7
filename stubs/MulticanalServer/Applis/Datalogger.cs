/*
 * Remplaçant de l'enregistreur LH (produit USB 12320) derrière le serveur multicanal : ses applis
 * "DATALOGGER" (commandes texte sur le canal 10, paramètres XML sur le canal 11), "FFS" (fichiers
 * de l'enregistreur : commandes "clé [valeur]" sur le canal 3, octets des enregistrements sur le 4),
 * "UPDATE" (Update.cs : son logiciel, dont "info" rend la version après le reboot) et "MOD420"
 * (canal 9 : le capteur SFP, sonde et bootloader de Mod420.cs, dont "info" rend la version).
 *
 * Réglage : la variable d'environnement LH_VERSION (1 par défaut, 2 pour un LH V2) donne la
 * version du logiciel annoncée par "info" ; les parties propres à une version sont marquées
 * "version 1". L'état (paramètres, horloge, fichiers de mesures et de journal) reste en mémoire.
 *
 * Canal 10 (commande sans fin de ligne, réponse finie par "commande_ok\n" ou contenant "erreur_") :
 *   info, date, date AAAAMMJJ_hhmmss (UTC), measure-current (document flux_mesures),
 *   start-acquisition, start-transmission, start-operator-search, get-operator, mqtt-info,
 *   set-default-parameter, clean-measures, clean-log.
 * Canal 11 : "<LH/>" rend le document <LH version="..."> des paramètres ; un document <LH ...>
 *   (une écriture, éventuellement en plusieurs paquets) met à jour les sections reçues et rend le
 *   document complet. Réponse finie par "</LH>\n".
 * Fichiers (FFS, volume 1) : "measure.bin" et "log.bin", enregistrements du plus récent au plus
 *   ancien ; chaque enregistrement : longueur (uint16 little-endian) puis champs little-endian, date
 *   en secondes depuis 1970 UTC (uint32). Fichiers sous-typés (type 2 dans info_file) : le type des
 *   enregistrements (31 mesure, 32 journal) est donné une fois, en tête du fichier, par le premier
 *   octet du premier enregistrement.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace MulticanalServer.Applis
{
    // État de l'enregistreur, partagé par ses applis DATALOGGER et FFS.
    internal partial class EtatLH
    {
        internal const byte TYPE_MESURE = 31;
        internal const byte TYPE_JOURNAL = 32;
        internal const double G = 9.80665;

        internal readonly object Verrou = new object();
        internal readonly int Version;
        internal readonly string Serie = "LHC000123";
        internal XElement Parametres;
        // Écart entre l'horloge de l'enregistreur et celle du PC (mise à l'heure).
        internal TimeSpan Decalage = TimeSpan.Zero;
        // Enregistrements des fichiers, du plus ancien au plus récent.
        internal readonly List<byte[]> Mesures = new List<byte[]>();
        internal readonly List<byte[]> Journal = new List<byte[]>();
        internal DateTime DerniereAcquisition;
        // Appli UPDATE (logiciel installé au reboot) et capteur SFP derrière l'appli MOD420 (canal 9).
        internal readonly Update Update = new Update();
        internal readonly Mod420 Sfp = new Mod420(9);

        internal EtatLH()
        {
            int version;
            Version = int.TryParse(Environment.GetEnvironmentVariable("LH_VERSION"), out version) && version == 2 ? 2 : 1;
            Parametres = ParametresUsine();
            // Historique des 10 derniers jours à la période d'acquisition, une transmission par jour.
            DateTime maintenant = Maintenant;
            int periode = Periode;
            DateTime t = maintenant.AddDays(-10);
            t = t.AddSeconds(-(Secondes(t) % periode));
            for (; t <= maintenant; t = t.AddSeconds(periode))
                Mesures.Add(EnregistrementMesure(t));
            DerniereAcquisition = t.AddSeconds(-periode);
            for (DateTime j = maintenant.Date.AddDays(-9).AddHours(6); j <= maintenant; j = j.AddDays(1))
                Journal.Add(EnregistrementJournal(j, 0));
        }

        internal DateTime Maintenant { get { return DateTime.UtcNow + Decalage; } }

        internal int Periode
        {
            get
            {
                int p = Version == 2 ? PeriodeV2 : (int?)Parametres.Element("measure")?.Attribute("period") ?? 900;
                return p > 0 ? p : 900;
            }
        }

        internal static long Secondes(DateTime utc)
        {
            return (long)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        // Paramètres usine (version 1) : toutes les sections que lit l'onglet, deux alarmes.
        internal XElement ParametresUsine()
        {
            if (Version == 2)
                return ParametresUsineV2();
            return new XElement("LH", new XAttribute("version", Version),
                new XElement("identification", new XAttribute("name", "LH stand-in"), new XAttribute("code_hydro", "H0000001"), new XAttribute("code_client", "")),
                new XElement("control", new XAttribute("scheduler", 1)),
                new XElement("measure", new XAttribute("period", 900), new XAttribute("water_density", 1000), new XAttribute("offset_measure", 0),
                    new XAttribute("vertical_distance", 12000), new XAttribute("measure_type", 0)),
                new XElement("modem", new XAttribute("apn", ""), new XAttribute("login", ""), new XAttribute("password", "")),
                new XElement("transmission", new XAttribute("period", 86400), new XAttribute("maximum_depth", 1), new XAttribute("reference", 345600),
                    new XAttribute("protocol", 0), new XAttribute("send_atmospheric_pressure", true), new XAttribute("send_battery_voltage", true),
                    new XAttribute("send_air_temp", true), new XAttribute("send_water_temp", true), new XAttribute("send_water_pressure", true),
                    new XAttribute("send_measure", true)),
                new XElement("ftp", new XAttribute("hostname", ""), new XAttribute("directory", ""), new XAttribute("filename", ""), new XAttribute("login", ""),
                    new XAttribute("password", ""), new XAttribute("compression", false), new XAttribute("port", 21), new XAttribute("passive", true),
                    new XAttribute("file_format", 0)),
                new XElement("mqtt", new XAttribute("hostname", ""), new XAttribute("port", 1883), new XAttribute("topic_atmospheric_pressure", ""),
                    new XAttribute("topic_battery", ""), new XAttribute("topic_air_temp", ""), new XAttribute("topic_water_temp", ""),
                    new XAttribute("topic_water_pressure", ""), new XAttribute("topic_water_level", ""), new XAttribute("topic_dewatering", ""),
                    new XAttribute("topic_cell_info", ""), new XAttribute("retain", false), new XAttribute("json", false), new XAttribute("login", ""),
                    new XAttribute("password", "")),
                new XElement("alarms", Alarme(), Alarme()),
                new XElement("sms", new XAttribute("phone_number", "")));
        }

        private static XElement Alarme()
        {
            return new XElement("alarm", new XAttribute("threshold", 0), new XAttribute("hysteresis", 0), new XAttribute("activation", 0),
                new XAttribute("phone_numbers", ""), new XAttribute("send_measures", false), new XAttribute("text", ""));
        }

        // Une écriture : chaque section reçue remplace (si elle a des sous-éléments) ou complète
        // (attributs) celle des paramètres.
        internal void EcritParametres(XElement recu)
        {
            foreach (XElement section in recu.Elements())
            {
                XElement actuelle = Parametres.Element(section.Name);
                if (actuelle == null || section.HasElements)
                {
                    actuelle?.Remove();
                    Parametres.Add(new XElement(section));
                    continue;
                }
                foreach (XAttribute a in section.Attributes())
                    actuelle.SetAttributeValue(a.Name, a.Value);
            }
        }

        private int Parametre(string section, string attribut, int defaut)
        {
            int v;
            string s = (string)Parametres.Element(section)?.Attribute(attribut);
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaut;
        }

        // Grandeurs physiques à l'instant t (UTC) : elles varient au fil des heures.
        internal void Grandeurs(DateTime t, out double pAtm_mbar, out double tAir, out double tEau, out double pEau_mbar, out double mesure_m, out double batterie_V)
        {
            double s = Secondes(t);
            pAtm_mbar = 1013.25 + 3.0 * Math.Sin(2 * Math.PI * s / 86400.0);
            tAir = 15.0 + 5.0 * Math.Sin(2 * Math.PI * (s - 21600) / 86400.0);
            tEau = 11.5 + 0.3 * Math.Sin(2 * Math.PI * s / 86400.0);
            // Hauteur d'eau au-dessus de la sonde
            double h = 3.0 + 0.25 * Math.Sin(2 * Math.PI * s / 7200.0);
            int densite = Parametre("measure", "water_density", 1000);
            pEau_mbar = pAtm_mbar + densite * G * h / 100.0;
            double offset_m = Parametre("measure", "offset_measure", 0) / 1000.0;
            // niveau : hauteur d'eau ; rabattement : profondeur de l'eau sous le repère (longueur de câble)
            mesure_m = (Parametre("measure", "measure_type", 0) == 1 ? Parametre("measure", "vertical_distance", 12000) / 1000.0 - h : h) + offset_m;
            batterie_V = 3.6;
        }

        internal int TypeMesure { get { return Parametre("measure", "measure_type", 0); } }

        // Enregistrement de mesure (version 1) : date, id, pression atmosphérique (1/100 mbar),
        // températures air et eau (1/10 °C), pression de l'eau (1/100 mbar), mesure (mm), batterie (1/10 V).
        internal byte[] EnregistrementMesure(DateTime t)
        {
            if (Version == 2)
                return EnregistrementMesureV2(t);
            double pAtm, tAir, tEau, pEau, mesure, batterie;
            Grandeurs(t, out pAtm, out tAir, out tEau, out pEau, out mesure, out batterie);
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((uint)Secondes(t));
            w.Write((uint)(Mesures.Count + 1));
            w.Write((uint)Math.Round(pAtm * 100));
            w.Write((short)Math.Round(tAir * 10));
            w.Write((short)Math.Round(tEau * 10));
            w.Write((int)Math.Round(pEau * 100));
            w.Write((int)Math.Round(mesure * 1000));
            w.Write((byte)Math.Round(batterie * 10));
            return ms.ToArray();
        }

        // Enregistrement du journal de transmission (version 1) : date, id, durée de connexion,
        // RSSI, BER, code d'erreur, protocole, alarmes, batterie, MCC, MNC, LAC, CID, réseau, RxDbm.
        internal byte[] EnregistrementJournal(DateTime t, byte erreur)
        {
            if (Version == 2)
                return EnregistrementJournalV2(t, erreur);
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((uint)Secondes(t));
            w.Write((uint)((Version << 24) | (Journal.Count + 1)));
            w.Write((ushort)(25 + Journal.Count % 7));
            w.Write((byte)(18 + Journal.Count % 5));
            w.Write((byte)0);
            w.Write(erreur);
            w.Write((byte)Parametre("transmission", "protocol", 0));
            w.Write((byte)0);
            w.Write((byte)36);
            w.Write(Encoding.ASCII.GetBytes("208"));
            w.Write(new byte[] { (byte)'0', (byte)'1', 0 });
            w.Write((ushort)0x1A2B);
            w.Write((uint)0x00C0FFEE);
            w.Write((byte)2);
            w.Write((short)-79);
            return ms.ToArray();
        }

        // Document des mesures courantes (flux_mesures) : une mesure par voie, à l'instant présent.
        internal string MesuresCourantes()
        {
            DateTime t = Maintenant;
            double pAtm, tAir, tEau, pEau, mesure, batterie;
            Grandeurs(t, out pAtm, out tAir, out tEau, out pEau, out mesure, out batterie);
            long horodatage = Secondes(t);
            XElement mesures = new XElement("mesures",
                Voie(0x100, 14, "pression_atmospherique", 0, pAtm, horodatage),
                Voie(0x101, 20, "tension_batterie", 1, batterie, horodatage),
                Voie(0x102, 36, "temperature_air", 2, tAir, horodatage),
                Voie(0x103, 36, "temperature_eau", 3, tEau, horodatage),
                Voie(0x104, 14, "pression_eau", 4, pEau, horodatage),
                TypeMesure == 1 ? Voie(0x106, 1, "rabattement", 6, mesure, horodatage) : Voie(0x105, 1, "niveau_eau", 5, mesure, horodatage),
                Version == 2 ? Voie(0x107, 39, "conductivite", 7, Conductivite(t), horodatage) : null);
            XElement flux = new XElement("flux_mesures",
                new XElement("identification", new XAttribute("designation", (string)Parametres.Element("identification")?.Attribute("name") ?? ""),
                    new XAttribute("code_hydro_3", (string)Parametres.Element("identification")?.Attribute("code_hydro") ?? ""),
                    new XAttribute("no_serie", Serie), new XAttribute("version", VersionLogiciel)),
                mesures);
            return flux.ToString(SaveOptions.DisableFormatting) + "\n";
        }

        private static XElement Voie(int discriminant, int unite, string designation, int noVoie, double valeur, long horodatage)
        {
            return new XElement("voie", new XAttribute("discriminant", discriminant), new XAttribute("unite", unite),
                new XAttribute("designation", designation), new XAttribute("no_voie", noVoie), new XAttribute("type", "ENTREE ANALOGIQUE"),
                new XElement("mesure", new XAttribute("horodatage", horodatage),
                    new XAttribute("valeur", Math.Round(valeur, 3).ToString(CultureInfo.InvariantCulture))));
        }

        internal string VersionLogiciel { get { return Update.Installee ?? (Version == 2 ? "2.0.3" : "1.4.2"); } }

        // Acquisition à la période : appelée chaque seconde.
        internal void Acquisitions()
        {
            int periode = Periode;
            DateTime maintenant = Maintenant;
            while (maintenant - DerniereAcquisition >= TimeSpan.FromSeconds(periode))
            {
                DerniereAcquisition = DerniereAcquisition.AddSeconds(periode);
                if (DerniereAcquisition < maintenant.AddDays(-1))
                    DerniereAcquisition = maintenant.AddSeconds(-(Secondes(maintenant) % periode));
                Mesures.Add(EnregistrementMesure(DerniereAcquisition));
            }
        }
    }

    // Appli DATALOGGER : commandes (canal 10) et paramètres (canal 11).
    internal class Datalogger : IAppliStandIn
    {
        internal const byte CANAL_CMD = 10;
        internal const byte CANAL_PARAM = 11;
        private const string OK = "commande_ok\n";
        private static readonly Encoding Texte = Encoding.GetEncoding("ISO-8859-1");
        private const double DUREE_SCAN_S = 3;

        private readonly EtatLH _etat;
        // Paramètres XML reçus en plusieurs paquets
        private readonly StringBuilder _param = new StringBuilder();
        private DateTime? _debutScan;

        internal Datalogger(EtatLH etat)
        {
            _etat = etat;
        }

        // Les applis de l'enregistreur (DATALOGGER, FFS, UPDATE et MOD420), sur un même état.
        internal static void Branche(Serveur serveur, ushort productId)
        {
            EtatLH etat = new EtatLH();
            serveur.Appli(productId, new Datalogger(etat));
            serveur.Appli(productId, new FfsLH(etat));
            serveur.Appli(productId, etat.Update);
            serveur.Appli(productId, etat.Sfp);
        }

        public string Name { get { return "DATALOGGER"; } }

        public byte[] Channels { get { return new byte[] { CANAL_CMD, CANAL_PARAM }; } }

        public void Tick(EnvoiPaquet envoie)
        {
            lock (_etat.Verrou)
                _etat.Acquisitions();
        }

        public void Recoit(byte canal, byte[] donnees, EnvoiPaquet envoie)
        {
            string texte = Texte.GetString(donnees);
            string reponse;
            lock (_etat.Verrou)
            {
                if (canal == CANAL_PARAM)
                {
                    _param.Append(texte);
                    string doc = _param.ToString().Trim();
                    if (doc != "<LH/>" && !doc.EndsWith("</LH>"))
                        return;
                    _param.Clear();
                    reponse = Parametrage(doc);
                }
                else
                    reponse = Commande(texte.Trim());
            }
            envoie(canal, Texte.GetBytes(reponse));
        }

        private string Parametrage(string doc)
        {
            if (doc != "<LH/>")
            {
                XElement recu;
                try
                {
                    recu = XElement.Parse(doc);
                }
                catch (System.Xml.XmlException)
                {
                    return "erreur_xml\n";
                }
                _etat.EcritParametres(recu);
            }
            return _etat.Parametres.ToString(SaveOptions.DisableFormatting) + "\n";
        }

        private string Commande(string cmd)
        {
            string[] mots = cmd.Split(new char[] { ' ' }, 2);
            switch (mots[0])
            {
                case "info":
                    return Info();
                case "date":
                    if (mots.Length > 1)
                    {
                        DateTime nouvelle;
                        if (!DateTime.TryParseExact(mots[1].Trim(), "yyyyMMdd_HHmmss", CultureInfo.InvariantCulture,
                                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out nouvelle))
                            return cmd + " erreur_format\n";
                        _etat.Decalage = nouvelle - DateTime.UtcNow;
                    }
                    return "date=" + _etat.Maintenant.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + "\n" + OK;
                case "measure-current":
                    return _etat.MesuresCourantes();
                case "start-acquisition":
                    if (Scheduler == 0)
                        return cmd + " erreur_arrete\n";
                    _etat.Mesures.Add(_etat.EnregistrementMesure(_etat.Maintenant));
                    return OK;
                case "start-transmission":
                    if (Scheduler == 0)
                        return cmd + " erreur_arrete\n";
                    // sans protocole, la transmission échoue (code 32 : protocole inconnu)
                    _etat.Journal.Add(_etat.EnregistrementJournal(_etat.Maintenant, (byte)(ProtocoleTransmission == 0 ? 32 : 0)));
                    return OK;
                case "start-operator-search":
                    _debutScan = DateTime.UtcNow;
                    return OK;
                case "get-operator":
                    if (_debutScan == null)
                        return "get-operator erreur_no_search_start\n";
                    if ((DateTime.UtcNow - _debutScan.Value).TotalSeconds < DUREE_SCAN_S)
                        return "get-operator erreur_search_in_progress\n";
                    _debutScan = null;
                    // une ligne par opérateur trouvé : MCC;MNC;réseau
                    return "208;01;4G\n208;10;4G\n208;20;3G\nget-operator " + OK;
                case "mqtt-info":
                    XElement mqtt = _etat.Parametres.Element("mqtt");
                    string hote = (string)mqtt?.Attribute("hostname");
                    return "{\"hostname\":\"" + (string.IsNullOrEmpty(hote) ? "127.0.0.1" : hote) + "\",\"port\":" + ((string)mqtt?.Attribute("port") ?? "1883")
                        + ",\"client_id\":\"" + _etat.Serie + "\",\"topic\":\"lh/" + _etat.Serie + "\"}\nmqtt-info " + OK;
                case "set-default-parameter":
                    _etat.Parametres = _etat.ParametresUsine();
                    return OK;
                case "clean-measures":
                    _etat.Mesures.Clear();
                    return OK;
                case "clean-log":
                    _etat.Journal.Clear();
                    return OK;
                default:
                    return cmd + " erreur_commande_inconnue\n";
            }
        }

        private int Scheduler { get { return (int?)_etat.Parametres.Element("control")?.Attribute("scheduler") ?? 0; } }

        private int ProtocoleTransmission { get { return (int?)_etat.Parametres.Element("transmission")?.Attribute("protocol") ?? 0; } }

        private string Info()
        {
            XElement id = _etat.Parametres.Element("identification");
            StringBuilder sb = new StringBuilder();
            sb.Append("model=LHC\n");
            sb.Append("soft_version=" + _etat.VersionLogiciel + "\n");
            sb.Append("hard_version=B\n");
            sb.Append("serial_number=" + _etat.Serie + "\n");
            sb.Append("fab_date=2023-05-12\n");
            sb.Append("name=" + ((string)id?.Attribute("name") ?? "") + "\n");
            sb.Append("hydro_code=" + ((string)id?.Attribute("code_hydro") ?? "") + "\n");
            sb.Append("client_code=" + ((string)id?.Attribute("code_client") ?? "") + "\n");
            sb.Append("modem_manufacturer=Quectel\n");
            sb.Append("modem_model=BG96\n");
            sb.Append("modem_firmware=BG96MAR02A07M1G\n");
            sb.Append("IMEI=866425030000123\n");
            sb.Append(_etat.Version == 2 ? "sfp_model=SFP-C10\n" : "sfp_model=SFP-P10\n");
            sb.Append("sfp_version=" + _etat.Sfp.Version + "\n");
            sb.Append("sfp_serial=SFP004567\n");
            sb.Append(OK);
            return sb.ToString();
        }
    }

    // Appli FFS de l'enregistreur : fichiers de mesures et de journal (volume 1).
    internal class FfsLH : IAppliStandIn
    {
        internal const byte CANAL_CMD = 3;
        internal const byte CANAL_DONNEES = 4;
        internal const string FICHIER_MESURES = "measure.bin";
        internal const string FICHIER_JOURNAL = "log.bin";
        private const int TAILLE_SECTEUR = 4096;
        private const int TYPE_SOUS_TYPE = 2;
        private static readonly Encoding Texte = Encoding.GetEncoding("ISO-8859-1");

        private readonly EtatLH _etat;
        // Fichier ouvert : ses enregistrements, du plus récent au plus ancien, et la position de lecture.
        private List<byte[]> _ouvert;
        private int _position;

        internal FfsLH(EtatLH etat)
        {
            _etat = etat;
        }

        public string Name { get { return "FFS"; } }

        public byte[] Channels { get { return new byte[] { CANAL_CMD, CANAL_DONNEES }; } }

        public void Tick(EnvoiPaquet envoie)
        {
        }

        public void Recoit(byte canal, byte[] donnees, EnvoiPaquet envoie)
        {
            if (canal != CANAL_CMD)
                return;
            foreach (string ligne in Texte.GetString(donnees).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                lock (_etat.Verrou)
                    Commande(ligne.Trim(), envoie);
            }
        }

        private void Repond(EnvoiPaquet envoie, string ligne)
        {
            envoie(CANAL_CMD, Texte.GetBytes(ligne + "\n"));
        }

        private List<byte[]> Fichier(string nom)
        {
            switch (nom)
            {
                case FICHIER_MESURES: return _etat.Mesures;
                case FICHIER_JOURNAL: return _etat.Journal;
                default: return null;
            }
        }

        // Octets du fichier : les enregistrements et leur longueur, et l'octet de type en tête.
        private static int Taille(List<byte[]> enregistrements)
        {
            return enregistrements.Sum(e => e.Length + 2) + (enregistrements.Count > 0 ? 1 : 0);
        }

        private void Commande(string ligne, EnvoiPaquet envoie)
        {
            string[] mots = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (mots.Length == 0)
                return;
            switch (mots[0])
            {
                case "nb_vol":
                    Repond(envoie, "nb_vol 1");
                    break;
                case "dir":
                    Repond(envoie, "dir " + Arg(mots, 1) + " " + FICHIER_JOURNAL + " " + FICHIER_MESURES);
                    break;
                case "info_file":
                    {
                        List<byte[]> f = Fichier(Arg(mots, 2));
                        if (f == null)
                        {
                            Repond(envoie, ligne + " erreur fichier_inconnu");
                            break;
                        }
                        int secteurs = (Taille(f) + TAILLE_SECTEUR - 1) / TAILLE_SECTEUR;
                        Repond(envoie, ligne + " " + Math.Max(secteurs, 1) + " 256 " + TYPE_SOUS_TYPE);
                    }
                    break;
                case "open":
                    {
                        List<byte[]> f = Fichier(Arg(mots, 2));
                        if (f == null)
                        {
                            Repond(envoie, ligne + " erreur fichier_inconnu");
                            break;
                        }
                        _ouvert = Enumerable.Reverse(f).ToList();
                        // type des enregistrements en tête du fichier (premier octet du premier enregistrement)
                        if (_ouvert.Count > 0)
                            _ouvert[0] = new byte[] { f == _etat.Mesures ? EtatLH.TYPE_MESURE : EtatLH.TYPE_JOURNAL }.Concat(_ouvert[0]).ToArray();
                        _position = 0;
                        Repond(envoie, ligne);
                    }
                    break;
                case "rewind":
                    _position = 0;
                    Repond(envoie, "rewind");
                    break;
                case "read_rec_brut":
                    Lit(int.Parse(Arg(mots, 1), CultureInfo.InvariantCulture), envoie);
                    break;
                case "close":
                    _ouvert = null;
                    Repond(envoie, "close");
                    break;
                default:
                    Repond(envoie, ligne + " erreur commande_inconnue");
                    break;
            }
        }

        private static string Arg(string[] mots, int i)
        {
            return i < mots.Length ? mots[i] : "";
        }

        // Enregistrements entiers jusqu'à nbMax octets : "read_rec_brut n start", les n octets sur le
        // canal de données, puis "read_rec_brut n end" ; n = 0 en fin de fichier.
        private void Lit(int nbMax, EnvoiPaquet envoie)
        {
            MemoryStream bloc = new MemoryStream();
            while (_ouvert != null && _position < _ouvert.Count && bloc.Length + _ouvert[_position].Length + 2 <= nbMax)
            {
                byte[] e = _ouvert[_position++];
                bloc.WriteByte((byte)(e.Length & 0xFF));
                bloc.WriteByte((byte)(e.Length >> 8));
                bloc.Write(e, 0, e.Length);
            }
            int n = (int)bloc.Length;
            if (n > 0)
            {
                Repond(envoie, "read_rec_brut " + n + " start");
                envoie(CANAL_DONNEES, bloc.ToArray());
            }
            Repond(envoie, "read_rec_brut " + n + " end");
        }
    }
}
