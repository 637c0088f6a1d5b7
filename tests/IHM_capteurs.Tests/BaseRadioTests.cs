/*
 * Exercises the base radio application over a multichannel client connected on loopback to the
 * ServeurMulticanal fixture's server. The constructor opens the USB link for product 12295 and
 * makes sure the CAppliBaseRadio singleton runs; Dispose closes the channel and then disconnects.
 * The history test reads the measurement file through the CAppliFFS singleton on the same client
 * and decodes it per sensor. It then sends the delete-files command and reads the file again,
 * which must come back empty. The parameter test round-trips a CBaseRadioBean through
 * XmlSerializer without touching the device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using IHM_capteurs.Appli;
using IHM_capteurs.Radius;
using IHM_capteurs.VALRIFEN;
using MulticanalClient;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Base radio "valrifen" (produit 12295, applis COLLECTEUR et FFS) contre son remplaçant,
    /// connectée comme FormPrinc._connexionUSB_Multicanal le fait.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class BaseRadioTests : IDisposable
    {
        /// <summary>
        /// One client per test instance; Dispose releases what the constructor opened on it.
        /// </summary>
        private readonly CMulticanalClientCsharp _client;
        /// <summary>
        /// Singleton shared by every test of the collection, so each constructor rebinds its
        /// MulticanalClient to the new client before registering it.
        /// </summary>
        private readonly CAppliBaseRadio _base = CAppliBaseRadio.Instance;

        public BaseRadioTests(ServeurMulticanalFixture serveur)
        {
            _client = new CMulticanalClientCsharp();
            _base.MulticanalClient = _client;
            _client.AddAppli(_base);
            Assert.True(_client.ConnectToServer("/inexistant/MulticanalServerSysTray.exe", IPAddress.Loopback, serveur.Port));
            // Picks the link by vendor and product id among those the server lists; Find returns
            // null when no listed link matches.
            UsbLink lien = _client.GetListUsbLink().Find(u => u.VendorId == 9441 && u.ProductId == 12295);
            Assert.True(_client.OpenMulticanal(lien));
            // Run is only called when the singleton is not already running, since an earlier test
            // may have left it started; otherwise Run(1000) must report success.
            Assert.True(_base.IsRunning || _base.Run(1000));
        }

        public void Dispose()
        {
            // Closes the channel before leaving the server, the reverse of the constructor's
            // order.
            _client.CloseMulticanal();
            _client.DisconnectFromServer();
        }

        // Lecture de l'historique comme TabBaseRadioControl.OpenProductFile et ReadFileXmlWorker_DoWork.
        private IDictionary<int, CMesuresBean> _litHistorique()
        {
            // Returns the decoded history keyed by sensor number; the FFS application is added to
            // the test's client and runs only for this read, being stopped in finally even when an
            // assertion fails.
            CAppliFFS ffs = CAppliFFS.Instance;
            _client.AddAppli(ffs);
            Assert.True(ffs.Run(1000));
            try
            {
                Assert.True(ffs.RefreshDir(CCommandBaseRadio.FILE_HISTO_NOVOL));
                // The listing is searched for an entry whose name contains the measurements file
                // name, so entries may carry more text than the bare name.
                CAppliFFS.CFile fichier = ffs.ListFile.Find(f => f.Filename.Contains(CCommandBaseRadio.FILE_HISTO_MESURES));
                Assert.NotNull(fichier);
                Assert.True(ffs.OpenFile(CCommandBaseRadio.FILE_HISTO_NOVOL, fichier.Filename));
                Assert.Null(ffs.KeyOpenFile.LastError);
                // GetFile is given only the text before the first space of the listed name, and
                // the record it returns must have the Base Radius record type that selects the
                // decoding.
                fichier = ffs.GetFile(CCommandBaseRadio.FILE_HISTO_NOVOL, fichier.Filename.Split(' ')[0]);
                Assert.Equal(CAppliFFS.typeFFS_data.typeFFS_Base_Radius, fichier.RecType);
                // Puts the read position back at the start before the chunked reads.
                Assert.True(ffs.Rewind());

                // Room for NbSectorMax sectors of 4 KiB each, e.g. 8 sectors give 8 * 4 * 1024 =
                // 32768 bytes.
                byte[] octets = new byte[fichier.NbSectorMax * 4 * 1024];
                int total = 0, lus;
                do
                {
                    // Each call appends at offset total and reports in lus how many bytes came; a
                    // zero count ends the loop.
                    Assert.True(ffs.Read(octets, total, 512000, out lus));
                    total += lus;
                } while (lus != 0);
                // Trims the buffer to the bytes actually read so the decoder never sees the unused
                // tail.
                Array.Resize(ref octets, total);
                Assert.True(ffs.Close());

                IDictionary<int, CMesuresBean> mesures = new Dictionary<int, CMesuresBean>();
                // Fills mesures by sensor number, the decoding being chosen from the record type
                // checked above.
                Assert.True(ConvertRecBinRadius.ToXmlAuto_BaseRadio(octets, ref mesures, fichier.RecType));
                return mesures;
            }
            finally
            {
                ffs.Stop(1000);
            }
        }

        [Fact]
        public void Historique_par_capteur_puis_effacement()
        {
            IDictionary<int, CMesuresBean> mesures = _litHistorique();
            // Le capteur 1 est configuré : une mesure par quart d'heure, 7 voies dont le niveau.
            Assert.True(mesures.ContainsKey(1));
            CMesuresBean capteur1 = mesures[1];
            // Needs more than four measures; the interval check only uses the first two.
            Assert.True(capteur1.getNbMes() > 4);
            Mesure premiere = capteur1.getMes(0), seconde = capteur1.getMes(1);
            Assert.Equal(TimeSpan.FromMinutes(15), seconde._dateMesure - premiere._dateMesure);
            Assert.Equal(7, premiere.getNbVoies());
            Assert.Equal("niveau", premiere.getVoieType(0));
            Assert.InRange(premiere.getVoieValeur(0), 0.2, 1.5);
            // tirant d'air + niveau = hauteur de pose du capteur
            Assert.Equal(3.0, premiere.getVoieValeur(0) + premiere.getVoieValeur(1), 3);

            // "Effacer l'historique" : del_files sans argument, le fichier relu n'a plus de mesures.
            Assert.EndsWith(CCommandBaseRadio.C_FIN_REPONSE2, _base.SendCmd(CCommandBaseRadio.CMD_DELFILES));
            // The second read goes through the same FFS path, so the file must still be listed
            // after deletion and must decode to an empty dictionary.
            Assert.Empty(_litHistorique());
        }

        /// <summary>
        /// Needs no device: one serialiser is built by constructor and the other through
        /// XmlSerializer.FromTypes, and both must agree on the XML format.
        /// </summary>
        [Fact]
        public void Fichier_de_parametres_relu_a_l_identique()
        {
            // Sérialiseurs de TabBaseRadioControl.SaveFile et ChargeFile.
            CBaseRadioBean bean = new CBaseRadioBean { Ident = "3007", Version = "2.0", NoEsclave = 12, VitesseEscl = 5 };
            bean.ListeConnexions.Add(new CConnexion { IdRadio = "0013A2415C01", Nom = "Radius amont", AdrJbusSlave = 11, Timeout = 60 });
            bean.ListeModules.Add(new CModule { NoSlave = 20, NoSortie = 29, NoCapteur = 2, NoMesure = 6, Val4mA = 0.5, Val20mA = 12.5 });
            StringWriter texte = new StringWriter();
            new XmlSerializer(typeof(CBaseRadioBean)).Serialize(texte, bean);

            CBaseRadioBean relu = (CBaseRadioBean)XmlSerializer.FromTypes(new[] { typeof(CBaseRadioBean) })[0].Deserialize(new StringReader(texte.ToString()));
            // Checks the text itself, proving IdRadio is written as the adresse_radio element and
            // not only restored.
            Assert.Contains("<adresse_radio>0013A2415C01</adresse_radio>", texte.ToString());
            Assert.Equal(12, relu.NoEsclave);
            Assert.Equal(5, relu.VitesseEscl);
            Assert.Equal("Radius amont", relu.ListeConnexions[0].Nom);
            Assert.Equal(60, relu.ListeConnexions[0].Timeout);
            // Assert.Single fails unless exactly one module came back, and returns that module.
            CModule module = Assert.Single(relu.ListeModules);
            Assert.Equal(29, module.NoSortie);
            Assert.Equal(6, module.NoMesure);
            Assert.Equal(12.5, module.Val20mA);
        }
    }
}
