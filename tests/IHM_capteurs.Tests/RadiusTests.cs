/*
 * Builds Radius recorder files byte by byte with small big-endian writers. It checks that
 * ConvertRecBinRadius decodes them into CMesuresBean channels, reorders them chronologically for
 * CSV export, and rejects truncated or mistyped data. It also checks that CMesuresBean survives
 * XML serialization and that Util_mesures detects duplicates. The second class drives
 * CAppliMultiC.SendCmd and CAppliFFS against the multichannel server started by
 * ServeurMulticanalFixture, and the test injects SendCmd's replies itself. Both classes belong to
 * the ServeurMulticanal collection, so they share one server process and their tests never run at
 * the same time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using IHM_capteurs.Appli;
using IHM_capteurs.Radius;
using IHM_capteurs.Utils;
using MulticanalClient;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Radius : décodage des fichiers d'enregistrements (ConvertRecBinRadius), fichier XML des mesures
    /// (CMesuresBean), commandes USB et radio (CCommandRadius).
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class RadiusFichiersTests
    {
        /// <summary>
        /// Unix epoch: record dates are written as whole seconds elapsed since this origin.
        /// </summary>
        static readonly DateTime Origine = new DateTime(1970, 1, 1);

        /// <summary>
        /// Appends the n low-order bytes of v, most significant first; e.g. v = 1525 (0x05F5), n =
        /// 2 gives 0x05 then 0xF5, and any higher bytes of v are dropped by the shift and cast.
        /// </summary>
        static void BigEndian(List<byte> o, long v, int n)
        {
            for (int i = n - 1; i >= 0; --i)
                o.Add((byte)(v >> (8 * i)));
        }

        /// <summary>
        /// Writes the IEEE-754 bit pattern of f in big-endian order. GetBytes and ToUInt32 use the
        /// same host byte order, so the uint holds the exact bits whatever that order is.
        /// </summary>
        static void Float(List<byte> o, float f)
        {
            BigEndian(o, BitConverter.ToUInt32(BitConverter.GetBytes(f), 0), 4);
        }

        // Un enregistrement USN_RECORD : date, 8 échos, température, tirant d'air, niveau, débit, tension.
        static void Mesure(List<byte> fichier, DateTime date, int tirantAir, int niveau, float debit)
        {
            // The body is built apart so its length can prefix it: 4 + 8×3 + 2 + 2 + 2 + 4 + 2 =
            // 40 bytes, so each call adds 41 bytes to the file.
            List<byte> r = new List<byte>();
            BigEndian(r, (long)(date - Origine).TotalSeconds, 4);
            for (int e = 0; e < 8; ++e)
            {
                // Echo 0 carries the air draught itself with power 180, while echoes 1 to 7 get
                // distances 301 to 307 and power 20, so decoded channels 0 and 8 can be told apart
                // from the others.
                BigEndian(r, e == 0 ? tirantAir : 300 + e, 2);
                r.Add((byte)(e == 0 ? 180 : 20));
            }
            // Temperature in hundredths: 1525 decodes to 15.25, as the test asserts on channel 16.
            BigEndian(r, 1525, 2);
            // Air draught and level are given in thousandths of a metre: 2100 decodes to 2.1 and
            // 900 to 0.9.
            BigEndian(r, tirantAir, 2);
            BigEndian(r, niveau, 2);
            Float(r, debit);
            // Voltage in thousandths: 6950 decodes to 6.95 on channel 20.
            BigEndian(r, 6950, 2);
            // The length byte comes first so the decoder can step from one record to the next.
            fichier.Add((byte)r.Count);
            fichier.AddRange(r);
        }

        static void Surverse(List<byte> fichier, DateTime debut, int duree, float volume)
        {
            // Overflow records have a fixed 12-byte body (start seconds, duration, volume as
            // float), so each takes 13 bytes with its length byte.
            fichier.Add(12);
            BigEndian(fichier, (long)(debut - Origine).TotalSeconds, 4);
            BigEndian(fichier, duree, 4);
            Float(fichier, volume);
        }

        [Fact]
        public void Mesures_radius_en_XML_aux_voies_que_lit_l_historique()
        {
            DateTime t1 = new DateTime(2026, 12, 1, 10, 0, 0), t2 = t1.AddMinutes(15);
            List<byte> fichier = new List<byte>();
            Mesure(fichier, t2, 1900, 1100, 2.5f);     // du plus récent au plus ancien
            Mesure(fichier, t1, 2100, 900, 1.25f);
            fichier.Add(0xFF);                          // flash effacée après le dernier

            // The file holds two 41-byte records and a trailing 0xFF. Decoding stops there and
            // keeps file order, so getNbMes is 2 and index 1 is the older record at t1.
            CMesuresBean mesures = new CMesuresBean(2);
            Assert.True(ConvertRecBinRadius.ToXmlAuto(fichier.ToArray(), ref mesures, CAppliFFS.typeFFS_data.typeFFS_Radius_Echo));
            Assert.Equal(2, mesures.getNbMes());
            Mesure m = mesures.getMes(1);
            Assert.Equal(t1, m._dateMesure);
            // Voies de l'onglet Historique : 8 échos, 8 puissances, puis température, tirant d'air, niveau, débit, tension.
            Assert.Equal(21, m.getNbVoies());
            // Values traced from Mesure: air draught 2100 gives 2.1 on channels 0 and 17, level
            // 900 gives 0.9, flow 1.25 is kept as is, and voltage 6950 gives 6.95.
            Assert.Equal(2.1, m.getVoieValeur(0), 6);
            Assert.Equal("puissance1", m.getVoieType(8));
            Assert.Equal(180, m.getVoieValeur(8), 6);
            Assert.Equal("température", m.getVoieType(16));
            Assert.Equal(15.25, m.getVoieValeur(16), 6);
            Assert.Equal(2.1, m.getVoieValeur(17), 6);
            Assert.Equal("niveau (m)", m.getVoieLibelle(18));
            Assert.Equal(0.9, m.getVoieValeur(18), 6);
            Assert.Equal(1.25, m.getVoieValeur(19), 6);
            Assert.Equal(6.95, m.getVoieValeur(20), 6);
        }

        [Fact]
        public void Surverses_en_XML_et_CSV_apres_la_derniere_date_exportee()
        {
            DateTime t1 = new DateTime(2026, 12, 2, 8, 0, 0), t2 = new DateTime(2026, 12, 3, 9, 30, 0);
            List<byte> fichier = new List<byte>();
            Surverse(fichier, t2, 2700, 40.5f);
            Surverse(fichier, t1, 900, 12f);
            // Two 13-byte records, 26 bytes in all, the t2 record first.
            byte[] octets = fichier.ToArray();

            CMesuresBean surverses = new CMesuresBean(2);
            Assert.True(ConvertRecBinRadius.ToXmlAuto(octets, ref surverses, CAppliFFS.typeFFS_data.typeFFS_Radius_Surverse));
            // Decoded order follows the file, so index 0 is t2. Overflow value 0 is the duration
            // in seconds and value 1 is the volume.
            Assert.Equal(t2, surverses.getMes(0)._dateMesure);
            Assert.Equal(2700, surverses.getMes(0).getSurverseValeur(0));
            Assert.Equal(40.5, surverses.getMes(0).getSurverseValeur(1), 6);

            // Export : ordre chronologique, seulement après la dernière date du fichier CSV existant.
            byte[] chrono = ConvertRecBinRadius.RevertDataSorting(octets);
            // Reordering only moves whole records and keeps every byte: 26 bytes in, 26 bytes out.
            Assert.Equal(octets.Length, chrono.Length);
            MemoryStream flux = new MemoryStream();
            StreamWriter writer = new StreamWriter(flux);
            // With t1 as the last date already exported, the t1 record itself is skipped and only
            // t2 is written, hence the single line asserted below.
            Assert.True(ConvertRecBinRadius.ToCsvAuto(chrono, writer, CAppliFFS.typeFFS_data.typeFFS_Radius_Surverse, t1));
            writer.Flush();
            // Both line endings are accepted, so the check does not depend on the writer's
            // NewLine. The empty entry after the final line break is dropped.
            string[] lignes = Encoding.UTF8.GetString(flux.ToArray()).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Single(lignes);
            // Fields are tab-separated: the date first, then the duration written as an integer.
            string[] champs = lignes[0].Split('\t');
            Assert.Equal(t2, DateTime.Parse(champs[0]));
            Assert.Equal("2700", champs[1]);
        }

        [Fact]
        public void Fichier_tronque_ou_type_inconnu_refuse()
        {
            List<byte> fichier = new List<byte>();
            Mesure(fichier, new DateTime(2026, 12, 1), 2000, 1000, 1f);
            // Dropping 5 bytes leaves 35 body bytes after a length byte that announces 40. The
            // record overruns the data, so reordering returns null and decoding returns false.
            byte[] tronque = fichier.GetRange(0, fichier.Count - 5).ToArray();
            CMesuresBean mesures = new CMesuresBean(2);
            Assert.Null(ConvertRecBinRadius.RevertDataSorting(tronque));
            Assert.False(ConvertRecBinRadius.ToXmlAuto(tronque, ref mesures, CAppliFFS.typeFFS_data.typeFFS_Radius_Echo));
            // The complete record is refused too when the given type is an LH measure type instead
            // of a Radius one.
            Assert.False(ConvertRecBinRadius.ToXmlAuto(fichier.ToArray(), ref mesures, CAppliFFS.typeFFS_data.typeFFS_LH_measure));
        }

        [Fact]
        public void Base_radio_mesures_rangees_par_capteur()
        {
            DateTime t = new DateTime(2026, 12, 5, 12, 0, 0);
            List<byte> fichier = new List<byte>();
            foreach (int capteur in new[] { 1, 2, 1 })
            {
                // Each base station record starts with the sensor number; its body is 1 + 4 + 2 +
                // 2 + 4 + 2 + 2 + 2 + 1 = 20 bytes and is prefixed by its length.
                List<byte> r = new List<byte> { (byte)capteur };
                BigEndian(r, (long)(t - Origine).TotalSeconds, 4);
                BigEndian(r, 800 + capteur, 2);     // niveau
                BigEndian(r, 2200, 2);              // tirant d'air
                Float(r, 0.75f);
                BigEndian(r, 800, 2);               // puissance
                BigEndian(r, 1500, 2);
                BigEndian(r, 7000, 2);
                r.Add(0);
                fichier.Add((byte)r.Count);
                fichier.AddRange(r);
                // Each record is 15 minutes later than the previous one.
                t = t.AddMinutes(15);
            }
            IDictionary<int, CMesuresBean> parCapteur = new Dictionary<int, CMesuresBean>();
            Assert.True(ConvertRecBinRadius.ToXmlAuto_BaseRadio(fichier.ToArray(), ref parCapteur, CAppliFFS.typeFFS_data.typeFFS_Base_Radius));
            // Sensors 1, 2, 1 give keys in order of first appearance, and sensor 1 collects two
            // measures.
            Assert.Equal(new[] { 1, 2 }, new List<int>(parCapteur.Keys).ToArray());
            Assert.Equal(2, parCapteur[1].getNbMes());
            // Voie 0 = niveau, comme l'onglet de la base radio l'affiche.
            Assert.Equal("niveau", parCapteur[2].getMes(0).getVoieType(0));
            // Level 800 + 2 = 802 for sensor 2 decodes to 0.802.
            Assert.Equal(0.802, parCapteur[2].getMes(0).getVoieValeur(0), 6);
        }

        [Fact]
        public void Fichier_XML_des_mesures_aller_retour_et_fusion_sans_doublon()
        {
            DateTime t = new DateTime(2026, 12, 1, 10, 0, 0);
            List<byte> fichier = new List<byte>();
            Mesure(fichier, t.AddMinutes(15), 1900, 1100, 2.5f);
            Mesure(fichier, t, 2100, 900, 1.25f);
            CMesuresBean nouvelles = new CMesuresBean(2);
            // The serial number is set before decoding so its XML round trip can be checked.
            nouvelles.NoSerie = "RAD00001";
            Assert.True(ConvertRecBinRadius.ToXmlAuto(fichier.ToArray(), ref nouvelles, CAppliFFS.typeFFS_data.typeFFS_Radius_Echo));
            // Decoding keeps file order (newest first); sorting puts the older date t at index 0.
            Util_mesures.TrierMesures(ref nouvelles);
            Assert.Equal(t, nouvelles.getMes(0)._dateMesure);

            XmlSerializer serializer = new XmlSerializer(typeof(CMesuresBean));
            StringWriter texte = new StringWriter();
            serializer.Serialize(texte, nouvelles);
            CMesuresBean relues = (CMesuresBean)serializer.Deserialize(new StringReader(texte.ToString()));
            // Version_Fichier comes back as 2, the value given to the constructor.
            Assert.Equal(2, relues.Version_Fichier);
            Assert.Equal("RAD00001", relues.NoSerie);
            Assert.Equal(2, relues.getNbMes());
            Assert.Equal(21, relues.getMes(1).getNbVoies());
            // After sorting, index 0 is the older record (level 900 gives 0.9), and index 1 still
            // carries power 180 on channel 8.
            Assert.Equal(0.9, relues.getMes(0).getVoieValeur(18), 6);
            Assert.Equal(180, relues.getMes(1).getVoieValeur(8), 6);

            // Relire les mêmes mesures n'ajoute rien au fichier existant.
            Assert.True(Util_mesures.TrouveMesure(relues.getLstMes(), nouvelles.getMes(1)));
            // A measure one hour later, with no channels, is not found, so a different date alone
            // is enough to make a measure new.
            Mesure autre = new Mesure { _dateMesure = t.AddHours(1) };
            Assert.False(Util_mesures.TrouveMesure(relues.getLstMes(), autre));
        }

        [Fact]
        public void Commandes_USB_et_radio()
        {
            // USB form (second argument 0): a bare command word followed directly by the parameter
            // text. That text starts with its own space, and CMD_GETECHOS maps to get_config.
            Assert.Equal("get_config", CCommandRadius.getCommand(CCommandRadius.CMD_GETECHOS, 0, ""));
            Assert.Equal("set_seuil 1200 1000", CCommandRadius.getCommand(CCommandRadius.CMD_SETCONFIG_SEUIL, 0, "", " 1200 1000"));
            // Radio form (1): send_command, the radio address, 12293, a command number, the
            // parameters and a trailing 0. E.g. CMD_SETDISTDEFAUT with " 1500" gives number 19,
            // then 1500, then 0.
            Assert.Equal("send_command 0013A2415C01 12293 1 0", CCommandRadius.getCommand(CCommandRadius.CMD_GETCONFIG, 1, "0013A2415C01"));
            Assert.Equal("send_command 0013A2415C01 12293 19 1500 0", CCommandRadius.getCommand(CCommandRadius.CMD_SETDISTDEFAUT, 1, "0013A2415C01", " 1500"));
            Assert.Equal("send_command 0013A2415C01 12293 23 0", CCommandRadius.getCommand(CCommandRadius.CMD_ALL_ECHOS, 1, "0013A2415C01"));
            // Sans adresse radio choisie, rien à envoyer.
            Assert.Equal("", CCommandRadius.getCommand(CCommandRadius.CMD_GETCONFIG, 1, ""));
        }
    }

    /// <summary>
    /// Radius contre le remplaçant du serveur multicanal : attente des réponses texte
    /// (CAppliMultiC.SendCmd) et lecture de l'historique par l'appli FFS.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class RadiusAppareilTests
    {
        // Appli texte dont le test fait arriver lui-même les paquets de réponse.
        private class AppliTexte : CAppliMultiC
        {
            /// <summary>
            /// The test below shows that a reply ending in "commande_ok\n" ends SendCmd's wait.
            /// </summary>
            public AppliTexte() : base(7, "COLLECTEUR", "commande_ok", "commande_ok\n") { }
            public void Recoit(string texte)
            {
                // Injects a reply as if it came from the server by passing its bytes to the first
                // channel's ManageData. The cast throws InvalidCastException if that channel is
                // not a CChannelAscii.
                CChannelAscii canal = (CChannelAscii)m_listChannel[0];
                canal.ManageData(IPAddress.None, canal.Num, Encoding.ASCII.GetBytes(texte));
            }
        }

        // SendCmd sur un thread à lui (le pool de threads peut tarder à le lancer).
        private class Envoi
        {
            private readonly Thread _thread;
            private string _reponse;
            public Envoi(AppliTexte appli, string cmd)
            {
                // SendCmd blocks until the reply is complete or times out, so it runs on a
                // dedicated thread while the test thread feeds the reply.
                _thread = new Thread(() => _reponse = appli.SendCmd(cmd));
                _thread.Start();
                // The 300 ms pause lets SendCmd send and start waiting before the test injects any
                // reply.
                Thread.Sleep(300);
            }
            /// <summary>
            /// True once SendCmd has returned.
            /// </summary>
            public bool Fini { get { return !_thread.IsAlive; } }
            public string Reponse(int msMax)
            {
                // Fails the test if SendCmd has not returned within msMax. The result is read only
                // after Join, so the value written by the other thread is visible.
                Assert.True(_thread.Join(msMax));
                return _reponse;
            }
        }

        private readonly ServeurMulticanalFixture _serveur;

        public RadiusAppareilTests(ServeurMulticanalFixture serveur)
        {
            _serveur = serveur;
        }

        private CMulticanalClientCsharp Connecte(CAppli appli, ushort productId)
        {
            // Links client and appli both ways, connects to the fixture's server on loopback, and
            // opens the USB link with vendor 9441 and the given product id. Each assertion stops
            // the test before a later step can run on a failed one.
            CMulticanalClientCsharp client = new CMulticanalClientCsharp();
            appli.MulticanalClient = client;
            client.AddAppli(appli);
            Assert.True(client.ConnectToServer(null, IPAddress.Loopback, _serveur.Port));
            UsbLink lien = client.GetListUsbLink().Find(u => u.VendorId == 9441 && u.ProductId == productId);
            Assert.True(client.OpenMulticanal(lien));
            return client;
        }

        private static void Deconnecte(CMulticanalClientCsharp client)
        {
            // Closes the channel before the server connection, the reverse of the opening order.
            client.CloseMulticanal();
            client.DisconnectFromServer();
        }

        [Fact]
        public void SendCmd_reponse_en_deux_paquets_erreur_et_delai()
        {
            // L'appli n'est pas lancée : le produit ne répond pas, les réponses viennent du test.
            AppliTexte appli = new AppliTexte();
            CMulticanalClientCsharp client = Connecte(appli, 12295);
            try
            {
                Envoi envoi = new Envoi(appli, "get_config");
                // The first packet has no terminator, so 300 ms later SendCmd is still waiting.
                appli.Recoit("Numero d'esclave de la Base : 10\n");
                Thread.Sleep(300);
                Assert.False(envoi.Fini);
                appli.Recoit("Vitesse Jbus Esclave : 3\ncommande_ok\n");
                // Both packets are concatenated in arrival order, terminator included.
                Assert.Equal("Numero d'esclave de la Base : 10\nVitesse Jbus Esclave : 3\ncommande_ok\n", envoi.Reponse(2000));

                // Une réponse qui commence par "erreur" termine l'attente.
                envoi = new Envoi(appli, "config_JbusBase 999");
                appli.Recoit("erreur parametres\n");
                Assert.Equal("erreur parametres\n", envoi.Reponse(1500));

                // Sans fin de réponse, SendCmd rend ce qui est arrivé au bout du délai.
                appli.setMulticanalHighSpeed(CAppliMultiC_Base.MULTICANAL_WAIT_MSEC_FAST);
                DateTime debut = DateTime.Now;
                envoi = new Envoi(appli, "get_time");
                appli.Recoit("Heure base : 17");
                Assert.Equal("Heure base : 17", envoi.Reponse(6000));
                Assert.InRange((DateTime.Now - debut).TotalSeconds, 2.0, 6.0);
            }
            finally
            {
                Deconnecte(client);
            }
        }

        [Fact]
        public void Historique_USB_lu_par_FFS_et_converti()
        {
            // CAppliFFS is a single shared instance, here attached to a new client for product
            // 12293.
            CMulticanalClientCsharp client = Connecte(CAppliFFS.Instance, 12293);
            try
            {
                // Run and Stop take timeouts in milliseconds; Stop must succeed once the file is
                // closed.
                Assert.True(CAppliFFS.Instance.Run(2000));
                Assert.True(CAppliFFS.Instance.RefreshDir(CCommandRadius.FILE_HISTO_NOVOL));
                // The directory listing must contain the measure file and tag it with the Radius
                // echo record type, which then selects the decoder.
                CAppliFFS.CFile fichier = CAppliFFS.Instance.ListFile.Find(f => f.Filename.Contains(CCommandRadius.FILE_HISTO_MESURES));
                Assert.NotNull(fichier);
                Assert.Equal(CAppliFFS.typeFFS_data.typeFFS_Radius_Echo, fichier.RecType);
                Assert.True(CAppliFFS.Instance.OpenFile(CCommandRadius.FILE_HISTO_NOVOL, fichier.Filename));
                Assert.True(CAppliFFS.Instance.Rewind());
                // The buffer is sized for the whole file at 4 KiB per sector. Reads continue at
                // offset total until one returns 0 bytes, then the array is trimmed to the bytes
                // actually read.
                byte[] donnees = new byte[fichier.NbSectorMax * 4 * 1024];
                int total = 0, lus;
                do
                {
                    Assert.True(CAppliFFS.Instance.Read(donnees, total, 512000, out lus));
                    total += lus;
                } while (lus > 0);
                Assert.True(CAppliFFS.Instance.Close());
                Array.Resize(ref donnees, total);

                CMesuresBean mesures = new CMesuresBean(2);
                Assert.True(ConvertRecBinRadius.ToXmlAuto(donnees, ref mesures, fichier.RecType));
                // Deux jours d'historique toutes les 15 min, du plus récent au plus ancien.
                Assert.InRange(mesures.getNbMes(), 150, 5000);
                // Newest first: the first date is later than the last one.
                Assert.True(mesures.getMes(0)._dateMesure > mesures.getMes(mesures.getNbMes() - 1)._dateMesure);
                // Channel 18 is the level in metres, in the channel layout checked by the decoding
                // test above.
                Assert.InRange(mesures.getMes(0).getVoieValeur(18), 0.3, 1.3);
                Assert.True(CAppliFFS.Instance.Stop(1000));
            }
            finally
            {
                Deconnecte(client);
            }
        }
    }
}
