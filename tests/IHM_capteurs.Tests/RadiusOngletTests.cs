/*
 * Runs each job of the radius tab from a freshly started FormPrinc, connected over USB or RADIO to
 * the servers the fixtures provide, and reads every result back through the tab's own controls.
 * Private fields and handlers are reached by reflection. A background thread polls the open forms.
 * It records each message box text and each dialog it handles in locked lists, answers
 * confirmations with Yes, and fills input dialogs from _heureSaisie, _fichierCSV and
 * _fichierDialogue, which a test sets before clicking the button that opens them. One test skips
 * the connection and feeds hexadecimal radio frames straight to the receive thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IHM_capteurs.Formes;
using IHM_capteurs.Utils;
using Xunit;
using static IHM_capteurs.Tests.FenetresModales;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Les travaux de l'onglet radius depuis le départ du programme (FormPrinc, produit "Radius",
    /// connexion USB ou RADIO) contre les remplaçants USN, FFS et COLLECTEUR. Les boîtes de message
    /// sont notées et fermées (Oui aux confirmations), les dialogues de saisie remplis et validés.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class RadiusOngletTests : IClassFixture<ServeurPortFormPrinc>, IDisposable
    {
        /// <summary>
        /// Public is included too, so these flags find both public and non-public instance fields
        /// and methods of FormPrinc, TabRadiusControl, ThreadReceptRadio and the message box form.
        /// </summary>
        private const BindingFlags Prive = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// The message box window type, looked up by name in the Windows Forms assembly.
        /// FermeDialogues compares each open form's exact type with it and reads its private text
        /// and button fields.
        /// </summary>
        private static readonly Type TypeMessageBox = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

        private readonly FormPrinc _form;
        private TabRadiusControl _tab;
        /// <summary>
        /// The closer thread appends to this list and Messages drains it, so both always take its
        /// lock.
        /// </summary>
        private readonly List<string> _messages = new List<string>();
        /// <summary>
        /// Names of the dialogs the closer thread has handled, such as PrintPreviewDialog or
        /// FileDialog. Tests check this list to prove a dialog did appear.
        /// </summary>
        private readonly List<string> _dialogues = new List<string>();
        private readonly Thread _fermeDialogues;
        /// <summary>
        /// volatile so the polling loop sees the value Dispose sets and ends.
        /// </summary>
        private volatile bool _fin;
        // Valeurs que les dialogues de saisie reçoivent.
        private DateTime _heureSaisie = new DateTime(2026, 12, 24, 18, 30, 0);
        private string _fichierCSV;
        /// <summary>
        /// While null, file dialogs are left open. Tests set it just before clicking a button that
        /// opens one, and clear it afterwards.
        /// </summary>
        private string _fichierDialogue;

        public RadiusOngletTests()
        {
            // Started before the form exists, so boxes shown during start-up are already answered.
            // As a background thread it cannot keep the process alive.
            _fermeDialogues = new Thread(FermeDialogues) { IsBackground = true };
            _fermeDialogues.Start();
            Util_Registry.WriteLangInRegistry("fr");
            _form = new FormPrinc(new string[0]);
            _form.Show();
            // Connecting is only attempted once bgWorkerMulticanal has finished, waiting up to 20
            // s.
            Assert.True(Attend(() => !ChampForm<System.ComponentModel.BackgroundWorker>("bgWorkerMulticanal").IsBusy, 20000));
        }

        public void Dispose()
        {
            // Disconnects through the same button the user would press, before the form is closed.
            if (_form.IsConnect)
                ChampForm<Button>("btnConnexion").PerformClick();
            _form.Close();
            _form.Dispose();
            // Stops the closer loop, then waits at most one second for its current 100 ms pass to
            // end.
            _fin = true;
            _fermeDialogues.Join(1000);
        }

        private T ChampForm<T>(string nom)
        {
            // GetField returns null for an unknown name, so a misspelled field fails the test with
            // a NullReferenceException here.
            return (T)typeof(FormPrinc).GetField(nom, Prive).GetValue(_form);
        }

        private T Champ<T>(string nom)
        {
            return (T)typeof(TabRadiusControl).GetField(nom, Prive).GetValue(_tab);
        }

        private static void Pompe(int ms)
        {
            // The condition is never met, so Attend runs out its whole timeout; this is the fixed
            // pause used between UI steps.
            Attend(() => false, ms);
        }

        private string[] Messages()
        {
            lock (_messages)
            {
                // Copy then clear under one lock, so each call returns only the messages that
                // arrived since the previous call. Tests call it once beforehand to discard older
                // ones.
                string[] copie = _messages.ToArray();
                _messages.Clear();
                return copie;
            }
        }

        private void Clic(string bouton)
        {
            Button b = Champ<Button>(bouton);
            // comme l'utilisateur : la page du bouton est affichée avant le clic
            Control page = b;
            // Walks up the parents to the enclosing TabPage; the button must sit inside a page of
            // tabControlRadius.
            while (!(page is TabPage))
                page = page.Parent;
            Champ<TabControl>("tabControlRadius").SelectedTab = (TabPage)page;
            Pompe(50);
            // A disabled button would ignore PerformClick, so this fails loudly instead of letting
            // the test go on silently.
            Assert.True(b.Enabled, bouton + " désactivé");
            b.PerformClick();
            Pompe(100);
        }

        private static double Nombre(string texte)
        {
            // Comma becomes a dot so French text parses under any culture, e.g. "0,8" becomes
            // "0.8", which gives 0.8.
            return double.Parse(texte.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        private void Connecte(string typeConnexion)
        {
            ChampForm<ComboBox>("cbProduit").SelectedItem = "Radius";
            ChampForm<ComboBox>("cbTypeConnex").SelectedItem = typeConnexion;
            ChampForm<Button>("btnConnexion").PerformClick();
            Assert.True(_form.IsConnect);
            // IsType both checks and casts; any other tab type shown for "Radius" fails here.
            _tab = Assert.IsType<TabRadiusControl>(ChampForm<TabControlPere>("_tabAffiche"));
            Pompe(300);
        }

        // Note le texte de chaque boîte de message et la ferme (Oui pour une confirmation) ; remplit
        // et valide les dialogues de saisie de l'onglet.
        private void FermeDialogues()
        {
            HashSet<Form> vus = new HashSet<Form>();
            Dictionary<Form, DateTime> apercus = new Dictionary<Form, DateTime>();
            while (!_fin)
            {
                Thread.Sleep(100);
                try
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // vus keeps each form from being handled twice across passes, since
                        // closing goes through BeginInvoke and the form can still be listed on the
                        // next pass.
                        if (!f.Visible || vus.Contains(f))
                            continue;
                        if (f.GetType() == TypeMessageBox)
                        {
                            vus.Add(f);
                            lock (_messages)
                                _messages.Add((string)TypeMessageBox.GetField("msgbox_text", Prive).GetValue(f));
                            // Yes/No boxes get Yes, so every confirmation is accepted; any other
                            // box gets OK.
                            bool bOuiNon = (MessageBoxButtons)TypeMessageBox.GetField("msgbox_buttons", Prive).GetValue(f) == MessageBoxButtons.YesNo;
                            // The DialogResult is set through BeginInvoke so that it runs on the
                            // form's UI thread and not on this polling thread.
                            f.BeginInvoke(new Action(() => f.DialogResult = bOuiNon ? DialogResult.Yes : DialogResult.OK));
                        }
                        else if (f is PrintPreviewDialog)
                        {
                            // fermé une seconde après son affichage, quand il n'a plus de message ouvert
                            if (!apercus.ContainsKey(f))
                                apercus[f] = DateTime.Now;
                            // The preview stays up for at least one second and while any message
                            // box is visible, so a box it opened is answered first. The form is
                            // not yet added to vus, so it is checked again on the next pass.
                            if (DateTime.Now - apercus[f] < TimeSpan.FromSeconds(1) || Application.OpenForms.Cast<Form>().Any(m => m.GetType() == TypeMessageBox && m.Visible))
                                continue;
                            vus.Add(f);
                            lock (_dialogues)
                                _dialogues.Add(f.GetType().Name);
                            f.BeginInvoke(new Action(() => f.Close()));
                        }
                        else if (f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" && _fichierDialogue != null)
                        {
                            vus.Add(f);
                            lock (_dialogues)
                                _dialogues.Add("FileDialog");
                            // The file dialog is recognised by its full type name and is only
                            // handled when a path is waiting in _fichierDialogue.
                            f.BeginInvoke(new Action(() => ChoisitFichier(f)));
                        }
                        else if (f is FormSaisieEcho || f is FormSaisieHeure || f is FormSaisieVal || f is FormCSVImport)
                        {
                            vus.Add(f);
                            lock (_dialogues)
                                _dialogues.Add(f.GetType().Name);
                            // The form is added to vus before Remplit runs, so a slow fill does
                            // not get started a second time.
                            f.BeginInvoke(new Action(() => Remplit(f)));
                        }
                    }
                }
                catch (Exception)
                {
                    // liste des fenêtres changée pendant la lecture : relue au tour suivant
                }
            }
        }

        private static IEnumerable<Control> Tous(Control c)
        {
            foreach (Control e in c.Controls)
            {
                // Depth-first, each control before its descendants, so callers see every nested
                // control of a page or dialog.
                yield return e;
                foreach (Control ee in Tous(e))
                    yield return ee;
            }
        }

        // Dialogue d'ouverture ou d'enregistrement de Mono : nom du fichier tapé, puis Ouvrir/Enregistrer.
        private void ChoisitFichier(Form f)
        {
            // The exact-type check skips ComboBox subclasses, and the editable DropDown style
            // picks the name box, which gets the path typed in.
            Tous(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = _fichierDialogue;
            // Accepts either button text, with access-key ampersands removed, so the same code
            // serves open and save dialogs.
            Tous(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
        }

        private void Remplit(Form f)
        {
            if (f is FormCSVImport)
                ((FormCSVImport)f).textBox_FichierCSV.Text = _fichierCSV;
            // saisies follows the order of the form's Controls collection; indexes 0 and 1 rely on
            // that order.
            TextBox[] saisies = f.Controls.OfType<TextBox>().ToArray();
            if (f is FormSaisieEcho)
            {
                // These values come back in the echo test as 1.2 and 77 once the text is parsed.
                saisies[0].Text = "1,2";
                saisies[1].Text = "77";
            }
            if (f is FormSaisieVal)
                saisies[0].Text = "1,5";
            if (f is FormSaisieHeure)
                f.Controls.OfType<DateTimePicker>().Single().Value = _heureSaisie;
            // Validated by its own OK button, so the form runs its usual checks before it closes.
            f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        }

        [Fact]
        public void Chaque_page_montre_tous_ses_controles()
        {
            Connecte("USB");
            // Every control of every page must pass Programme.Atteignable; the failure message
            // names the page and the control.
            foreach (TabPage page in Champ<TabControl>("tabControlRadius").TabPages)
                foreach (Control c in Tous(page))
                    Assert.True(Programme.Atteignable(c), page.Name + " : " + c.Name);
        }

        [Fact]
        public void USB_parametres_lus_ecrits_usine_marche_arret()
        {
            Connecte("USB");
            // Fonctions du logiciel 1.3 : comparées en numéros de version, 1.10 les a
            Assert.Equal(E3State.State_On, _tab.isFunctions_Version_1_3("1.10"));
            NumericUpDown periode = Champ<NumericUpDown>("numUpDownPAcq_normal");
            TextBox seuilNormal = Champ<TextBox>("txtBoxLimite_normal");
            Assert.NotEqual("", seuilNormal.Text);

            periode.Value = 45;
            Champ<ComboBox>("cbBoxPAcq_normal").SelectedIndex = 0;
            seuilNormal.Text = "0,8";
            Clic("btnSavePrm");
            periode.Value = 5;
            seuilNormal.Text = "";
            Clic("btnChargePrm");
            // The period and threshold read back match what was written, not the values 5 and ""
            // set after saving.
            Assert.Equal(45, periode.Value);
            Assert.Equal(0.8, Nombre(seuilNormal.Text), 6);

            // Un seuil vide est refusé : message, rien d'écrit.
            Messages();
            seuilNormal.Text = "";
            Clic("btnSavePrm");
            // Waits up to 3 s for the refusal box, then expects its text to contain "Erreur".
            Assert.True(Attend(() => { lock (_messages) return _messages.Count > 0; }, 3000));
            Assert.Contains("Erreur", Messages()[0]);
            Clic("btnChargePrm");
            // Reloading still gives 0.8, so the refused save wrote nothing.
            Assert.Equal(0.8, Nombre(seuilNormal.Text), 6);

            // Configuration usine, confirmée.
            Clic("btnConfigUsine");
            // The factory reset is confirmed by the closer thread's Yes, and the period then reads
            // 15.
            Assert.Equal(15, periode.Value);

            // Arrêt puis marche, relus du radius.
            typeof(TabRadiusControl).GetMethod("radioArret_MouseClick", Prive).Invoke(_tab, new object[] { null, null });
            Clic("btnChargePrm");
            Assert.True(Champ<RadioButton>("radioArret").Checked);
            typeof(TabRadiusControl).GetMethod("radioMarche_MouseClick", Prive).Invoke(_tab, new object[] { null, null });
            Clic("btnChargePrm");
            Assert.True(Champ<RadioButton>("radioMarche").Checked);

            ChampForm<Button>("btnConnexion").PerformClick();
            Assert.True(Attend(() => !_form.IsConnect, 5000));
        }

        [Fact]
        public void USB_fichier_de_parametres_enregistre_puis_ouvert()
        {
            Connecte("USB");
            NumericUpDown periode = Champ<NumericUpDown>("numUpDownPAcq_normal");
            ComboBox unite = Champ<ComboBox>("cbBoxPAcq_normal");
            periode.Value = 3;
            unite.SelectedIndex = 1;    // heures
            // A GUID in the name keeps parallel runs or leftovers from clashing; the finally block
            // deletes the file.
            string fichier = Path.Combine(Path.GetTempPath(), "radius_param_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                _tab.SaveFile(fichier);
                periode.Value = 7;
                unite.SelectedIndex = 0;
                // Values changed after SaveFile must be overwritten by ChargeFile, giving 3 hours
                // again.
                _tab.ChargeFile(fichier);
                Assert.Equal(3, periode.Value);
                Assert.Equal(1, unite.SelectedIndex);
            }
            finally
            {
                File.Delete(fichier);
            }
        }

        [Fact]
        public void USB_table_hauteur_debit_lue_importee_ecrite_imprimee()
        {
            Connecte("USB");
            DataGridView table = Champ<DataGridView>("dataGridViewHD");
            Clic("btnLireHD");
            // Rows are counted without the editor's trailing new-row placeholder.
            Assert.True(table.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow) >= 2);

            // 35 points et une ligne illisible : 32 points gardés, les autres dans le compte rendu.
            _fichierCSV = Path.Combine(Path.GetTempPath(), "radius_hd_" + Guid.NewGuid().ToString("N") + ".csv");
            StringBuilder csv = new StringBuilder("Hauteur;Débit\n");
            // Heights 0,0 to 3,4 in steps of 0,1 with comma decimals; flows i times 3.5 with dot
            // decimals.
            for (int i = 0; i < 35; i++)
                csv.Append((i * 0.1).ToString("0.0", CultureInfo.InvariantCulture).Replace('.', ',') + ";" + (i * 3.5).ToString(CultureInfo.InvariantCulture) + "\n");
            csv.Append("abc;1\n");
            File.WriteAllText(_fichierCSV, csv.ToString());
            try
            {
                Messages();
                Clic("btnImportCSV");
                Assert.True(Attend(() => { lock (_messages) return _messages.Count > 0; }, 5000));
                string compteRendu = Messages()[0];
                Assert.Contains("32 point(s)", compteRendu);
                // The counts asserted here match the first 32 of the 35 points kept, and 4 lines
                // refused: the 3 points past 32 plus the "abc" line.
                Assert.Contains("4 ligne(s) refusée(s)", compteRendu);
            }
            finally
            {
                File.Delete(_fichierCSV);
            }
            Clic("btnEcrireHD");
            Assert.Equal(32, table.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            // Row 31 holds 3.1, the height of point i = 31, so the first 32 points are the ones
            // kept.
            Assert.Equal(3.1, (double)table.Rows[31].Cells[0].Value, 6);

            Clic("btnImprimer");
            // Printing only counts as done once the closer thread has logged and closed a print
            // preview.
            Assert.True(Attend(() => { lock (_dialogues) return _dialogues.Contains("PrintPreviewDialog"); }, 5000));
        }

        [Fact]
        public void USB_echos_les_plus_puissants_et_echos_parasites()
        {
            Connecte("USB");
            DataGridView huit = Champ<DataGridView>("dataGridViewListeEchos");
            DataGridView parasites = Champ<DataGridView>("dataGridViewEchos");
            Clic("btnRelireEchos");
            // The list of strongest echoes always fills 8 rows after a reload.
            Assert.Equal(8, huit.Rows.Count);

            Clic("btnRAZ_Echo");
            Clic("btnAjoutEchoManuel");
            // The add button opens FormSaisieEcho, which Remplit fills with 1,2 and 77.
            Assert.True(Attend(() => parasites.Rows.Count == 1, 3000));
            Clic("btnEcrire_Echo");
            Clic("btnRAZ_Echo");
            Clic("btnLire_Echo");
            Assert.Equal(1, parasites.Rows.Count);
            Assert.Equal(1.2, Convert.ToDouble(parasites.Rows[0].Cells[0].Value), 6);
            Assert.Equal(77, Convert.ToDouble(parasites.Rows[0].Cells[1].Value), 6);
            // L'écho parasite écrit est aussi parmi les 8 échos que mesure le radius.
            Clic("btnRelireEchos");
            // Exact double equality works because both sides are parsed from the same decimal
            // text.
            Assert.Contains(huit.Rows.Cast<DataGridViewRow>(), r => Convert.ToDouble(r.Cells[0].Value) == 1.2);
        }

        [Fact]
        public void USB_mesures_instantanees_heure_et_mise_a_l_echelle()
        {
            Connecte("USB");
            TextBox hauteur = Champ<TextBox>("txtBoxHauteur");
            Assert.True(Attend(() => hauteur.Text.Length > 0 && Champ<TextBox>("txtBoxDebit").Text.Length > 0, 5000));
            MethodInfo relit = typeof(TabRadiusControl).GetMethod("getMesuresInstant", Prive);

            Clic("btnForceMesure");
            Clic("btnMiseAHeure");
            string jour = _heureSaisie.ToShortDateString();
            // Only the date part is compared, as the time shown moves on while the test runs.
            Assert.True(Attend(() => Champ<TextBox>("txtBoxHeure").Text.StartsWith(jour), 5000));
            // getMesuresInstant is called directly to reread the device, so the date shown is the
            // one the device reports back.
            relit.Invoke(_tab, null);
            Pompe(200);
            Assert.StartsWith(jour, Champ<TextBox>("txtBoxHeure").Text);

            // Hauteur réelle 1,5 m : le radius prend sa nouvelle référence.
            Clic("btnMiseEchelle");
            Pompe(300);
            relit.Invoke(_tab, null);
            Pompe(200);
            // FormSaisieVal supplies 1,5, so after rescaling the height shown must round to 1.5.
            Assert.Equal(1.5, Nombre(hauteur.Text), 1);

            // Before the test ends, the device clock is set again, this time to the current time.
            _heureSaisie = DateTime.Now;
            Clic("btnMiseAHeure");
        }

        [Fact]
        public void USB_historique_graphe_et_surverses_lus_puis_effaces()
        {
            Connecte("USB");
            DataGridView histo = Champ<DataGridView>("dataGridViewHisto");
            Clic("btnLecture");
            Assert.True(Attend(() => histo.Rows.Count > 0, 20000));
            Assert.True(histo.Rows.Count > 100);
            // Reading the history also writes it to the XML file named by _fileEnregMesXML.
            Assert.True(File.Exists(Champ<string>("_fileEnregMesXML")));

            ComboBox voie = Champ<ComboBox>("comboVoieGraphe");
            Assert.Equal(6, voie.Items.Count);
            // Channel index 4 of the six gives a Y axis title starting with "Débit", as the assert
            // checks.
            voie.SelectedIndex = 4;
            Clic("btnRafraichGraphe");
            System.Windows.Forms.DataVisualization.Charting.Chart graphe = Champ<System.Windows.Forms.DataVisualization.Charting.Chart>("chartHistorique");
            Assert.True(graphe.Series[0].Points.Count > 100);
            Assert.StartsWith("Débit", graphe.ChartAreas[0].AxisY.Title);

            DataGridView surverses = Champ<DataGridView>("dataGridSurverses");
            Clic("btnLireSurverses");
            Assert.True(Attend(() => surverses.Rows.Cast<DataGridViewRow>().Any(r => !r.IsNewRow), 20000));
            Assert.Contains("Total surverses : ", Champ<Label>("labelTotalSurv").Text);

            Messages();
            Clic("btnEffaceSurv");
            Clic("btnLireSurverses");
            // Erasing is confirmed by Yes; a reread must then show a total of zero.
            Assert.True(Attend(() => Champ<Label>("labelTotalSurv").Text == "Total surverses : 0", 20000));
            Clic("btnEffaceHisto");
            Clic("btnLecture");
            // Fewer than 5 rows is accepted after erasing, since the device can record new
            // measurements in the meantime.
            Assert.True(Attend(() => histo.Rows.Count < 5, 20000));
        }

        [Fact]
        public void USB_exports_CSV_puis_historique_sauvegarde_ouvert_deconnecte()
        {
            Connecte("USB");
            string dossier = Path.Combine(Path.GetTempPath(), "radius_csv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            try
            {
                // Mesures : en-tête puis une ligne par mesure, du plus ancien au plus récent.
                _fichierDialogue = Path.Combine(dossier, "mesures.csv");
                Clic("btnParcourir");
                // Waits for the CSV worker to go idle and for the file chosen through the dialog
                // to exist.
                Assert.True(Attend(() => Champ<System.ComponentModel.BackgroundWorker>("ReadFileCsvWorker").IsBusy == false && File.Exists(_fichierDialogue), 20000));
                string[] lignes = File.ReadAllLines(_fichierDialogue, Encoding.Unicode);
                Assert.StartsWith("Date et Heure\tTempérature(°C)\tTirant d'air(m)\tNiveau(m)\tDébit", lignes[0]);
                Assert.True(lignes.Length > 100);
                // Lines are tab-separated and Unicode-encoded; the first data line must be older
                // than the last one.
                Assert.True(DateTime.Parse(lignes[1].Split('\t')[0]) < DateTime.Parse(lignes[lignes.Length - 1].Split('\t')[0]));
                // Ajout au même fichier (confirmé) : seulement les mesures plus récentes.
                Pompe(1100);    // la mesure forcée tombe dans une seconde plus récente que la dernière exportée
                Clic("btnForceMesure");
                Clic("btnParcourir");
                // Appending to the same file adds only measurements newer than the last one
                // exported, so between 1 and 3 lines.
                Assert.InRange(File.ReadAllLines(_fichierDialogue, Encoding.Unicode).Length, lignes.Length + 1, lignes.Length + 3);

                _fichierDialogue = Path.Combine(dossier, "surverses.csv");
                Clic("btnCSVsurverses");
                Assert.True(Attend(() => File.Exists(_fichierDialogue), 20000));
                Pompe(500);
                Assert.Equal("Début\tDurée (s)\tVolume", File.ReadAllLines(_fichierDialogue, Encoding.Unicode)[0]);

                // Historique lu (et gardé en XML), puis rouvert par "Accès sauvegarde" une fois déconnecté.
                DataGridView histo = Champ<DataGridView>("dataGridViewHisto");
                Clic("btnLecture");
                Assert.True(histo.Rows.Count > 0);
                int nbLignes = histo.Rows.Count;
                // The full path is used so that the text box can be compared with it exactly after
                // reopening.
                _fichierDialogue = Path.GetFullPath(Champ<string>("_fileEnregMesXML"));
                ChampForm<Button>("btnConnexion").PerformClick();
                Assert.True(Attend(() => !_form.IsConnect, 5000));
                // Once disconnected, the same button opens the saved XML through the file dialog,
                // filled with this path.
                Clic("btnLecture");
                Assert.True(Attend(() => histo.Rows.Count >= nbLignes, 10000));
                Assert.Equal(_fichierDialogue, Champ<TextBox>("txtBoxNomFicHisto").Text);
            }
            finally
            {
                _fichierDialogue = null;
                Directory.Delete(dossier, true);
            }
        }

        [Fact]
        public void Radio_adresse_parametres_echos_mesures_et_trace()
        {
            Connecte("RADIO");
            // The address combo of the form must list the named upstream radius, and the tab must
            // then use its address.
            Assert.Contains("Radius amont(0013A2415C01)", ChampForm<ComboBox>("cbBoxAdrRadio").Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal("0013A2415C01", _tab.AdresseRadio);
            // Trames 'D' poussées par la base.
            Assert.True(Attend(() => Champ<TextBox>("txtBoxHauteur").Text.Length > 0, 10000));

            NumericUpDown periode = Champ<NumericUpDown>("numUpDownPAcq_normal");
            ComboBox unite = Champ<ComboBox>("cbBoxPAcq_normal");
            Clic("btnChargePrm");
            Assert.True(Attend(() => Champ<TextBox>("txtBoxDistDefaut").Text.Length > 0, 10000));
            periode.Value = 2;
            unite.SelectedIndex = 1;
            Messages();
            Clic("btnSavePrm");
            // When connected by radio, saving only reports that the settings were sent; the reload
            // below checks the device really holds them.
            Assert.Contains("envoyée par radio", Messages().Last());
            periode.Value = 9;
            unite.SelectedIndex = 0;
            Clic("btnChargePrm");
            // Radio replies come back asynchronously, so both values are polled for up to 10 s
            // instead of read at once.
            Assert.True(Attend(() => periode.Value == 2 && unite.SelectedIndex == 1, 10000));

            DataGridView huit = Champ<DataGridView>("dataGridViewListeEchos");
            Clic("btnRelireEchos");
            Assert.True(Attend(() => huit.Rows.Count == 8, 10000));

            // At least two trace lines containing "Piles=" must show up in the radio log.
            Assert.True(Attend(() => Champ<RichTextBox>("tramesRadio").Text.Split('\n').Count(l => l.Contains("Piles=")) >= 2, 10000));
        }

        [Fact]
        public void Trames_radio_D_et_C_decodees_pour_l_adresse_choisie()
        {
            // The tab is built by hand, with no connection; frames reach it only through
            // OnStringReceived below.
            _tab = new TabRadiusControl(_form);
            _tab.AdresseRadio = "0013A2415C01";
            ThreadReceptRadio reception = new ThreadReceptRadio(_form, _tab);
            // OnStringReceived is private; it gets an IPAddress and the frame as a hexadecimal
            // string.
            MethodInfo recoit = typeof(ThreadReceptRadio).GetMethod("OnStringReceived", Prive);

            byte[] d = Entete("0013A2415C01", 'D');
            // Ecrit stores values big-endian: 1234 is 0x04D2, so byte 25 becomes 0x04 and byte 26
            // becomes 0xD2.
            Ecrit(d, 25, 1234, 2);                                              // hauteur mm
            Ecrit(d, 27, 1766, 2);                                              // tirant d'air mm
            // The float 2.5 is written as its raw 32-bit pattern, and the tab shows it as a flow
            // of 2.5.
            Ecrit(d, 29, BitConverter.ToUInt32(BitConverter.GetBytes(2.5f), 0), 4);
            Ecrit(d, 35, 1850, 2);                                              // 18,5 °C
            Ecrit(d, 37, 7200, 2);                                              // 7,2 V
            // reçue en deux paquets : le premier attend le second
            recoit.Invoke(reception, new object[] { IPAddress.None, Hexa(d).Substring(0, 60) });
            recoit.Invoke(reception, new object[] { IPAddress.None, Hexa(d).Substring(60) });
            Pompe(200);
            Assert.Equal(1.234, Nombre(Champ<TextBox>("txtBoxHauteur").Text), 6);
            Assert.Equal(1.766, Nombre(Champ<TextBox>("txtBoxDistance").Text), 6);
            Assert.Equal(2.5, Nombre(Champ<TextBox>("txtBoxDebit").Text), 6);
            Assert.Equal(18.5, Nombre(Champ<TextBox>("txtBoxTemperature").Text), 6);

            // Une trame d'une autre adresse ne change rien.
            Ecrit(d, 0, 0x30303030, 4);
            Ecrit(d, 25, 999, 2);
            recoit.Invoke(reception, new object[] { IPAddress.None, Hexa(d) });
            Pompe(200);
            Assert.Equal(1.234, Nombre(Champ<TextBox>("txtBoxHauteur").Text), 6);

            byte[] c = Entete("0013A2415C01", 'C');
            // Byte 25 here is 0x01, and in the echo frame below it is 0x17; the asserts show the
            // first frame fills the settings and the second fills the echo list.
            c[25] = 0x01;
            Ecrit(c, 28, 2500, 2);          // distance par défaut
            Ecrit(c, 30, 7200, 4);          // période normale : 2 h
            Ecrit(c, 34, 3, 2);
            c[36] = 5;
            Ecrit(c, 37, 5400, 4);          // période rapide : 90 min
            Ecrit(c, 41, 1, 2);
            c[43] = 2;
            Ecrit(c, 44, 1300, 2);
            Ecrit(c, 46, 900, 2);
            c[50] = 12;                     // seuil écho (version 1.30)
            recoit.Invoke(reception, new object[] { IPAddress.None, Hexa(c) });
            Pompe(200);
            Assert.Equal(2, Champ<NumericUpDown>("numUpDownPAcq_normal").Value);
            Assert.Equal(1, Champ<ComboBox>("cbBoxPAcq_normal").SelectedIndex);
            Assert.Equal(90, Champ<NumericUpDown>("numUpDownPAcq_rapide").Value);
            Assert.Equal(0, Champ<ComboBox>("cbBoxPAcq_rapide").SelectedIndex);
            Assert.Equal(1.3, Nombre(Champ<TextBox>("txtBoxLimite_rapide").Text), 6);
            // The value of byte 50 appears as the echo threshold.
            Assert.Equal(12, Champ<NumericUpDown>("numericSeuilEchos").Value);

            byte[] echos = Entete("0013A2415C01", 'C');
            echos[25] = 0x17;
            // Two groups follow, each a 2-byte value then a 1-byte value, and the list is expected
            // to hold exactly 2 rows.
            Ecrit(echos, 26, 1800, 2);
            echos[28] = 180;
            Ecrit(echos, 29, 650, 2);
            echos[31] = 95;
            recoit.Invoke(reception, new object[] { IPAddress.None, Hexa(echos) });
            Pompe(200);
            DataGridView huit = Champ<DataGridView>("dataGridViewListeEchos");
            Assert.Equal(2, huit.Rows.Count);
            // The tab was never added to the form, so it is disposed here.
            _tab.Dispose();
        }

        internal static byte[] Entete(string adresse, char type)
        {
            // 52 zero bytes; Entete fills the common header and callers fill the payload from byte
            // 25 onward.
            byte[] trame = new byte[52];
            // Copies exactly 12 ASCII characters, so the address must have at least 12.
            Encoding.ASCII.GetBytes(adresse, 0, 12, trame, 0);
            trame[12] = 60;
            // A fixed moment, as whole seconds since the Unix epoch, big-endian in bytes 13 to 16.
            Ecrit(trame, 13, (uint)(new DateTime(2026, 12, 14, 10, 0, 0) - new DateTime(1970, 1, 1)).TotalSeconds, 4);
            Ecrit(trame, 17, 0x3005, 2);
            Ecrit(trame, 19, 130, 2);
            // Byte 24 holds the frame type letter, 'D' or 'C' in these tests.
            trame[24] = (byte)type;
            return trame;
        }

        internal static void Ecrit(byte[] trame, int pos, uint valeur, int nbOctets)
        {
            // Fills from the last byte backwards, shifting 8 bits each time, so the most
            // significant byte ends at pos; bits above nbOctets bytes are dropped.
            for (int i = nbOctets - 1; i >= 0; --i)
            {
                trame[pos + i] = (byte)valeur;
                valeur >>= 8;
            }
        }

        internal static string Hexa(byte[] octets)
        {
            // Two uppercase hex digits per byte, with no separator, so the length is twice the
            // byte count.
            return string.Concat(octets.Select(b => b.ToString("X2")));
        }

        [Fact]
        public void USB_mise_a_jour_du_logiciel_par_l_appli_UPDATE()
        {
            Connecte("USB");
            // .bix du radius (produit 3005) : entête, puis un corps qui porte le texte de sa version
            byte[] corps = new byte[3000];
            // Fixed seed 5, so the body bytes are the same on every run.
            new Random(5).NextBytes(corps);
            // The version text with its terminating NUL is placed at offset 700 of the body.
            Encoding.ASCII.GetBytes("VERSION=1.4\0").CopyTo(corps, 700);
            // An ASCII header ending with the body length and a NUL, followed directly by the body
            // in the .bix file.
            byte[] entete = Encoding.ASCII.GetBytes("SELTATRA_COPYRIGHT RADIUS 3005 V1.4 2024-01-02 03:04:05 abc123 " + corps.Length + "\0");
            _fichierDialogue = Path.Combine(Path.GetTempPath(), "radius_" + Guid.NewGuid().ToString("N") + ".bix");
            File.WriteAllBytes(_fichierDialogue, entete.Concat(corps).ToArray());
            try
            {
                Clic("btnMajLogiciel");
                // The update can take long, so its worker is given up to 60 s to finish.
                Assert.True(Attend(() => !Champ<System.ComponentModel.BackgroundWorker>("UpdateWorker").IsBusy, 60000));
                // The update asks for confirmation first, and the closer thread answers Yes.
                Assert.Contains(Messages(), m => m.Contains("Confirmez-vous"));
                Assert.True(Attend(() => Champ<Label>("labelVersion").Text == "1.4", 5000));
                // Success shows the new version and turns the state label green.
                Assert.Equal(Color.Green, Champ<Label>("labelState").ForeColor);
                // le radius redémarré répond aussitôt : ses paramètres relus
                Champ<TextBox>("txtBoxLimite_normal").Text = "";
                Messages();
                Clic("btnChargePrm");
                Assert.NotEqual("", Champ<TextBox>("txtBoxLimite_normal").Text);
                // An empty list means the reload raised no error box, so the restarted radius
                // answered.
                Assert.Empty(Messages());
            }
            finally
            {
                File.Delete(_fichierDialogue);
                _fichierDialogue = null;
            }
        }
    }
}
