/*
 * Remplaçant de MulticanalServerSysTray.exe : écoute TCP, liste des liens USB, ouverture et
 * fermeture d'un lien par connexion, passage des paquets entre le client et le produit.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MulticanalServer
{
    /// <summary>
    /// Listens on the loopback address and runs each accepted TCP connection as a Session on its
    /// own background thread. The session reads frames with Protocole.Lit and answers each list,
    /// open or close request with a frame of the same type. It splits each 0x05 packet into its
    /// channel byte and data and passes them to the Appareil it has open, at most one at a time,
    /// and hands that Appareil EnvoiePaquet when opening it. _ecritureLock serializes every frame
    /// write, whichever thread calls Ecrit. A timer ticks every declared Appareil each second, and
    /// when reading ends or throws the link and the socket are closed.
    /// </summary>
    internal class Serveur
    {
        internal const ushort VENDOR_ID = 9441;

        private readonly List<Appareil> _appareils = new List<Appareil>();
        // Product ids branchés (listés) ; null : tous les produits déclarés.
        internal HashSet<ushort> Branches;
        private TcpListener _listener;
        private Timer _tick;

        // Déclare un produit USB (voir Applis/Registre.cs).
        internal void Produit(ushort productId, string nom, string version, string serie, string fabricant, string produit)
        {
            _appareils.Add(new Appareil(productId, nom, version, serie, fabricant, produit));
        }

        // Déclare une appli d'un produit sans remplaçant : elle se lance et s'arrête, ses paquets sont ignorés.
        internal void Appli(ushort productId, string nom, params byte[] canaux)
        {
            TrouveProduit(productId).AjouteAppli(nom, canaux, null);
        }

        // Déclare une appli d'un produit avec son remplaçant.
        internal void Appli(ushort productId, IAppliStandIn appli)
        {
            TrouveProduit(productId).AjouteAppli(appli.Name, appli.Channels, appli);
        }

        private Appareil TrouveProduit(ushort productId)
        {
            foreach (Appareil a in _appareils)
                if (a.ProductId == productId)
                    return a;
            throw new ArgumentException("Produit non déclaré : " + productId);
        }

        internal void Demarre(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Thread t = new Thread(BoucleAccepte);
            t.IsBackground = true;
            t.Start();
            _tick = new Timer(delegate { foreach (Appareil a in _appareils) a.Tick(); }, null, 1000, 1000);
        }

        private void BoucleAccepte()
        {
            while (true)
            {
                TcpClient tcp = _listener.AcceptTcpClient();
                Session s = new Session(this, tcp);
                Thread t = new Thread(s.Boucle);
                t.IsBackground = true;
                t.Start();
            }
        }

        internal byte[] ListeUsb()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Appareil a in _appareils)
                if (Branches == null || Branches.Contains(a.ProductId))
                    sb.Append(a.Serie + "\n" + a.Fabricant + "\n" + a.NomUsb + "\n" + VENDOR_ID + "\n" + a.ProductId + "\n");
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        // Le lien USB désigné par son texte (1re ligne : n° de série), ou null.
        internal Appareil TrouveLien(byte media, string texte)
        {
            if (media != Protocole.MEDIA_USB)
                return null;
            string serie = texte.Split('\n')[0];
            foreach (Appareil a in _appareils)
                if (a.Serie == serie)
                    return a;
            return null;
        }
    }

    // Une connexion d'un client ; elle ouvre au plus un lien à la fois.
    internal class Session
    {
        private readonly Serveur _serveur;
        private readonly TcpClient _tcp;
        private readonly NetworkStream _stream;
        private readonly object _ecritureLock = new object();
        private Appareil _lien;

        internal Session(Serveur serveur, TcpClient tcp)
        {
            _serveur = serveur;
            _tcp = tcp;
            _tcp.NoDelay = true;
            _stream = tcp.GetStream();
        }

        internal void Boucle()
        {
            try
            {
                byte type;
                byte[] corps;
                while (Protocole.Lit(_stream, out type, out corps))
                {
                    switch (type)
                    {
                        case Protocole.LISTE_USB:
                            Ecrit(type, _serveur.ListeUsb());
                            break;
                        case Protocole.LISTE_COM:
                            // Aucun port série derrière ce remplaçant.
                            Ecrit(type, new byte[0]);
                            break;
                        case Protocole.OUVRE:
                            Ecrit(type, new byte[] { (byte)(Ouvre(corps) ? 1 : 0) });
                            break;
                        case Protocole.FERME:
                            Ecrit(type, new byte[] { (byte)(Ferme() ? 1 : 0) });
                            break;
                        case Protocole.PAQUET:
                            Appareil lien = _lien;
                            if (lien != null && corps.Length >= 1)
                            {
                                byte[] donnees = new byte[corps.Length - 1];
                                Array.Copy(corps, 1, donnees, 0, donnees.Length);
                                lien.Recoit(corps[0], donnees);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Connexion terminée : " + ex.Message);
            }
            Ferme();
            _tcp.Close();
        }

        private bool Ouvre(byte[] corps)
        {
            if (corps.Length < 1 || _lien != null)
                return false;
            Appareil a = _serveur.TrouveLien(corps[0], Encoding.UTF8.GetString(corps, 1, corps.Length - 1));
            if (a == null || !a.Ouvre(EnvoiePaquet))
                return false;
            _lien = a;
            Console.WriteLine("Lien ouvert : " + a.NomUsb + " " + a.Serie);
            return true;
        }

        private bool Ferme()
        {
            Appareil a = _lien;
            if (a == null)
                return false;
            _lien = null;
            a.Ferme();
            Console.WriteLine("Lien fermé : " + a.NomUsb + " " + a.Serie);
            return true;
        }

        private void EnvoiePaquet(byte canal, byte[] donnees)
        {
            byte[] corps = new byte[donnees.Length + 1];
            corps[0] = canal;
            Array.Copy(donnees, 0, corps, 1, donnees.Length);
            try
            {
                Ecrit(Protocole.PAQUET, corps);
            }
            catch (Exception)
            {
                // Client parti : le paquet est perdu, la boucle de lecture ferme le lien.
            }
        }

        private void Ecrit(byte type, byte[] corps)
        {
            byte[] trame = Protocole.Trame(type, corps);
            lock (_ecritureLock)
            {
                _stream.Write(trame, 0, trame.Length);
            }
        }
    }
}
