/*
 * Tests the version 2 LH data logger against a multicanal server fixture that is started with
 * LH_VERSION set to 2. Before each test, the constructor points the singleton CAppliDataLogger at
 * a new client, connects to the fixture's port, opens the USB link with vendor 9441 and product
 * 12320, and runs the application. Dispose then closes the link and disconnects, in that order.
 * Each test builds V2 commands (info, parameter read and write, single writes, current measures)
 * and checks the round trip through the server. Two nested subclasses expose protected members so
 * that the XML can be checked with no logger at all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using IHM_capteurs.Appli;
using IHM_capteurs.DataLogger;
using IHM_capteurs.DataLogger.Bean.Events;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.DataLogger.Bean.ParametersV2;
using IHM_capteurs.DataLogger.Command;
using IHM_capteurs.Utils;
using MulticanalClient;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Remplaçant du serveur multicanal dont l'enregistreur LH (12320) répond en version 2.
    /// </summary>
    public class ServeurLHV2Fixture : ServeurMulticanalFixture
    {
        /// <summary>
        /// The LH_VERSION / "2" pair is handed to the base fixture, so every test in this class
        /// talks to a logger that answers in version 2.
        /// </summary>
        public ServeurLHV2Fixture() : base("LH_VERSION", "2")
        {
        }
    }

    /// <summary>
    /// Enregistreur LH V2 (onglet "lh(c) v2") : commandes V2 de l'onglet contre le remplaçant en
    /// version 2. Même collection que les tests du LH V1 : CAppliDataLogger et CAppliFFS sont uniques.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class DataLoggerLHV2Tests : IClassFixture<ServeurLHV2Fixture>, IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own client, while _lh
        /// is shared by all of them.
        /// </summary>
        private readonly CMulticanalClientCsharp _client;
        /// <summary>
        /// Passed to every command as its parent control; it is never shown.
        /// </summary>
        private readonly UserControl _parent = new UserControl();
        /// <summary>
        /// This is a singleton shared with the V1 tests, which is why its MulticanalClient is
        /// reassigned in every constructor.
        /// </summary>
        private readonly CAppliDataLogger _lh = CAppliDataLogger.Instance;

        /// <summary>
        /// Each connection step is asserted, so a test fails here, before its first command, if the
        /// server or the link cannot be reached.
        /// </summary>
        public DataLoggerLHV2Tests(ServeurLHV2Fixture serveur)
        {
            // Sets the program folder to the folder of the test assembly, with a trailing slash,
            // so that files the application loads are found next to the tests.
            Util_Files.ProgramApplicationFolder = Path.GetDirectoryName(new Uri(typeof(DataLoggerLHV2Tests).Assembly.CodeBase).LocalPath) + "/";
            CatalogueVide.Installe();
            _client = new CMulticanalClientCsharp();
            // The application gets its client before it is registered, and it is registered before
            // the server is joined and the link opened.
            _lh.MulticanalClient = _client;
            _client.AddAppli(_lh);
            Assert.True(_client.ConnectToServer("/inexistant/MulticanalServerSysTray.exe", IPAddress.Loopback, serveur.Port));
            // The link is chosen by its vendor and product IDs out of the links that the server
            // lists.
            UsbLink lien = _client.GetListUsbLink().Find(u => u.VendorId == 9441 && u.ProductId == 12320);
            Assert.True(_client.OpenMulticanal(lien));
            // The logger application must be running before any command's ProcessCommand is
            // called.
            Assert.True(_lh.Run(1000));
        }

        /// <summary>
        /// Runs after each test: the link is closed before the client disconnects from the server.
        /// </summary>
        public void Dispose()
        {
            _client.CloseMulticanal();
            _client.DisconnectFromServer();
        }

        /// <summary>
        /// Reads every V2 parameter section. The Cmd_Ok assertion stops the calling test on any
        /// error, and the bean returned is the one decoded by the command.
        /// </summary>
        private CDataLoggerParametersV2Bean _litParametres()
        {
            Command_ParameterV2_Read lecture = new Command_ParameterV2_Read(_parent, _lh);
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, lecture.ProcessCommand(false));
            return lecture.GetDataLoggerBean();
        }

        /// <summary>
        /// Built with a null parent and a null application, so it only produces the command text
        /// through the protected GetCommand and never talks to a logger.
        /// </summary>
        private class EcritureSimpleTest : Command_ParameterV2_Write_Single
        {
            public EcritureSimpleTest(EWriteCommand e, string s) : base(null, null, e, s) { }
            public string Commande() { return GetCommand(); }
        }

        /// <summary>
        /// Also exposes Xml_BufferToBean, so the XML it produces can be decoded back into the bean
        /// that the command holds.
        /// </summary>
        private class EcritureTest : Command_ParameterV2_Write_Set
        {
            public EcritureTest(CDataLoggerParametersV2Bean bean) : base(null, null, bean) { }
            public string Commande() { return GetCommand(); }
            public CommandDataLogger.ECommandError Decode(string sXml) { return Xml_BufferToBean(sXml); }
        }

        [Fact]
        public void Connexion_enregistreur_V2_avec_capteur_de_conductivite()
        {
            // règles de InitInfosVersion : version logicielle "2..." et capteur "SFP-C..."
            Command_Info info = new Command_Info(_parent, _lh);
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, info.ProcessCommand(false));
            Assert.StartsWith("2", Util.GetVersion(info.GetLH_Soft_version()));
            Assert.StartsWith("SFP-C", info.GetSfp_model());

            // The checks below show that channelNiv and channelCond are the same objects as the
            // matching entries of channels, not copies, so a write through either one changes the
            // same channel.
            CDataLoggerParametersV2Bean parametres = _litParametres();
            Assert.Equal(2u, parametres.IVersion);
            Assert.Equal(7, parametres.measure.channels.Count);
            Assert.All(parametres.measure.channels, voie => Assert.Equal(2, voie.alarm.Count));
            Assert.Same(parametres.measure.channels[(int)Util_LH.EIndex_Channel.Niveaux], parametres.measure.channelNiv);
            Assert.Same(parametres.measure.channels[(int)Util_LH.EIndex_Channel.WaterCond], parametres.measure.channelCond);
            Assert.Equal(2, parametres.ftp.servers.Count);
            Assert.NotNull(parametres.modem.wakeup);
        }

        [Fact]
        public void Quatre_ecritures_de_l_enregistrement_puis_relecture()
        {
            CDataLoggerParametersV2Bean lu = _litParametres();
            // Chooses a period different from the current one (600 gives 1200, any other value
            // gives 600), so the write is always a visible change on re-read, even when the test
            // runs again on the same server state.
            int iPeriode = lu.measure.channelNiv.ILog_Interval == 600 ? 1200 : 600;

            // les quatre écritures de Enregistrer_Parametres : mesure et identification, modem, transmission, protocole
            CDataLoggerParametersV2Bean mesure = new CDataLoggerParametersV2Bean()
            {
                IVersion = lu.IVersion,
                identification = new CIdentification_Parametrage() { StrName = "Puits " + iPeriode, StrCodeHydro = "H42", StrCodeClient = "" },
                measure = new CMeasure_Parameters(true) { IWater_Density = 1000, IVertical_Distance = 15500, IOffset_Measure = lu.measure.IOffset_Measure }
            };
            // CMeasure_Parameters(true) must create the channel list, since channelNiv and the
            // channels are used right after construction. The offset is copied from the read so
            // that this write leaves it unchanged.
            mesure.measure.channelNiv.ILog_Interval = iPeriode;
            mesure.measure.channelCond.ITransmission_Interval = 7200;
            // Read back below through the channelTempWater alias at index 1.
            mesure.measure.channels[(int)Util_LH.EIndex_Channel.WaterTemp].alarm[(int)EAlarm.alarm1] = new CAlarm() { IThreshold = 1550, IHysteresis = 20, IActiviation = 1, StrText_Alarm = "chaud" };
            CDataLoggerParametersV2Bean modem = new CDataLoggerParametersV2Bean() { IVersion = lu.IVersion, modem = new CModem(true) { StrAPN = "apn.test" } };
            modem.modem.wakeup.BEnable = true;
            // The value is 86400 + 28800 = 115200, checked unchanged after re-reading.
            modem.modem.wakeup.IStart = 86400 + 8 * 3600;
            CDataLoggerParametersV2Bean transmission = new CDataLoggerParametersV2Bean()
            {
                IVersion = lu.IVersion,
                transmission = new CTransmission_Parameters() { IProtocol = (int)Util_LH.EProtocol_Transmission.ftp, IMaximum_Depth = 3, IReference = 372600, BSend_Conductivity = true }
            };
            CDataLoggerParametersV2Bean ftp = new CDataLoggerParametersV2Bean() { IVersion = lu.IVersion, ftp = new CFTP(true) { StrFileName = "lh.xml" } };
            ftp.ftp.servers[1].BIs_Enable = true;
            ftp.ftp.servers[1].StrHostName_FTP = "127.0.0.1";
            // Each bean carries only one group of sections. The four writes go in order, and each
            // one must return Cmd_Ok.
            foreach (CDataLoggerParametersV2Bean bean in new[] { mesure, modem, transmission, ftp })
                Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, new Command_ParameterV2_Write_Set(_parent, _lh, bean).ProcessCommand(false));

            // One re-read must show every value written by the four separate writes.
            CDataLoggerParametersV2Bean relu = _litParametres();
            Assert.Equal("Puits " + iPeriode, relu.identification.StrName);
            Assert.Equal(iPeriode, relu.measure.channelNiv.ILog_Interval);
            Assert.Equal(7200, relu.measure.channelCond.ITransmission_Interval);
            Assert.Equal("chaud", relu.measure.channelTempWater.alarm[1].StrText_Alarm);
            Assert.Equal(1550, relu.measure.channelTempWater.alarm[1].IThreshold);
            Assert.Equal("apn.test", relu.modem.StrAPN);
            Assert.True(relu.modem.wakeup.BEnable);
            Assert.Equal(86400 + 8 * 3600, relu.modem.wakeup.IStart);
            Assert.Equal((int)Util_LH.EProtocol_Transmission.ftp, relu.transmission.IProtocol);
            Assert.Equal(3, relu.transmission.IMaximum_Depth);
            Assert.Equal("127.0.0.1", relu.ftp.servers[1].StrHostName_FTP);
            // une section non écrite garde sa valeur
            Assert.Equal(lu.mqtt.IPort_MQTT, relu.mqtt.IPort_MQTT);
        }

        /// <summary>
        /// Stops the scheduler and applies an offset, then checks that the current level moves by
        /// about the offset.
        /// </summary>
        [Fact]
        public void Marche_arret_et_offset_en_ecriture_simple_V2()
        {
            // Built without a logger: a single start_stop write with "0" becomes one control
            // element inside the versioned LH root.
            Assert.Equal("<LH version=\"2\"><control scheduler=\"0\"/></LH>", new EcritureSimpleTest(Command_ParameterV2_Write_Single.EWriteCommand.start_stop, "0").Commande());

            Command_MeasureV2_Current_Read lecture = new Command_MeasureV2_Current_Read(_parent, _lh);
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, lecture.ProcessCommand(false));
            CDataLoggerMeasuresBean mesures = lecture.GetDataLoggerBean();
            Assert.NotNull(mesures.GetVoie(Util_LH.EVoie_Discriminant.conductivite));
            // The level before any change. dRabattement is read but not checked.
            mesures.Get_Mesure_Courante(out double? dNiveau1, out double? dRabattement);
            // The finally block restores the scheduler to "1" and the offset to "0" even when an
            // assertion fails, so later tests find the logger running with no offset. Its results
            // are not checked.
            try
            {
                Command_ParameterV2_Write_Single arret = new Command_ParameterV2_Write_Single(_parent, _lh, Command_ParameterV2_Write_Single.EWriteCommand.start_stop, "0");
                Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, arret.ProcessCommand(false));
                // The bean returned by the single write shows the scheduler at 0.
                Assert.Equal(0, arret.GetDataLoggerBean().control.IScheduler);

                // un offset de +1000 mm relève le niveau d'un mètre (tirant d'air, mise à l'échelle)
                Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok,
                    new Command_ParameterV2_Write_Single(_parent, _lh, Command_ParameterV2_Write_Single.EWriteCommand.offset, "1000").ProcessCommand(false));
                Assert.Equal(1000, _litParametres().measure.IOffset_Measure);
                // The same read command is processed again to get the level after the offset
                // write.
                Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, lecture.ProcessCommand(false));
                lecture.GetDataLoggerBean().Get_Mesure_Courante(out double? dNiveau2, out dRabattement);
                // The offset of 1000 must raise the level by between 0.98 and 1.02, which allows
                // for measurement noise.
                Assert.InRange(dNiveau2.Value - dNiveau1.Value, 0.98, 1.02);
            }
            finally
            {
                new Command_ParameterV2_Write_Single(_parent, _lh, Command_ParameterV2_Write_Single.EWriteCommand.start_stop, "1").ProcessCommand(false);
                new Command_ParameterV2_Write_Single(_parent, _lh, Command_ParameterV2_Write_Single.EWriteCommand.offset, "0").ProcessCommand(false);
            }
        }

        [Fact]
        public void Historique_V2_avec_conductivite_et_journal()
        {
            // The file application is also a singleton. It is registered on the same client, and
            // the finally block always stops it.
            CAppliFFS ffs = CAppliFFS.Instance;
            ffs.MulticanalClient = _client;
            _client.AddAppli(ffs);
            Assert.True(ffs.Run(1000));
            try
            {
                Assert.True(ffs.RefreshDir(1));
                foreach (Util_LH.EType_Data eType in new[] { Util_LH.EType_Data.Mesures, Util_LH.EType_Data.Journal_Transmissions })
                {
                    // The history file is chosen by name: "measure" for the measures, "log" for
                    // the transmission log.
                    CAppliFFS.CFile fichier = ffs.ListFile.Find(f => f.Filename.Contains(eType == Util_LH.EType_Data.Mesures ? "measure" : "log"));
                    Assert.True(ffs.OpenFile(1, fichier.Filename));
                    Assert.True(ffs.Rewind());
                    // The buffer holds the whole file plus 128 bytes; with 2 sectors that is 2 ×
                    // 4096 + 128 = 8320 bytes. Only the first 1024 bytes are read into it.
                    byte[] donnees = new byte[fichier.NbSector * 4096 + 128];
                    int iLu = 0;
                    CAppliFFS.typeFFS_data type = fichier.RecType;
                    CMeasureHisto mesure = null;
                    CEvent evt = null;
                    DateTime dt = default(DateTime);
                    Assert.True(ffs.Read(donnees, 0, 1024, out int n) && n > 0);
                    // Decodes the first record, starting at offset 0. The ref arguments carry the
                    // decoder's position, record type and last date, and the record comes back in
                    // mesure or evt depending on eType.
                    Assert.Equal(ConvertRecBin_DataLogger.EReadStatus.eReadOk,
                        ConvertRecBin_DataLogger.MC_Datas_To_HistoryItem(donnees, eType, ref iLu, ref mesure, ref evt, ref dt, ref type));
                    if (eType == Util_LH.EType_Data.Mesures)
                    {
                        // For measures, the record version and the conductivity and water
                        // temperature ranges are checked. For the log, only the event version is
                        // checked.
                        Assert.Equal(2, mesure.Version);
                        Assert.InRange(mesure.Conductivite.Value, 300.0, 600.0);
                        Assert.InRange(mesure.WaterTemp.Value, 10.0, 13.0);
                    }
                    else
                        Assert.Equal(2, evt.IVersion);
                    Assert.True(ffs.Close());
                }
            }
            finally
            {
                ffs.Stop(1000);
            }
        }

        /// <summary>
        /// Only the modem section is set, so the XML must contain that section and none of the
        /// sections left null.
        /// </summary>
        [Fact]
        public void Bean_V2_ecrit_sans_ses_sections_vides_et_relu()
        {
            CDataLoggerParametersV2Bean bean = new CDataLoggerParametersV2Bean() { IVersion = 2, modem = new CModem(true) { StrAPN = "internet" } };
            bean.modem.wakeup.IStart = 29700;
            EcritureTest ecriture = new EcritureTest(bean);
            string sXml = ecriture.Commande();
            Assert.Contains("<modem", sXml);
            Assert.DoesNotContain("<measure", sXml);
            Assert.DoesNotContain("<transmission", sXml);

            // Decoding the same XML gives a new bean: measure stays null because that section was
            // absent, and the modem values come back unchanged.
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, ecriture.Decode(sXml));
            CDataLoggerParametersV2Bean relu = ecriture.GetDataLoggerBean();
            Assert.NotSame(bean, relu);
            Assert.Equal(2u, relu.IVersion);
            Assert.Equal("internet", relu.modem.StrAPN);
            Assert.Equal(29700, relu.modem.wakeup.IStart);
            Assert.Null(relu.measure);
        }
    }
}
