/*
 * Remplaçant de l'appli "FFS" (système de fichiers en flash d'un produit) : elle sert en lecture les
 * fichiers d'historique que lui donne le remplaçant de l'appli du produit (une fonction rappelée à
 * chaque "dir", qui rend les fichiers tels qu'ils sont à cet instant).
 *
 * Canal commandes (3) : une ligne "clé [valeur]\n" par commande ; chaque réponse commence par la clé
 * (CChannelCmd du client) :
 *   dir <vol>                    -> "dir <vol> <nom1> <nom2> ..."
 *   info_file <vol> <nom>        -> "info_file <vol> <nom> <nbSecteurs> <nbSecteursMax> <type>"
 *   open <vol> <nom>             -> "open <vol> <nom>"  (ou "open erreur ..." si le fichier n'existe pas)
 *   rewind                       -> "rewind"            (revient au début du fichier ouvert)
 *   read_rec_brut <n>            -> jusqu'à n octets du fichier ouvert sur le canal données (4), puis
 *                                   "read_rec_brut <nb octets envoyés> end" ; 0 à la fin du fichier
 *   close                        -> "close"
 *   nb_vol                       -> "nb_vol 1"
 * Secteurs de 4096 octets ; le fichier entier tient dans nbSecteursMax secteurs.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MulticanalServer.Applis
{
    internal class Ffs : IAppliStandIn
    {
        internal const byte CANAL_COMMANDES = 3;
        internal const byte CANAL_DONNEES = 4;
        internal const int TAILLE_SECTEUR = 4096;
        internal const int NB_SECTEURS_MAX = 64;
        internal const int TAILLE_PAQUET = 4096;
        private static readonly Encoding Texte = Encoding.GetEncoding("ISO-8859-1");

        internal class Fichier
        {
            internal readonly string Nom;
            internal readonly int Type;
            internal readonly byte[] Contenu;

            internal Fichier(string nom, int type, byte[] contenu)
            {
                Nom = nom;
                Type = type;
                Contenu = contenu;
            }
        }

        private readonly Func<List<Fichier>> _fichiers;
        private List<Fichier> _liste = new List<Fichier>();
        private Fichier _ouvert;
        private int _position;

        public string Name { get { return "FFS"; } }
        public byte[] Channels { get { return new byte[] { CANAL_COMMANDES, CANAL_DONNEES }; } }

        internal Ffs(Func<List<Fichier>> fichiers)
        {
            _fichiers = fichiers;
        }

        public void Recoit(byte canal, byte[] donnees, EnvoiPaquet envoie)
        {
            if (canal != CANAL_COMMANDES)
                return;
            foreach (string ligne in Texte.GetString(donnees).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] mots = ligne.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (mots.Length == 0)
                    continue;
                string reponse = Commande(mots, envoie);
                Console.WriteLine("FFS : " + ligne.Trim() + " -> " + reponse);
                envoie(CANAL_COMMANDES, Texte.GetBytes(reponse + "\n"));
            }
        }

        // Rien à pousser : les fichiers sont lus à la demande.
        public void Tick(EnvoiPaquet envoie)
        {
        }

        private Fichier Cherche(string nom)
        {
            return _liste.Find(f => f.Nom == nom);
        }

        private string Commande(string[] mots, EnvoiPaquet envoie)
        {
            string cle = mots[0];
            switch (cle)
            {
                case "nb_vol":
                    return "nb_vol 1";
                case "dir":
                    _liste = _fichiers();
                    StringBuilder sb = new StringBuilder("dir " + mots[1]);
                    foreach (Fichier f in _liste)
                        sb.Append(" " + f.Nom);
                    return sb.ToString();
                case "info_file":
                    {
                        Fichier f = mots.Length > 2 ? Cherche(mots[2]) : null;
                        if (f == null)
                            return "info_file " + string.Join(" ", mots, 1, mots.Length - 1) + " erreur";
                        int nbSecteurs = (f.Contenu.Length + TAILLE_SECTEUR - 1) / TAILLE_SECTEUR;
                        return "info_file " + mots[1] + " " + f.Nom + " " + nbSecteurs + " " + NB_SECTEURS_MAX + " " + f.Type;
                    }
                case "open":
                    _ouvert = mots.Length > 2 ? Cherche(mots[2]) : null;
                    _position = 0;
                    if (_ouvert == null)
                        return "open erreur fichier_inconnu";
                    return "open " + mots[1] + " " + _ouvert.Nom;
                case "rewind":
                    _position = 0;
                    return "rewind";
                case "close":
                    _ouvert = null;
                    return "close";
                case "read_rec_brut":
                    {
                        int n = mots.Length > 1 ? int.Parse(mots[1]) : 0;
                        int envoyes = 0;
                        if (_ouvert != null)
                        {
                            envoyes = Math.Max(0, Math.Min(n, _ouvert.Contenu.Length - _position));
                            for (int i = 0; i < envoyes; i += TAILLE_PAQUET)
                            {
                                byte[] paquet = new byte[Math.Min(TAILLE_PAQUET, envoyes - i)];
                                Array.Copy(_ouvert.Contenu, _position + i, paquet, 0, paquet.Length);
                                envoie(CANAL_DONNEES, paquet);
                            }
                            _position += envoyes;
                        }
                        return "read_rec_brut " + envoyes + " end";
                    }
                default:
                    return cle + " erreur commande_inconnue";
            }
        }
    }
}
