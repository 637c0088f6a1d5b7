/*
 * Remplaçant de l'appli "FFS" d'un produit (système de fichiers de sa flash) : elle sert en lecture
 * les fichiers d'enregistrements que le remplaçant du produit lui donne (contenu calculé à
 * l'ouverture, depuis l'état de ce remplaçant).
 *
 * Canal de commandes (le 1er de Channels) : une ligne "clé [arguments]\n" par commande, chaque
 * réponse est une ligne qui commence par la clé (CChannelCmd) ; un refus contient "erreur" :
 *   dir <vol>                  -> "dir <vol> <nom> <nom> ..."
 *   info_file <vol> <nom>      -> "info_file <vol> <nom> <nb secteurs> <nb secteurs max> <type d'enregistrement>"
 *   open <vol> <nom>           -> "open <vol> <nom>"
 *   rewind                     -> "rewind"
 *   read_rec_brut <n>          -> les enregistrements entiers suivants (au plus n octets, au moins un)
 *                                 sur le canal de données, puis "read_rec_brut <nb octets> end"
 *   close                      -> "close"
 * Un fichier : suite d'enregistrements "octet longueur L, puis L octets" (CAppliFFS.typeFFS_data
 * donne leur type) ; un secteur fait 4096 octets.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MulticanalServer.Applis
{
    internal class Ffs : IAppliStandIn
    {
        internal const int TAILLE_SECTEUR = 4096;
        private static readonly Encoding Texte = Encoding.GetEncoding("ISO-8859-1");

        internal class Fichier
        {
            internal int Volume = 1;
            internal string Nom;
            internal int TypeEnregistrement;
            internal const int NB_SECTEURS_MAX_DEFAUT = 64;
            internal int NbSecteursMax = NB_SECTEURS_MAX_DEFAUT;
            // Contenu du fichier à cet instant.
            internal Func<byte[]> Contenu;
        }

        private readonly byte _canalCommandes;
        private readonly byte _canalDonnees;
        private readonly List<Fichier> _fichiers;
        private byte[] _ouvert;
        private int _position;

        internal Ffs(byte canalCommandes, byte canalDonnees, params Fichier[] fichiers)
        {
            _canalCommandes = canalCommandes;
            _canalDonnees = canalDonnees;
            _fichiers = new List<Fichier>(fichiers);
        }

        public string Name { get { return "FFS"; } }
        public byte[] Channels { get { return new byte[] { _canalCommandes, _canalDonnees }; } }

        public void Tick(EnvoiPaquet envoie)
        {
        }

        public void Recoit(byte canal, byte[] donnees, EnvoiPaquet envoie)
        {
            if (canal != _canalCommandes)
                return;
            foreach (string ligne in Texte.GetString(donnees).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] mots = ligne.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (mots.Length > 0)
                    Repond(envoie, Commande(mots, envoie));
            }
        }

        private string Commande(string[] mots, EnvoiPaquet envoie)
        {
            Fichier f;
            switch (mots[0])
            {
                case "dir":
                    {
                        string vol = mots.Length > 1 ? mots[1] : "";
                        StringBuilder sb = new StringBuilder("dir " + vol);
                        foreach (Fichier fi in _fichiers)
                            if (fi.Volume.ToString() == vol)
                                sb.Append(" " + fi.Nom);
                        return sb.ToString();
                    }
                case "info_file":
                    f = Trouve(mots);
                    if (f == null)
                        return string.Join(" ", mots) + " erreur fichier_inconnu";
                    int taille = f.Contenu().Length;
                    return string.Join(" ", mots) + " " + ((taille + TAILLE_SECTEUR - 1) / TAILLE_SECTEUR) + " " + f.NbSecteursMax + " " + f.TypeEnregistrement;
                case "open":
                    f = Trouve(mots);
                    if (f == null)
                        return "open erreur fichier_inconnu";
                    _ouvert = f.Contenu();
                    _position = 0;
                    return "open " + mots[1] + " " + mots[2];
                case "rewind":
                    if (_ouvert == null)
                        return "rewind erreur aucun_fichier_ouvert";
                    _position = 0;
                    return "rewind";
                case "read_rec_brut":
                    {
                        if (_ouvert == null)
                            return "read_rec_brut erreur aucun_fichier_ouvert";
                        int max = mots.Length > 1 ? int.Parse(mots[1]) : TAILLE_SECTEUR;
                        // Enregistrements entiers ; une longueur 0x00 ou 0xFF (flash effacée) finit le fichier.
                        int fin = _position;
                        while (fin < _ouvert.Length && _ouvert[fin] != 0x00 && _ouvert[fin] != 0xFF)
                        {
                            int suivant = fin + 1 + _ouvert[fin];
                            if (suivant > _ouvert.Length || (suivant - _position > max && fin > _position))
                                break;
                            fin = suivant;
                        }
                        int nb = fin - _position;
                        for (int i = _position; i < fin; i += TAILLE_SECTEUR)
                        {
                            byte[] paquet = new byte[Math.Min(TAILLE_SECTEUR, fin - i)];
                            Array.Copy(_ouvert, i, paquet, 0, paquet.Length);
                            envoie(_canalDonnees, paquet);
                        }
                        _position = fin;
                        return "read_rec_brut " + nb + " end";
                    }
                case "close":
                    _ouvert = null;
                    return "close";
                default:
                    return mots[0] + " erreur commande_inconnue";
            }
        }

        private Fichier Trouve(string[] mots)
        {
            if (mots.Length < 3)
                return null;
            return _fichiers.Find(fi => fi.Volume.ToString() == mots[1] && fi.Nom == mots[2]);
        }

        private void Repond(EnvoiPaquet envoie, string ligne)
        {
            envoie(_canalCommandes, Texte.GetBytes(ligne + "\n"));
        }
    }
}
