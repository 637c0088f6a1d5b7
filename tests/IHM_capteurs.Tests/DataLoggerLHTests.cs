/*
 * Drives the LH data logger application through its command classes against the ServeurMulticanal
 * fixture's server. The constructor points the application folder at the test output so the XML
 * schemas are found, installs an empty translation catalogue, opens the USB link for product 12320
 * and starts the CAppliDataLogger singleton. Each Command_* object takes the parent control and
 * the application, runs through ProcessCommand(false) and then exposes its decoded bean or
 * returned text. Small subclasses call the protected reply checks directly on fixed strings. Tests
 * that change the logger restore it in finally blocks, since later tests in the collection talk to
 * the same logger. A second class decodes binary records built in memory and checks the CSV
 * export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using IHM_capteurs.Appli;
using IHM_capteurs.DataLogger;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.DataLogger.Bean.Events;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.DataLogger.Bean.Parameters;
using IHM_capteurs.DataLogger.Command;
using IHM_capteurs.Utils;
using MulticanalClient;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Enregistreur LH (produit 12320, appli DATALOGGER) : commandes de l'onglet "lh(c)" contre le
    /// remplaçant de l'enregistreur, connecté comme FormPrinc._connexionUSB_Multicanal le fait.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class DataLoggerLHTests : IDisposable
    {
        /// <summary>
        /// Created per test instance; Dispose closes its channel and disconnects it.
        /// </summary>
        private readonly CMulticanalClientCsharp _client;
        /// <summary>
        /// A bare UserControl serves as the parent argument that every command constructor takes.
        /// </summary>
        private readonly UserControl _parent = new UserControl();
        /// <summary>
        /// Singleton shared by all tests of the collection; each constructor rebinds it to the new
        /// client.
        /// </summary>
        private readonly CAppliDataLogger _lh = CAppliDataLogger.Instance;

        public DataLoggerLHTests(ServeurMulticanalFixture serveur)
        {
            // Les schémas param/LH/*.xsd sont copiés dans le dossier des tests (pas dans la copie "shadow").
            Util_Files.ProgramApplicationFolder = Path.GetDirectoryName(new Uri(typeof(DataLoggerLHTests).Assembly.CodeBase).LocalPath) + "/";
            // Installed before the first command so that texts going through the Localizer find a
            // catalogue.
            CatalogueVide.Installe();
            _client = new CMulticanalClientCsharp();
            _lh.MulticanalClient = _client;
            _client.AddAppli(_lh);
            Assert.True(_client.ConnectToServer("/inexistant/MulticanalServerSysTray.exe", IPAddress.Loopback, serveur.Port));
            // Same lookup as the base radio tests, with product id 12320.
            UsbLink lien = _client.GetListUsbLink().Find(u => u.VendorId == 9441 && u.ProductId == 12320);
            Assert.True(_client.OpenMulticanal(lien));
            // lancée sur ce serveur
            Assert.True(_lh.Run(1000));
        }

        public void Dispose()
        {
            _client.CloseMulticanal();
            _client.DisconnectFromServer();
        }

        /// <summary>
        /// Reads the whole parameter set and fails the test unless the command returns Cmd_Ok; used
        /// both for starting values and for checking writes.
        /// </summary>
        private CDataLoggerParametersBean _litParametres()
        {
            Command_Parameter_Read lecture = new Command_Parameter_Read(_parent, _lh);
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, lecture.ProcessCommand(false));
            return lecture.GetDataLoggerBean();
        }

        // Appel direct des règles de réponse des commandes (sans envoi, sans message d'erreur).
        private class InfoTest : Command_Info
        {
            public InfoTest() : base(null, null) { }
            /// <summary>
            /// Exposes the protected CheckReturn so a reply string is checked and decoded into the
            /// command's fields without a logger.
            /// </summary>
            public CommandDataLogger.ECommandError Verifie(string sRet) { return CheckReturn(sRet); }
        }

        private class DateTest : Command_Date_Read
        {
            /// <summary>
            /// Same pattern for the date reply.
            /// </summary>
            public DateTest() : base(null, null) { }
            public CommandDataLogger.ECommandError Verifie(string sRet) { return CheckReturn(sRet); }
        }

        private class ParametresTest : Command_Parameter_Read
        {
            public ParametresTest() : base(null, null) { }
            /// <summary>
            /// Runs the XML parsing and schema check on a literal document; the last test shows the
            /// bean changes only on success.
            /// </summary>
            public CommandDataLogger.ECommandError Decode(string sXml) { return Xml_BufferToBean(sXml); }
        }

        [Fact]
        public void Info_donne_modele_versions_et_capteur()
        {
            // The logger's reply must decode to model LHC, which Util_LH classes as a
            // communicating logger.
            Command_Info info = new Command_Info(_parent, _lh);
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, info.ProcessCommand(false));
            Assert.Equal("LHC", info.GetLH_Model());
            Assert.True(Util_LH.IsLH_Communiquant(info.GetLH_Model()));
            Assert.StartsWith("1.", info.GetLH_Soft_version());
            Assert.Equal("SFP-P10", info.GetSfp_model());
            Assert.NotEqual("", info.GetSfp_serial());
        }

        [Fact]
        public void Info_refuse_une_reponse_qui_repete_la_commande()
        {
            InfoTest info = new InfoTest();
            // One key=value line per field, ending with commande_ok.
            string sReponse = "model=LHC\nsoft_version=1.4.2\nhard_version=B\nserial_number=S1\nfab_date=2023\nname=N\nhydro_code=H\nclient_code=C\n"
                + "modem_manufacturer=Q\nmodem_model=M\nmodem_firmware=F\nIMEI=1\nsfp_model=SFP-P10\nsfp_version=1.2\nsfp_serial=X\ncommande_ok\n";
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, info.Verifie(sReponse));
            Assert.Equal("S1", info.GetLH_Serial_number());
            // The same text preceded by an echoed "info" line is refused with Cmd_Error_LH, and
            // the fields from the previous reply are cleared: the serial goes from S1 back to
            // empty.
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Error_LH, info.Verifie("info\n" + sReponse));
            Assert.Equal("", info.GetLH_Serial_number());
        }

        [Fact]
        public void Date_lue_et_mise_a_l_heure()
        {
            // Local kind, because the read side returns local time for the comparison.
            DateTime dtVoulue = new DateTime(2031, 6, 15, 8, 30, 0, DateTimeKind.Local);
            try
            {
                Command_Date_Write ecriture = new Command_Date_Write(_parent, _lh, dtVoulue);
                Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, ecriture.ProcessCommand(false));
                Command_Date_Read lecture = new Command_Date_Read(_parent, _lh);
                Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, lecture.ProcessCommand(false));
                // The read time may trail the written one by up to five seconds to cover the time
                // between the two commands; a reading earlier than the written time fails.
                Assert.InRange((lecture.GetLH_DateTime_Local() - dtVoulue).TotalSeconds, 0, 5);
            }
            finally
            {
                // Puts the clock back to the current time even when an assertion failed.
                new Command_Date_Write(_parent, _lh, DateTime.Now).ProcessCommand(false);
            }
        }

        [Fact]
        public void Date_reponse_en_UTC_et_fin_commande_ok_obligatoire()
        {
            DateTest date = new DateTest();
            // The date field is yyyyMMdd_HHmmss in UTC, and GetLH_DateTime_Local returns it
            // converted to local time.
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, date.Verifie("date=20240131_235900\ncommande_ok\n"));
            Assert.Equal(new DateTime(2024, 1, 31, 23, 59, 0, DateTimeKind.Utc).ToLocalTime(), date.GetLH_DateTime_Local());
            // Without the final commande_ok the reply is a logger error, while commande_ok without
            // a date is a bad response.
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Error_LH, date.Verifie("date=20240131_235900\n"));
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Bad_Response, date.Verifie("commande_ok\n"));
        }

        [Fact]
        public void Parametres_ecrits_puis_relus_modifies()
        {
            CDataLoggerParametersBean lu = _litParametres();
            // Takes whichever of 600 and 1200 differs from the current period, so the reread
            // proves the write: reading 600 writes 1200, any other value writes 600.
            int iPeriode = lu.measure.IPeriod_Measure == 600 ? 1200 : 600;
            // Only identification, measure and alarms are set; the offset is copied from the read
            // so that it stays unchanged.
            CDataLoggerParametersBean ecrit = new CDataLoggerParametersBean()
            {
                IVersion = lu.IVersion,
                identification = new CIdentification_Parametrage() { StrName = "Puits " + iPeriode, StrCodeHydro = "H123", StrCodeClient = "" },
                measure = new CMeasure_Parameters() { IPeriod_Measure = iPeriode, IWater_Density = 1000, IOffset_Measure = lu.measure.IOffset_Measure, IVertical_Distance = 15500, IMeasure_Type = 0 },
                alarms = new List<CAlarm_Parameters>() { new CAlarm_Parameters() { IThreshold = 2500, IHysteresis = 100, IActivation = 1, StrPhone_numbers = "", StrText = "haut" },
                                                          new CAlarm_Parameters() { IThreshold = 500, IHysteresis = 50, IActivation = 2, StrPhone_numbers = "", StrText = "bas" } }
            };
            Command_Parameter_Write_Set ecriture = new Command_Parameter_Write_Set(_parent, _lh, ecrit);
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, ecriture.ProcessCommand(false));

            CDataLoggerParametersBean relu = _litParametres();
            Assert.Equal("Puits " + iPeriode, relu.identification.StrName);
            Assert.Equal(iPeriode, relu.measure.IPeriod_Measure);
            Assert.Equal(15500, relu.measure.IVertical_Distance);
            Assert.Equal(2500, relu.alarms[0].IThreshold);
            Assert.Equal("bas", relu.alarms[1].StrText);
            // une section non écrite garde sa valeur
            Assert.Equal(lu.transmission.IPeriod_Transmission, relu.transmission.IPeriod_Transmission);
        }

        [Fact]
        public void Marche_arret_et_offset_par_ecriture_simple()
        {
            try
            {
                // Writing "0" to start_stop turns the scheduler off, and the write command's own
                // bean already shows IScheduler 0 without a separate read.
                Command_Parameter_Write_Single arret = new Command_Parameter_Write_Single(_parent, _lh, Command_Parameter_Write_Single.EWriteCommand.start_stop, "0");
                Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, arret.ProcessCommand(false));
                Assert.Equal(0, arret.GetDataLoggerBean().control.IScheduler);

                Command_Parameter_Write_Single offset = new Command_Parameter_Write_Single(_parent, _lh, Command_Parameter_Write_Single.EWriteCommand.offset, "-250");
                Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, offset.ProcessCommand(false));
                // The offset write is checked through a full parameter read.
                Assert.Equal(-250, _litParametres().measure.IOffset_Measure);
            }
            finally
            {
                // Turns the scheduler back on and resets the offset to zero, whatever happened
                // above.
                new Command_Parameter_Write_Single(_parent, _lh, Command_Parameter_Write_Single.EWriteCommand.start_stop, "1").ProcessCommand(false);
                new Command_Parameter_Write_Single(_parent, _lh, Command_Parameter_Write_Single.EWriteCommand.offset, "0").ProcessCommand(false);
            }
        }

        [Fact]
        public void Mesures_instantanees_et_decalage_de_l_offset()
        {
            // The same command object is run twice; each ProcessCommand replaces the bean that
            // GetDataLoggerBean returns.
            Command_Measure_Current_Read lecture = new Command_Measure_Current_Read(_parent, _lh);
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, lecture.ProcessCommand(false));
            CDataLoggerMeasuresBean mesures = lecture.GetDataLoggerBean();
            Assert.NotNull(mesures.GetVoie(Util_LH.EVoie_Discriminant.pression_atmospherique));
            // Level and drawdown come back as nullable values; only the level is required here.
            mesures.Get_Mesure_Courante(out double? dNiveau1, out double? dRabattement);
            Assert.True(dNiveau1.HasValue);

            // Un offset de +1000 mm relève le niveau d'un mètre (mise à l'échelle, tirant d'air).
            try
            {
                Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok,
                    new Command_Parameter_Write_Single(_parent, _lh, Command_Parameter_Write_Single.EWriteCommand.offset, "1000").ProcessCommand(false));
                Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, lecture.ProcessCommand(false));
                lecture.GetDataLoggerBean().Get_Mesure_Courante(out double? dNiveau2, out dRabattement);
                // Both levels come from separate acquisitions, so two centimetres either side of
                // one metre are allowed.
                Assert.InRange(dNiveau2.Value - dNiveau1.Value, 0.98, 1.02);
            }
            finally
            {
                new Command_Parameter_Write_Single(_parent, _lh, Command_Parameter_Write_Single.EWriteCommand.offset, "0").ProcessCommand(false);
            }
        }

        [Fact]
        public void Document_xml_valide_decode_document_invalide_refuse()
        {
            ParametresTest p = new ParametresTest();
            // A document with all the measure attributes passes validation against the schema
            // found through ProgramApplicationFolder.
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, p.Decode("<LH version=\"1\"><measure period=\"900\" water_density=\"1000\" offset_measure=\"0\" vertical_distance=\"12000\" measure_type=\"1\"/></LH>\n"));
            Assert.Equal(1, p.GetDataLoggerBean().measure.IMeasure_Type);
            // The measure element is never closed, so the text is not well-formed XML.
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Error_Xml_Not_Valid, p.Decode("<LH version=\"1\"><measure period=\"900\"></LH>\n"));
            // Bien formé mais hors du schéma (attribut inconnu) : refusé, le bean garde la lecture valide
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Error_Xml_Not_Valid, p.Decode("<LH version=\"1\"><measure period=\"900\" measure_type=\"2\" inconnu=\"1\"/></LH>\n"));
            Assert.Equal(1, p.GetDataLoggerBean().measure.IMeasure_Type);
        }

        [Fact]
        public void Scan_des_operateurs_puis_liste()
        {
            // Starting the search returns Cmd_Ok at once; the result is fetched by a separate
            // command.
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, new Command_Search_Operators(_parent, _lh).ProcessCommand(false));
            Command_Get_Operators get = new Command_Get_Operators(_parent, _lh);
            // Asked too early, the get command fails, and its returned text is the name of an
            // EOperator_Codes value, here erreur_search_in_progress.
            Assert.NotEqual(CommandDataLogger.ECommandError.Cmd_Ok, get.ProcessCommand(false));
            Assert.True(Enum.TryParse(get.GetReturnedString(false), out EOperator_Codes code));
            Assert.Equal(EOperator_Codes.erreur_search_in_progress, code);

            // The second request relies on the scan having finished within this 3500 ms pause.
            Thread.Sleep(3500);
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, get.ProcessCommand(false));
            // One operator per line with semicolon-separated fields; empty lines are dropped.
            string[] operateurs = get.GetReturnedString(true).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Contains("208;01;4G", operateurs);
        }

        [Fact]
        public void Infos_mqtt_automatique_en_json()
        {
            Command_MQTT_Automatic_Infos cmd = new Command_MQTT_Automatic_Infos(_parent, _lh);
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, cmd.ProcessCommand(false));
            // The returned text must be a JSON object, otherwise JavaScriptSerializer throws.
            var infos = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Dictionary<string, object>>(cmd.GetReturnedString(true));
            Assert.True(infos.ContainsKey("hostname"));
        }

        [Fact]
        public void Configuration_usine_remet_les_parametres()
        {
            // Only the identification section is written, with a name the factory reset has to
            // replace.
            CDataLoggerParametersBean ecrit = new CDataLoggerParametersBean()
            {
                IVersion = 1,
                identification = new CIdentification_Parametrage() { StrName = "Avant usine", StrCodeHydro = "H9", StrCodeClient = "" }
            };
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, new Command_Parameter_Write_Set(_parent, _lh, ecrit).ProcessCommand(false));
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, new Command_Factory(_parent, _lh).ProcessCommand(false));
            // The name read after the reset differs from the one written, so the reset rewrote the
            // parameters.
            Assert.NotEqual("Avant usine", _litParametres().identification.StrName);
        }

        // Lecture d'un fichier de l'enregistreur comme ReadLH_History_Worker_DoWork : FFS puis ConvertRecBin_DataLogger.
        private List<DateTime> _litHistorique(Util_LH.EType_Data eType)
        {
            // Reads one LH file from FFS volume 1 and returns the date of every decoded record in
            // file order; the FFS singleton is bound to this test's client and stopped in finally.
            CAppliFFS ffs = CAppliFFS.Instance;
            ffs.MulticanalClient = _client;
            _client.AddAppli(ffs);
            Assert.True(ffs.Run(1000));
            List<DateTime> dates = new List<DateTime>();
            try
            {
                Assert.True(ffs.RefreshDir(1));
                // The file is chosen by name: "measure" for measures, "log" for the transmission
                // journal.
                CAppliFFS.CFile fichier = ffs.ListFile.Find(f => f.Filename.Contains(eType == Util_LH.EType_Data.Mesures ? "measure" : "log"));
                Assert.True(ffs.OpenFile(1, fichier.Filename));
                Assert.True(ffs.Rewind());
                // Room for NbSector sectors of 4096 bytes plus 128 spare, e.g. 3 sectors give 3 *
                // 4096 + 128 = 12416 bytes.
                byte[] donnees = new byte[fichier.NbSector * 4096 + 128];
                int iRecu = 0, iLu = 0;
                // Seeded with the file's record type; the decoder may update it through ref from
                // record to record.
                CAppliFFS.typeFFS_data type = fichier.RecType;
                CMeasureHisto mesure = null;
                CEvent evt = null;
                DateTime dt = default(DateTime);
                // Reads 1024-byte chunks appended at iRecu until a read fails or returns nothing.
                while (ffs.Read(donnees, iRecu, 1024, out int n) && n > 0)
                {
                    iRecu += n;
                    // Decodes every record now in the buffer: each call moves iLu past the record
                    // it read and must return eReadOk, with mesure, evt, dt and type carried over
                    // between calls.
                    while (iLu < iRecu)
                    {
                        Assert.Equal(ConvertRecBin_DataLogger.EReadStatus.eReadOk,
                            ConvertRecBin_DataLogger.MC_Datas_To_HistoryItem(donnees, eType, ref iLu, ref mesure, ref evt, ref dt, ref type));
                        // dt holds the date of the record just decoded.
                        dates.Add(dt);
                    }
                }
                Assert.True(ffs.Close());
            }
            finally
            {
                ffs.Stop(1000);
            }
            return dates;
        }

        [Fact]
        public void Historique_et_journal_lus_du_plus_recent_puis_effaces()
        {
            List<DateTime> mesures = _litHistorique(Util_LH.EType_Data.Mesures);
            // More than 100 measures, each strictly older than the one before, so the file is read
            // most recent first.
            Assert.True(mesures.Count > 100);
            for (int i = 1; i < mesures.Count; i++)
                Assert.True(mesures[i] < mesures[i - 1]);
            Assert.NotEmpty(_litHistorique(Util_LH.EType_Data.Journal_Transmissions));

            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, new Command_Clean(_parent, _lh, Util_LH.EType_Data.Mesures).ProcessCommand(false));
            Assert.Empty(_litHistorique(Util_LH.EType_Data.Mesures));
            // forcer une acquisition ajoute une mesure
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, new Command_Start(_parent, _lh, Util_LH.EType_Data.Mesures).ProcessCommand(false));
            // Exactly one record after the forced acquisition.
            Assert.Single(_litHistorique(Util_LH.EType_Data.Mesures));

            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, new Command_Start(_parent, _lh, Util_LH.EType_Data.Journal_Transmissions).ProcessCommand(false));
            // Cleaning right after a started transmission still leaves the journal empty when read
            // back.
            Assert.Equal(CommandDataLogger.ECommandError.Cmd_Ok, new Command_Clean(_parent, _lh, Util_LH.EType_Data.Journal_Transmissions).ProcessCommand(false));
            Assert.Empty(_litHistorique(Util_LH.EType_Data.Journal_Transmissions));
        }
    }

    /// <summary>
    /// Textes de l'IHM sans fichier de langue : catalogue NGettext vide (chaque texte reste en français),
    /// là où FormPrinc charge celui de la langue choisie.
    /// </summary>
    internal static class CatalogueVide
    {
        internal static void Installe()
        {
            // Reaches the Localizer's private static s_catalog by reflection; GetField returns
            // null if the field is renamed, and the next line then throws.
            System.Reflection.FieldInfo champ = typeof(IHM_capteurs.i18n.Localizer).GetField("s_catalog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // Only fills an empty field, so a catalogue installed earlier is kept.
            if (champ.GetValue(null) == null)
                champ.SetValue(null, new NGettext.Catalog());
        }
    }

    /// <summary>
    /// Décodage des enregistrements binaires des fichiers LH et export CSV de l'historique.
    /// </summary>
    public class ConvertRecBinLHTests
    {
        public ConvertRecBinLHTests()
        {
            // Decoding and CSV texts go through the Localizer, so the catalogue is installed
            // before each test.
            CatalogueVide.Installe();
        }

        // Enregistrement précédé de sa longueur (uint16 little-endian), comme les rend read_rec_brut.
        private static byte[] _enregistrement(params object[] champs)
        {
            // BinaryWriter writes each field little-endian at its own size: 1 byte for byte, 2 for
            // short and ushort, 4 for int and uint. Any other type is skipped, so literals are
            // cast to choose their width.
            MemoryStream corps = new MemoryStream();
            BinaryWriter w = new BinaryWriter(corps);
            foreach (object c in champs)
            {
                switch (c)
                {
                    case byte b: w.Write(b); break;
                    case short s: w.Write(s); break;
                    case ushort us: w.Write(us); break;
                    case int i: w.Write(i); break;
                    case uint ui: w.Write(ui); break;
                }
            }
            byte[] rec = corps.ToArray();
            byte[] tout = new byte[rec.Length + 2];
            // Length prefix, low byte first: a 26-byte body gives 26 then 0.
            tout[0] = (byte)rec.Length;
            tout[1] = (byte)(rec.Length >> 8);
            Array.Copy(rec, 0, tout, 2, rec.Length);
            return tout;
        }

        private static readonly uint DATE = 1700000000u; // 14/11/2023 22:13:20 UTC

        [Fact]
        public void Mesure_V1_decodee_avec_valeurs_absentes()
        {
            // Body of 1+4+4+4+2+2+4+4+1 = 26 bytes, so with its prefix the buffer holds 28.
            byte[] buf = _enregistrement((byte)31, DATE, 7u, 101325u, (short)215, short.MaxValue, 150000, 2345, (byte)36);
            int offset = 0;
            CMeasureHisto mesure = null;
            CEvent evt = null;
            DateTime dt = default(DateTime);
            // typeFFS_subType on entry; the decoder sets typeFFS_LH_measure from the record.
            CAppliFFS.typeFFS_data type = CAppliFFS.typeFFS_data.typeFFS_subType;
            Assert.Equal(ConvertRecBin_DataLogger.EReadStatus.eReadOk,
                ConvertRecBin_DataLogger.MC_Datas_To_HistoryItem(buf, Util_LH.EType_Data.Mesures, ref offset, ref mesure, ref evt, ref dt, ref type));
            // One call consumes the whole record, prefix included.
            Assert.Equal(buf.Length, offset);
            Assert.Equal(CAppliFFS.typeFFS_data.typeFFS_LH_measure, type);
            Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc), dt);
            // Traced scaling: 101325 / 100 = 1013.25, 215 / 10 = 21.5, 150000 / 100 = 1500.0, 2345
            // / 1000 = 2.345 and 36 / 10 = 3.6.
            Assert.Equal(1013.25, mesure.AirPressure);
            Assert.Equal(21.5, mesure.AirTemp);
            // short.MaxValue in the water temperature field yields null.
            Assert.Null(mesure.WaterTemp);
            Assert.Equal(1500.0, mesure.WaterPressure);
            Assert.Equal(2.345, mesure.Measure);
            Assert.Equal(3.6, mesure.Voltage);
            // With the offset at the end of the buffer, the decoder returns eReadEnd.
            Assert.Equal(ConvertRecBin_DataLogger.EReadStatus.eReadEnd,
                ConvertRecBin_DataLogger.MC_Datas_To_HistoryItem(buf, Util_LH.EType_Data.Mesures, ref offset, ref mesure, ref evt, ref dt, ref type));
        }

        [Fact]
        public void Journal_V1_decode_et_enregistrement_vide_ou_tronque()
        {
            byte[] buf = _enregistrement((byte)32, DATE, (1u << 24) | 12u, (ushort)40, (byte)20, (byte)1, (byte)20, (byte)1, (byte)3, (byte)37,
                (byte)'2', (byte)'0', (byte)'8', (byte)'1', (byte)'0', (byte)0, (ushort)0x1234, 0xABCDu, (byte)2, (short)-85);
            int offset = 0;
            CMeasureHisto mesure = null;
            CEvent evt = null;
            DateTime dt = default(DateTime);
            CAppliFFS.typeFFS_data type = CAppliFFS.typeFFS_data.typeFFS_subType;
            Assert.Equal(ConvertRecBin_DataLogger.EReadStatus.eReadOk,
                ConvertRecBin_DataLogger.MC_Datas_To_HistoryItem(buf, Util_LH.EType_Data.Journal_Transmissions, ref offset, ref mesure, ref evt, ref dt, ref type));
            // The uint (1 << 24) | 12 comes back as IVersion 1 from its top byte and Id 12 from
            // the bits below.
            Assert.Equal(12u, evt.Id);
            Assert.Equal(1, evt.IVersion);
            Assert.Equal(40u, evt.IConnection_time);
            Assert.Equal(20, evt.IError);
            Assert.Equal(3u, evt.IAlarmes);
            // The battery byte 37 becomes the decimal 3.7, and the signed short -85 comes back as
            // RxDbm.
            Assert.Equal(3.7m, evt.Tension_batterie);
            Assert.Equal("4G", evt.RESEAU);
            Assert.Equal(-85, evt.RxDbm);

            // longueur nulle : enregistrement vide ; longueur au-delà des données : tronqué
            byte[] vide = new byte[] { 0, 0, 5, 0, 31 };
            // The first prefix is 0, 0: an empty record that only moves the offset past the two
            // length bytes.
            offset = 0;
            type = CAppliFFS.typeFFS_data.typeFFS_subType;
            Assert.Equal(ConvertRecBin_DataLogger.EReadStatus.eReadOkEmpty,
                ConvertRecBin_DataLogger.MC_Datas_To_HistoryItem(vide, Util_LH.EType_Data.Mesures, ref offset, ref mesure, ref evt, ref dt, ref type));
            Assert.Equal(2, offset);
            // The second prefix announces 5 bytes but only one follows, so the decoder reports an
            // empty record and jumps to the end of the buffer.
            Assert.Equal(ConvertRecBin_DataLogger.EReadStatus.eReadOkEmpty,
                ConvertRecBin_DataLogger.MC_Datas_To_HistoryItem(vide, Util_LH.EType_Data.Mesures, ref offset, ref mesure, ref evt, ref dt, ref type));
            Assert.Equal(vide.Length, offset);
        }

        [Fact]
        public void Csv_des_mesures_entete_et_lignes()
        {
            // Version 1 history whose measure column is the drawdown (Rabattement).
            CDataLoggerMeasuresHisto histo = new CDataLoggerMeasuresHisto(1, Util_LH.EMeasure_Type.Rabattement);
            DateTime dtUtc = new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc);
            // Raw fields as text, the first left empty; the CSV applies the same scaling as the
            // binary decoding, e.g. "101325" gives 1013.25 and "2345" gives 2.345.
            histo.AddItem(new CMeasureHisto(dtUtc, new[] { "", "7", "101325", "215", "120", "150000", "2345", "36" }));
            IDataLoggerHistoryBean bean = histo;
            string sEntete = bean.GetCsvHeader("Puits", dtUtc.ToLocalTime(), dtUtc.ToLocalTime());
            string[] lignesEntete = sEntete.Split(new[] { "\r\n" }, StringSplitOptions.None);
            // Exactly two header lines with no trailing CRLF; a trailing one would add an empty
            // third element.
            Assert.Equal(2, lignesEntete.Length);
            string[] colonnes = lignesEntete[1].Split(';');
            Assert.Equal("Date", colonnes[0]);
            Assert.Equal(7, colonnes.Length);
            // The last column is named after the name passed to GetCsvHeader.
            Assert.StartsWith("Puits ", colonnes[6]);

            IDataLoggerDataBean ligne = ((IDataLoggerHistoryBase)histo).GetListDatas<CMeasureHisto>()[0];
            // Uses the bean's own separator, and the split on ';' expects it to be a semicolon.
            string[] valeurs = ligne.GetCsvLine(Util_LH.EMeasure_Type.Rabattement, bean.GetCsvSeparator()).Split(';');
            Assert.Equal(Util_mesures.DateTime_To_string_DD_MM_YYYY_hh_mm_ss(dtUtc.ToLocalTime()), valeurs[0]);
            // The expected text is built with the same formatting helper as the export, so the
            // comparison follows the current culture.
            Assert.Equal(Util_strings.doubleToStringPrec(1013.25, 2), valeurs[1]);
            // autant de colonnes que l'entête, la mesure (rabattement) en dernier
            Assert.Equal(colonnes.Length, valeurs.Length);
            Assert.Equal(Util_strings.doubleToStringPrec(2.345, 3), valeurs[6]);
        }
    }
}
