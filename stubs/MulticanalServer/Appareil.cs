/*
 * Remplaçant d'un produit USB derrière le serveur multicanal : son canal commande (1) du
 * gestionnaire d'applis, et le passage des paquets aux remplaçants de ses applis (IAppliStandIn).
 * L'état (applis lancées) reste en mémoire tant que le serveur tourne.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MulticanalServer
{
    internal class Appareil
    {
        internal const byte CANAL_COMMANDE = 1;
        internal const string NOM_GESTIONNAIRE = "APPLI_MANAGER";
        private static readonly Encoding Texte = Encoding.GetEncoding("ISO-8859-1");

        private class AppliDeclaree
        {
            internal string Nom;
            internal byte[] Canaux;
            internal IAppliStandIn StandIn;
            internal bool EnCours;
        }

        private readonly List<AppliDeclaree> _applis = new List<AppliDeclaree>();
        private readonly object _lock = new object();
        private readonly Random _hasard = new Random();
        // Envoi vers la connexion qui a ouvert le lien ; null quand il est fermé.
        private EnvoiPaquet _envoie;

        internal ushort ProductId { get; private set; }
        internal string Nom { get; private set; }
        internal string Version { get; private set; }
        internal string Serie { get; private set; }
        internal string Fabricant { get; private set; }
        internal string NomUsb { get; private set; }
        internal DateTime Compilation { get; private set; }
        internal string Commit { get; private set; }

        internal Appareil(ushort productId, string nom, string version, string serie, string fabricant, string nomUsb)
        {
            ProductId = productId;
            Nom = nom;
            Version = version;
            Serie = serie;
            Fabricant = fabricant;
            NomUsb = nomUsb;
            Compilation = new DateTime(2024, 3, 15, 10, 20, 30);
            Commit = "5e1f0a2";
        }

        internal void AjouteAppli(string nom, byte[] canaux, IAppliStandIn standIn)
        {
            _applis.Add(new AppliDeclaree { Nom = nom, Canaux = canaux, StandIn = standIn });
        }

        internal bool Ouvre(EnvoiPaquet envoie)
        {
            lock (_lock)
            {
                if (_envoie != null)
                    return false;
                _envoie = envoie;
                return true;
            }
        }

        internal void Ferme()
        {
            lock (_lock)
            {
                _envoie = null;
            }
        }

        // Un paquet du client : le canal 1 va au gestionnaire, les autres à l'appli lancée qui a ce canal.
        internal void Recoit(byte canal, byte[] donnees)
        {
            lock (_lock)
            {
                if (_envoie == null)
                    return;
                try
                {
                    if (canal == CANAL_COMMANDE)
                    {
                        foreach (string ligne in Texte.GetString(donnees).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                            if (ligne.Trim().Length > 0)
                                Commande(ligne.Trim());
                        return;
                    }
                    foreach (AppliDeclaree a in _applis)
                    {
                        if (!a.EnCours || Array.IndexOf(a.Canaux, canal) < 0)
                            continue;
                        if (a.StandIn != null)
                            a.StandIn.Recoit(canal, donnees, _envoie);
                        else
                            Console.WriteLine(Nom + " : l'appli " + a.Nom + " n'a pas de remplaçant, paquet du canal " + canal + " ignoré");
                        return;
                    }
                    Console.WriteLine(Nom + " : aucune appli lancée sur le canal " + canal + ", paquet ignoré");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(Nom + " : erreur sur un paquet du canal " + canal + " : " + ex);
                }
            }
        }

        // Chaque seconde : les applis lancées poussent leurs données, si le lien est ouvert.
        internal void Tick()
        {
            lock (_lock)
            {
                if (_envoie == null)
                    return;
                foreach (AppliDeclaree a in _applis)
                {
                    if (!a.EnCours || a.StandIn == null)
                        continue;
                    try
                    {
                        a.StandIn.Tick(_envoie);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(Nom + " : erreur de l'appli " + a.Nom + " : " + ex);
                    }
                }
            }
        }

        // Une commande "clé [valeur]" du gestionnaire ; chaque réponse commence par la clé.
        private void Commande(string ligne)
        {
            string[] mots = ligne.Split(new char[] { ' ' }, 2);
            string cle = mots[0];
            string valeur = mots.Length > 1 ? mots[1].Trim() : "";
            switch (cle)
            {
                case "info_produit":
                    Repond("info_produit " + Nom + " 0x" + ProductId.ToString("X4") + " " + Version + " " + Serie + " "
                        + Compilation.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + Commit);
                    break;
                case "tension_alim":
                    // En µV, autour de 12 V.
                    Repond("tension_alim " + (12000000 + _hasard.Next(-50000, 50000)));
                    break;
                case "liste_application":
                    StringBuilder noms = new StringBuilder(NOM_GESTIONNAIRE);
                    foreach (AppliDeclaree a in _applis)
                        noms.Append(" " + a.Nom);
                    Repond("liste_application " + noms);
                    Repond("appli " + NOM_GESTIONNAIRE + " " + CANAL_COMMANDE);
                    foreach (AppliDeclaree a in _applis)
                        Repond(LigneAppli(a));
                    break;
                case "run":
                case "stop":
                    AppliDeclaree appli = _applis.Find(a => a.Nom == valeur);
                    if (appli == null)
                    {
                        Repond(cle + " " + valeur + " erreur appli_inconnue");
                        break;
                    }
                    appli.EnCours = (cle == "run");
                    Repond(cle + " " + valeur);
                    Repond(LigneAppli(appli));
                    break;
                case "reboot":
                    // Le boitier redémarre avec sa propre appli (la première déclarée) seule lancée,
                    // dit au client l'état de chaque appli, puis répond.
                    foreach (AppliDeclaree a in _applis)
                    {
                        a.EnCours = a == _applis[0];
                        // une appli qui a installé un logiciel (UPDATE) donne la version qui redémarre
                        Applis.IRedemarrage redemarrage = a.StandIn as Applis.IRedemarrage;
                        string version = redemarrage != null ? redemarrage.Redemarre() : null;
                        if (version != null)
                            Version = version;
                        Repond(LigneAppli(a));
                    }
                    Repond("reboot");
                    break;
                default:
                    Repond(ligne + " erreur commande_inconnue");
                    break;
            }
        }

        // "appli NOM n1 n2 ..." quand elle est lancée, "appli NOM" sinon.
        private static string LigneAppli(AppliDeclaree a)
        {
            StringBuilder sb = new StringBuilder("appli " + a.Nom);
            if (a.EnCours)
                foreach (byte c in a.Canaux)
                    sb.Append(" " + c);
            return sb.ToString();
        }

        private void Repond(string ligne)
        {
            _envoie(CANAL_COMMANDE, Texte.GetBytes(ligne + "\n"));
        }
    }
}
