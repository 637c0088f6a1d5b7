using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using MulticanalClient;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Connexion à un produit USB par CMulticanalClientCsharp, dans l'ordre de
    /// FormPrinc._connexionUSB_Multicanal, contre le remplaçant du serveur multicanal.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class ConnexionMulticanalTests
    {
        // Appli à un canal commande puis un canal données, comme FFS ou UPDATE.
        private class AppliCmdData : CAppliCmd
        {
            public AppliCmdData(string nom) : base(nom)
            {
                AddChannel(new CChannelData(MulticanalClient, 0));
            }
            public CChannel Canal(int i) { return m_listChannel[i]; }
        }

        private readonly ServeurMulticanalFixture _serveur;

        public ConnexionMulticanalTests(ServeurMulticanalFixture serveur)
        {
            _serveur = serveur;
        }

        // Client neuf, appli enregistrée, connecté au serveur, lien ouvert du produit "productId".
        private CMulticanalClientCsharp Connecte(CAppli appli, ushort productId)
        {
            CMulticanalClientCsharp client = new CMulticanalClientCsharp();
            appli.MulticanalClient = client;
            client.AddAppli(appli);
            Assert.True(client.ConnectToServer("/inexistant/MulticanalServerSysTray.exe", IPAddress.Loopback, _serveur.Port));
            Assert.True(client.IsConnectToServer);

            List<UsbLink> liens = client.GetListUsbLink();
            Assert.NotNull(liens);
            UsbLink lien = liens.Find(u => u.VendorId == 9441 && u.ProductId == productId);
            Assert.NotNull(lien);
            Assert.True(client.OpenMulticanal(lien));
            return client;
        }

        [Fact]
        public void Connexion_lance_appli_et_lit_info_produit()
        {
            AppliCmdData ffs = new AppliCmdData("FFS");
            CMulticanalClientCsharp client = Connecte(ffs, 12293);
            try
            {
                // Run : "run FFS" puis "appli FFS n1 n2" donne un numéro à chaque canal, dans l'ordre.
                Assert.False(ffs.IsRunning);
                Assert.True(ffs.Run(1000));
                Assert.True(ffs.IsRunning);
                Assert.NotEqual(0, ffs.Canal(0).Num);
                Assert.NotEqual(0, ffs.Canal(1).Num);
                Assert.NotEqual(ffs.Canal(0).Num, ffs.Canal(1).Num);

                // info_produit : la ligne brute arrive aussi sur un canal ajouté au client (getInfosProduit).
                string brut = null;
                AutoResetEvent recu = new AutoResetEvent(false);
                CChannelCmd canal = new CChannelCmd(client, 1);
                client.AddChannel(canal);
                canal.StringReceived += (ip, str) => { if (ip.Equals(IPAddress.None)) { brut = str; recu.Set(); } };
                Assert.True(client.AppliManager.RefreshInfoProduit(1000));
                Assert.True(recu.WaitOne(2000));
                Assert.True(client.RemoveChannel(canal));

                CAppliManager.CInfoProduct info = client.AppliManager.InfoProduct;
                Assert.Equal(12293, info.ProductId);
                Assert.StartsWith("info_produit " + info.ProductName + " ", brut);
                Assert.Equal(info.SerialNumber, brut.Split(' ')[4]);
                Assert.NotEqual(new DateTime(), info.CompileDate);

                // tension_alim est donnée en µV, lue en V.
                Assert.True(client.AppliManager.RefreshTensionAlim(1000));
                Assert.InRange(client.AppliManager.TensionAlim, 5.0, 30.0);

                // Stop : "appli FFS" sans numéro, l'appli ne tourne plus.
                Assert.True(ffs.Stop(1000));
                Assert.False(ffs.IsRunning);
            }
            finally
            {
                client.CloseMulticanal();
                client.DisconnectFromServer();
            }
            Assert.False(client.IsConnectToServer);

            // Comme FormPrinc à chaque connexion : un nouveau client rouvre le même lien.
            CMulticanalClientCsharp suivant = Connecte(new AppliCmdData("FFS"), 12293);
            suivant.CloseMulticanal();
            suivant.DisconnectFromServer();
        }

        [Fact]
        public void Erreurs_connexion_ouverture_lancement_envoi()
        {
            // Rien n'écoute et pas de programme à lancer : échec, sans connexion.
            CMulticanalClientCsharp seul = new CMulticanalClientCsharp();
            Assert.False(seul.ConnectToServer("/inexistant/MulticanalServerSysTray.exe", IPAddress.Loopback, 1));
            Assert.False(seul.IsConnectToServer);
            Assert.Null(seul.GetListUsbLink());

            // Lien inconnu du serveur : l'ouverture échoue, l'envoi aussi.
            CMulticanalClientCsharp client = new CMulticanalClientCsharp();
            Assert.True(client.ConnectToServer(null, IPAddress.Loopback, _serveur.Port));
            Assert.False(client.OpenMulticanal(new UsbLink("INCONNU", "x", "y", 9441, 12289)));
            Assert.False(client.Send(1, Encoding.ASCII.GetBytes("info_produit\n")));
            client.DisconnectFromServer();

            // Appli que le produit n'a pas : Run échoue.
            AppliCmdData absente = new AppliCmdData("ABSENTE");
            client = Connecte(absente, 12289);
            Assert.False(absente.Run(1000));
            Assert.False(absente.IsRunning);

            // Envoi après fermeture du lien : refusé.
            Assert.True(client.Send(1, Encoding.ASCII.GetBytes("info_produit\n")));
            client.CloseMulticanal();
            Assert.False(client.Send(1, Encoding.ASCII.GetBytes("info_produit\n")));
            Assert.False(client.AppliManager.RefreshInfoProduit(300));
            client.DisconnectFromServer();
        }
    }
}
