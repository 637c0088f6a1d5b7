/*
 * Exercises the radio-base tab end to end: each test clicks real controls, reads private controls
 * by field name through Programme.Lit, and checks the result both in the grids and in the base's
 * own answers to FormPrinc.sendCommand. The constructor rewrites the base to a known state and
 * reads it back before every test, and Dispose disposes the Programme. File dialogs and messages
 * go through FenetresModales: tests set its Fichier before a click that opens a file dialog and
 * search its Messages afterwards. Background work is awaited with FenetresModales.Attend, which
 * takes a condition and a limit in milliseconds and whose result each test asserts.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using IHM_capteurs.Utils;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Produit "Valrifen" depuis le départ du programme (Programme : FormPrinc, produit, Connexion) :
    /// l'onglet TabBaseRadioControl contre la base radio du remplaçant (12295 : COLLECTEUR, FFS).
    /// Chaque test remet d'abord la base dans une configuration connue (le serveur garde son état).
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class BaseRadioOngletTests : IClassFixture<ServeurPortFormPrinc>, IDisposable
    {
        /// <summary>
        /// Radio addresses of three sensors; C01 is put in slot 0 by the constructor, and the
        /// detection test expects the base to hear all three, with C02 listed second.
        /// </summary>
        private const string C01 = "0013A2415C01", C02 = "0013A2415C02", C03 = "0013A2415C03";

        private readonly Programme _programme;
        private readonly FormPrinc _form;
        private readonly FenetresModales _fenetres;
        /// <summary>
        /// The tab inside the running form; Champ reads its private controls by field name.
        /// </summary>
        private readonly TabBaseRadioControl _onglet;

        public BaseRadioOngletTests()
        {
            _programme = new Programme("Valrifen");
            _form = _programme.Form;
            _fenetres = _programme.Fenetres;
            _onglet = _programme.Onglet<TabBaseRadioControl>();

            // un capteur (C01, Radius amont) et un module 4-20 mA sur son niveau, puis relecture
            Base("config_JbusBase 10", "config_JbusSlaveSpeed 3", "reset_all_connections",
                 "config_address 0 " + C01, "config_name 0 Radius~amont", "config_jbusS 0 11", "config_timeout 0 3600",
                 "reset_all_modules", "config_jbusM 0 20 28", "config_mesure 0 0 1", "config_420 0 0 3000");
            // After this read-back the grids show the state set just above, which later tests rely
            // on: timeout 3600 s appears as 60 minutes, 4-20 mA bounds 0 and 3000 as 0 and 3,
            // output register 28 as 1, sensor index 0 as 1, measure type 1 as "niveau", and the
            // "~" in a base name as a space.
            Clic("btnLireBase");
        }

        public void Dispose()
        {
            _programme.Dispose();
        }

        /// <summary>
        /// Reads a named member of any object through Programme.Lit; used for the form's controls
        /// as well as the tab's.
        /// </summary>
        private static T Lit<T>(object o, string nom)
        {
            return Programme.Lit<T>(o, nom);
        }

        private T Champ<T>(string nom)
        {
            return Lit<T>(_onglet, nom);
        }

        // Commandes passées à la base par FormPrinc.sendCommand, chacune acceptée.
        private void Base(params string[] commandes)
        {
            // Every answer must end with commande_ok; the first rejected command fails the test
            // and the remaining ones are never sent.
            foreach (string commande in commandes)
                Assert.EndsWith("commande_ok\n", _form.sendCommand(commande));
        }

        private void Clic(string bouton)
        {
            Programme.Clic(_onglet, bouton);
            // Runs the message loop once so that work the click queued on the UI thread is handled
            // before the checks that follow.
            Application.DoEvents();
        }

        private string[] Ligne(string grille, int i)
        {
            // A null cell value becomes null rather than "", so an expected "" only matches a cell
            // that really holds an empty string.
            return Champ<DataGridView>(grille).Rows[i].Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? null : c.Value.ToString()).ToArray();
        }

        // Heure de la base, en secondes depuis 1970.
        private long HeureBase()
        {
            // Parses what Util.getReponseCourte extracts with ":" from the first line of the
            // get_time answer.
            return long.Parse(Util.getReponseCourte(_form.sendCommand("get_time").Split('\n'), 0, ":"));
        }

        private static double Nombre(string s)
        {
            // Parsed in the current culture, the same one the expected values built with
            // ToString() in these tests use, so a decimal comma and a decimal point both work.
            return double.Parse(s, CultureInfo.CurrentCulture);
        }

        [Fact]
        public void Connexion_lit_identite_heure_antenne_puis_deconnexion()
        {
            // Identity, serial number and antenna address come from the connection made when the
            // Programme started; the clock box only has to be filled.
            Assert.Equal("3007", Champ<Label>("labelPID").Text);
            Assert.Equal("COL00001", Champ<Label>("labelNoSerie").Text);
            Assert.Equal("0013A2COL001", Champ<Label>("labelAdAntenne").Text.Trim());
            Assert.NotEqual("", Champ<TextBox>("txtBoxHeure").Text);

            // The form is connected, so this click disconnects; Attend waits up to 5 s for
            // IsConnect to turn false, after which the antenna label and the write button must be
            // reset.
            Lit<Button>(_form, "btnConnexion").PerformClick();
            Assert.True(FenetresModales.Attend(() => !_form.IsConnect, 5000));
            Assert.Equal("aucune antenne", Champ<Label>("labelAdAntenne").Text);
            Assert.False(Champ<Button>("btnEcrireBase").Enabled);
        }

        [Fact]
        public void Deconnexion_puis_Connexion_garde_la_mesure_des_modules()
        {
            // Module 1: slave 21, output register 29, sensor index 0, measure 3, bounds 500 and
            // 8500, expected as 21, 2, 1, "débit", 0.5 and 8.5.
            Base("config_jbusM 1 21 29", "config_mesure 1 0 3", "config_420 1 500 8500");
            Button connexion = Lit<Button>(_form, "btnConnexion");
            connexion.PerformClick();
            Assert.True(FenetresModales.Attend(() => !_form.IsConnect, 5000));
            connexion.PerformClick();
            // Reconnection is asserted without waiting, so it has to finish inside the click
            // handler; the module row must have survived both clicks.
            Assert.True(_form.IsConnect);
            Assert.Equal(new[] { "21", "2", "1", "débit", 0.5.ToString(), 8.5.ToString() }, Ligne("dataGridViewModules", 1));

            Clic("btnEcrireBase");
            // Writing the grid back must restore the raw values: output 2 becomes register 29,
            // sensor 1 becomes index 0, and "débit" becomes measure 3.
            Assert.Contains("module 1 :\nEsclave : 21\nSortie : 29\nCapteur : 0\nMesure : 3\n", _form.sendCommand("get_config"));
        }

        [Fact]
        public void Lecture_de_la_configuration_connexions_et_modules()
        {
            // emplacement 1 libre entre deux capteurs ; module en sortie 2 sur la température du capteur 3
            Base("config_address 2 " + C03, "config_name 2 Aval~pont", "config_jbusS 2 13", "config_timeout 2 1800",
                 "config_jbusM 3 22 29", "config_mesure 3 2 5", "config_420 3 -5000 40000");
            // Slot 1 stays empty, so the sensor grid has two rows numbered by slot plus one (1 and
            // 3); timeout 1800 s shows as 30 minutes and bounds -5000 and 40000 as -5 and 40.
            Clic("btnLireBase");

            Assert.Equal(2, Champ<DataGridView>("dataGridViewCapteurs").Rows.Count);
            Assert.Equal(new[] { "1", C01, "Radius amont", "11", "60" }, Ligne("dataGridViewCapteurs", 0));
            Assert.Equal(new[] { "3", C03, "Aval pont", "13", "30" }, Ligne("dataGridViewCapteurs", 1));
            Assert.Equal(new[] { "20", "1", "1", "niveau", 0.0.ToString(), 3.0.ToString() }, Ligne("dataGridViewModules", 0));
            Assert.Equal(new[] { "22", "2", "3", "température", (-5.0).ToString(), 40.0.ToString() }, Ligne("dataGridViewModules", 1));
            // config_JbusBase 10 and config_JbusSlaveSpeed 3 from the constructor land in the
            // slave number and in the speed index.
            Assert.Equal(10, Champ<NumericUpDown>("numUpDownNoEsclave").Value);
            Assert.Equal(3, Champ<ComboBox>("comboVitesse").SelectedIndex);
            // The chart's sensor choice lists configured names in slot order, and each slot's
            // group box is titled with its slot number.
            Assert.Equal(new object[] { "Radius amont", "Aval pont" }, Champ<ComboBox>("cbBoxCapteurs").Items.Cast<object>().ToArray());
            Assert.Equal("Capteur 3 : Aval pont", Champ<GroupBox>("gBoxCpt3").Text);
        }

        [Fact]
        public void Ecriture_de_la_configuration_puis_relecture()
        {
            DataGridView capteurs = Champ<DataGridView>("dataGridViewCapteurs");
            // Row 0 is edited as a user would: a name with a space, slave 15, timeout 30 minutes.
            capteurs.Rows[0].Cells[2].Value = "Amont pont";
            capteurs.Rows[0].Cells[3].Value = "15";
            capteurs.Rows[0].Cells[4].Value = "30";
            Champ<NumericUpDown>("numUpDownNoEsclave").Value = 12;
            Champ<ComboBox>("comboVitesse").SelectedIndex = 5;
            // The new module's bounds use a comma and a point; both read back as 0.5 and 8.5, so
            // either separator is accepted on writing.
            Champ<DataGridView>("dataGridViewModules").Rows.Add("21", "2", "1", "tension", "0,5", "8.5");

            Clic("btnEcrireBase");
            Assert.Contains(_fenetres.Messages, m => m.Contains("Enregistrement"));
            // nom sans espace et timeout en secondes pour la base
            string config = _form.sendCommand("get_config");
            Assert.Contains("Nom : Amont~pont\n", config);
            // 30 minutes from the grid times 60 gives the 1800 seconds expected here.
            Assert.Contains("Timeout : 1800\n", config);

            Clic("btnLireBase");
            // Reading back converts again: "~" to a space and 1800 s to 30 minutes.
            Assert.Equal(new[] { "1", C01, "Amont pont", "15", "30" }, Ligne("dataGridViewCapteurs", 0));
            Assert.Equal(new[] { "21", "2", "1", "tension", 0.5.ToString(), 8.5.ToString() }, Ligne("dataGridViewModules", 1));
            Assert.Equal(12, Champ<NumericUpDown>("numUpDownNoEsclave").Value);
            Assert.Equal(5, Champ<ComboBox>("comboVitesse").SelectedIndex);
        }

        [Fact]
        public void Module_refuse_hors_0_255_non_envoye()
        {
            Champ<DataGridView>("dataGridViewModules").Rows[0].Cells[0].Value = "300";

            Clic("btnEcrireBase");
            Assert.Contains(_fenetres.Messages, m => m.Contains("entre 0 et 255"));
            // The assertion requires that get_config mention no module at all, not even module 0
            // set by the constructor.
            Assert.DoesNotContain("module", _form.sendCommand("get_config"));
        }

        [Fact]
        public void Configuration_usine()
        {
            // A slave number other than 10, so the factory reset's return to 10 is visible on
            // read-back.
            Base("config_JbusBase 42");

            Clic("btnConfigUsine");
            Assert.Contains(_fenetres.Messages, m => m.Contains("configuration usine"));
            // The sensor grid is emptied at once, before any read-back.
            Assert.Empty(Champ<DataGridView>("dataGridViewCapteurs").Rows);

            Clic("btnLireBase");
            Assert.Equal(10, Champ<NumericUpDown>("numUpDownNoEsclave").Value);
            Assert.Equal(3, Champ<ComboBox>("comboVitesse").SelectedIndex);
            Assert.Empty(Champ<DataGridView>("dataGridViewCapteurs").Rows);
            Assert.Equal(1, Champ<DataGridView>("dataGridViewModules").Rows.Count);   // la ligne de saisie
            // plus aucun capteur à choisir : Rafraîchir ne fait rien
            Clic("btnRafraich");
            // With no sensor to chart, no series is drawn.
            Assert.Equal(0, Champ<System.Windows.Forms.DataVisualization.Charting.Chart>("chartHisto").Series.Count);
        }

        [Fact]
        public void Capteurs_detectes_ajout_puis_refus_d_un_quatrieme()
        {
            ListBox detectes = Champ<ListBox>("lstBoxConnexions");
            // Detection arrives later: wait up to 5 s for the three addresses the base hears; each
            // item is the address followed by its type in brackets.
            Assert.True(FenetresModales.Attend(() => detectes.Items.Count == 3, 5000));
            Assert.Equal(C02 + " (Radius)", detectes.Items[1]);

            // Items 1 and 2 are added in one click into the free slots 2 and 3; slot 2 gets slave
            // 12 and timeout 60 minutes.
            detectes.SelectedItems.Add(detectes.Items[1]);
            detectes.SelectedItems.Add(detectes.Items[2]);
            Clic("btnAjoutCapteur");
            Assert.Equal(new[] { "2", C02, "Radius", "12", "60" }, Ligne("dataGridViewCapteurs", 1));
            Assert.Equal(C03, Ligne("dataGridViewCapteurs", 2)[1]);

            detectes.SelectedItems.Clear();
            // Item 0 is selected alone; with all three slots used the click is refused and the
            // grid keeps three rows.
            detectes.SelectedItems.Add(detectes.Items[0]);
            Clic("btnAjoutCapteur");
            Assert.Contains(_fenetres.Messages, m => m.Contains("3 capteurs au maximum"));
            Assert.Equal(3, Champ<DataGridView>("dataGridViewCapteurs").Rows.Count);
        }

        [Fact]
        public void Capteur_detecte_sans_type_ajoute_avec_son_adresse()
        {
            // emplacement 2 d'un type 0 : la liste des détections porte l'adresse seule
            _onglet.updateListDetections(new System.Collections.Generic.List<string> { C02 });
            ListBox detectes = Champ<ListBox>("lstBoxConnexions");
            detectes.SelectedItems.Add(detectes.Items[0]);
            // The click handler is invoked by name through Programme.Appelle with a null sender
            // instead of through Clic.
            Programme.Appelle(_onglet, "btnAjoutCapteur_Click", null, EventArgs.Empty);
            // A detection without type gives a row with an empty type and the same slave and
            // timeout as slot 2 in the previous test.
            Assert.Equal(new[] { "2", C02, "", "12", "60" }, Ligne("dataGridViewCapteurs", 1));

            Clic("btnEcrireBase");
            // The sensor is written to the base by its address even without a type.
            Assert.Contains("Adresse radio : " + C02 + "\n", _form.sendCommand("get_config"));
        }

        [Fact]
        public void Valeurs_instantanees_des_capteurs_configures()
        {
            // C01 seul configuré : une trame reçue en deux paquets est décodée, celle de C02, entendu, ne change rien
            var reception = new VALRIFEN.ThreadRadioBase(_form, _onglet);
            byte[] trame = RadiusOngletTests.Entete(C01, 'D');
            RadiusOngletTests.Ecrit(trame, 25, 9000, 2);   // hauteur 9 m
            string hexa = RadiusOngletTests.Hexa(trame);
            // The hex text is cut after 60 characters, so the frame arrives in two pieces that
            // must be joined before txtBoxHaut1 shows 9.
            Programme.Appelle(reception, "OnStringReceived", IPAddress.None, hexa.Substring(0, 60));
            Programme.Appelle(reception, "OnStringReceived", IPAddress.None, hexa.Substring(60));
            Assert.Equal(9.0, Nombre(Champ<TextBox>("txtBoxHaut1").Text));
            // A frame from C02, heard but not configured, must leave sensor 1's height unchanged.
            Programme.Appelle(reception, "OnStringReceived", IPAddress.None, RadiusOngletTests.Hexa(RadiusOngletTests.Entete(C02, 'D')));
            Assert.Equal(9.0, Nombre(Champ<TextBox>("txtBoxHaut1").Text));
            // Clearing both boxes lets the wait below tell new values from the ones just decoded.
            Champ<TextBox>("txtBoxHaut1").Text = Champ<TextBox>("txtBoxTirant1").Text = "";

            // C01 puis C03 configurés ; la base entend aussi C02, dont les trames sont ignorées
            Base("config_address 1 " + C03);
            Clic("btnLireBase");
            Assert.True(FenetresModales.Attend(() => Champ<TextBox>("txtBoxHaut1").Text != "" && Champ<TextBox>("txtBoxHaut2").Text != "", 10000));
            // niveau + tirant d'air = hauteur de pose du capteur (3 m, 4 m)
            Assert.Equal(3.0, Nombre(Champ<TextBox>("txtBoxHaut1").Text) + Nombre(Champ<TextBox>("txtBoxTirant1").Text), 3);
            Assert.Equal(4.0, Nombre(Champ<TextBox>("txtBoxHaut2").Text) + Nombre(Champ<TextBox>("txtBoxTirant2").Text), 3);
            // Sensor 2 must report a temperature between 12 and 18 and a voltage of about 7 V
            // shown at 50 on its gauge; slot 3 has no sensor, so its height box stays empty.
            Assert.InRange(Nombre(Champ<TextBox>("txtBoxTemp2").Text), 12.0, 18.0);
            Assert.InRange(Nombre(Champ<TextBox>("txtBoxDebit1").Text), 0.1, 3.0);
            Assert.Matches(@"^\( 7[.,]\d V \)$", Champ<Label>("labelTension2").Text);
            Assert.Equal(50, Champ<ProgressBar>("progressBarTens2").Value);
            Assert.Equal("", Champ<TextBox>("txtBoxHaut3").Text);
        }

        [Fact]
        public void Mise_a_l_heure_de_la_base()
        {
            // The base's clock is saved so that finally can put it back, since the server keeps it
            // between tests.
            long avant = HeureBase();
            DateTime heure = new DateTime(2025, 1, 2, 3, 4, 5);
            try
            {
                Assert.True(_onglet.MiseAHeure_Click(heure));
                // The set time is turned into seconds from 1970 with no time-zone conversion and
                // compared with get_time; up to 3 s covers the delay between setting and reading.
                Assert.InRange(HeureBase() - (long)(heure - new DateTime(1970, 1, 1)).TotalSeconds, 0, 3);
            }
            finally
            {
                Base("set_time " + avant);
            }
        }

        [Fact]
        public void Historique_graphe_export_csv_puis_effacement()
        {
            // l'horloge de la base avance de 3 h : au moins 12 enregistrements depuis le dernier effacement
            Base("set_time " + (HeureBase() + 3 * 3600));
            // A unique temporary CSV path, deleted in finally.
            string csv = Path.Combine(Path.GetTempPath(), "valrifen_" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                DataGridView histo = Champ<DataGridView>("dataGridViewHisto");
                // sur un jour : sans le premier enregistrement (il y a deux jours), avec la liste des voies
                Champ<NumericUpDown>("numUpDwnProf").Value = 1;
                Champ<ComboBox>("cbBoxProf").SelectedIndex = 1;
                Clic("btnLire");
                // Waits for the background read and for more than 12 rows, the grid's input line
                // included, so at least 12 records.
                Assert.True(FenetresModales.Attend(() => !Champ<BackgroundWorker>("ReadFileXmlWorker").IsBusy && histo.Rows.Count > 12, 20000));
                int iLignesJour = histo.Rows.Count;
                Assert.Equal(6, Champ<ComboBox>("cbBoxTypeMesure").Items.Count);
                // Depth 0 drops the one-day limit, so the older record is read too and the row
                // count must grow.
                Champ<NumericUpDown>("numUpDwnProf").Value = 0;

                Clic("btnLire");
                Assert.True(FenetresModales.Attend(() => !Champ<BackgroundWorker>("ReadFileXmlWorker").IsBusy && histo.Rows.Count > 12, 20000));
                Assert.True(histo.Rows.Count > iLignesJour);
                var serie = Champ<System.Windows.Forms.DataVisualization.Charting.Chart>("chartHisto").Series[0];
                // One chart point per record; the grid's input line has none.
                Assert.Equal(histo.Rows.Count - 1, serie.Points.Count);
                Assert.Equal(6, Champ<ComboBox>("cbBoxTypeMesure").Items.Count);

                // graphe d'une autre voie : la température
                Champ<ComboBox>("cbBoxTypeMesure").SelectedIndex = 4;
                Clic("btnRafraich");
                Assert.InRange(serie.Points[0].YValues[0], 12.0, 18.0);

                // The export's save dialog gets this path.
                _fenetres.Fichier = csv;
                Clic("btnCSV");
                Assert.True(FenetresModales.Attend(() => !Champ<BackgroundWorker>("ReadFileCsvWorker").IsBusy && File.Exists(csv), 20000));
                // A condition that is never true turns Attend into a plain 300 ms pause once the
                // file exists.
                FenetresModales.Attend(() => false, 300);
                // The export is read as UTF-16 (Encoding.Unicode) and split on tabs.
                string[] lignes = File.ReadAllLines(csv, Encoding.Unicode);
                Assert.StartsWith("Date et Heure\tN° capteur\tNiveau(m)", lignes[0]);
                // tous les capteurs configurés (ici le seul C01), un quart d'heure de plus au plus
                Assert.InRange(lignes.Length - 1, histo.Rows.Count - 1, histo.Rows.Count);
                // Column 1 of the first data line is the sensor number, 1 for C01.
                Assert.Equal("1", lignes[1].Split('\t')[1]);

                Clic("btnEffaceHisto");
                Assert.Contains(_fenetres.Messages, m => m.Contains("a été supprimé"));
                Clic("btnLire");
                Assert.True(FenetresModales.Attend(() => !Champ<BackgroundWorker>("ReadFileXmlWorker").IsBusy, 20000));
                // A 300 ms pause after the worker ends, before the rows are counted.
                FenetresModales.Attend(() => false, 300);
                Assert.Equal(1, histo.Rows.Count);   // la ligne de saisie
            }
            finally
            {
                File.Delete(csv);
            }
        }

        [Fact]
        public void Mise_a_jour_du_logiciel_puis_nouvelle_version()
        {
            // 3000 pseudo-random bytes from seed 5, the same on each run, with the version text at
            // offset 700 form the firmware body; Programme.Bix writes it into a file for
            // COLLECTEUR, id 3007, version 2.1.
            byte[] corps = new byte[3000];
            new Random(5).NextBytes(corps);
            Encoding.ASCII.GetBytes("VERSION=2.1\0").CopyTo(corps, 700);
            string bix = Programme.Bix("COLLECTEUR", "3007", "2.1", corps);
            try
            {
                _fenetres.Fichier = bix;
                Clic("btnMajLogiciel");
                // The update runs in UpdateWorker and may take up to 60 s; the confirmation
                // question must be among the recorded messages.
                Assert.True(FenetresModales.Attend(() => !Champ<BackgroundWorker>("UpdateWorker").IsBusy, 60000));
                Assert.Contains(_fenetres.Messages, m => m.Contains("Confirmez-vous"));
                // la base n'a redémarré sur la version du fichier que si la taille et le CRC reçus étaient ceux du corps
                Assert.Equal(System.Drawing.Color.Green.ToArgb(), Champ<Label>("labelState").ForeColor.ToArgb());
                Assert.Equal("2.1", Champ<Label>("labelVersion").Text);
            }
            finally
            {
                File.Delete(bix);
            }
        }

        [Fact]
        public void Fichier_de_parametres_enregistre_puis_ouvert()
        {
            // Module 1 gets measure 6, shown as "tension", so that type must survive saving and
            // opening the file.
            Base("config_jbusM 1 21 29", "config_mesure 1 0 6", "config_420 1 500 8500");
            Clic("btnLireBase");
            string fichier = Path.Combine(Path.GetTempPath(), "valrifen_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                _fenetres.Fichier = fichier;
                // Saving goes through the form's menu; its dialog takes the path set just above.
                Lit<ToolStripMenuItem>(_form, "enregistrerSousToolStripMenuItem").PerformClick();
                Assert.True(FenetresModales.Attend(() => File.Exists(fichier), 5000));
                // The grids and the slave number are scrambled so that only opening the file can
                // restore them.
                Champ<DataGridView>("dataGridViewCapteurs").Rows.Clear();
                Champ<DataGridView>("dataGridViewModules").Rows.Clear();
                Champ<NumericUpDown>("numUpDownNoEsclave").Value = 99;

                _fenetres.Fichier = fichier;
                Lit<ToolStripMenuItem>(_form, "ouvrirToolStripMenuItem").PerformClick();
                // Three rows come back although only slot 0 holds a sensor: the file keeps every
                // slot, slot 2 holding CCommandBaseRadio.ADRESSE_DEFAULT.
                Assert.True(FenetresModales.Attend(() => Champ<DataGridView>("dataGridViewCapteurs").Rows.Count == 3, 5000));
                Assert.Equal(new[] { "1", C01, "Radius amont", "11", "60" }, Ligne("dataGridViewCapteurs", 0));
                Assert.Equal(VALRIFEN.CCommandBaseRadio.ADRESSE_DEFAULT, Ligne("dataGridViewCapteurs", 1)[1]);
                Assert.Equal(10, Champ<NumericUpDown>("numUpDownNoEsclave").Value);
                Assert.Equal(new[] { "20", "1", "1", "niveau", 0.0.ToString(), 3.0.ToString() }, Ligne("dataGridViewModules", 0));
                // mesure n° 6 (tension) relue comme elle a été enregistrée
                Assert.Equal(new[] { "21", "2", "1", "tension", 0.5.ToString(), 8.5.ToString() }, Ligne("dataGridViewModules", 1));
            }
            finally
            {
                File.Delete(fichier);
            }
        }
    }
}
