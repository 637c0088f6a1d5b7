/*
 * Exercises the JBUS request layer end to end. Each test connects a JBUS application to a
 * multicanal server on the loopback and sends function 3, 5, 6, 16 or 27 requests. It then checks
 * the returned ErrJBUS code, the bytes FonctionsJBUS last built for sending, and the register
 * values read back. Connecte must succeed before any request, and Deconnecte always runs in a
 * finally because the applications are singletons reused by the next test. The collection
 * fixture's server answers as the radar, while PairScripte takes the server's place to return
 * bytes fixed by the test, including a wrong CRC and an exception frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IHM_capteurs.Appli;
using MulticanalClient;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Radars : règles JBUS de FonctionsJBUS, par CAppliCruzoe comme FormPrinc.SendCommand_JBUS*,
    /// contre le remplaçant du radar
    /// (stubs/MulticanalServer/Applis/RadarJbus.cs) ou un pair qui rend les réponses fixées par le test.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class RadarJbusTests
    {
        /// <summary>
        /// Shared by every class in the "ServeurMulticanal" collection, so these tests never run in
        /// parallel against the same server; only its Port is used here.
        /// </summary>
        private readonly ServeurMulticanalFixture _serveur;

        public RadarJbusTests(ServeurMulticanalFixture serveur)
        {
            _serveur = serveur;
        }

        // Lien 12289 ouvert et appli du radar lancée, comme FormPrinc._connexionUSB_Multicanal.
        private CMulticanalClientCsharp Connecte(CAppliMultiC_JBUS appli, ushort port)
        {
            CMulticanalClientCsharp client = new CMulticanalClientCsharp();
            appli.MulticanalClient = client;
            client.AddAppli(appli);
            Assert.True(client.ConnectToServer("/inexistant/MulticanalServerSysTray.exe", IPAddress.Loopback, port));
            UsbLink lien = client.GetListUsbLink().Find(u => u.VendorId == 9441 && u.ProductId == 12289);
            Assert.NotNull(lien);
            Assert.True(client.OpenMulticanal(lien));
            Assert.True(appli.Run(1000));
            return client;
        }

        // Appli arrêtée (les applis sont des singletons : la connexion suivante la relance)
        private static void Deconnecte(CAppliMultiC_JBUS appli, CMulticanalClientCsharp client)
        {
            // Stops the application before closing the link and disconnecting, the reverse of the
            // order in Connecte.
            appli.Stop(1000);
            client.CloseMulticanal();
            client.DisconnectFromServer();
        }

        /// <summary>
        /// Reads one word with function 3 and fails the test unless the result is Err_OK, so a
        /// caller only ever gets a value the peer actually returned.
        /// </summary>
        private static ushort Lit(CAppliMultiC_JBUS appli, ushort esclave, EJBUS_ADDRESS registre)
        {
            ushort[] mot = new ushort[1];
            Assert.Equal(ErrJBUS.Err_OK, appli.SendCmd_JBUS3(esclave, registre, 1, mot));
            return mot[0];
        }

        /// <summary>
        /// Reads the private m_trameEmise of the FonctionsJBUS singleton, so it shows the last
        /// request whatever application sent it; the buffer can be longer than the frame, hence
        /// Debut.
        /// </summary>
        private static byte[] TrameEmise()
        {
            FieldInfo champ = typeof(FonctionsJBUS).GetField("m_trameEmise", BindingFlags.NonPublic | BindingFlags.Instance);
            return (byte[])champ.GetValue(FonctionsJBUS.Instance);
        }

        /// <summary>
        /// Throws if trame is shorter than longueur, which also fails the test when fewer bytes
        /// were built than expected.
        /// </summary>
        private static byte[] Debut(byte[] trame, int longueur)
        {
            byte[] debut = new byte[longueur];
            Array.Copy(trame, debut, longueur);
            return debut;
        }

        #region Règles JBUS de FonctionsJBUS

        [Fact]
        public void Trames_des_fonctions_3_6_et_16_avec_leur_CRC()
        {
            CAppliCruzoe appli = CAppliCruzoe.Instance;
            CMulticanalClientCsharp client = Connecte(appli, _serveur.Port);
            try
            {
                ushort[] mot = new ushort[1];
                Assert.Equal(ErrJBUS.Err_OK, appli.SendCmd_JBUS3(1, EJBUS_ADDRESS.NRV420_CMD_BUTTONS, 1, mot));
                // Function 3 frame: slave 1, code 3, register 0x001F, one word, then the two CRC
                // bytes.
                Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x1F, 0x00, 0x01, 0xB5, 0xCC }, Debut(TrameEmise(), 8));

                Assert.Equal(ErrJBUS.Err_OK, appli.SendCmd_JBUS6(1, EJBUS_ADDRESS.RADARS_COMMAND, FonctionsJBUS.COMMAND_GAIN_MAX_NRV));
                // Function 6 puts the register 0x0020 and the value COMMAND_GAIN_MAX_NRV (0x8000)
                // high byte first, followed by the CRC.
                Assert.Equal(new byte[] { 0x01, 0x06, 0x00, 0x20, 0x80, 0x00, 0xE9, 0xC0 }, Debut(TrameEmise(), 8));
                // Puts the radar back to COMMAND_NORMAL so it is not left forced for later tests.
                Assert.Equal(ErrJBUS.Err_OK, appli.SendCmd_JBUS6(1, EJBUS_ADDRESS.RADARS_COMMAND, FonctionsJBUS.COMMAND_NORMAL));

                // Fonction 16 : esclave, 0x10, adresse, N, 2N, mots, CRC ; le radar contrôle le CRC et écrit
                ushort[] plage = new ushort[] { 300, 9000 };
                Assert.Equal(ErrJBUS.Err_OK, FonctionsJBUS.Instance.SendCmd_JBUS16(appli, 1, EJBUS_ADDRESS.CR420_TIRANT_AIR_PLAGE_MIN, 0, 2, plage));
                // The byte count 4 is 2 words × 2, and the words go high byte first: 300 becomes
                // 01 2C and 9000 becomes 23 28. The CRC is left out of the comparison.
                Assert.Equal(new byte[] { 0x01, 0x10, 0x00, 0x21, 0x00, 0x02, 0x04, 0x01, 0x2C, 0x23, 0x28 }, Debut(TrameEmise(), 11));
                // Reading PLAGE_MAX returns the second word, which shows that the write covered
                // the register after PLAGE_MIN.
                Assert.Equal(9000, Lit(appli, 1, EJBUS_ADDRESS.CR420_TIRANT_AIR_PLAGE_MAX));
                plage = new ushort[] { 0, 0 };
                // Writes zeros back so the range does not carry over into other tests.
                Assert.Equal(ErrJBUS.Err_OK, FonctionsJBUS.Instance.SendCmd_JBUS16(appli, 1, EJBUS_ADDRESS.CR420_TIRANT_AIR_PLAGE_MIN, 0, 2, plage));
            }
            finally { Deconnecte(appli, client); }
        }

        [Fact]
        public void Ecriture_en_diffusion_sans_trame_retour()
        {
            CAppliCruzoe appli = CAppliCruzoe.Instance;
            CMulticanalClientCsharp client = Connecte(appli, _serveur.Port);
            try
            {
                // Esclave 0 : l'écriture est faite par chaque radar, aucun ne répond
                Assert.Equal(ErrJBUS.ErrTRAME_NoTrameReturns, appli.SendCmd_JBUS6(0, EJBUS_ADDRESS.CRUZOE_MESURE_EN_ABSENCE_ECHO, 4321));
                // 4321 is 0x10E1, written to register 0x001B. The frame is compared on its first
                // six bytes only.
                Assert.Equal(new byte[] { 0x00, 0x06, 0x00, 0x1B, 0x10, 0xE1 }, Debut(TrameEmise(), 6));
                // No reply marks the end of a broadcast write, so the test waits before reading
                // the value back from slave 1.
                Thread.Sleep(200);
                Assert.Equal(4321, Lit(appli, 1, EJBUS_ADDRESS.CRUZOE_READ_MESURE_EN_ABSENCE_ECHO));
                // Restores 65533 through slave 1, with a normal reply this time, so later tests
                // start from that value.
                Assert.Equal(ErrJBUS.Err_OK, appli.SendCmd_JBUS6(1, EJBUS_ADDRESS.CRUZOE_MESURE_EN_ABSENCE_ECHO, 65533));
            }
            finally { Deconnecte(appli, client); }
        }

        [Fact]
        public void Pas_de_reponse_timeout_et_exception_decodee_en_teleprogrammation()
        {
            CAppliCruzoe appli = CAppliCruzoe.Instance;
            CMulticanalClientCsharp client = Connecte(appli, _serveur.Port);
            try
            {
                // Esclave absent : temps dépassé
                ushort[] mot = new ushort[1];
                // No slave 200 answers, so the request ends on the timeout rather than on a frame
                // error.
                Assert.Equal(ErrJBUS.ErrTRAME_TimeOut, appli.SendCmd_JBUS3(200, EJBUS_ADDRESS.RADAR_VERSION, 1, mot));

                // En télé-programmation une réponse d'exception (3 octets min.) est décodée : bit 5 inconnu -> adresse invalide
                FonctionsJBUS.Instance.SetContext(true, null);
                try
                {
                    // SetContext(true, null) must be active for the exception reply to be decoded
                    // into ErrJBUS_AdresseInvalide.
                    Assert.Equal(ErrJBUS.ErrJBUS_AdresseInvalide, FonctionsJBUS.Instance.SendCmd_JBUS5(appli, 1, (EJBUS_ADDRESS)5, true));
                    // Lecture (35, inconnue de l'application) : l'exception est rendue, son code n'est pas lu comme nombre d'octets
                    Assert.Equal(ErrJBUS.ErrJBUS_CodeFonction, appli.SendCmd_JBUS3(1, EJBUS_ADDRESS.RADAR_VERSION, 1, mot));
                }
                finally
                {
                    // Always reset, or every later request would still be handled in
                    // télé-programmation mode.
                    FonctionsJBUS.Instance.SetContext(false, null);
                }
            }
            finally { Deconnecte(appli, client); }

            // Lien fermé : l'envoi échoue, la lecture rapide rend l'erreur au lieu de réessayer sans fin
            Task<ErrJBUS> lecture = Task.Run(() => appli.SendCmd_JBUS27(1));
            Assert.True(lecture.Wait(5000));
            // A closed link yields __ErrJBUS_First_Error__, not a timeout code.
            Assert.Equal(ErrJBUS.__ErrJBUS_First_Error__, lecture.Result);
        }

        [Fact]
        public void Reponse_avec_CRC_faux_et_exception_hors_teleprogrammation()
        {
            using (PairScripte pair = new PairScripte())
            {
                // A separate application on channel 13, the channel PairScripte announces in its
                // reply to "run".
                CAppliMultiC_JBUS appli = new CAppliMultiC_JBUS(0, 13, "MOD420");
                CMulticanalClientCsharp client = Connecte(appli, pair.Port);
                try
                {
                    ushort[] mot = new ushort[1];
                    // Réponse 01 03 02 20 00 + CRC juste (A1 84)
                    pair.Reponse = new byte[] { 0x01, 0x03, 0x02, 0x20, 0x00, 0xA1, 0x84 };
                    Assert.Equal(ErrJBUS.Err_OK, appli.SendCmd_JBUS3(1, EJBUS_ADDRESS.NRV420_CMD_BUTTONS, 1, mot));
                    // The data bytes 20 00 are read high byte first, giving 0x2000.
                    Assert.Equal(0x2000, mot[0]);

                    // Same reply with only the last CRC byte changed by one.
                    pair.Reponse = new byte[] { 0x01, 0x03, 0x02, 0x20, 0x00, 0xA1, 0x85 };
                    Assert.Equal(ErrJBUS.ErrTRAME_CRC, appli.SendCmd_JBUS3(1, EJBUS_ADDRESS.NRV420_CMD_BUTTONS, 1, mot));
                    // On ErrTRAME_CRC the output word is left at 0, not at the previous 0x2000.
                    Assert.Equal(0, mot[0]);

                    // Réponse d'exception (5 octets) à une lecture : attendue entière, elle finit en temps dépassé
                    pair.Reponse = new byte[] { 0x01, 0x83, 0x02, 0xC0, 0xF1 };
                    // Five bytes are shorter than the normal reply to a one-word read, so outside
                    // télé-programmation the wait runs out.
                    Assert.Equal(ErrJBUS.ErrTRAME_TimeOut, appli.SendCmd_JBUS3(1, EJBUS_ADDRESS.NRV420_CMD_BUTTONS, 1, mot));
                }
                finally { Deconnecte(appli, client); }
            }
        }

        /// <summary>
        /// Pair multicanal minimal (même protocole TCP que le remplaçant du serveur) : un lien 12289,
        /// l'appli lancée sur le canal 13, et à chaque paquet de données la réponse fixée par le test.
        /// </summary>
        private sealed class PairScripte : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which Port reads back once the listener is
            /// started.
            /// </summary>
            private readonly TcpListener _ecoute = new TcpListener(IPAddress.Loopback, 0);
            private TcpClient _tcp;
            /// <summary>
            /// Set by the test thread and read by the loop thread, hence volatile. While it is
            /// null, data packets get no answer.
            /// </summary>
            internal volatile byte[] Reponse;
            internal ushort Port { get { return (ushort)((IPEndPoint)_ecoute.LocalEndpoint).Port; } }

            /// <summary>
            /// The listener starts before Port can be read. The thread is a background one so it
            /// never keeps the test process alive.
            /// </summary>
            internal PairScripte()
            {
                _ecoute.Start();
                new Thread(Boucle) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Serves one client only. Each message is a type byte and a 4-byte length in
            /// BitConverter order, then the body. Types 1 to 4 get fixed answers. For type 5,
            /// channel 1 carries text commands: "run X" is echoed with "appli X 13". Any other
            /// channel gets Reponse, prefixed with the same channel byte. Any exception ends the
            /// loop silently, which is also how Dispose stops it.
            /// </summary>
            private void Boucle()
            {
                try
                {
                    _tcp = _ecoute.AcceptTcpClient();
                    NetworkStream flux = _tcp.GetStream();
                    byte[] entete = new byte[5];
                    while (LitTout(flux, entete))
                    {
                        // A negative length makes the array allocation throw, which ends the loop
                        // through the catch.
                        byte[] corps = new byte[BitConverter.ToInt32(entete, 1)];
                        if (!LitTout(flux, corps))
                            break;
                        switch (entete[0])
                        {
                            // The vendor and product numbers in this text are the ones Connecte
                            // searches for.
                            case 0x01: Ecrit(flux, 0x01, Encoding.UTF8.GetBytes("PAIR0001\nTest\nPair\n9441\n12289\n")); break;
                            case 0x02: Ecrit(flux, 0x02, new byte[0]); break;
                            case 0x03:
                            case 0x04: Ecrit(flux, entete[0], new byte[] { 1 }); break;
                            case 0x05:
                                // An empty type 5 body would throw here and end the loop.
                                if (corps[0] == 1)
                                {
                                    string ligne = Encoding.ASCII.GetString(corps, 1, corps.Length - 1).Trim();
                                    // Only lines starting with "run " get an answer, and the
                                    // channel 13 in it is what the application listens on.
                                    if (ligne.StartsWith("run "))
                                        Ecrit(flux, 0x05, Encoding.ASCII.GetBytes("\x01" + ligne + "\nappli " + ligne.Substring(4) + " 13\n"));
                                }
                                else if (Reponse != null)
                                {
                                    // The reply goes back on the channel the request came from.
                                    byte[] paquet = new byte[Reponse.Length + 1];
                                    paquet[0] = corps[0];
                                    Array.Copy(Reponse, 0, paquet, 1, Reponse.Length);
                                    Ecrit(flux, 0x05, paquet);
                                }
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Loops because Read may return fewer bytes than asked. It returns false when the
            /// stream ends before the buffer is full.
            /// </summary>
            private static bool LitTout(Stream flux, byte[] buffer)
            {
                int lu = 0;
                while (lu < buffer.Length)
                {
                    int n = flux.Read(buffer, lu, buffer.Length - lu);
                    if (n <= 0)
                        return false;
                    lu += n;
                }
                return true;
            }

            private static void Ecrit(Stream flux, byte type, byte[] corps)
            {
                // Same framing as incoming messages: type, body length in BitConverter order, then
                // body.
                byte[] trame = new byte[5 + corps.Length];
                trame[0] = type;
                Array.Copy(BitConverter.GetBytes(corps.Length), 0, trame, 1, 4);
                Array.Copy(corps, 0, trame, 5, corps.Length);
                lock (flux)
                    flux.Write(trame, 0, trame.Length);
            }

            /// <summary>
            /// Stopping the listener makes a pending AcceptTcpClient throw, and closing _tcp ends a
            /// pending read. Either way Boucle leaves through its catch.
            /// </summary>
            public void Dispose()
            {
                _ecoute.Stop();
                if (_tcp != null)
                    _tcp.Close();
            }
        }

        #endregion
    }
}
