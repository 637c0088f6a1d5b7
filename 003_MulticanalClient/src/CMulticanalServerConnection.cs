/*
 * Protocole entre CMulticanalServerConnection (client) et le serveur multicanal
 * (MulticanalServerSysTray.exe ; ici son remplaçant stubs/MulticanalServer), sur TCP,
 * 127.0.0.1 port 31000 par défaut. Le même texte est en tête de stubs/MulticanalServer/Protocole.cs.
 *
 * Trame : [type : 1 octet][longueur du corps : 4 octets, entier non signé little-endian][corps]
 *
 *  type  sens              corps
 *  0x01  client->serveur   vide : demande la liste des liens USB.
 *        serveur->client   texte UTF-8 : pour chaque lien, 5 lignes
 *                          "n° de série\nfabricant\nproduit\nvendorId\nproductId\n" (décimal,
 *                          la forme de UsbLink.ToString()).
 *  0x02  client->serveur   vide : demande la liste des ports série.
 *        serveur->client   texte UTF-8 : un nom de port par ligne.
 *  0x03  client->serveur   [TYPE_MEDIA : 1 octet] + texte UTF-8 du lien (son ToString()) :
 *                          ouvre ce lien pour cette connexion.
 *        serveur->client   [1 octet] : 1 ouvert, 0 refusé (lien inconnu, déjà ouvert ailleurs).
 *  0x04  client->serveur   vide : ferme le lien ouvert par cette connexion.
 *        serveur->client   [1 octet] : 1 un lien était ouvert et est fermé, 0 sinon.
 *  0x05  dans les 2 sens   [n° de canal : 1 octet][données] : un paquet du lien ouvert.
 *                          Pas de réponse. Le serveur ignore un paquet sans lien ouvert.
 *
 * Une demande 0x01 à 0x04 attend sa réponse (même type) avant la suivante ; des paquets 0x05
 * peuvent arriver entre les deux. Les paquets reçus sont rendus par PacketReceived, sur un
 * thread à eux, avec l'adresse IPAddress.None pour un lien USB ou série.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MulticanalClient
{
    /// <summary>
    /// Connexion TCP au serveur multicanal : listes des liens, ouverture/fermeture d'un lien,
    /// envoi et réception des paquets de ses canaux.
    /// </summary>
    public class CMulticanalServerConnection
    {
        public delegate void PacketReceivedEventHandler(IPAddress ip, byte numChannel, byte[] data);
        public delegate void DisconnectEventHandler();

        internal const byte TRAME_LISTE_USB = 0x01;
        internal const byte TRAME_LISTE_COM = 0x02;
        internal const byte TRAME_OUVRE = 0x03;
        internal const byte TRAME_FERME = 0x04;
        internal const byte TRAME_PAQUET = 0x05;

        private const int DELAI_CONNEXION_MS = 1000;
        private const int DELAI_DEMARRAGE_SERVEUR_MS = 10000;
        private const int DELAI_REPONSE_MS = 5000;
        private const int LONGUEUR_MAX = 16 * 1024 * 1024;

        private TcpClient _tcp;
        private NetworkStream _stream;
        private Thread _threadLecture;
        private Thread _threadPaquets;
        private BlockingCollection<KeyValuePair<byte, byte[]>> _paquets;
        private BlockingCollection<KeyValuePair<byte, byte[]>> _reponses;
        private readonly object _ecritureLock = new object();
        private readonly object _demandeLock = new object();
        private volatile bool _connecte;
        private volatile bool _arret;
        private volatile bool _lienOuvert;
        private IPAddress _ipLien = IPAddress.None;

        public event PacketReceivedEventHandler PacketReceived;
        public event DisconnectEventHandler Disconnect;

        public CMulticanalServerConnection()
        {
        }

        public bool IsConnect
        {
            get { return _connecte; }
        }

        // Se connecte au serveur ; s'il ne répond pas, lance le programme "exePath" puis attend
        // qu'il réponde.
        public bool Start(string exePath, IPAddress ip, UInt16 port)
        {
            if (_connecte)
                return true;
            if (Connecte(ip, port))
                return true;
            if (string.IsNullOrEmpty(exePath) || !File.Exists(exePath))
                return false;
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(exePath);
                psi.UseShellExecute = false;
                psi.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(exePath));
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Lancement du serveur multicanal impossible : " + ex.Message);
                return false;
            }
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < DELAI_DEMARRAGE_SERVEUR_MS)
            {
                if (Connecte(ip, port))
                    return true;
                Thread.Sleep(200);
            }
            return false;
        }

        // Coupe la connexion ; sans effet si elle l'est déjà.
        public void Stop()
        {
            _arret = true;
            Ferme();
        }

        public List<UsbLink> GetListUsbLink()
        {
            byte[] reponse = Demande(TRAME_LISTE_USB, new byte[0]);
            if (reponse == null)
                return null;
            string[] lignes = Encoding.UTF8.GetString(reponse).Split('\n');
            List<UsbLink> liste = new List<UsbLink>();
            for (int i = 0; i + 4 < lignes.Length; i += 5)
                liste.Add(new UsbLink(lignes[i], lignes[i + 1], lignes[i + 2], Convert.ToUInt16(lignes[i + 3]), Convert.ToUInt16(lignes[i + 4])));
            return liste;
        }

        public List<ComLink> GetListComLink()
        {
            byte[] reponse = Demande(TRAME_LISTE_COM, new byte[0]);
            if (reponse == null)
                return null;
            List<ComLink> liste = new List<ComLink>();
            foreach (string port in Encoding.UTF8.GetString(reponse).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                liste.Add(new ComLink(port));
            return liste;
        }

        public bool OpenMulticanal(IMultiCanalLink link)
        {
            if (link == null)
                return false;
            byte[] texte = Encoding.UTF8.GetBytes(link.ToString());
            byte[] corps = new byte[texte.Length + 1];
            corps[0] = (byte)link.Media;
            Array.Copy(texte, 0, corps, 1, texte.Length);
            byte[] reponse = Demande(TRAME_OUVRE, corps);
            if (reponse == null || reponse.Length < 1 || reponse[0] != 1)
                return false;
            // Un lien Ethernet rend ses paquets avec l'adresse du produit (1re ligne de son texte).
            IPAddress ipLien;
            if (link.Media != TYPE_MEDIA.ETHERNET || !IPAddress.TryParse(link.ToString().Split('\n')[0], out ipLien))
                ipLien = IPAddress.None;
            _ipLien = ipLien;
            _lienOuvert = true;
            return true;
        }

        // Ferme le lien ouvert ; sans effet s'il n'y en a pas.
        public void CloseMulticanal()
        {
            if (!_lienOuvert)
                return;
            _lienOuvert = false;
            Demande(TRAME_FERME, new byte[0]);
        }

        public bool Send(byte numChannel, byte[] data, int offset, int size)
        {
            if (!_connecte || !_lienOuvert)
                return false;
            byte[] corps = new byte[size + 1];
            corps[0] = numChannel;
            Array.Copy(data, offset, corps, 1, size);
            return Ecrit(TRAME_PAQUET, corps);
        }

        private bool Connecte(IPAddress ip, UInt16 port)
        {
            // Connexion non bloquante attendue au plus DELAI_CONNEXION_MS, sans passer par le pool
            // de threads (qui peut être occupé par les attentes des applis).
            Socket socket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Blocking = false;
                try
                {
                    socket.Connect(ip, port);
                }
                catch (SocketException ex)
                {
                    if (ex.SocketErrorCode != SocketError.WouldBlock && ex.SocketErrorCode != SocketError.InProgress)
                        throw;
                }
                if (!socket.Poll(DELAI_CONNEXION_MS * 1000, SelectMode.SelectWrite)
                    || (int)socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Error) != 0)
                {
                    socket.Close();
                    return false;
                }
                socket.Blocking = true;
            }
            catch (Exception)
            {
                socket.Close();
                return false;
            }
            TcpClient tcp = new TcpClient();
            tcp.Client = socket;
            tcp.NoDelay = true;
            _tcp = tcp;
            _stream = tcp.GetStream();
            _paquets = new BlockingCollection<KeyValuePair<byte, byte[]>>();
            _reponses = new BlockingCollection<KeyValuePair<byte, byte[]>>();
            _arret = false;
            _lienOuvert = false;
            _connecte = true;

            _threadLecture = new Thread(BoucleLecture);
            _threadLecture.IsBackground = true;
            _threadLecture.Name = "Multicanal lecture";
            _threadLecture.Start();
            _threadPaquets = new Thread(BouclePaquets);
            _threadPaquets.IsBackground = true;
            _threadPaquets.Name = "Multicanal paquets";
            _threadPaquets.Start();
            return true;
        }

        private void Ferme()
        {
            bool etaitConnecte = _connecte;
            _connecte = false;
            _lienOuvert = false;
            if (_tcp != null)
                _tcp.Close();
            if (_paquets != null && !_paquets.IsAddingCompleted)
                _paquets.CompleteAdding();
            // Une demande en attente s'arrête sans attendre la fin de son délai.
            if (_reponses != null && !_reponses.IsAddingCompleted)
                _reponses.CompleteAdding();
            if (etaitConnecte && !_arret && Disconnect != null)
                Disconnect();
        }

        // Envoie une demande et rend le corps de sa réponse, ou null (pas connecté, délai dépassé).
        private byte[] Demande(byte type, byte[] corps)
        {
            lock (_demandeLock)
            {
                if (!_connecte)
                    return null;
                KeyValuePair<byte, byte[]> reponse;
                while (_reponses.TryTake(out reponse))
                {
                }
                if (!Ecrit(type, corps))
                    return null;
                Stopwatch sw = Stopwatch.StartNew();
                while (_reponses.TryTake(out reponse, Math.Max(0, DELAI_REPONSE_MS - (int)sw.ElapsedMilliseconds)))
                {
                    if (reponse.Key == type)
                        return reponse.Value;
                }
                return null;
            }
        }

        private bool Ecrit(byte type, byte[] corps)
        {
            byte[] trame = new byte[5 + corps.Length];
            trame[0] = type;
            Array.Copy(BitConverter.GetBytes((uint)corps.Length), 0, trame, 1, 4);
            Array.Copy(corps, 0, trame, 5, corps.Length);
            try
            {
                lock (_ecritureLock)
                {
                    _stream.Write(trame, 0, trame.Length);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool LitTout(Stream stream, byte[] buffer)
        {
            int lu = 0;
            while (lu < buffer.Length)
            {
                int n = stream.Read(buffer, lu, buffer.Length - lu);
                if (n <= 0)
                    return false;
                lu += n;
            }
            return true;
        }

        // Lit les trames : les paquets vont au thread des paquets, les réponses à la demande en cours.
        private void BoucleLecture()
        {
            NetworkStream stream = _stream;
            BlockingCollection<KeyValuePair<byte, byte[]>> paquets = _paquets;
            BlockingCollection<KeyValuePair<byte, byte[]>> reponses = _reponses;
            byte[] entete = new byte[5];
            try
            {
                while (LitTout(stream, entete))
                {
                    uint longueur = BitConverter.ToUInt32(entete, 1);
                    if (longueur > LONGUEUR_MAX)
                        break;
                    byte[] corps = new byte[longueur];
                    if (!LitTout(stream, corps))
                        break;
                    if (entete[0] == TRAME_PAQUET)
                    {
                        if (corps.Length >= 1)
                        {
                            byte[] data = new byte[corps.Length - 1];
                            Array.Copy(corps, 1, data, 0, data.Length);
                            paquets.Add(new KeyValuePair<byte, byte[]>(corps[0], data));
                        }
                    }
                    else
                        reponses.Add(new KeyValuePair<byte, byte[]>(entete[0], corps));
                }
            }
            catch (Exception)
            {
                // Connexion coupée (par Stop ou par le serveur).
            }
            if (stream == _stream)
                Ferme();
        }

        // Rend chaque paquet reçu aux abonnés, sur ce thread ; une erreur d'un abonné ne l'arrête pas.
        private void BouclePaquets()
        {
            foreach (KeyValuePair<byte, byte[]> paquet in _paquets.GetConsumingEnumerable())
            {
                try
                {
                    PacketReceivedEventHandler handler = PacketReceived;
                    if (handler != null)
                        handler(_ipLien, paquet.Key, paquet.Value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Multicanal : erreur au traitement d'un paquet du canal " + paquet.Key + " : " + ex.Message);
                }
            }
        }
    }
}
