/*
 * Client front end that owns the server connection, the application manager and a list of raw
 * channels. After OpenMulticanal succeeds, every packet from the connection goes through
 * OnPacketReceived, first to each registered application and then to each channel. CloseMulticanal
 * detaches that handler before closing. Outgoing data goes straight to the connection along with
 * its channel number.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MulticanalClient
{
    public class CMulticanalClientCsharp
    {
        private CMulticanalServerConnection _multicanalServerConnection;
        private CAppliManager _appliManager;
        private List<CChannel> _listChannel;

        public CMulticanalClientCsharp()
        {
            _multicanalServerConnection = new CMulticanalServerConnection();
            // The manager is registered as an application itself, so it sits first in its own list
            // and gets every packet before other applications.
            _appliManager = new CAppliManager();
            AddAppli(_appliManager);
            _listChannel = new List<CChannel>();
        }

        public CAppliManager AppliManager
        {
            get { return _appliManager; }
        }

        public bool ConnectToServer(string path, IPAddress ipAddress, UInt16 port)
        {
            return _multicanalServerConnection.Start(path, ipAddress, port);
        }

        public void DisconnectFromServer()
        {
            _multicanalServerConnection.Stop();
        }

        public List<UsbLink> GetListUsbLink()
        {
            return _multicanalServerConnection.GetListUsbLink();
        }

        public List<ComLink> GetListComLink()
        {
            return _multicanalServerConnection.GetListComLink();
        }

        public bool OpenMulticanal(IMultiCanalLink multicanalLink)
        {
            if (!_multicanalServerConnection.OpenMulticanal(multicanalLink))
                return false;
            // Subscribed only after a successful open, so a failed open leaves dispatch off.
            _multicanalServerConnection.PacketReceived += new CMulticanalServerConnection.PacketReceivedEventHandler(OnPacketReceived);
            return true;
        }

        public void CloseMulticanal()
        {
            // Unsubscribing first stops dispatch before the link closes.
            _multicanalServerConnection.PacketReceived -= OnPacketReceived;
            _multicanalServerConnection.CloseMulticanal();
        }

        public bool Send(byte numChannel, byte[] data)
        {
            return _multicanalServerConnection.Send(numChannel, data, 0, data.Length);
        }

        public bool Send(byte numChannel,byte[] data,int offset,int size)
        {
            return _multicanalServerConnection.Send(numChannel, data,offset,size);
        }

        // Rend vrai quand l'application n'était pas encore enregistrée.
        public bool AddAppli(CAppli appli)
        {
            // Checked before the manager's AddAppli, which ignores duplicates; the client
            // reference is set in both cases.
            bool ajoute = !_appliManager.ListAppli.Contains(appli);
            _appliManager.AddAppli(appli);
            appli.MulticanalClient = this;
            return ajoute;
        }

        public bool AddChannel(CChannel channel)
        {
            // Locked because channels can be added while packets are being dispatched; the
            // dispatch loop walks a copy taken under this lock.
            lock (_listChannel)
            {
                _listChannel.Add(channel);
            }
            return true;
        }

        public bool RemoveChannel(CChannel channel)
        {
            lock (_listChannel)
            {
                return _listChannel.Remove(channel);
            }
           
        }

        public bool IsConnectToServer
        {
            get { return _multicanalServerConnection.IsConnect; }
        }

        public event CMulticanalServerConnection.DisconnectEventHandler ServerDisconnect
        {
            add { _multicanalServerConnection.Disconnect += value; }
            remove { _multicanalServerConnection.Disconnect -= value; }
        }

        private void OnPacketReceived(IPAddress ip, byte numChannel, byte[] data)
        {
            // Envoi la commande à chaque appli.
            foreach (CAppli a in _appliManager.ListAppli.ToArray())
                a.ManageData(ip, numChannel, data);

            // Envoi les datas à chaque channel.
            CChannel[] channels;
            lock (_listChannel)
            {
                channels = _listChannel.ToArray();
            }
            // Every channel sees every packet; filtering by number is each channel's job, as in
            // CChannelData.
            foreach (CChannel ch in channels)
                ch.ManageData(ip, numChannel, data);
        }

        public CMulticanalServerConnection MulticanalServerConnection
        {
            get { return _multicanalServerConnection; }
        }
    }
}
