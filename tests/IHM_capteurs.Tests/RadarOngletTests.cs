/*
 * Drives the radar tab through the real main form, as a user would. Each test builds FormPrinc,
 * picks a product and clicks Connexion, then calls the tab's private click handlers through
 * reflection and checks control texts and private fields. A background thread polls the open forms
 * every 100 ms and answers every modal window, recording message box texts for Messages() to
 * drain. It also accepts FormDisplayVal, captures and closes the graphic, and fills in the Open
 * dialog. Dispose puts RS485 radars back to slave 1 and disconnects, so the next test finds the
 * peer in its starting state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IHM_capteurs.Formes;
using IHM_capteurs.Graphs;
using IHM_capteurs.Utils;
using Xunit;
using static IHM_capteurs.Tests.FenetresModales;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Les tâches de l'onglet des radars depuis le démarrage du programme (new FormPrinc(args), choix du
    /// produit, Connexion), contre le remplaçant du radar (Cruzoe 192 sur RS485_2, CR420 196 derrière MOD420).
    /// Les boîtes de message sont notées et fermées (Oui pour une question), la valeur affichée avant le
    /// réglage automatique est acceptée, la représentation graphique est fermée dès qu'elle s'affiche,
    /// le dialogue Ouvrir prend le fichier préparé par le test.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class RadarOngletTests : IClassFixture<ServeurPortFormPrinc>, IDisposable
    {
        /// <summary>
        /// Covers every kind of member, so Champ and Clic reach private fields and handlers alike.
        /// </summary>
        private const BindingFlags Prive = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// FermeFenetres recognises message boxes and the file dialog by exact type comparison
        /// against these internal WinForms types.
        /// </summary>
        private static readonly Type TypeMessageBox = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
        private static readonly Type TypeDialogueFichier = typeof(Form).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm");

        private FormPrinc _form;
        private readonly List<string> _messages = new List<string>();
        private readonly Thread _fermeFenetres;
        private volatile bool _fin;
        /// <summary>
        /// While null, file dialogs are left open and looked at again on each pass.
        /// </summary>
        private volatile string _fichierAOuvrir;
        /// <summary>
        /// Written on the UI thread when the graphic is closed, read by the test thread after the
        /// click returns.
        /// </summary>
        private volatile string[] _textesGraphique;

        public RadarOngletTests()
        {
            _fermeFenetres = new Thread(FermeFenetres) { IsBackground = true };
            _fermeFenetres.Start();
            // The language is set before any form is built, so the messages compared against are
            // the French texts.
            Util_Registry.WriteLangInRegistry("fr");
        }

        /// <summary>
        /// Runs even after a failed assertion. For products 192 and 199 it broadcasts slave number
        /// 1 first, so a test that changed the number cannot break the next one. It then stops the
        /// closing thread.
        /// </summary>
        public void Dispose()
        {
            if (_form != null)
            {
                if (_form.IsConnect)
                {   // radar RS485 remis au numéro 1 (diffusion) pour le test suivant, même après un échec
                    if (_form.ProductIdSelected == 192 || _form.ProductIdSelected == 199)
                        _form.SendCommand_JBUS6(0, EJBUS_ADDRESS.CRUZOE_NUM_ESCLAVE, 1, false);
                    _form.Disconnect();
                }
                _form.Close();
                _form.Dispose();
            }
            _fin = true;
            _fermeFenetres.Join(1000);
        }

        private void FermeFenetres()
        {
            // Each form is handled once. Forms that match no case are removed again so they are
            // reconsidered on the next pass.
            HashSet<Form> vues = new HashSet<Form>();
            while (!_fin)
            {
                Thread.Sleep(100);
                try
                {
                    // ToArray takes a snapshot, because forms open and close on the UI thread
                    // while this thread iterates.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!f.Visible || !vues.Add(f))
                            continue;
                        if (f.GetType() == TypeMessageBox)
                        {
                            string texte = (string)TypeMessageBox.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                            lock (_messages)
                                _messages.Add(texte);
                            MessageBoxButtons boutons = (MessageBoxButtons)TypeMessageBox.GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                            // Setting DialogResult on a modal form closes it. YesNo and
                            // YesNoCancel boxes get Yes, every other box gets OK.
                            f.BeginInvoke(new Action(() => f.DialogResult = (boutons == MessageBoxButtons.YesNo || boutons == MessageBoxButtons.YesNoCancel) ? DialogResult.Yes : DialogResult.OK));
                        }
                        else if (f is FormDisplayVal)
                            f.BeginInvoke(new Action(() => f.DialogResult = DialogResult.OK));
                        else if (f is FormRadarsGraphic)
                            f.BeginInvoke(new Action(() =>
                            {   // textes du dessin, fait au premier affichage
                                // Forces the first paint, which fills m_lstObject, before the
                                // PGText texts are collected.
                                f.Refresh();
                                _textesGraphique = Champ<System.Collections.IList>(f, "m_lstObject").Cast<object>().Where(o => o.GetType().Name == "PGText").Select(o => Champ<string>(o, "m_sText")).ToArray();
                                f.Close();
                            }));
                        else if (f.GetType() == TypeDialogueFichier && _fichierAOuvrir != null)
                        {   // Ouvrir : le fichier préparé par le test
                            FileDialog dialogue = (FileDialog)TypeDialogueFichier.GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                            Control nom = (Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialogue);
                            Button ouvrir = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialogue);
                            // Types the prepared path into the dialog's file name box and clicks
                            // its Open button on the UI thread.
                            f.BeginInvoke(new Action(() => { nom.Text = _fichierAOuvrir; ouvrir.PerformClick(); }));
                        }
                        else
                            vues.Remove(f);
                    }
                }
                catch (Exception)
                {   // fenêtre fermée ou liste modifiée pendant le parcours : vue au tour suivant
                }
            }
        }

        private static T Champ<T>(object o, string nom)
        {
            // GetField returns null for an unknown name, so a misspelt field fails the test with a
            // NullReferenceException.
            return (T)o.GetType().GetField(nom, Prive).GetValue(o);
        }

        private static void Clic(object o, string handler)
        {
            // Handlers get a null sender and EventArgs.Empty. DoEvents then runs posted messages,
            // such as the closing thread's BeginInvoke calls.
            o.GetType().GetMethod(handler, Prive).Invoke(o, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        private static string Texte(TabControlRadar tab, string nom)
        {
            return Champ<Control>(tab, nom).Text;
        }

        private static void Saisit(TabControlRadar tab, string nom, string texte)
        {
            Champ<Control>(tab, nom).Text = texte;
        }

        private string[] Messages()
        {
            // Empties the list, so each assertion sees only the boxes shown since the previous
            // call.
            lock (_messages)
            {
                string[] messages = _messages.ToArray();
                _messages.Clear();
                return messages;
            }
        }

        // Démarrage, choix du produit, Connexion : l'onglet des radars connecté.
        private TabControlRadar Connecte(string produit, params string[] args)
        {
            _form = new FormPrinc(args);
            _form.Show();
            // The product list is usable only after bgWorkerMulticanal finishes, within 20 s.
            Assert.True(Attend(() => !Champ<System.ComponentModel.BackgroundWorker>(_form, "bgWorkerMulticanal").IsBusy, 20000));
            Champ<ComboBox>(_form, "cbProduit").SelectedItem = produit;
            // Connexion completes within the click, so IsConnect can be checked straight after it.
            Champ<Button>(_form, "btnConnexion").PerformClick();
            Assert.True(_form.IsConnect);
            TabControlRadar tab = Champ<TabControlRadar>(_form, "_tabAffiche");
            Assert.True(Champ<bool>(tab, "m_bRadarActivated"));
            // A clean connection shows no message box at all.
            Assert.Empty(Messages());
            return tab;
        }

        [Fact]
        public void Cruzoe_connexion_lit_les_parametres_et_retrouve_le_numero_d_esclave()
        {
            TabControlRadar tab = Connecte("Cruzoe");
            Assert.Equal("192", Texte(tab, "label_IDENTIFIANT"));
            Assert.Equal("1", Texte(tab, "txtBoxNoEsclaveCruzoe"));
            // The field stays empty because the connection reads 65533 from the radar.
            Assert.Equal("", Texte(tab, "txtBoxDistanceCruzoe"));   // 65533 : pas de distance sans écho

            // Numéro saisi sans radar : le radar est retrouvé au numéro courant
            Saisit(tab, "txtBoxNoEsclaveCruzoe", "5");
            // Reading with no radar at slave 5 brings the field back to 1, the number the radar
            // actually answers on.
            Clic(tab, "ButtonLireCruzoe_Click");
            Assert.Equal("1", Texte(tab, "txtBoxNoEsclaveCruzoe"));
            Assert.Empty(Messages());
        }

        [Fact]
        public void Cruzoe_ecriture_relecture_valeur_refusee_et_RAZ_du_numero()
        {
            TabControlRadar tab = Connecte("Cruzoe");
            Saisit(tab, "txtBoxNoEsclaveCruzoe", "7");
            Saisit(tab, "txtBoxDistanceCruzoe", "4000");
            Saisit(tab, "textBox_PlageValMin_Cruzoe", "500");
            Saisit(tab, "textBox_PlageValMax_Cruzoe", "20000");
            Clic(tab, "ButtonEcrireParamCruzoe_Click");
            Assert.Equal(new[] { "Le paramètrage a été enregistré dans le radar" }, Messages());
            // After a successful write, m_numEsclave follows the new slave number 7.
            Assert.Equal(7, Champ<ushort>(tab, "m_numEsclave"));

            // The fields are emptied before reading, so the values shown can only come from the
            // radar.
            Saisit(tab, "txtBoxDistanceCruzoe", "");
            Saisit(tab, "textBox_PlageValMin_Cruzoe", "");
            Clic(tab, "ButtonLireParamCruzoe_Click");
            Assert.Equal("4000", Texte(tab, "txtBoxDistanceCruzoe"));
            Assert.Equal("500", Texte(tab, "textBox_PlageValMin_Cruzoe"));

            // Distance hors bornes : refusée avec son message, rien n'est écrit
            Saisit(tab, "txtBoxDistanceCruzoe", "40000");
            Clic(tab, "ButtonEcrireParamCruzoe_Click");
            // 40000 is above the 30000 limit. Only the message appears, with no success message.
            Assert.Equal(new[] { "Distance : Saisir une valeur comprise entre 0 et 30000" }, Messages());

            // Numéro vide : remis à 1 par diffusion après confirmation
            Saisit(tab, "txtBoxNoEsclaveCruzoe", "");
            Clic(tab, "ButtonLireCruzoe_Click");
            // The single message is the confirmation question, which the closing thread answers
            // with Yes.
            Assert.Single(Messages());
            Assert.Equal("1", Texte(tab, "txtBoxNoEsclaveCruzoe"));
            Assert.Equal(1, Champ<ushort>(tab, "m_numEsclave"));

            // Valeurs par défaut écrites
            Clic(tab, "ButtonValDefautCruzoe_Click");
            Clic(tab, "ButtonEcrireParamCruzoe_Click");
            Assert.Equal(new[] { "Le paramètrage a été enregistré dans le radar" }, Messages());
        }

        [Fact]
        public void CR420_mode_echelle_et_defauts_ecrits_puis_relus_fichier_enregistre_et_charge()
        {
            TabControlRadar tab = Connecte("CR420");
            // 10 is the value read at connection.
            Assert.Equal("10", Texte(tab, "txtBoxTempsDefaut420"));

            // Niveau mode with 11000 at 4 mA and 500 at 20 mA, the reverse of the tirant d'air
            // order.
            Champ<CheckBox>(tab, "checkBox_Niveau").CheckState = CheckState.Checked;
            Saisit(tab, "txtBoxTirantAir4mA420", "11000");
            Saisit(tab, "txtBoxTirantAir20mA420", "500");
            Saisit(tab, "txtBoxTempsDefaut420", "30");
            Clic(tab, "ButtonEcrireParam420_Click");
            Assert.Equal(new[] { "Le paramètrage a été enregistré dans le radar" }, Messages());
            Saisit(tab, "txtBoxTempsDefaut420", "");
            Clic(tab, "ButtonLireParam420_Click");
            Assert.Equal("30", Texte(tab, "txtBoxTempsDefaut420"));
            Assert.True(Champ<CheckBox>(tab, "checkBox_Niveau").Checked);
            // The label text follows the mode read back from the radar.
            Assert.Equal("Niveau à 4 mA :", Texte(tab, "labelTirantAir4mA420"));

            // Fichier ▸ Enregistrer puis Ouvrir
            string sFichier = Path.Combine(Path.GetTempPath(), "cr420_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                tab.SaveFile(sFichier);
                Saisit(tab, "txtBoxTirantAir4mA420", "");
                // Clearing one field and switching the mode means ChargeFile has to restore both.
                Champ<CheckBox>(tab, "checkBox_TirantAir").CheckState = CheckState.Checked;
                tab.ChargeFile(sFichier);
                Assert.Equal("11000", Texte(tab, "txtBoxTirantAir4mA420"));
                Assert.True(Champ<CheckBox>(tab, "checkBox_Niveau").Checked);
            }
            finally
            {
                File.Delete(sFichier);
            }

            // Courant hors bornes refusé, puis valeurs par défaut écrites
            Saisit(tab, "txtBoxCourantDefaut420", "99");
            Clic(tab, "ButtonEcrireParam420_Click");
            // 99 is below the 3500 lower bound.
            Assert.Equal(new[] { "Courant de défaut : Saisir une valeur comprise entre 3500 et 22000" }, Messages());
            Clic(tab, "ButtonValDefaut420_Click");
            Clic(tab, "ButtonEcrireParam420_Click");
            Assert.Equal(new[] { "Le paramètrage a été enregistré dans le radar" }, Messages());
            // The defaults bring back the tirant d'air mode, and its label with it.
            Assert.Equal("Tirant d'air à 4 mA :", Texte(tab, "labelTirantAir4mA420"));
        }

        [Fact]
        public void Cruzoe_mesures_veille_reveil_et_representation_graphique()
        {
            TabControlRadar tab = Connecte("Cruzoe");
            TabControl onglets = Champ<TabControl>(tab, "tabsControlRadar");
            onglets.SelectedTab = Champ<TabPage>(tab, "tabMesures");
            // Showing the page starts the reads; the test waits for at least two filled rows.
            Assert.True(Attend(() => Champ<DataGridView>(tab, "dataGridViewMesures").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow) >= 2, 5000));
            Assert.NotEqual("", Texte(tab, "txtBoxMesureActuelle"));
            Assert.NotEqual("", Texte(tab, "txtBoxAlimentation"));

            Clic(tab, "ButtonVeille_Click");
            Assert.Equal("Radar en veille", Texte(tab, "labelEtatAvancementMAJ"));
            Clic(tab, "ButtonReveille_Click");
            Assert.Equal("Radar réveillé", Texte(tab, "labelEtatAvancementMAJ"));
            // Leaves the measures page before opening the graphic.
            onglets.SelectedTab = Champ<TabPage>(tab, "tabParamCruzoe");

            Clic(tab, "ButtonGraphique_Cruzoe_Click");
            // The closing thread shuts the graphic as soon as it is shown, so the flag is back to
            // false once the click returns.
            Assert.False(Champ<bool>(tab, "m_bGraphicDisplayed"));
            Assert.Empty(Messages());
        }

        [Fact]
        public void Cruzoe_representation_graphique_axe_des_niveaux()
        {
            TabControlRadar tab = Connecte("Cruzoe");
            Saisit(tab, "textBox_PlageValMin_Cruzoe", "500");
            Saisit(tab, "textBox_PlageValMax_Cruzoe", "25000");
            Clic(tab, "ButtonGraphique_Cruzoe_Click");
            // axe "Niveau" : de 0 à la pleine échelle du radar, sa moitié au milieu (plage tracée à part)
            int pleineEchelle = Champ<int>(tab, "m_uPleineEchelleMax");
            Assert.True(pleineEchelle > 0);
            // The level axis labels are full scale and half of it, for example 30000 and 15000 if
            // m_uPleineEchelleMax is 30000.
            Assert.Contains(string.Format("- {0} mm", pleineEchelle), _textesGraphique);
            Assert.Contains(string.Format("- {0} mm", pleineEchelle / 2), _textesGraphique);
            // The typed range 500 to 25000 is drawn with its own labels, separate from the axis
            // labels.
            Assert.Contains("500 mm -", _textesGraphique);
            Assert.Contains("25000 mm -", _textesGraphique);
        }

        [Fact]
        public void NRV_RS485_sensibilite_automatique()
        {
            TabControlRadar tab = Connecte("NRV-RS485");
            Champ<TrackBar>(tab, "trackBarNRV485_Sensibility").Value = 2;
            // Starts from 2, so reaching 5 proves the automatic setting changed the value once
            // FormDisplayVal was accepted.
            Clic(tab, "ButtonReglageAutoCruzoe_Click");
            Assert.True(Attend(() => Champ<TrackBar>(tab, "trackBarNRV485_Sensibility").Value == 5, 5000));
            Assert.Empty(Messages());
        }

        [Fact]
        public void NRV_4_20_page_echos_et_gain_max_avec_echo()
        {
            // The "/echo" argument is what makes tabEchos part of the tab pages.
            TabControlRadar tab = Connecte("NRV-4/20", "/echo");
            Assert.Equal("12000", Texte(tab, "textBox_4mA_NRV_420"));
            Assert.True(Champ<RadioButton>(tab, "radioButton_niveau_NRV_420").Checked);

            TabControl onglets = Champ<TabControl>(tab, "tabsControlRadar");
            TabPage echos = Champ<TabPage>(tab, "tabEchos");
            Assert.Contains(echos, onglets.TabPages.Cast<TabPage>());
            onglets.SelectedTab = echos;
            Assert.True(Attend(() => Texte(tab, "txtBoxMesureActuelle_Echo") != "", 5000));

            Clic(tab, "ButtonForceGainMax_Click");
            // The button text switches between forcing and stopping, so two clicks leave it as it
            // started.
            Assert.Equal("Arrêt forçage", Texte(tab, "buttonForceGainMax"));
            Clic(tab, "ButtonForceGainMax_Click");
            Assert.Equal("Forçage gain max", Texte(tab, "buttonForceGainMax"));
            Assert.Empty(Messages());
        }
        [Fact]
        public void NRV_4_20_suppression_d_echos_et_rabattement_ecrits_puis_relus()
        {
            TabControlRadar tab = Connecte("NRV-4/20");
            // Suppression automatique : échos supprimés jusqu'à l'écho courant + 200 mm
            Clic(tab, "Button_sup_echo_auto_Click");
            int iMin = int.Parse(Texte(tab, "textBox_sup_echo_min_NRV_420"));
            // Worked example: a current distance of 3000 gives a minimum of 3200.
            Assert.Equal(Champ<int>(tab, "m_uCurrentDistance") + 200, iMin);
            // Rabattement : 4 mA au plus petit tirant d'air, les valeurs sont échangées
            Champ<RadioButton>(tab, "radioButton_rabattement_NRV_420").Checked = true;
            // Switching to rabattement swaps the two fields, so 4 mA goes from 12000 to 0 and 20
            // mA from 0 to 12000.
            Assert.Equal("0", Texte(tab, "textBox_4mA_NRV_420"));
            Assert.Equal("12000", Texte(tab, "textBox_20mA_NRV_420"));
            Clic(tab, "ButtonEcrireParam420_Click");
            Assert.Equal(new[] { "Le paramètrage a été enregistré dans le radar" }, Messages());

            Saisit(tab, "textBox_sup_echo_min_NRV_420", "");
            Clic(tab, "ButtonLireParam420_Click");
            Assert.Equal(iMin.ToString(), Texte(tab, "textBox_sup_echo_min_NRV_420"));
            Assert.True(Champ<RadioButton>(tab, "radioButton_rabattement_NRV_420").Checked);

            // Remise à zéro de la zone, niveau, écrits
            Clic(tab, "Button_raz_sup_echo_Click");
            Champ<RadioButton>(tab, "radioButton_niveau_NRV_420").Checked = true;
            Clic(tab, "ButtonEcrireParam420_Click");
            Assert.Equal(new[] { "Le paramètrage a été enregistré dans le radar" }, Messages());
            Assert.Equal("", Texte(tab, "textBox_sup_echo_min_NRV_420"));
            Assert.Equal("12000", Texte(tab, "textBox_4mA_NRV_420"));
        }

        [Fact]
        public void Cruzoe_mise_a_jour_du_logiciel_depuis_un_bix()
        {
            TabControlRadar tab = Connecte("Cruzoe");
            MetAJour(tab, "2.6");
            // The single message is the update confirmation.
            Assert.Single(Messages());   // confirmation de la mise à jour
        }

        [Fact]
        public void Cruzoe_reste_dans_son_bootloader_seule_la_mise_a_jour_est_proposee()
        {
            TabControlRadar tab = Connecte("Cruzoe");
            // Téléchargement commencé puis interrompu : le radar reste dans son bootloader
            FonctionsJBUS.Instance.SetContext(true, null);
            try
            {
                // Starts a download in télé-programmation mode and never finishes it, so the radar
                // is left waiting in its bootloader.
                Assert.Equal(ErrJBUS.Err_OK, TeleProgrammationPIC.Instance.ActiveTelechargement(IHM_capteurs.Appli.CAppliCruzoe.Instance, 1));
            }
            finally
            {
                FonctionsJBUS.Instance.SetContext(false, null);
            }
            // The first click disconnects and the second reconnects, so the tab starts again from
            // a radar found in its bootloader.
            Champ<Button>(_form, "btnConnexion").PerformClick();
            Assert.True(Attend(() => !_form.IsConnect, 5000));

            Champ<Button>(_form, "btnConnexion").PerformClick();
            Assert.True(_form.IsConnect);
            Assert.True(tab.m_bBootloader_AtInit);
            Assert.Same(Champ<TabPage>(tab, "tabInfos"), Champ<TabControl>(tab, "tabsControlRadar").SelectedTab);
            // In that state the tab opens on tabInfos and the parameters cannot be written.
            Assert.False(Champ<TabPage>(tab, "tabParamCruzoe").Enabled && Champ<Button>(tab, "buttonEcrireParamCruzoe").Enabled);
            // Drains whatever the bootloader connection showed, so MetAJour's own checks start
            // clean.
            Messages();

            MetAJour(tab, "2.7");
            Assert.False(tab.m_bBootloader_AtInit);
            Assert.True(Champ<TabPage>(tab, "tabMesures").Enabled);
            // mesures lues dès l'affichage de leur page, sans relire les paramètres
            Champ<TabControl>(tab, "tabsControlRadar").SelectedTab = Champ<TabPage>(tab, "tabMesures");
            // After the update, the measures are read as soon as their page is shown.
            Assert.True(Attend(() => Champ<DataGridView>(tab, "dataGridViewMesures").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow) >= 2, 5000));
        }

        // Bouton de mise à jour, .bix du Cruzoe (produit 00C0) dont le corps Intel HEX porte la version sVersion
        private void MetAJour(TabControlRadar tab, string sVersion)
        {
            // The body has two data records, six bytes at 0 and the NUL-terminated "VERSION=" text
            // at 0x40, then the end record. The header line names product 00C0, the version and
            // the body length, and ends with a NUL.
            string sHex = LigneHex(0x0000, new byte[] { 0x12, 0x34, 0x56, 0x78, 0x9A, 0xBC })
                + LigneHex(0x0040, System.Text.Encoding.ASCII.GetBytes("VERSION=" + sVersion + "\0")) + ":00000001FF\n";
            byte[] corps = System.Text.Encoding.ASCII.GetBytes(sHex);
            byte[] entete = System.Text.Encoding.ASCII.GetBytes("SELTATRA_COPYRIGHT CRUZOE 00C0 V" + sVersion + " 2024-01-02 03:04:05 abc123 " + corps.Length + "\0");
            _fichierAOuvrir = Path.Combine(Path.GetTempPath(), "cruzoe_" + Guid.NewGuid().ToString("N") + ".bix");
            File.WriteAllBytes(_fichierAOuvrir, entete.Concat(corps).ToArray());
            try
            {
                // The Open dialog raised by this click is answered with _fichierAOuvrir by the
                // closing thread.
                Clic(tab, "buttonMiseAJour_Click");
                System.ComponentModel.BackgroundWorker worker = Champ<System.ComponentModel.BackgroundWorker>(tab, "updateWorker");
                Assert.True(Attend(() => !worker.IsBusy, 30000));
                Assert.True(Attend(() => Texte(tab, "label_VERSION") == sVersion, 5000));
                // Waits for the worker to finish, then for the version label, and green text marks
                // a successful update.
                Assert.Equal(System.Drawing.Color.Green, Champ<Label>(tab, "labelEtatAvancementMAJ").ForeColor);
            }
            finally
            {
                // Cleared in the finally so later dialogs are not filled with a deleted file.
                File.Delete(_fichierAOuvrir);
                _fichierAOuvrir = null;
            }
        }

        private static string LigneHex(int adresse, byte[] octets)
        {
            // The record checksum is the byte that makes count, address bytes, type 00 and data
            // add up to 0 modulo 256. The byte sum wraps as it goes.
            byte somme = (byte)(octets.Length + (adresse >> 8) + (adresse & 0xFF));
            string ligne = ":" + octets.Length.ToString("X2") + adresse.ToString("X4") + "00";
            foreach (byte b in octets)
            {
                ligne += b.ToString("X2");
                somme += b;
            }
            // Worked example: six bytes 12 34 56 78 9A BC at 0 add up to 0x270 with the count. The
            // low byte is 0x70, so the checksum is 0x90, giving ":06000000123456789ABC90".
            return ligne + ((byte)(-somme)).ToString("X2") + "\n";
        }
    }
}
