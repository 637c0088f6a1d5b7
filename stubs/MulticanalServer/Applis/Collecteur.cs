/*
 * Remplaçant de l'appli "COLLECTEUR" de la base radio (produit 12295 : valrifen, et collecteur du
 * radius par radio). Elle garde en mémoire sa configuration (n° d'esclave JBUS, vitesse, 3
 * connexions de capteurs radio, 10 modules 4-20 mA), son horloge et les capteurs radio qu'elle
 * entend, dont les mesures changent avec le temps.
 *
 * Canal 7 : une commande texte par paquet, sans fin de ligne ; chaque réponse part en un seul
 * paquet, terminée par "commande_ok\n" (ou "erreur ...\n" pour une commande refusée) :
 *   set_radio_connection_mode 0|1
 *   get_config        -> "Numero d'esclave de la Base : n", "Vitesse Jbus Esclave : idx", puis
 *                        pour i = 0..2 "connection i :" et 4 lignes (adresse 12 car., nom avec '~'
 *                        pour l'espace, esclave JBUS, timeout en s ; adresse 000000000000 = libre),
 *                        puis pour chaque module défini "module k :" et 6 lignes (esclave, sortie
 *                        28|29, capteur 0..2, n° de mesure, valeur 4 mA x1000, valeur 20 mA x1000)
 *   config_JbusBase n, config_JbusSlaveSpeed idx, reset_all_connections, reset_all_modules
 *   config_address i adr, config_name i nom, config_jbusS i n, config_timeout i s
 *   config_jbusM k esclave 28|29, config_mesure k capteur mesure, config_420 k v4 v20
 *   get_connections   -> pour 3 emplacements : adresse entendue (ou 000000000000), RSSI, dernière
 *                        réception, type de produit (12293 = radius), version ; 5 lignes chacun
 *   get_time          -> "Heure base : <s depuis 1970>" ; set_time <s>
 *   get_addr          -> "get_addr <adresse de l'antenne>" (sans commande_ok)
 *   del_files         -> efface l'historique des mesures (fichier BASE_RADIO_RECORD de "FFS")
 *   send_command ...  -> commande relayée par radio à un radius (CollecteurRadius.cs)
 * Son appli "FFS" (Ffs, canaux 3 et 4) sert le fichier BASE_RADIO_RECORD (type typeFFS_Base_Radius) :
 * toutes les 15 min depuis le début de l'historique, un enregistrement de 20 octets par capteur
 * configuré et entendu (n° capteur 1..3, heure, niveau, tirant d'air, débit, puissance,
 * température, tension, surverse ; voir ConvertRecBinRadius), du plus ancien au plus récent.
 * Canal 8 : chaque seconde, une trame radio en texte hexadécimal (2 caractères par octet, 52
 * octets) d'un capteur entendu, à tour de rôle :
 *   0-11 adresse (ASCII), 12 RSSI, 13-16 heure (s depuis 1970), 17-18 id produit, 19-20 version,
 *   21-23 libres, 24 type ('D'), puis pour 'D' : 25-26 hauteur mm, 27-28 tirant d'air mm,
 *   29-32 débit float, 33-34 puissance écho, 35-36 température 1/100 °C, 37-38 tension mV,
 *   39 alerte, 40 défaut ; entiers et float en big-endian.
 *
 * Pour l'étendre : une commande de plus = une entrée de _commandes (constructeur) ; une trame à
 * pousser hors du tour des trames 'D' = PousseTrame ; Entete construit l'en-tête de toute trame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MulticanalServer.Applis
{
    internal partial class Collecteur : IAppliStandIn
    {
        internal const byte CANAL_COMMANDES = 7;
        internal const byte CANAL_RADIO = 8;
        internal const string ADRESSE_VIDE = "000000000000";
        internal const string FIN = "commande_ok\n";
        internal const int NB_CONNEXIONS = 3;
        internal const int NB_MODULES = 10;
        internal const int LONGUEUR_TRAME = 52;
        internal const string FICHIER_HISTORIQUE = "BASE_RADIO_RECORD";
        internal const int TYPE_BASE_RADIUS = 24;         // CAppliFFS.typeFFS_data.typeFFS_Base_Radius
        internal const int TAILLE_ENREGISTREMENT = 20;
        internal static readonly TimeSpan PeriodeHistorique = TimeSpan.FromMinutes(15);
        internal static readonly Encoding Texte = Encoding.GetEncoding("ISO-8859-1");
        internal static readonly DateTime Origine = new DateTime(1970, 1, 1);

        internal class Connexion
        {
            internal string Adresse = ADRESSE_VIDE;
            internal string Nom = "";
            internal int Esclave;
            internal long Timeout = 3600;
        }

        internal class Module
        {
            internal bool Defini;
            internal int Esclave;
            internal int Sortie;
            internal int Capteur;
            internal int Mesure = 1;
            internal double Val4mA;     // valeurs reçues, x1000
            internal double Val20mA;
        }

        internal int NoEsclave = 10;
        internal int Vitesse = 3;
        internal int ModeConnexion = 1;
        internal string AdresseAntenne = "0013A2COL001";
        internal readonly Connexion[] Connexions = new Connexion[NB_CONNEXIONS];
        internal readonly Module[] Modules = new Module[NB_MODULES];
        // Capteurs radio que la base entend (leurs trames passent par elle).
        internal readonly List<CapteurRadio> Capteurs = new List<CapteurRadio>();
        // Début de l'historique : del_files le ramène à l'heure de la base.
        internal DateTime DebutHistorique;
        // Son appli FFS, qui sert l'historique.
        internal readonly Ffs Ffs;

        private readonly Dictionary<string, Func<string[], string>> _commandes = new Dictionary<string, Func<string[], string>>();
        private readonly Queue<byte[]> _tramesEnAttente = new Queue<byte[]>();
        private TimeSpan _decalageHorloge = TimeSpan.Zero;
        private DateTime _finHistorique = DateTime.MinValue;
        private int _prochainCapteur;

        public string Name { get { return "COLLECTEUR"; } }
        public byte[] Channels { get { return new byte[] { CANAL_COMMANDES }; } }

        internal Collecteur()
        {
            Capteurs.Add(new CapteurRadio("0013A2415C01", 3000, 0.0, 6900));
            Capteurs.Add(new CapteurRadio("0013A2415C02", 2500, 0.3, 6500));
            Capteurs.Add(new CapteurRadio("0013A2415C03", 4000, 0.6, 7300));
            ResetConnexions();
            ResetModules();
            // Configuration de départ : le premier capteur entendu, un module sur sa hauteur.
            Connexions[0].Adresse = Capteurs[0].Adresse;
            Connexions[0].Nom = "Radius~amont";
            Modules[0] = new Module { Defini = true, Esclave = 20, Sortie = 28, Capteur = 0, Mesure = 1, Val4mA = 0, Val20mA = 3000 };
            DebutHistorique = Maintenant.AddDays(-2);
            Ffs.Fichier historique = new Ffs.Fichier { Nom = FICHIER_HISTORIQUE, TypeEnregistrement = TYPE_BASE_RADIUS, Contenu = FichierHistorique };
            Ffs = new Ffs(3, 4, historique);

            _commandes["set_radio_connection_mode"] = a => { ModeConnexion = Entier(a, 1, 0, 1); return FIN; };
            _commandes["get_config"] = a => GetConfig();
            _commandes["config_JbusBase"] = a => { NoEsclave = Entier(a, 1, 1, 255); return FIN; };
            _commandes["config_JbusSlaveSpeed"] = a => { Vitesse = Entier(a, 1, 0, 7); return FIN; };
            _commandes["reset_all_connections"] = a => { ResetConnexions(); return FIN; };
            _commandes["reset_all_modules"] = a => { ResetModules(); return FIN; };
            _commandes["config_address"] = a =>
            {
                if (a.Length < 3 || a[2].Length != ADRESSE_VIDE.Length)
                    throw new FormatException("adresse de 12 caracteres attendue");
                Connexions[Entier(a, 1, 0, NB_CONNEXIONS - 1)].Adresse = a[2];
                return FIN;
            };
            _commandes["config_name"] = a => { Connexions[Entier(a, 1, 0, NB_CONNEXIONS - 1)].Nom = a.Length > 2 ? a[2] : ""; return FIN; };
            _commandes["config_jbusS"] = a => { Connexions[Entier(a, 1, 0, NB_CONNEXIONS - 1)].Esclave = Entier(a, 2, 0, 255); return FIN; };
            _commandes["config_timeout"] = a => { Connexions[Entier(a, 1, 0, NB_CONNEXIONS - 1)].Timeout = Entier(a, 2, 0, int.MaxValue); return FIN; };
            _commandes["config_jbusM"] = a =>
            {
                int sortie = Entier(a, 3, 28, 29);
                Module m = Modules[Entier(a, 1, 0, NB_MODULES - 1)];
                m.Esclave = Entier(a, 2, 0, 255);
                m.Sortie = sortie;
                m.Defini = true;
                return FIN;
            };
            _commandes["config_mesure"] = a =>
            {
                int capteur = Entier(a, 2, 0, NB_CONNEXIONS - 1);
                int mesure = Entier(a, 3, 1, 6);
                Module m = Modules[Entier(a, 1, 0, NB_MODULES - 1)];
                m.Capteur = capteur;
                m.Mesure = mesure;
                return FIN;
            };
            _commandes["config_420"] = a =>
            {
                double v4 = Reel(a, 2), v20 = Reel(a, 3);
                Module m = Modules[Entier(a, 1, 0, NB_MODULES - 1)];
                m.Val4mA = v4;
                m.Val20mA = v20;
                return FIN;
            };
            _commandes["get_connections"] = a => GetConnections();
            _commandes["get_time"] = a => "Heure base : " + Secondes(Maintenant) + "\n" + FIN;
            _commandes["set_time"] = a =>
            {
                // Secondes depuis 1970 ; comme un strtoul, la lecture s'arrête au premier non-chiffre.
                string s = a.Length > 1 ? a[1] : "";
                int n = 0;
                while (n < s.Length && char.IsDigit(s[n]))
                    ++n;
                if (n == 0)
                    throw new FormatException("heure attendue");
                // L'historique déjà écrit reste en flash quand l'horloge recule.
                if (Maintenant > _finHistorique)
                    _finHistorique = Maintenant;
                _decalageHorloge = Origine.AddSeconds(long.Parse(s.Substring(0, n), CultureInfo.InvariantCulture)) - DateTime.Now;
                return FIN;
            };
            _commandes["get_addr"] = a => "get_addr " + AdresseAntenne + "\n";
            _commandes["del_files"] = a => { DebutHistorique = Maintenant; _finHistorique = DateTime.MinValue; return FIN; };
            _commandes["send_command"] = a => SendCommand(a);   // radius par radio : CollecteurRadius.cs
        }

        // Heure de l'horloge de la base.
        internal DateTime Maintenant
        {
            get { return DateTime.Now + _decalageHorloge; }
        }

        internal static long Secondes(DateTime t)
        {
            return (long)(t - Origine).TotalSeconds;
        }

        public void Recoit(byte canal, byte[] donnees, EnvoiPaquet envoie)
        {
            foreach (string ligne in Texte.GetString(donnees).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] mots = ligne.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (mots.Length == 0)
                    continue;
                string reponse;
                Func<string[], string> commande;
                if (!_commandes.TryGetValue(mots[0], out commande))
                    reponse = "erreur commande inconnue\n";
                else
                {
                    try
                    {
                        reponse = commande(mots);
                    }
                    catch (Exception ex)
                    {
                        reponse = "erreur parametres : " + ex.Message + "\n";
                    }
                }
                Console.WriteLine("COLLECTEUR : " + ligne.Trim() + " -> " + reponse.Replace("\n", " | "));
                envoie(canal, Texte.GetBytes(reponse));
            }
        }

        public void Tick(EnvoiPaquet envoie)
        {
            byte[] trame;
            if (_tramesEnAttente.Count > 0)
                trame = _tramesEnAttente.Dequeue();
            else if (Capteurs.Count > 0)
            {
                _prochainCapteur %= Capteurs.Count;
                trame = Capteurs[_prochainCapteur++].TrameD(Maintenant);
            }
            else
                return;
            envoie(CANAL_RADIO, Texte.GetBytes(Hexa(trame)));
        }

        // Trame poussée sur le canal 8 au prochain tick, avant les trames 'D'.
        internal void PousseTrame(byte[] trame)
        {
            _tramesEnAttente.Enqueue(trame);
        }

        internal static string Hexa(byte[] octets)
        {
            StringBuilder sb = new StringBuilder(octets.Length * 2);
            foreach (byte b in octets)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        private void ResetConnexions()
        {
            for (int i = 0; i < NB_CONNEXIONS; ++i)
                Connexions[i] = new Connexion { Esclave = 11 + i };
        }

        private void ResetModules()
        {
            for (int i = 0; i < NB_MODULES; ++i)
                Modules[i] = new Module();
        }

        private string GetConfig()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Numero d'esclave de la Base : " + NoEsclave + "\n");
            sb.Append("Vitesse Jbus Esclave : " + Vitesse + "\n");
            for (int i = 0; i < NB_CONNEXIONS; ++i)
            {
                Connexion c = Connexions[i];
                sb.Append("connection " + i + " :\n");
                sb.Append("Adresse radio : " + c.Adresse + "\n");
                sb.Append("Nom : " + c.Nom + "\n");
                sb.Append("Esclave JBUS : " + c.Esclave + "\n");
                sb.Append("Timeout : " + c.Timeout + "\n");
            }
            for (int k = 0; k < NB_MODULES; ++k)
            {
                Module m = Modules[k];
                if (!m.Defini)
                    continue;
                sb.Append("module " + k + " :\n");
                sb.Append("Esclave : " + m.Esclave + "\n");
                sb.Append("Sortie : " + m.Sortie + "\n");
                sb.Append("Capteur : " + m.Capteur + "\n");
                sb.Append("Mesure : " + m.Mesure + "\n");
                sb.Append("Valeur 4mA : " + m.Val4mA.ToString(CultureInfo.InvariantCulture) + "\n");
                sb.Append("Valeur 20mA : " + m.Val20mA.ToString(CultureInfo.InvariantCulture) + "\n");
            }
            return sb + FIN;
        }

        // Fichier BASE_RADIO_RECORD à cet instant ; la flash garde les enregistrements les plus récents.
        internal byte[] FichierHistorique()
        {
            List<byte> octets = new List<byte>();
            DateTime fin = Maintenant > _finHistorique ? Maintenant : _finHistorique;
            long debut = (Secondes(DebutHistorique) / (long)PeriodeHistorique.TotalSeconds + 1) * (long)PeriodeHistorique.TotalSeconds;
            for (DateTime t = Origine.AddSeconds(debut); t <= fin; t += PeriodeHistorique)
            {
                for (int i = 0; i < NB_CONNEXIONS; ++i)
                {
                    CapteurRadio c = Capteurs.Find(x => x.Adresse == Connexions[i].Adresse);
                    if (c == null)
                        continue;
                    byte[] rec = new byte[1 + TAILLE_ENREGISTREMENT];
                    rec[0] = TAILLE_ENREGISTREMENT;
                    rec[1] = (byte)(i + 1);
                    CapteurRadio.BigEndian(rec, 2, (uint)Secondes(t), 4);
                    CapteurRadio.BigEndian(rec, 6, (uint)(ushort)c.Niveau(t), 2);
                    CapteurRadio.BigEndian(rec, 8, (uint)(ushort)c.TirantAir(t), 2);
                    CapteurRadio.BigEndian(rec, 10, BitConverter.ToUInt32(BitConverter.GetBytes(c.Debit(t)), 0), 4);
                    CapteurRadio.BigEndian(rec, 14, 800, 2);
                    CapteurRadio.BigEndian(rec, 16, (uint)(ushort)c.Temperature(t), 2);
                    CapteurRadio.BigEndian(rec, 18, (uint)(ushort)c.Tension(t), 2);
                    rec[20] = (byte)(c.Niveau(t) > 1100 ? 1 : 0);
                    octets.AddRange(rec);
                }
            }
            int max = Ffs.Fichier.NB_SECTEURS_MAX_DEFAUT * Ffs.TAILLE_SECTEUR / (1 + TAILLE_ENREGISTREMENT) * (1 + TAILLE_ENREGISTREMENT);
            if (octets.Count > max)
                octets.RemoveRange(0, octets.Count - max);
            return octets.ToArray();
        }

        private string GetConnections()
        {
            StringBuilder sb = new StringBuilder();
            DateTime t = Maintenant;
            for (int i = 0; i < NB_CONNEXIONS; ++i)
            {
                if (i < Capteurs.Count)
                {
                    CapteurRadio c = Capteurs[i];
                    sb.Append(c.Adresse + "\n");
                    sb.Append("RSSI : " + c.Rssi + "\n");
                    sb.Append("Derniere reception : " + Secondes(t) + "\n");
                    sb.Append("Type produit : " + c.TypeProduit + "\n");
                    sb.Append("Version : " + c.Version + "\n");
                }
                else
                    sb.Append(ADRESSE_VIDE + "\nRSSI : 0\nDerniere reception : 0\nType produit : 0\nVersion : 0\n");
            }
            return sb + FIN;
        }

        // Argument entier n° idx, refusé hors [min, max].
        private static int Entier(string[] a, int idx, int min, int max)
        {
            if (a.Length <= idx)
                throw new FormatException("argument " + idx + " manquant");
            int v = int.Parse(a[idx], CultureInfo.InvariantCulture);
            if (v < min || v > max)
                throw new FormatException("argument " + idx + " hors limites");
            return v;
        }

        private static double Reel(string[] a, int idx)
        {
            if (a.Length <= idx)
                throw new FormatException("argument " + idx + " manquant");
            return double.Parse(a[idx], NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Un capteur radio (radius) entendu par la base : son niveau d'eau suit une marée de 12 h
        /// (plus un clapot de 10 min), les autres mesures s'en déduisent.
        /// </summary>
        internal class CapteurRadio
        {
            internal readonly string Adresse;
            internal ushort TypeProduit = 12293;
            internal short Version = 130;
            internal int Rssi = -62;
            // Hauteur du capteur au-dessus du fond (mm) : tirant d'air = HauteurPose - niveau.
            internal readonly int HauteurPose;
            private readonly double _phase;
            private readonly int _tensionMv;

            internal CapteurRadio(string adresse, int hauteurPose, double phase, int tensionMv)
            {
                Adresse = adresse;
                HauteurPose = hauteurPose;
                _phase = phase;
                _tensionMv = tensionMv;
            }

            internal short Niveau(DateTime t)
            {
                double heures = (t - Origine).TotalHours;
                return (short)Math.Round(800 + 400 * Math.Sin(2 * Math.PI * (heures / 12 + _phase)) + 20 * Math.Sin(2 * Math.PI * heures * 6));
            }

            internal short TirantAir(DateTime t)
            {
                return (short)(HauteurPose - Niveau(t));
            }

            // Débit (m3/s) d'un seuil : 1.8 h^1.5, h en m.
            internal float Debit(DateTime t)
            {
                return (float)(1.8 * Math.Pow(Niveau(t) / 1000.0, 1.5));
            }

            internal short Temperature(DateTime t)
            {
                double jours = (t - Origine).TotalDays;
                return (short)Math.Round(1500 + 300 * Math.Sin(2 * Math.PI * (jours + _phase)));
            }

            internal short Tension(DateTime t)
            {
                return (short)(_tensionMv + (Secondes(t) % 7) * 5);
            }

            // En-tête commun à toutes les trames radio (octets 0 à 24).
            internal byte[] Entete(DateTime t, char type)
            {
                byte[] trame = new byte[LONGUEUR_TRAME];
                Texte.GetBytes(Adresse, 0, Adresse.Length, trame, 0);
                // RSSI : dBm = -120 + v * 100 / 90.
                trame[12] = (byte)Math.Max(0, Math.Min(255, (Rssi + 120) * 90 / 100));
                BigEndian(trame, 13, (uint)Secondes(t), 4);
                BigEndian(trame, 17, TypeProduit, 2);
                BigEndian(trame, 19, (uint)Version, 2);
                trame[24] = (byte)type;
                return trame;
            }

            internal byte[] TrameD(DateTime t)
            {
                byte[] trame = Entete(t, 'D');
                BigEndian(trame, 25, (uint)(ushort)Niveau(t), 2);
                BigEndian(trame, 27, (uint)(ushort)TirantAir(t), 2);
                BigEndian(trame, 29, BitConverter.ToUInt32(BitConverter.GetBytes(Debit(t)), 0), 4);
                BigEndian(trame, 33, 800, 2);
                BigEndian(trame, 35, (uint)(ushort)Temperature(t), 2);
                BigEndian(trame, 37, (uint)(ushort)Tension(t), 2);
                return trame;
            }

            internal static void BigEndian(byte[] trame, int pos, uint valeur, int nbOctets)
            {
                for (int i = nbOctets - 1; i >= 0; --i)
                {
                    trame[pos + i] = (byte)valeur;
                    valeur >>= 8;
                }
            }
        }
    }
}
