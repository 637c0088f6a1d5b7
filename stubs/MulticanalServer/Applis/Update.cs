/*
 * Remplaçant de l'appli "UPDATE" d'un boitier (mise à jour de son logiciel), canaux 5 (commandes)
 * et 6 (données) :
 *   "rewind"               -> "rewind" ; le fichier reçu est vidé ;
 *   chaque paquet de données reçu est ajouté au fichier -> "write" sur le canal commandes ;
 *   "valid <taille> <crc>" -> "valid" si la taille et le CRC-16 (polynôme 0xA001, départ 0) de ce
 *                             qui a été reçu sont ceux-là, "valid erreur ..." sinon.
 * Au "reboot" suivant du boitier (Appareil), sa version devient celle que porte le fichier validé
 * (texte "VERSION=x.y" de l'image, terminé par un octet nul ou un caractère non imprimable).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MulticanalServer.Applis
{
    // Une appli que le "reboot" du boitier concerne : elle peut donner sa nouvelle version.
    internal interface IRedemarrage
    {
        // Nouvelle version du boitier après ce redémarrage, null si elle ne change pas.
        string Redemarre();
    }

    internal class Update : IAppliStandIn, IRedemarrage
    {
        private const byte CANAL_COMMANDES = 5;
        private const byte CANAL_DONNEES = 6;
        private const string MARQUE_VERSION = "VERSION=";
        private static readonly Encoding Texte = Encoding.GetEncoding("ISO-8859-1");

        private readonly List<byte> _recu = new List<byte>();
        private string _versionValidee;

        public string Name { get { return "UPDATE"; } }

        public byte[] Channels { get { return new byte[] { CANAL_COMMANDES, CANAL_DONNEES }; } }

        // Ce qui a été reçu depuis le dernier "rewind" (pour les tests).
        internal byte[] Recu { get { return _recu.ToArray(); } }

        // Version du logiciel installé au dernier "reboot" qui l'a changé, null avant.
        internal string Installee { get; private set; }

        public void Recoit(byte canal, byte[] donnees, EnvoiPaquet envoie)
        {
            if (canal == CANAL_DONNEES)
            {
                _recu.AddRange(donnees);
                Repond(envoie, "write");
                return;
            }
            foreach (string ligne in Texte.GetString(donnees).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] mots = ligne.Trim().Split(' ');
                switch (mots[0])
                {
                    case "rewind":
                        _recu.Clear();
                        _versionValidee = null;
                        Repond(envoie, "rewind");
                        break;
                    case "valid":
                        Repond(envoie, Valide(mots));
                        break;
                    default:
                        Repond(envoie, ligne.Trim() + " erreur commande_inconnue");
                        break;
                }
            }
        }

        public void Tick(EnvoiPaquet envoie)
        {
        }

        public string Redemarre()
        {
            string version = _versionValidee;
            _versionValidee = null;
            Installee = version ?? Installee;
            return version;
        }

        private string Valide(string[] mots)
        {
            int taille, crc;
            if (mots.Length != 3 || !int.TryParse(mots[1], NumberStyles.None, CultureInfo.InvariantCulture, out taille)
                || !int.TryParse(mots[2], NumberStyles.None, CultureInfo.InvariantCulture, out crc))
                return "valid erreur parametres";
            byte[] fichier = _recu.ToArray();
            if (taille != fichier.Length)
                return "valid erreur taille " + fichier.Length;
            if (crc != Crc16(fichier))
                return "valid erreur crc " + Crc16(fichier);
            _versionValidee = VersionImage(fichier);
            return "valid";
        }

        internal static int Crc16(byte[] donnees)
        {
            int crc = 0;
            foreach (byte b in donnees)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }

        private static string VersionImage(byte[] image)
        {
            string texte = Texte.GetString(image);
            int i = texte.IndexOf(MARQUE_VERSION, StringComparison.Ordinal);
            if (i < 0)
                return null;
            int debut = i + MARQUE_VERSION.Length, fin = debut;
            while (fin < texte.Length && texte[fin] > ' ' && texte[fin] <= '~')
                fin++;
            return fin > debut ? texte.Substring(debut, fin - debut) : null;
        }

        private static void Repond(EnvoiPaquet envoie, string ligne)
        {
            envoie(CANAL_COMMANDES, Texte.GetBytes(ligne + "\n"));
        }
    }
}
