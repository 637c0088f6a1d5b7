/*
 * Remplaçant de l'appli "USN" du radius (produit 12293, capteur de niveau à ultrasons relié en USB).
 * Il garde en mémoire sa configuration, sa table hauteur/débit, ses échos parasites, son horloge et
 * son historique : une mesure par période normale (et à chaque commande "mesure"), les surverses
 * (niveau au-dessus de NIVEAU_SURVERSE) ; le niveau d'eau suit une marée de 6 h, le radius mesure le
 * tirant d'air et en déduit le niveau par sa référence (set_ref).
 * Les fichiers USN_RECORD et USN_SURVERSE sont servis par l'appli "FFS" (Ffs.cs : ContenuMesures,
 * ContenuSurverses).
 *
 * Canal 7 : une commande texte par paquet, sans fin de ligne ; chaque réponse part en un seul
 * paquet, terminée par "commande_ok\n" (ou "erreur ...\n" pour une commande refusée) :
 *   get_config  -> "conversion H2B :", une ligne "h_mm:q" par point, "echo parasites :", 7 lignes
 *                  "mm:puissance" (0:0 = libre), puis "Distance sol : mm" et les lignes 1 à 14
 *                  "libellé : valeur" : distance par défaut mm, mode, période normale s, période
 *                  rapide s, seuil rapide mm, seuil normal mm, nb transmissions normal, rapide,
 *                  nb acquisitions normal, rapide, seuil écho valide, marche|arret, unité de
 *                  volume, unité de temps
 *   get_mesure  -> 10 lignes "libellé=valeur" : tirant d'air mm, niveau mm, débit, puissance, mode,
 *                  température 1/100 °C, tension mV, alerte, volume du jour, volume de la veille
 *   get_time    -> "Heure capteur : <s depuis 1970>" ; set_time <s>
 *   get_addr    -> "get_addr <adresse de l'antenne radio>" (sans commande_ok)
 *   all_echoes  -> une ligne de titre, puis 8 lignes "distance <mm> amplitude <n>"
 *   mesure, reset_config, set_ref <mm>, normal_config|alerte_config <période s> <nb tx> <nb acq>,
 *   set_seuil <rapide mm> <normal mm>, set_distance_defaut <mm>, set_seuil_echo_valide <n>,
 *   set_unite_volume <u>, set_unite_temps <u>, set_etat_radius marche|arret,
 *   rm_all_H2B, add_H2B <i> <h mm> <q>, rm_all_parasite, add_parasite <mm> <puissance>,
 *   del_files 0|1 (0 = mesures, 1 = surverses)
 *
 * Enregistrements des fichiers (entiers big-endian) : uint8 longueur, puis les octets ; du plus
 * récent au plus ancien.
 *   USN_RECORD (type 22) : uint32 date | 8 x (int16 distance mm, uint8 puissance) | int16
 *     température 1/100 °C | int16 tirant d'air mm | int16 niveau mm | float débit | uint16 tension mV
 *   USN_SURVERSE (type 30) : uint32 date début | uint32 durée s | float volume
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MulticanalServer.Applis
{
    internal class Usn : IAppliStandIn
    {
        internal const byte CANAL_COMMANDES = 7;
        internal const string FIN = "commande_ok\n";
        internal const int NB_ECHOS = 8;
        internal const int NB_PARASITES_MAX = 7;
        internal const int NB_POINTS_H2B_MAX = 32;
        internal const int NIVEAU_SURVERSE = 1100;     // mm
        internal const int TYPE_FFS_RADIUS_ECHO = 22;
        internal const int TYPE_FFS_RADIUS_SURVERSE = 30;
        internal const int NB_MESURES_MAX = 5000;        // la flash garde les plus récentes (fichier de 64 secteurs)
        internal static readonly Encoding Texte = Encoding.GetEncoding("ISO-8859-1");
        internal static readonly DateTime Origine = new DateTime(1970, 1, 1);
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // Configuration (valeurs usine dans ResetConfig).
        internal int DistanceDefaut, PeriodeNormale, PeriodeRapide, SeuilRapide, SeuilNormal;
        internal int NbTxNormal, NbTxRapide, NbAcqNormal, NbAcqRapide, SeuilEcho;
        internal bool EnMarche;
        internal string UniteVolume, UniteTemps;
        internal const int HAUTEUR_POSE_REELLE = 3000;  // mm, du capteur au fond
        internal int HauteurPose = HAUTEUR_POSE_REELLE; // mm, référence fixée par set_ref : niveau = référence - tirant d'air
        internal string AdresseAntenne = "0013A2415C01";
        internal readonly List<KeyValuePair<int, double>> TableH2B = new List<KeyValuePair<int, double>>();
        internal readonly List<KeyValuePair<int, int>> Parasites = new List<KeyValuePair<int, int>>();

        internal class Mesure
        {
            internal DateTime Date;
            internal int[] DistancesEchos = new int[NB_ECHOS];
            internal int[] PuissancesEchos = new int[NB_ECHOS];
            internal int Temperature, TirantAir, Niveau, Tension;
            internal float Debit;
        }

        internal class Surverse
        {
            internal DateTime Debut;
            internal int Duree;
            internal double Volume;
        }

        // Historiques, du plus ancien au plus récent.
        internal readonly List<Mesure> Mesures = new List<Mesure>();
        internal readonly List<Surverse> Surverses = new List<Surverse>();
        private DateTime _prochaineMesure;
        private TimeSpan _decalageHorloge = TimeSpan.Zero;
        private readonly Dictionary<string, Func<string[], string>> _commandes = new Dictionary<string, Func<string[], string>>();
        private readonly object _lock = new object();

        // Son appli "FFS" (canaux 3 et 4) : fichiers USN_RECORD et USN_SURVERSE.
        internal readonly Ffs Ffs;

        public string Name { get { return "USN"; } }
        public byte[] Channels { get { return new byte[] { CANAL_COMMANDES }; } }

        internal Usn()
        {
            ResetConfig();
            TableH2B.Add(new KeyValuePair<int, double>(0, 0));
            TableH2B.Add(new KeyValuePair<int, double>(500, 120.5));
            TableH2B.Add(new KeyValuePair<int, double>(1000, 340.25));
            TableH2B.Add(new KeyValuePair<int, double>(1500, 625));
            Parasites.Add(new KeyValuePair<int, int>(650, 95));
            // Deux jours d'historique.
            _prochaineMesure = Maintenant.AddDays(-2);
            Enregistre(Maintenant);
            Ffs = new Ffs(3, 4,
                new Ffs.Fichier { Nom = "USN_RECORD", TypeEnregistrement = TYPE_FFS_RADIUS_ECHO, Contenu = ContenuMesures },
                new Ffs.Fichier { Nom = "USN_SURVERSE", TypeEnregistrement = TYPE_FFS_RADIUS_SURVERSE, Contenu = ContenuSurverses });

            _commandes["get_config"] = a => GetConfig();
            _commandes["get_mesure"] = a => GetMesure();
            _commandes["get_time"] = a => "Heure capteur : " + Secondes(Maintenant) + "\n" + FIN;
            _commandes["set_time"] = a =>
            {
                // Secondes depuis 1970 ; la lecture s'arrête au premier non-chiffre (décimales).
                string s = Arg(a, 1);
                int n = 0;
                while (n < s.Length && char.IsDigit(s[n]))
                    ++n;
                if (n == 0)
                    throw new FormatException("heure attendue");
                _decalageHorloge = Origine.AddSeconds(long.Parse(s.Substring(0, n), Inv)) - DateTime.Now;
                _prochaineMesure = Maintenant.AddSeconds(PeriodeNormale);
                return FIN;
            };
            _commandes["get_addr"] = a => "get_addr " + AdresseAntenne;
            _commandes["all_echoes"] = a => AllEchoes();
            _commandes["mesure"] = a => { Mesures.Add(Mesure_(Maintenant)); DetecteSurverse(PeriodeNormale); return FIN; };
            _commandes["reset_config"] = a => { ResetConfig(); return FIN; };
            _commandes["set_ref"] = a => { HauteurPose = Entier(a, 1, 100, 32000); return FIN; };
            _commandes["normal_config"] = a =>
            {
                PeriodeNormale = Entier(a, 1, 60, 12 * 3600);
                NbTxNormal = Entier(a, 2, 1, 255);
                NbAcqNormal = Entier(a, 3, 1, 8);
                return FIN;
            };
            _commandes["alerte_config"] = a =>
            {
                PeriodeRapide = Entier(a, 1, 60, 12 * 3600);
                NbTxRapide = Entier(a, 2, 1, 255);
                NbAcqRapide = Entier(a, 3, 1, 8);
                return FIN;
            };
            _commandes["set_seuil"] = a =>
            {
                int rapide = Entier(a, 1, -32000, 32000), normal = Entier(a, 2, -32000, 32000);
                if (normal > rapide)
                    throw new FormatException("seuil normal au-dessus du seuil rapide");
                SeuilRapide = rapide;
                SeuilNormal = normal;
                return FIN;
            };
            _commandes["set_distance_defaut"] = a => { DistanceDefaut = Entier(a, 1, 0, 16000); return FIN; };
            _commandes["set_seuil_echo_valide"] = a => { SeuilEcho = Entier(a, 1, 1, 50); return FIN; };
            _commandes["set_unite_volume"] = a => { UniteVolume = Arg(a, 1); return FIN; };
            _commandes["set_unite_temps"] = a => { UniteTemps = Arg(a, 1); return FIN; };
            _commandes["set_etat_radius"] = a =>
            {
                string etat = Arg(a, 1);
                if (etat != "marche" && etat != "arret")
                    throw new FormatException("marche ou arret attendu");
                EnMarche = etat == "marche";
                return FIN;
            };
            _commandes["rm_all_H2B"] = a => { TableH2B.Clear(); return FIN; };
            _commandes["add_H2B"] = a =>
            {
                int i = Entier(a, 1, 0, NB_POINTS_H2B_MAX - 1);
                if (i != TableH2B.Count)
                    throw new FormatException("indice " + i + " attendu " + TableH2B.Count);
                TableH2B.Add(new KeyValuePair<int, double>(Entier(a, 2, -32000, 32000), Reel(a, 3)));
                TableH2B.Sort((p1, p2) => p1.Key.CompareTo(p2.Key));
                return FIN;
            };
            _commandes["rm_all_parasite"] = a => { Parasites.Clear(); return FIN; };
            _commandes["add_parasite"] = a =>
            {
                if (Parasites.Count >= NB_PARASITES_MAX)
                    throw new FormatException("table des échos parasites pleine");
                Parasites.Add(new KeyValuePair<int, int>(Entier(a, 1, 1, 32000), Entier(a, 2, 0, 255)));
                return FIN;
            };
            _commandes["del_files"] = a =>
            {
                if (Entier(a, 1, 0, 1) == 0)
                    Mesures.Clear();
                else
                    Surverses.Clear();
                return FIN;
            };
        }

        internal DateTime Maintenant
        {
            get { return DateTime.Now + _decalageHorloge; }
        }

        internal static long Secondes(DateTime t)
        {
            return (long)(t - Origine).TotalSeconds;
        }

        private void ResetConfig()
        {
            DistanceDefaut = 2000;
            PeriodeNormale = 900;
            PeriodeRapide = 300;
            SeuilRapide = 1200;
            SeuilNormal = 1000;
            NbTxNormal = 4;
            NbTxRapide = 1;
            NbAcqNormal = 4;
            NbAcqRapide = 2;
            SeuilEcho = 10;
            EnMarche = true;
            UniteVolume = "m3";
            UniteTemps = "h";
        }

        public void Recoit(byte canal, byte[] donnees, EnvoiPaquet envoie)
        {
            string ligne = Texte.GetString(donnees).Trim();
            string[] mots = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (mots.Length == 0)
                return;
            string reponse;
            Func<string[], string> commande;
            lock (_lock)
            {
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
            }
            Console.WriteLine("USN : " + ligne + " -> " + reponse.Replace("\n", " | "));
            envoie(canal, Texte.GetBytes(reponse));
        }

        // Le radius mesure à chaque période normale, même sans client.
        public void Tick(EnvoiPaquet envoie)
        {
            lock (_lock)
                Enregistre(Maintenant);
        }

        private void Enregistre(DateTime jusqua)
        {
            while (_prochaineMesure <= jusqua)
            {
                Mesures.Add(Mesure_(_prochaineMesure));
                DetecteSurverse(PeriodeNormale);
                _prochaineMesure = _prochaineMesure.AddSeconds(PeriodeNormale);
            }
            if (Mesures.Count > NB_MESURES_MAX)
                Mesures.RemoveRange(0, Mesures.Count - NB_MESURES_MAX);
        }

        // Une surverse commence quand le niveau passe au-dessus de NIVEAU_SURVERSE et dure tant qu'il y reste.
        private void DetecteSurverse(int periode)
        {
            Mesure m = Mesures[Mesures.Count - 1];
            bool bAvant = Mesures.Count > 1 && Mesures[Mesures.Count - 2].Niveau > NIVEAU_SURVERSE;
            if (m.Niveau <= NIVEAU_SURVERSE)
                return;
            if (!bAvant || Surverses.Count == 0)
                Surverses.Add(new Surverse { Debut = m.Date });
            Surverse s = Surverses[Surverses.Count - 1];
            s.Duree = (int)(m.Date - s.Debut).TotalSeconds + periode;
            s.Volume += m.Debit * periode / SecondesParUniteTemps();
        }

        #region physique simulée
        // Niveau réel de l'eau (mm au-dessus du fond).
        internal int NiveauReel(DateTime t)
        {
            double heures = (t - Origine).TotalHours;
            return (int)Math.Round(800 + 400 * Math.Sin(2 * Math.PI * heures / 6.0));
        }

        // Débit interpolé dans la table hauteur/débit (0 sans table).
        internal double Debit(int niveau)
        {
            if (TableH2B.Count == 0)
                return 0;
            if (niveau <= TableH2B[0].Key)
                return TableH2B[0].Value;
            for (int i = 1; i < TableH2B.Count; ++i)
            {
                KeyValuePair<int, double> p0 = TableH2B[i - 1], p1 = TableH2B[i];
                if (niveau <= p1.Key)
                    return p0.Value + (p1.Value - p0.Value) * (niveau - p0.Key) / Math.Max(1, p1.Key - p0.Key);
            }
            return TableH2B[TableH2B.Count - 1].Value;
        }

        private double SecondesParUniteTemps()
        {
            return UniteTemps == "s" ? 1 : UniteTemps == "min" ? 60 : 3600;
        }

        internal Mesure Mesure_(DateTime t)
        {
            Mesure m = new Mesure();
            m.Date = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
            m.TirantAir = HAUTEUR_POSE_REELLE - NiveauReel(t);
            m.Niveau = HauteurPose - m.TirantAir;
            m.Debit = (float)Debit(m.Niveau);
            double jours = (t - Origine).TotalDays;
            m.Temperature = (int)Math.Round(1500 + 300 * Math.Sin(2 * Math.PI * jours));
            m.Tension = 6900 + (int)(Secondes(t) % 7) * 5;
            // L'écho de l'eau, son double (aller-retour), les échos parasites, puis des échos faibles.
            List<KeyValuePair<int, int>> echos = new List<KeyValuePair<int, int>>();
            echos.Add(new KeyValuePair<int, int>(m.TirantAir, 180));
            echos.Add(new KeyValuePair<int, int>(2 * m.TirantAir, 70));
            foreach (KeyValuePair<int, int> p in Parasites)
                echos.Add(p);
            for (int i = 0; echos.Count < NB_ECHOS; ++i)
                echos.Add(new KeyValuePair<int, int>(300 + 250 * i, 20 + i));
            echos.Sort((e1, e2) => e2.Value.CompareTo(e1.Value));
            for (int i = 0; i < NB_ECHOS; ++i)
            {
                m.DistancesEchos[i] = echos[i].Key;
                m.PuissancesEchos[i] = echos[i].Value;
            }
            return m;
        }

        // Volume écoulé entre deux instants (pas de 10 min).
        private double Volume(DateTime debut, DateTime fin)
        {
            double v = 0;
            for (DateTime t = debut; t < fin; t = t.AddMinutes(10))
                v += Debit(HauteurPose - HAUTEUR_POSE_REELLE + NiveauReel(t)) * Math.Min(600, (fin - t).TotalSeconds) / SecondesParUniteTemps();
            return v;
        }
        #endregion

        #region réponses
        private string GetConfig()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("conversion H2B :\n");
            foreach (KeyValuePair<int, double> p in TableH2B)
                sb.Append(p.Key + ":" + p.Value.ToString(Inv) + "\n");
            sb.Append("echo parasites :\n");
            for (int i = 0; i < NB_PARASITES_MAX; ++i)
                sb.Append(i < Parasites.Count ? Parasites[i].Key + ":" + Parasites[i].Value + "\n" : "0:0\n");
            sb.Append("Distance sol : " + (HAUTEUR_POSE_REELLE - NiveauReel(Maintenant)) + "\n");
            sb.Append("Distance par defaut : " + DistanceDefaut + "\n");
            sb.Append("Mode : " + (HAUTEUR_POSE_REELLE - NiveauReel(Maintenant) < SeuilRapide ? "rapide" : "normal") + "\n");
            sb.Append("Periode normale : " + PeriodeNormale + " s\n");
            sb.Append("Periode rapide : " + PeriodeRapide + " s\n");
            sb.Append("Seuil rapide : " + SeuilRapide + "\n");
            sb.Append("Seuil normal : " + SeuilNormal + "\n");
            sb.Append("Nb transmissions normal : " + NbTxNormal + "\n");
            sb.Append("Nb transmissions rapide : " + NbTxRapide + "\n");
            sb.Append("Nb acquisitions normal : " + NbAcqNormal + "\n");
            sb.Append("Nb acquisitions rapide : " + NbAcqRapide + "\n");
            sb.Append("Seuil echo valide : " + SeuilEcho + "\n");
            sb.Append("Etat : " + (EnMarche ? "marche" : "arret") + "\n");
            sb.Append("Unite volume : " + UniteVolume + "\n");
            sb.Append("Unite temps : " + UniteTemps + "\n");
            return sb + FIN;
        }

        private string GetMesure()
        {
            DateTime t = Maintenant;
            Mesure m = Mesure_(t);
            StringBuilder sb = new StringBuilder();
            sb.Append("Distance=" + m.TirantAir + "\n");
            sb.Append("Hauteur=" + m.Niveau + "\n");
            sb.Append("Debit=" + m.Debit.ToString(Inv) + "\n");
            sb.Append("Puissance=" + m.PuissancesEchos[0] + "\n");
            sb.Append("Mode=" + (EnMarche ? "marche" : "arret") + "\n");
            sb.Append("Temperature=" + m.Temperature + "\n");
            sb.Append("Tension=" + m.Tension + "\n");
            sb.Append("Alerte=" + (m.Niveau > NIVEAU_SURVERSE ? 1 : 0) + "\n");
            sb.Append("Volume jour=" + Math.Round(Volume(t.Date, t), 3).ToString(Inv) + "\n");
            sb.Append("Volume veille=" + Math.Round(Volume(t.Date.AddDays(-1), t.Date), 3).ToString(Inv) + "\n");
            return sb + FIN;
        }

        private string AllEchoes()
        {
            Mesure m = Mesures.Count > 0 ? Mesures[Mesures.Count - 1] : Mesure_(Maintenant);
            StringBuilder sb = new StringBuilder("8 echos les plus puissants :\n");
            for (int i = 0; i < NB_ECHOS; ++i)
                sb.Append("distance " + m.DistancesEchos[i] + " amplitude " + m.PuissancesEchos[i] + "\n");
            return sb + FIN;
        }
        #endregion

        #region fichiers de l'historique
        // Contenu du fichier USN_RECORD : les mesures, de la plus récente à la plus ancienne.
        internal byte[] ContenuMesures()
        {
            lock (_lock)
            {
                Enregistre(Maintenant);
                List<byte> fichier = new List<byte>();
                for (int i = Mesures.Count - 1; i >= 0; --i)
                {
                    Mesure m = Mesures[i];
                    List<byte> rec = new List<byte>();
                    BigEndian(rec, (uint)Secondes(m.Date), 4);
                    for (int e = 0; e < NB_ECHOS; ++e)
                    {
                        BigEndian(rec, (uint)(ushort)m.DistancesEchos[e], 2);
                        rec.Add((byte)m.PuissancesEchos[e]);
                    }
                    BigEndian(rec, (uint)(ushort)m.Temperature, 2);
                    BigEndian(rec, (uint)(ushort)m.TirantAir, 2);
                    BigEndian(rec, (uint)(ushort)m.Niveau, 2);
                    BigEndian(rec, BitConverter.ToUInt32(BitConverter.GetBytes(m.Debit), 0), 4);
                    BigEndian(rec, (uint)(ushort)m.Tension, 2);
                    fichier.Add((byte)rec.Count);
                    fichier.AddRange(rec);
                }
                return fichier.ToArray();
            }
        }

        // Contenu du fichier USN_SURVERSE : les surverses, de la plus récente à la plus ancienne.
        internal byte[] ContenuSurverses()
        {
            lock (_lock)
            {
                Enregistre(Maintenant);
                List<byte> fichier = new List<byte>();
                for (int i = Surverses.Count - 1; i >= 0; --i)
                {
                    Surverse s = Surverses[i];
                    fichier.Add(12);
                    BigEndian(fichier, (uint)Secondes(s.Debut), 4);
                    BigEndian(fichier, (uint)s.Duree, 4);
                    BigEndian(fichier, BitConverter.ToUInt32(BitConverter.GetBytes((float)s.Volume), 0), 4);
                }
                return fichier.ToArray();
            }
        }

        internal static void BigEndian(List<byte> octets, uint valeur, int nbOctets)
        {
            for (int i = nbOctets - 1; i >= 0; --i)
                octets.Add((byte)(valeur >> (8 * i)));
        }
        #endregion

        private static string Arg(string[] a, int idx)
        {
            if (a.Length <= idx)
                throw new FormatException("argument " + idx + " manquant");
            return a[idx];
        }

        // Argument entier n° idx, refusé hors [min, max].
        private static int Entier(string[] a, int idx, int min, int max)
        {
            int v = int.Parse(Arg(a, idx), Inv);
            if (v < min || v > max)
                throw new FormatException("argument " + idx + " hors limites");
            return v;
        }

        private static double Reel(string[] a, int idx)
        {
            return double.Parse(Arg(a, idx), NumberStyles.Float, Inv);
        }
    }
}
