/*
 * Runs the same tab-level checks for the LH(C) V2 tab, against a fixture server set to answer as
 * logger version 2. Beyond the shared cases, it covers the V2-only parts: the conductivity
 * channel, per-channel alarm panels, per-channel transfer settings, repeated scaling, and updating
 * the logger's own software. As in the version 1 class, tests find controls by name, call tab
 * methods with Appelle and wait on asynchronous results. Run state and clock are restored in
 * finally blocks because the server is shared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IHM_capteurs.DataLogger;
using IHM_capteurs.Formes;
using IHM_capteurs.Utils;
using Xunit;
using static IHM_capteurs.Tests.FenetresModales;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Remplaçant du serveur multicanal sur le port de FormPrinc, l'enregistreur LH répondant en version 2.
    /// </summary>
    public sealed class ServeurPortFormPrincLHV2 : ServeurPortFormPrinc
    {
        /// <summary>
        /// Passes LH_VERSION with value 2 to the base server, and the tests below rely on the
        /// logger then reporting version 2.
        /// </summary>
        public ServeurPortFormPrincLHV2() : base("LH_VERSION", "2")
        {
        }
    }

    /// <summary>
    /// Onglet "LH(C) V2" (TabSondeForageControlV2) tel que FormPrinc le crée et le connecte, contre le
    /// remplaçant de l'enregistreur LH en version 2 (produit 12320) sur le port de FormPrinc.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class OngletLHV2Tests : OngletLH<TabSondeForageControlV2>, IClassFixture<ServeurPortFormPrincLHV2>
    {
        public OngletLHV2Tests() : base("LH(C) V2")
        {
        }

        [Fact]
        public void Connexion_V2_infos_parametres_conductivite_puis_reconnexion()
        {
            // The tab has detected a version 2 logger. The name field shows the server's default
            // name, which factory reset must restore later.
            Assert.True(_tab.m_isLHV2);
            Assert.Equal("LHC", Onglet<Label>("labelEnregisteurModele_Valeur").Text);
            Assert.Equal("LH V2 stand-in", Onglet<TextBox>("txtBoxNomEnregistreur").Text);
            // capteur SFP-C : la période de la conductivité est celle de sa voie, et la voie est proposée au transfert
            Assert.Equal(900m, Onglet<NumericUpDown>("txtbxPeriodeAcquisitionCond").Value);
            Assert.True(Champ<List<CTransfertChannelConf>>(_tab, "lstConf")[(int)Util_LH.EIndex_Channel.WaterCond].BAvailable);

            Button btnConnexion = Champ<Button>(_form, "btnConnexion");
            // Disconnect, wait up to 5 s, then reconnect: the same tab instance must be shown
            // again.
            btnConnexion.PerformClick();
            Assert.True(Attend(() => !_form.IsConnect, 5000));
            btnConnexion.PerformClick();
            Assert.True(_form.IsConnect, string.Join("\n", _messages));
            Assert.Same(_tab, Champ<TabSondeForageControlV2>(_form, "_tabAffiche"));
        }

        [Fact]
        public void Parametres_mesure_transmission_et_alarmes_ecrits_puis_relus()
        {
            // Fields from every parameter group are changed together. The write must clear the
            // modified flag and the read must restore each one.
            Onglet<TextBox>("txtBoxNomEnregistreur").Text = "Puits V2";
            Onglet<NumericUpDown>("txtBoxPeriodeAcquisitionNiv").Value = 600;
            Onglet<ComboBox>("comboBoxProtocole").SelectedIndex = (int)Util_LH.EProtocol_Transmission.sms;
            Onglet<TextBox>("textBoxSMS_NoTelephone").Text = "0600000000";
            Onglet<ComboBox>("comboBoxJour").SelectedIndex = 2;
            Onglet<TextBox>("textBoxHeure").Text = "7";
            Onglet<TextBox>("textBoxMinute").Text = "30";
            Onglet<RadioButton>("rdbtnReducTransAlarmYes").Checked = true;
            Onglet<NumericUpDown>("txtbxReducTransAlarm").Value = 1800;
            // The level alarm panel is found by its channel index. Its threshold is the first text
            // box of its first group box.
            ControlLhV2CollapsedPanel panneau = Onglet<FlowLayoutPanel>("pnlOtherAlarms").Controls.OfType<ControlLhV2CollapsedPanel>()
                .Single(p => p.GetChannelIndex() == Util_LH.EIndex_Channel.Niveaux);
            TextBox seuil = panneau.Controls.OfType<GroupBox>().First().Controls.OfType<TextBox>().First();
            seuil.Text = "2.5";
            // The edits mark the tab as modified before the write.
            Assert.True(_tab.IsSettingsChanged);
            Clique("buttonEcrireParam1Enregistreur");
            Assert.False(_tab.IsSettingsChanged);

            Onglet<TextBox>("txtBoxNomEnregistreur").Text = "autre";
            // Local edits made after the write. Clearing the flag lets the read overwrite them.
            seuil.Text = "0";
            _tab.SetSettingsChanged(false);
            Clique("buttonLireParam1Enregistreur");
            Assert.Equal("Puits V2", Onglet<TextBox>("txtBoxNomEnregistreur").Text);
            Assert.Equal(600m, Onglet<NumericUpDown>("txtBoxPeriodeAcquisitionNiv").Value);
            Assert.Equal((int)Util_LH.EProtocol_Transmission.sms, Onglet<ComboBox>("comboBoxProtocole").SelectedIndex);
            Assert.Equal("0600000000", Onglet<TextBox>("textBoxSMS_NoTelephone").Text);
            Assert.Equal(2, Onglet<ComboBox>("comboBoxJour").SelectedIndex);
            Assert.Equal("7", Onglet<TextBox>("textBoxHeure").Text);
            Assert.Equal(1800m, Onglet<NumericUpDown>("txtbxReducTransAlarm").Value);
            // The read-back threshold text is parsed in the current culture and must equal 2.5.
            Assert.Equal(2.5, double.Parse(seuil.Text, CultureInfo.CurrentCulture));
        }

        [Fact]
        public void Heure_hors_limite_signalee_et_rien_envoye()
        {
            string sAvant = Onglet<TextBox>("txtBoxNomEnregistreur").Text;
            Onglet<TextBox>("txtBoxNomEnregistreur").Text = "jamais écrit";
            Onglet<ComboBox>("comboBoxProtocole").SelectedIndex = (int)Util_LH.EProtocol_Transmission.mqtt_automatique;
            Onglet<TextBox>("textBoxAPN").Text = "internet";
            // Hour 24 is out of range, so the write is refused. The name changed with it must not
            // reach the logger, as the read then shows.
            Onglet<TextBox>("textBoxHeure").Text = "24";
            Assert.False(_tab.Enregistrer_Parametres(false));
            Assert.True(AttendMessage("Heure"));

            _tab.SetSettingsChanged(false);
            Clique("buttonLireParam1Enregistreur");
            Assert.Equal(sAvant, Onglet<TextBox>("txtBoxNomEnregistreur").Text);
        }

        [Fact]
        public void Transfert_garde_la_periode_et_l_envoi_de_chaque_voie()
        {
            // Champ returns the tab's own list, so clearing it and adding to lstConf act on the
            // same list.
            List<CTransfertChannelConf> lstConf = Champ<List<CTransfertChannelConf>>(_tab, "lstConf");
            // périodes distinctes par voie dans le dialogue de transfert
            using (FormLhV2TransmissionTransfert dialogue = new FormLhV2TransmissionTransfert(_form, lstConf, 4, true))
            {
                List<CTransfertChannelConf> voies = dialogue.GetResult().LstChannelConf;
                for (int i = 0; i < voies.Count; i++)
                    voies[i].SetParam(i != 2, (i + 1) * 3600);
                Champ<List<CTransfertChannelConf>>(_tab, "lstConf").Clear();
                // Copies of the dialog's channels replace the tab's entries before the write.
                lstConf.AddRange(dialogue.GetResult().LstChannelConf.Select(c => new CTransfertChannelConf(c)));
                Assert.Equal(4, dialogue.GetResult().NbPeriodMaxTransfert);
            }
            Assert.True(_tab.Enregistrer_Parametres(false));

            foreach (CTransfertChannelConf c in lstConf)
                c.SetParam(true, 0);
            Clique("buttonLireParam2Enregistreur");
            // Fetched again so the checks see whatever list the tab holds after the read.
            lstConf = Champ<List<CTransfertChannelConf>>(_tab, "lstConf");
            for (int i = 0; i < lstConf.Count; i++)
            {
                Assert.Equal((i + 1) * 3600, lstConf[i].IPeriod);
                Assert.Equal(i != 2, lstConf[i].BEnabled);
            }
        }

        [Fact]
        public void Arret_puis_marche()
        {
            try
            {
                // Stop the logger and check the forced acquisition is refused. Restart in finally
                // so other tests find the logger running.
                Appelle("_sendMarcheArret", false, false);
                Clique("btnDernieresMesures_ForceAcquisition");
                Assert.True(AttendMessage("L'enregistreur est arrêté"));
            }
            finally
            {
                Appelle("_sendMarcheArret", true, false);
            }
            Clique("buttonLireParam1Enregistreur");
            Assert.True(Onglet<RadioButton>("radioMarche").Checked);
        }

        [Fact]
        public void Mesures_instantanees_forcer_acquisition_et_mise_a_l_echelle()
        {
            Clique("btnDernieresMesures_ForceAcquisition");
            Assert.True(AttendMessage("Lancement d'une mesure réussi"));
            // Conductivity appears asynchronously and must lie between 300 and 600, with pressure
            // between 1000 and 1020.
            Assert.True(Attend(() => Onglet<TextBox>("txtBoxDernieresMesures_Conductivite").Text != "", 5000));
            Assert.InRange(Valeur("txtBoxDernieresMesures_Conductivite"), 300, 600);
            Assert.InRange(Valeur("txtBoxDernieresMesures_PressionAthmo"), 1000, 1020);

            // mise à l'échelle deux fois de suite : la seconde part de l'offset écrit par la première
            Assert.True(_tab.MiseEchelle_Click(4200.0, _tab));
            // The level shows the argument divided by 1000, so after the second call it must read
            // 5.1 within 0.02.
            Assert.True(_tab.MiseEchelle_Click(5100.0, _tab));
            Assert.True(Attend(() => Math.Abs(Valeur("txtBoxDernieresMesures_NiveauOuRattement") - 5.1) < 0.02, 5000));

            // l'écriture des paramètres de mesure garde l'offset de la mise à l'échelle
            Clique("buttonEcrireParam1Enregistreur");
            // Reload instant measures after the write so the level is read from the logger with
            // the offset it now holds.
            Assert.True((bool)Appelle("_updateMesuresInstant"));
            Assert.True(Attend(() => Math.Abs(Valeur("txtBoxDernieresMesures_NiveauOuRattement") - 5.1) < 0.02, 5000));
        }

        [Fact]
        public void Mise_a_l_heure()
        {
            // Set a fixed local date, check the next reading shows it, then restore the current
            // time for the date-based filters of later tests.
            DateTime dt = new DateTime(2030, 3, 4, 5, 6, 0, DateTimeKind.Local);
            try
            {
                Assert.True(_tab.MiseAHeure_Click(dt));
                Assert.True((bool)Appelle("_updateMesuresInstant"));
                Assert.True(Attend(() => Onglet<TextBox>("txtBoxDernieresMesures_DateHeure").Text.StartsWith(dt.ToShortDateString()), 5000));
            }
            finally
            {
                _tab.MiseAHeure_Click(DateTime.Now);
            }
        }

        [Fact]
        public void Scan_des_operateurs_infos_mqtt_et_forcer_la_transmission()
        {
            // The scan window is the first captured window. The MQTT info window must be the
            // second, within 10 s.
            Clique("buttonScanOperateurs");
            Assert.True(AttendFenetre("FormDisplayTable"));

            Onglet<ComboBox>("comboBoxProtocole").SelectedIndex = (int)Util_LH.EProtocol_Transmission.mqtt_automatique;
            Onglet<TextBox>("textBoxAPN").Text = "internet";
            Clique("buttonInfoMQTTAuto");
            Assert.True(Attend(() => { lock (_fenetres) return _fenetres.Count == 2; }, 10000));

            Clique("btnDernieresMesures_ForceTransmission");
            Assert.True(AttendMessage("Demande de transmission des mesures réussie"));
        }

        [Fact]
        public void Historique_journal_exports_et_graphe()
        {
            // au moins deux mesures et une transmission (les fichiers ont pu être effacés par un autre test)
            Clique("btnDernieresMesures_ForceAcquisition");
            Clique("btnDernieresMesures_ForceAcquisition");
            Assert.True(AttendMessage("Lancement d'une mesure réussi"));
            Onglet<ComboBox>("comboBoxProtocole").SelectedIndex = (int)Util_LH.EProtocol_Transmission.mqtt_automatique;
            Onglet<TextBox>("textBoxAPN").Text = "internet";
            Clique("btnDernieresMesures_ForceTransmission");
            Assert.True(AttendMessage("Demande de transmission des mesures réussie"));

            // profondeur 0 : tout le fichier ; chaque ligne : conductivité (V2) et température de l'eau
            // que le remplaçant a enregistrée à sa date (EtatLH.Grandeurs, 1/100 °C)
            Onglet<NumericUpDown>("numUpDownMesuresHistoriques_Profondeur").Value = 0;
            Onglet<ComboBox>("cbBoxMesuresHistoriques_ProfondeurUnite").SelectedIndex = 1;
            Clique("buttonMesuresHistoriques_ActualiserTableau");
            DataGridView grille = Onglet<DataGridView>("dataGridViewMesuresHistoriques_Tableau");
            Assert.True(grille.Rows.Count >= 2);
            foreach (DataGridViewRow ligne in grille.Rows)
            {
                // Seconds since the epoch, as in the version 1 tests. Column 3 is the water
                // temperature rounded to hundredths, for example 11.8 at s = 21600. Column 2
                // (conductivity) need only be present.
                double s = (((DateTime)ligne.Cells[0].Value).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                Assert.NotNull(ligne.Cells[2].Value);
                Assert.Equal(Math.Round((11.5 + 0.3 * Math.Sin(2 * Math.PI * s / 86400.0)) * 100) / 100, (double)ligne.Cells[3].Value);
            }

            string csv = Path.GetTempFileName();
            string xml = Path.GetTempFileName();
            File.Delete(csv);
            File.Delete(xml);
            try
            {
                // These export calls take no page argument. The CSV holds one line per table row
                // plus two.
                Appelle("_exportToCSV", Util_LH.EType_Data.Mesures, csv, new WaitForm(_tab, false));
                Assert.Equal(grille.Rows.Count + 2, File.ReadAllLines(csv).Length);
                Appelle("_exportToXML", Util_LH.EType_Data.Mesures, xml, new WaitForm(_tab, false));
                // The XML must contain a channel with discriminant 263.
                Assert.Contains("discriminant=\"263\"", File.ReadAllText(xml));
                // fichier existant illisible : erreur signalée, le fichier reste tel quel
                File.WriteAllText(xml, "illisible");
                Appelle("_exportToXML", Util_LH.EType_Data.Mesures, xml, new WaitForm(_tab, false));
                Assert.True(AttendMessage("Erreur du chargement des données"));
                // The failed export must leave the file content exactly as written.
                Assert.Equal("illisible", File.ReadAllText(xml));
            }
            finally
            {
                File.Delete(csv);
                File.Delete(xml);
            }

            // The conductivity curve is ticked before the graph is drawn.
            Onglet<CheckBox>("chkbxConductivite").Checked = true;
            Clique("buttonTracerGraphe");
            Assert.True(AttendFenetre("FormDataLoggerGraph"));

            // With depth 12 in unit index 1, the transmission forced above must be listed.
            Onglet<NumericUpDown>("numericUpDownJT_Profondeur").Value = 12;
            Onglet<ComboBox>("comboBoxJT_ProfondeurUnite").SelectedIndex = 1;
            Clique("buttonJT_ActualiserTableau");
            Assert.True(Onglet<DataGridView>("dataGridView_JournalTransmission").Rows.Count >= 1);
        }

        [Fact]
        public void Configuration_usine_et_effacement_des_fichiers()
        {
            Onglet<TextBox>("txtBoxNomEnregistreur").Text = "Avant usine";
            Assert.True(_tab.Enregistrer_Parametres(false));
            Clique("buttonConfigUsine");
            // Factory reset brings back the server's default name, not the name just written.
            Assert.Equal("LH V2 stand-in", Onglet<TextBox>("txtBoxNomEnregistreur").Text);

            Clique("btnEffacerMesures");
            // Erasing the measures file is confirmed by a message, then both tables must refresh
            // empty.
            Assert.True(AttendMessage("Le fichier"));
            Clique("buttonMesuresHistoriques_ActualiserTableau");
            Assert.Equal(0, Onglet<DataGridView>("dataGridViewMesuresHistoriques_Tableau").Rows.Count);

            Clique("buttonEffacerJT");
            Clique("buttonJT_ActualiserTableau");
            Assert.Equal(0, Onglet<DataGridView>("dataGridView_JournalTransmission").Rows.Count);
        }

        [Fact]
        public void Infos_capteur_et_aides()
        {
            Clique("buttonSfpInfos");
            Assert.True(AttendFenetre("FormSfpInfos"));

            Clique("buttonLhAide");
            // The window title identifies which help page opened.
            Assert.True(AttendFenetre("FormLhV2Aide : Aide sonde forage"));
            // The first help must be closed, as the flag shows, before the SMS help button is
            // clicked.
            Assert.True(Attend(() => !_tab.m_bFormLhAide_displayed, 5000));
            Clique("btnHelpSMS");
            Assert.True(AttendFenetre("FormLhV2Aide : Aide SMS"));
        }

        [Fact]
        public void Fichier_de_parametres_enregistre_puis_ouvert()
        {
            string fichier = Path.GetTempFileName();
            try
            {
                // Save, change the name, then load: the saved name must come back.
                _tab.SaveFile(fichier);
                string sNom = Onglet<TextBox>("txtBoxNomEnregistreur").Text;
                Onglet<TextBox>("txtBoxNomEnregistreur").Text = "modifié";
                _tab.ChargeFile(fichier);
                Assert.Equal(sNom, Onglet<TextBox>("txtBoxNomEnregistreur").Text);
            }
            finally
            {
                File.Delete(fichier);
            }
        }

        [Fact]
        public void Mise_a_jour_refusee_enregistreur_en_marche()
        {
            // The logger is running here, so the update is refused with a message.
            Clique("btnMajLogicielEnregisteur");
            Assert.True(AttendMessage("Arrêtez l'enregistreur avant d'installer la mise à jour"));
        }

        [Fact]
        public void Mise_a_jour_du_logiciel_de_l_enregistreur_puis_nouvelle_version()
        {
            // .bix du LH (produit 3020) : un corps qui porte le texte de sa version
            byte[] corps = new byte[3000];
            // A fixed seed gives the same 3000-byte body on every run. The version text is copied
            // in at offset 700 so the image carries it.
            new Random(5).NextBytes(corps);
            Encoding.ASCII.GetBytes("VERSION=2.1.0\0").CopyTo(corps, 700);
            // Programme.Bix wraps the body into the package, which is kept in _fichier for the
            // update.
            _fichier = Programme.Bix("LH", "3020", "2.1", corps);
            try
            {
                // le produit connecté (info_produit) est lu par la surveillance de la connexion, chaque seconde
                Assert.True(Attend(() => _form._multicanalClt.AppliManager.InfoProduct?.ProductId == 12320, 5000));
                // Stop the logger first, since an update is refused while it runs.
                Appelle("_sendMarcheArret", false, false);
                Clique("btnMajLogicielEnregisteur");
                // The update runs on UpdateWorker, and up to 90 s is allowed for it to finish.
                Assert.True(Attend(() => !Champ<System.ComponentModel.BackgroundWorker>(_tab, "UpdateWorker").IsBusy, 90000));
                // The update ends with a confirmation prompt.
                Assert.True(AttendMessage("Confirmez-vous"));
                // l'enregistreur n'a redémarré sur la version du fichier que si la taille et le CRC reçus étaient ceux du corps
                Assert.Equal(System.Drawing.Color.Green.ToArgb(), Onglet<Label>("labelEtatAvancementMAJEnregistreur").ForeColor.ToArgb());
                // après le redémarrage, l'onglet relit la version de l'enregistreur
                Assert.Equal("2.1", Onglet<Label>("labelEnregisteurVersionLogiciel_Valeur").Text);
            }
            finally
            {
                // Delete the package, clear _fichier and restart the logger, even if an assertion
                // failed.
                File.Delete(_fichier);
                _fichier = null;
                Appelle("_sendMarcheArret", true, false);
            }
        }
    }
}
