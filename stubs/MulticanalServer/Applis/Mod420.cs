/*
 * Remplaçant de l'appli "MOD420" d'un boitier (12289 : ADP-USB, canal 13 ; 12320 : LH, canal 9,
 * capteur SFP) et de la sonde SNXN branchée derrière elle, sur un seul canal pour le texte et le
 * binaire. L'état (paramètres, table, identifiant, mémoire programme) reste en mémoire tant que le
 * serveur tourne.
 *
 * - Trames texte avec checksum (IHM : CCommandSNXN) : "cmd#cs\n" lit, "cmd=valeur#cs\n" écrit ;
 *   la réponse est "cmd;valeur#cs\r", cs étant la somme des octets jusqu'au '#' compris, modulo
 *   256, en décimal. Checksum faux, commande inconnue ou valeur refusée : NACK "\x1F\r".
 *   Table hauteur/débit : "nl" nombre de points, "Td[*,*]" -> "h1,d1;h2,d2;...", "Td[l,c]=v1,v2,..."
 *   écrit la colonne c (1 hauteurs, 2 débits) depuis la ligne l, "rd=1234567890" l'efface.
 *   Mesures (pr, ha, de, te ; brutes cp, op, ct, ot, na) : elles évoluent chaque seconde.
 * - Commandes sans checksum (mise à jour) : "vl\r", "iu\r" -> la valeur seule ; "cl=1!<code>\r" ->
 *   "OK" si code = xor des groupes de 4 chiffres hexadécimaux de l'identifiant ; "rs=1\r" (pas de
 *   réponse) : la sonde redémarre dans son bootloader si "cl" a été accepté.
 * - Bootloader (protocole UART du STM8) : 7F -> 79 ; 00 FF (Get) -> 79 N version commandes 79 ;
 *   31 CE (Write Memory), l'adresse (4 octets + xor), puis N-1, N octets, xor -> 79 à chaque étape
 *   et les octets sont gardés ; 21 DE (Go) puis l'adresse -> 79 et la sonde repart sur son
 *   application, dont la version est lue dans l'image écrite (texte "VERSION=x.y" terminé par un
 *   octet nul). Trame inattendue : NACK 1F.
 * - Hors bootloader, un paquet qui n'est pas du texte est une trame JBUS d'un radar (cr420,
 *   nrv-4/20) : il va au remplaçant radar donné au constructeur, s'il y en a un.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MulticanalServer.Applis
{
    internal class Mod420 : IAppliStandIn
    {
        private const byte ACK = 0x79;
        private const byte NACK = 0x1F;
        private const string RAZ_TABLE = "1234567890";
        private const string MARQUE_VERSION = "VERSION=";
        private static readonly Encoding Texte = Encoding.GetEncoding("ISO-8859-1");
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private readonly byte _canal;
        private readonly IAppliStandIn _radar;
        private readonly Random _hasard = new Random();

        // Sonde : identité, paramètres (texte tel que relu), table, temps pour les mesures.
        private readonly string _identifiant = "1A2B3C4D5E6F7081";
        private readonly string _noSerie = "SNX000123";
        private string _version = "3.1";
        private readonly Dictionary<string, string> _parametres = new Dictionary<string, string>();
        private readonly List<decimal> _hauteurs = new List<decimal>();
        private readonly List<decimal> _debits = new List<decimal>();
        private long _secondes;
        private bool _bootloaderAutorise;

        // Bootloader
        private enum EtatBoot { Commande, AdresseEcriture, DonneesEcriture, AdresseGo }
        private bool _enBootloader;
        private bool _synchro;
        private EtatBoot _etatBoot;
        private uint _adresse;
        private readonly byte[] _memoire = new byte[0x10000];

        internal Mod420(byte canal = 13, IAppliStandIn radar = null)
        {
            _canal = canal;
            _radar = radar;
            _parametres["ms"] = "SNXN-420";
            _parametres["mo"] = "H";
            _parametres["p4"] = "0";
            _parametres["p2"] = "1";
            _parametres["h4"] = "0";
            _parametres["h2"] = "10";
            _parametres["d4"] = "0";
            _parametres["d2"] = "100";
            _parametres["mv"] = "1000";
            _parametres["ud"] = "m3/h";
            _parametres["nd"] = "2";
            _parametres["oh"] = "0";
            _parametres["os"] = "0";
            _parametres["pf"] = "5";
        }

        public string Name { get { return "MOD420"; } }

        public byte[] Channels { get { return new byte[] { _canal }; } }

        // Version de l'application de la sonde.
        internal string Version { get { return _version; } }

        // La sonde est-elle dans son bootloader (pour les tests) ?
        internal bool EnBootloader { get { return _enBootloader; } }

        public void Recoit(byte canal, byte[] donnees, EnvoiPaquet envoie)
        {
            if (_enBootloader)
            {
                Bootloader(donnees, envoie);
                return;
            }
            if (EstTexte(donnees))
            {
                string[] lignes = Texte.GetString(donnees).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (lignes.Length == 0)
                    Commande("", envoie);
                foreach (string ligne in lignes)
                    Commande(ligne, envoie);
                return;
            }
            if (_radar != null)
                _radar.Recoit(canal, donnees, envoie);
            else
                Console.WriteLine("MOD420 : trame binaire ignorée (pas de radar)");
        }

        public void Tick(EnvoiPaquet envoie)
        {
            _secondes++;
            if (_radar != null)
                _radar.Tick(envoie);
        }

        // Texte : caractères imprimables, terminé par CR ou LF.
        private static bool EstTexte(byte[] donnees)
        {
            if (donnees.Length == 0 || (donnees[donnees.Length - 1] != '\r' && donnees[donnees.Length - 1] != '\n'))
                return false;
            foreach (byte b in donnees)
                if ((b < 0x20 || b > 0x7E) && b != '\r' && b != '\n')
                    return false;
            return true;
        }

        #region Sonde SNXN (texte)
        private static byte Somme(string texte)
        {
            byte somme = 0;
            foreach (char c in texte)
                somme += (byte)c;
            return somme;
        }

        private void Envoie(EnvoiPaquet envoie, string texte)
        {
            envoie(_canal, Texte.GetBytes(texte));
        }

        private void Commande(string ligne, EnvoiPaquet envoie)
        {
            int iDiese = ligne.IndexOf('#');
            if (iDiese < 0)
            {
                CommandeSimple(ligne, envoie);
                return;
            }
            string corps = ligne.Substring(0, iDiese);
            if (ligne.Substring(iDiese + 1) != Somme(corps + "#").ToString(Inv))
            {
                Envoie(envoie, "\x1F\r");
                return;
            }
            int iEgal = corps.IndexOf('=');
            string nom = iEgal < 0 ? corps : corps.Substring(0, iEgal);
            string valeur = iEgal < 0 ? Lit(nom) : Ecrit(nom, corps.Substring(iEgal + 1));
            if (valeur == null)
            {
                Envoie(envoie, "\x1F\r");
                return;
            }
            string reponse = nom + ";" + valeur;
            Envoie(envoie, reponse + "#" + Somme(reponse + "#").ToString(Inv) + "\r");
        }

        // Commandes de la mise à jour, sans checksum.
        private void CommandeSimple(string ligne, EnvoiPaquet envoie)
        {
            if (ligne.Length == 0)
            {
                Envoie(envoie, "\r");
            }
            else if (ligne == "vl" || ligne == "iu")
            {
                Envoie(envoie, Lit(ligne) + "\r");
            }
            else if (ligne.StartsWith("cl=1!"))
            {
                uint code;
                _bootloaderAutorise = uint.TryParse(ligne.Substring(5), NumberStyles.None, Inv, out code) && code == CodeBootloader();
                Envoie(envoie, _bootloaderAutorise ? "OK\r" : "\x1F\r");
            }
            else if (ligne == "rs=1")
            {
                // redémarrage, sans réponse
                if (_bootloaderAutorise)
                {
                    _enBootloader = true;
                    _synchro = false;
                    _etatBoot = EtatBoot.Commande;
                }
                _bootloaderAutorise = false;
            }
            else
            {
                Envoie(envoie, "\x1F\r");
            }
        }

        private uint CodeBootloader()
        {
            uint code = 0;
            for (int i = 0; i + 4 <= _identifiant.Length; i += 4)
                code ^= Convert.ToUInt16(_identifiant.Substring(i, 4), 16);
            return code;
        }

        private string Lit(string nom)
        {
            switch (nom)
            {
                case "vl": return _version;
                case "iu": return _identifiant;
                case "ns": return _noSerie;
                case "nl": return NbPoints().ToString(Inv);
                case "Td[*,*]":
                    List<string> points = new List<string>();
                    for (int i = 0; i < NbPoints(); i++)
                        points.Add(Point(_hauteurs, i).ToString(Inv) + "," + Point(_debits, i).ToString(Inv));
                    return string.Join(";", points);
                case "pr": return Pression().ToString("0.0000", Inv);
                case "ha": return Hauteur().ToString("0.000", Inv);
                case "de": return Debit().ToString("0.000", Inv);
                case "te": return Temperature().ToString("0.00", Inv);
                case "cp": return ((int)(Pression() * 20000) + 2000).ToString(Inv);
                case "op": return _hasard.Next(0, 6).ToString(Inv);
                case "ct": return ((int)(Temperature() * 100) + 1000).ToString(Inv);
                case "ot": return _hasard.Next(0, 4).ToString(Inv);
                case "na": return ((int)(4000 + 16000 * Fraction420())).ToString(Inv);
            }
            string valeur;
            return _parametres.TryGetValue(nom, out valeur) ? valeur : null;
        }

        // Ecrit un paramètre ; renvoie la valeur relue, null si refusée.
        private string Ecrit(string nom, string valeur)
        {
            decimal d;
            int n;
            switch (nom)
            {
                case "mo":
                    if (valeur != "P" && valeur != "H" && valeur != "D")
                        return null;
                    break;
                case "p4": case "p2": case "h4": case "h2": case "d4": case "d2": case "oh":
                    if (!decimal.TryParse(valeur, NumberStyles.Float, Inv, out d))
                        return null;
                    valeur = d.ToString(Inv);
                    break;
                case "mv":
                    if (!int.TryParse(valeur, NumberStyles.None, Inv, out n) || n <= 0)
                        return null;
                    break;
                case "nd":
                    if (!int.TryParse(valeur, NumberStyles.None, Inv, out n) || n > 6)
                        return null;
                    break;
                case "os":
                    if (valeur != "0" && valeur != "1")
                        return null;
                    break;
                case "ud":
                    if (valeur.Length == 0 || valeur.IndexOfAny(new char[] { ';', ',' }) >= 0)
                        return null;
                    break;
                case "rd":
                    if (valeur != RAZ_TABLE)
                        return null;
                    _hauteurs.Clear();
                    _debits.Clear();
                    return valeur;
                default:
                    return EcritTable(nom, valeur);
            }
            _parametres[nom] = valeur;
            return valeur;
        }

        // "Td[l,c]=v1,v2,..." : colonne c (1 hauteurs, 2 débits) depuis la ligne l (1..).
        private string EcritTable(string nom, string valeur)
        {
            if (!nom.StartsWith("Td[") || !nom.EndsWith("]"))
                return null;
            string[] indices = nom.Substring(3, nom.Length - 4).Split(',');
            int ligne, colonne;
            if (indices.Length != 2 || !int.TryParse(indices[0], out ligne) || !int.TryParse(indices[1], out colonne)
                || ligne < 1 || colonne < 1 || colonne > 2)
                return null;
            List<decimal> valeurs = new List<decimal>();
            foreach (string s in valeur.Split(','))
            {
                decimal d;
                if (!decimal.TryParse(s, NumberStyles.Float, Inv, out d))
                    return null;
                valeurs.Add(d);
            }
            List<decimal> table = colonne == 1 ? _hauteurs : _debits;
            for (int i = 0; i < valeurs.Count; i++)
            {
                int index = ligne - 1 + i;
                while (table.Count <= index)
                    table.Add(0);
                table[index] = valeurs[i];
            }
            List<string> relu = new List<string>();
            foreach (decimal d in valeurs)
                relu.Add(d.ToString(Inv));
            return string.Join(",", relu);
        }

        private int NbPoints()
        {
            return Math.Max(_hauteurs.Count, _debits.Count);
        }

        private static decimal Point(List<decimal> table, int i)
        {
            return i < table.Count ? table[i] : 0;
        }

        private double Parametre(string nom)
        {
            return double.Parse(_parametres[nom], Inv);
        }

        // Mesures : pression en bar qui oscille, hauteur d'eau correspondante, débit par la table.
        private double Pression()
        {
            return 0.5 + 0.2 * Math.Sin(_secondes / 5.0);
        }

        private double Hauteur()
        {
            return Pression() * 100000.0 / (Parametre("mv") * 9.81) + Parametre("oh");
        }

        private double Debit()
        {
            double h = Hauteur();
            int n = Math.Min(_hauteurs.Count, _debits.Count);
            if (n == 0)
                return 0;
            if (h <= (double)_hauteurs[0])
                return (double)_debits[0];
            for (int i = 1; i < n; i++)
            {
                double h0 = (double)_hauteurs[i - 1], h1 = (double)_hauteurs[i];
                if (h <= h1 && h1 > h0)
                    return (double)_debits[i - 1] + (h - h0) * ((double)_debits[i] - (double)_debits[i - 1]) / (h1 - h0);
            }
            return (double)_debits[n - 1];
        }

        private double Temperature()
        {
            return 12.0 + 0.3 * Math.Sin(_secondes / 20.0);
        }

        // Position de la sortie 4-20 mA (0..1) selon le mode.
        private double Fraction420()
        {
            double valeur, v4, v20;
            switch (_parametres["mo"])
            {
                case "P": valeur = Pression(); v4 = Parametre("p4"); v20 = Parametre("p2"); break;
                case "D": valeur = Debit(); v4 = Parametre("d4"); v20 = Parametre("d2"); break;
                default: valeur = Hauteur(); v4 = Parametre("h4"); v20 = Parametre("h2"); break;
            }
            if (v20 == v4)
                return 0;
            return Math.Max(0, Math.Min(1, (valeur - v4) / (v20 - v4)));
        }
        #endregion

        #region Bootloader STM8
        private void Bootloader(byte[] d, EnvoiPaquet envoie)
        {
            if (d.Length == 1 && d[0] == 0x7F)
            {
                _synchro = true;
                _etatBoot = EtatBoot.Commande;
                envoie(_canal, new byte[] { ACK });
                return;
            }
            if (!_synchro)
                return;

            byte reponse = NACK;
            EtatBoot etat = _etatBoot;
            _etatBoot = EtatBoot.Commande;
            switch (etat)
            {
                case EtatBoot.Commande:
                    if (d.Length == 2 && d[1] == (byte)~d[0])
                    {
                        if (d[0] == 0x00)
                        {
                            // Get : version 1.2 du bootloader et ses commandes
                            envoie(_canal, new byte[] { ACK, 6, 0x12, 0x00, 0x11, 0x21, 0x31, 0x43, ACK });
                            return;
                        }
                        if (d[0] == 0x31 || d[0] == 0x21)
                        {
                            _etatBoot = d[0] == 0x31 ? EtatBoot.AdresseEcriture : EtatBoot.AdresseGo;
                            reponse = ACK;
                        }
                    }
                    break;
                case EtatBoot.AdresseEcriture:
                case EtatBoot.AdresseGo:
                    if (d.Length == 5 && Xor(d, 0, 4) == d[4])
                    {
                        _adresse = (uint)(d[0] << 24 | d[1] << 16 | d[2] << 8 | d[3]);
                        reponse = ACK;
                        if (etat == EtatBoot.AdresseEcriture)
                        {
                            _etatBoot = EtatBoot.DonneesEcriture;
                        }
                        else
                        {
                            envoie(_canal, new byte[] { ACK });
                            Demarre();
                            return;
                        }
                    }
                    break;
                case EtatBoot.DonneesEcriture:
                    int n = d.Length > 0 ? d[0] + 1 : 0;
                    if (n > 0 && d.Length == n + 2 && Xor(d, 0, n + 1) == d[n + 1] && _adresse + n <= _memoire.Length)
                    {
                        Array.Copy(d, 1, _memoire, _adresse, n);
                        reponse = ACK;
                    }
                    break;
            }
            envoie(_canal, new byte[] { reponse });
        }

        private static byte Xor(byte[] d, int debut, int longueur)
        {
            byte x = 0;
            for (int i = debut; i < debut + longueur; i++)
                x ^= d[i];
            return x;
        }

        // Go : l'application repart ; sa version est celle que porte l'image écrite.
        private void Demarre()
        {
            _enBootloader = false;
            _synchro = false;
            byte[] marque = Texte.GetBytes(MARQUE_VERSION);
            for (int i = 0; i + marque.Length < _memoire.Length; i++)
            {
                int j = 0;
                while (j < marque.Length && _memoire[i + j] == marque[j])
                    j++;
                if (j < marque.Length)
                    continue;
                int fin = i + j;
                while (fin < _memoire.Length && _memoire[fin] >= 0x20 && _memoire[fin] <= 0x7E)
                    fin++;
                if (fin > i + j)
                    _version = Texte.GetString(_memoire, i + j, fin - i - j);
                return;
            }
        }
        #endregion
    }
}
