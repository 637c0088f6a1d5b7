/*
 * Drives the LH(C) tab of the main form through its real controls against the shared multichannel
 * fixture server. It covers connecting, writing and reading back parameters, rejecting
 * out-of-range values, stopping and restarting the logger, instant and historical measures,
 * exports, the transmission log, factory reset, parameter files and software updates. Each test
 * finds controls and fields by name with Onglet and Champ, clicks them with Clique, calls tab
 * methods by name with Appelle, and waits on asynchronous results with Attend, AttendMessage and
 * AttendFenetre. The server state outlives each test. Tests that stop the logger or change its
 * clock therefore restore them in finally blocks, and tests that need stored data create it first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using IHM_capteurs.DataLogger;
using IHM_capteurs.Formes;
using IHM_capteurs.Utils;
using Xunit;
using static IHM_capteurs.Tests.FenetresModales;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Onglet "LH(C)" (TabSondeForageControl) tel que FormPrinc le crée et le connecte, contre le
    /// remplaçant de l'enregistreur LH (produit 12320) sur le port de FormPrinc.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class OngletLHTests : OngletLH<TabSondeForageControl>, IClassFixture<ServeurPortFormPrinc>
    {
        /// <summary>
        /// The product label given to the base matches the cbProduit entry this tab belongs to, as
        /// the fallback test below checks.
        /// </summary>
        public OngletLHTests() : base("LH(C)")
        {
        }

        [Fact]
        public void Connexion_affiche_infos_et_parametres_puis_reconnexion()
        {
            // As soon as the connection is made, the model label, name and cable length are
            // already filled from the logger, and the day list holds seven entries.
            Assert.Equal("LHC", Onglet<Label>("labelEnregisteurModele_Valeur").Text);
            Assert.NotEqual("", Onglet<TextBox>("txtBoxNomEnregistreur").Text);
            Assert.NotEqual("", Onglet<TextBox>("textBoxLongueurCable").Text);
            Assert.Equal(7, Onglet<ComboBox>("comboBoxJour").Items.Count);

            // déconnexion puis nouvelle connexion sur le même onglet
            Button btnConnexion = Champ<Button>(_form, "btnConnexion");
            // The first click disconnects. The connection flag drops asynchronously, hence the
            // wait of up to 5 s before the second click reconnects.
            btnConnexion.PerformClick();
            Assert.True(Attend(() => !_form.IsConnect, 5000));
            btnConnexion.PerformClick();
            Assert.True(_form.IsConnect);
            // Reconnecting reuses the same tab instance rather than building a new one.
            Assert.Same(_tab, Champ<TabSondeForageControl>(_form, "_tabAffiche"));
        }

        [Fact]
        public void Connexion_par_l_onglet_V2_a_un_enregistreur_V1_passe_a_l_onglet_LH_C()
        {
            Button btnConnexion = Champ<Button>(_form, "btnConnexion");
            // Disconnect first so the product choice can be changed before reconnecting.
            btnConnexion.PerformClick();
            Assert.True(Attend(() => !_form.IsConnect, 5000));
            Champ<ComboBox>(_form, "cbProduit").SelectedItem = "LH(C) V2";
            btnConnexion.PerformClick();
            // The collected messages become the failure text, so a failed connection shows why.
            Assert.True(_form.IsConnect, string.Join("\n", _messages));
            // The logger answers as version 1, so the form falls back to the LH(C) product and its
            // tab.
            Assert.Equal("LH(C)", Champ<ComboBox>(_form, "cbProduit").SelectedItem);
            Assert.IsType<TabSondeForageControl>(Champ<TabControlPere>(_form, "_tabAffiche"));
        }

        [Fact]
        public void Parametres_ecrits_puis_relus()
        {
            // Four fields of different kinds are changed and written, then edited again on screen,
            // so the read must bring back the logger's values rather than the screen's.
            Onglet<TextBox>("txtBoxPeriodeAcquisition").Text = "30";
            Onglet<TextBox>("txtBoxNomEnregistreur").Text = "Puits 7";
            Onglet<NumericUpDown>("numericUpDownAlarme1Seuil").Value = 2.5m;
            Onglet<ComboBox>("comboBoxJour").SelectedIndex = 2;
            Clique("buttonEcrireParam1Enregistreur");
            // A successful write clears the modified flag.
            Assert.False(_tab.IsSettingsChanged);

            Onglet<TextBox>("txtBoxPeriodeAcquisition").Text = "1";
            Onglet<TextBox>("txtBoxNomEnregistreur").Text = "autre";
            Clique("buttonLireParam1Enregistreur");
            Assert.Equal("30", Onglet<TextBox>("txtBoxPeriodeAcquisition").Text);
            Assert.Equal("Puits 7", Onglet<TextBox>("txtBoxNomEnregistreur").Text);
            Assert.Equal(2.5m, Onglet<NumericUpDown>("numericUpDownAlarme1Seuil").Value);
            Assert.Equal(2, Onglet<ComboBox>("comboBoxJour").SelectedIndex);
        }

        [Fact]
        public void Valeur_hors_limite_signalee_et_rien_envoye()
        {
            string sAvant = Onglet<TextBox>("txtBoxPeriodeAcquisition").Text;
            // A period of 5000 is outside the accepted range. The write returns false and the
            // message names the field.
            Onglet<TextBox>("txtBoxPeriodeAcquisition").Text = "5000";
            Assert.False(_tab.Enregistrer_Parametres(false));
            Assert.True(AttendMessage("Période d'acquisition"));

            // Clearing the flag lets the read replace the edited field. The old period coming back
            // shows nothing was sent.
            _tab.SetSettingsChanged(false);
            Clique("buttonLireParam1Enregistreur");
            Assert.Equal(sAvant, Onglet<TextBox>("txtBoxPeriodeAcquisition").Text);
        }

        [Fact]
        public void Arret_puis_marche()
        {
            try
            {
                // Stop the logger. A forced acquisition must then be refused with a message.
                Appelle("_sendMarcheArret", false, false);
                Clique("btnDernieresMesures_ForceAcquisition");
                Assert.True(AttendMessage("L'enregistreur est arrêté"));
            }
            finally
            {
                // Restart in finally so that later tests sharing the server find the logger
                // running, even if the assertion failed.
                Appelle("_sendMarcheArret", true, false);
            }
            Clique("buttonLireParam1Enregistreur");
            // Reading the parameters back must show the run state on the tab.
            Assert.True(Onglet<RadioButton>("radioMarche").Checked);
        }

        [Fact]
        public void Mesures_instantanees_et_forcer_acquisition()
        {
            // Forcing an acquisition fills the last-measure fields asynchronously, hence the 5 s
            // wait. The atmospheric pressure must then lie between 1000 and 1020.
            Clique("btnDernieresMesures_ForceAcquisition");
            Assert.True(AttendMessage("Lancement d'une mesure réussi"));
            Assert.True(Attend(() => Onglet<TextBox>("txtBoxDernieresMesures_NiveauOuRattement").Text != "", 5000));
            Assert.InRange(Valeur("txtBoxDernieresMesures_PressionAthmo"), 1000, 1020);
            Assert.NotEqual("", Onglet<TextBox>("txtBoxDernieresMesures_DateHeure").Text);
        }

        [Fact]
        public void Mise_a_l_echelle_donne_la_valeur_voulue()
        {
            // Fresh instant measures are loaded first. Scaling to 4200.0 must then show a level of
            // 4.2 within 0.01, so the displayed value is the argument divided by 1000.
            Assert.True((bool)Appelle("_updateMesuresInstant"));
            Assert.True(_tab.MiseEchelle_Click(4200.0, _tab));
            Assert.True(Attend(() => Math.Abs(Valeur("txtBoxDernieresMesures_NiveauOuRattement") - 4.2) < 0.01, 5000));
        }

        [Fact]
        public void Mise_a_l_heure()
        {
            // The clock is set to a fixed local date and time. The next instant reading must show
            // it, compared through the culture's short date format.
            DateTime dt = new DateTime(2030, 3, 4, 5, 6, 0, DateTimeKind.Local);
            try
            {
                Assert.True(_tab.MiseAHeure_Click(dt));
                Assert.True((bool)Appelle("_updateMesuresInstant"));
                Assert.True(Attend(() => Onglet<TextBox>("txtBoxDernieresMesures_DateHeure").Text.StartsWith(dt.ToShortDateString()), 5000));
            }
            finally
            {
                // Restore the current time so the date-based depth filters of later tests still
                // match newly recorded data.
                _tab.MiseAHeure_Click(DateTime.Now);
            }
        }

        // Protocole MQTT automatique : le forçage de la transmission et les infos MQTT sont permis.
        private void ProtocoleMqttAutomatique()
        {
            // The combo index is the enum value, so the item order must follow
            // Util_LH.EProtocol_Transmission. An APN is supplied along with it.
            Onglet<ComboBox>("comboBoxProtocole").SelectedIndex = (int)Util_LH.EProtocol_Transmission.mqtt_automatique;
            Onglet<TextBox>("textBoxAPN").Text = "internet";
        }

        [Fact]
        public void Forcer_la_transmission()
        {
            // les paramètres modifiés sont enregistrés avant le forçage
            ProtocoleMqttAutomatique();
            Clique("btnDernieresMesures_ForceTransmission");
            Assert.True(AttendMessage("Demande de transmission des mesures réussie"));
        }

        [Fact]
        public void Scan_des_operateurs_et_infos_mqtt()
        {
            // The operator scan opens a table window whose text is captured in _fenetres. The list
            // is locked wherever it is read.
            Clique("buttonScanOperateurs");
            Assert.True(AttendFenetre("FormDisplayTable"));
            lock (_fenetres)
                Assert.Contains("208;01;Orange S.A.;France;4G", _fenetres.Single());

            ProtocoleMqttAutomatique();
            Clique("buttonInfoMQTTAuto");
            // The MQTT info window must be the second captured window, and up to 10 s is allowed
            // for it.
            Assert.True(Attend(() => { lock (_fenetres) return _fenetres.Count == 2; }, 10000));
            lock (_fenetres)
                Assert.Contains("hostname;", _fenetres[1]);
        }

        // Secondes depuis 1970 UTC de la date (locale) d'une ligne de tableau.
        private static double Secondes(DataGridViewRow ligne)
        {
            // Example: a row dated six hours after the epoch gives 21600.
            return (((DateTime)ligne.Cells[0].Value).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        [Fact]
        public void Historique_tableau_exports_et_graphe()
        {
            // au moins deux mesures (le fichier a pu être effacé par un autre test)
            Clique("btnDernieresMesures_ForceAcquisition");
            Clique("btnDernieresMesures_ForceAcquisition");
            // profondeur 0 : tout le fichier, avec les valeurs que le remplaçant a enregistrées à
            // chaque date (EtatLH.Grandeurs : 1/10 °C, 1/100 mbar, 3,6 V)
            Onglet<ComboBox>("cbBoxMesuresHistoriques_ProfondeurUnite").SelectedIndex = 1;
            Onglet<NumericUpDown>("numUpDownMesuresHistoriques_Profondeur").Value = 0;
            Clique("buttonMesuresHistoriques_ActualiserTableau");
            DataGridView grille = Onglet<DataGridView>("dataGridViewMesuresHistoriques_Tableau");
            List<DataGridViewRow> toutes = grille.Rows.Cast<DataGridViewRow>().ToList();
            Assert.True(toutes.Count >= 2);
            // la plus récente en tête, puis dans l'ordre décroissant des dates, quelle que soit la culture
            List<DateTime> dates = toutes.Select(r => (DateTime)r.Cells[0].Value).ToList();
            Assert.Equal(dates.OrderByDescending(d => d), dates);
            foreach (DataGridViewRow ligne in toutes)
            {
                double s = Secondes(ligne);
                // Each column follows a one-day sine of the row's time, rounded as stored. At s =
                // 21600 (a quarter day), column 2 is 11.8, column 3 is 15.0 and column 4 is
                // 1016.25. Column 6 is always 3.6.
                Assert.Equal(Math.Round((11.5 + 0.3 * Math.Sin(2 * Math.PI * s / 86400.0)) * 10) / 10, (double)ligne.Cells[2].Value);
                Assert.Equal(Math.Round((15.0 + 5.0 * Math.Sin(2 * Math.PI * (s - 21600) / 86400.0)) * 10) / 10, (double)ligne.Cells[3].Value);
                Assert.Equal(Math.Round((1013.25 + 3.0 * Math.Sin(2 * Math.PI * s / 86400.0)) * 100) / 100, (double)ligne.Cells[4].Value);
                Assert.Equal(3.6, (double)ligne.Cells[6].Value);
            }

            // profondeur 1 jour : les mesures de ce jour
            DateTime dtJour = DateTime.Now.AddDays(-1);
            Onglet<NumericUpDown>("numUpDownMesuresHistoriques_Profondeur").Value = 1;
            Clique("buttonMesuresHistoriques_ActualiserTableau");
            List<DateTime> jour = grille.Rows.Cast<DataGridViewRow>().Select(r => (DateTime)r.Cells[0].Value).OrderBy(d => d).ToList();
            List<DateTime> lues = toutes.Select(r => (DateTime)r.Cells[0].Value).OrderBy(d => d).ToList();
            Assert.All(jour, d => Assert.True(d >= dtJour));
            // Rows from the full read that are more than a minute inside the window must all
            // reappear, and the day read adds none up to the last full-read date. The one-minute
            // margin absorbs the time between the cutoff and the refresh.
            Assert.Equal(lues.Where(d => d > dtJour.AddMinutes(1)), jour.Where(d => d > dtJour.AddMinutes(1) && d <= lues.Last()));
            // The exports below must contain exactly this one-day row count, so they export the
            // table as last refreshed.
            int nbLignes = jour.Count;

            string csv = Path.GetTempFileName();
            string xml = Path.GetTempFileName();
            // The temporary files are deleted so that the exports create them. An existing file is
            // handled differently, as the unreadable case below shows.
            File.Delete(csv);
            File.Delete(xml);
            try
            {
                int pg = 0;
                Appelle("_exportToCSV", Util_LH.EType_Data.Mesures, csv, new WaitForm(_tab, false), pg);
                string[] lignes = File.ReadAllLines(csv);
                // In the measures CSV the header is the second line, giving the row count plus two
                // lines in all.
                Assert.StartsWith("Date;", lignes[1]);
                Assert.Equal(nbLignes + 2, lignes.Length);

                Appelle("_exportToXML", Util_LH.EType_Data.Mesures, xml, new WaitForm(_tab, false), pg);
                XElement flux = XElement.Load(xml);
                // The XML holds one mesure element per table row under the voie whose discriminant
                // attribute is 256.
                Assert.Equal(nbLignes, flux.Descendants("voie").First(v => (string)v.Attribute("discriminant") == "256").Elements("mesure").Count());

                // fichier existant illisible : erreur signalée, le fichier reste tel quel
                File.WriteAllText(xml, "illisible");
                Appelle("_exportToXML", Util_LH.EType_Data.Mesures, xml, new WaitForm(_tab, false), pg);
                Assert.True(AttendMessage("Erreur du chargement des données"));
                // The failed export must leave the file content exactly as written.
                Assert.Equal("illisible", File.ReadAllText(xml));
            }
            finally
            {
                File.Delete(csv);
                File.Delete(xml);
            }

            // The level curve is ticked before the graph is drawn.
            Onglet<CheckBox>("checkBoxMesuresHistoriques_NiveauOuRabattement").Checked = true;
            Clique("buttonTracerGraphe");
            Assert.True(AttendFenetre("FormDataLoggerGraph"));
        }

        [Fact]
        public void Journal_de_transmission_et_export()
        {
            // au moins deux transmissions, à des secondes distinctes (le journal a pu être effacé par un autre test)
            ProtocoleMqttAutomatique();
            Clique("btnDernieresMesures_ForceTransmission");
            Thread.Sleep(1000);
            Clique("btnDernieresMesures_ForceTransmission");
            Onglet<NumericUpDown>("numericUpDownJT_Profondeur").Value = 0;
            Onglet<ComboBox>("comboBoxJT_ProfondeurUnite").SelectedIndex = 1;
            Clique("buttonJT_ActualiserTableau");
            // toutes les transmissions du journal, avec ce que le remplaçant a enregistré pour la n-ième
            // du fichier (de la plus ancienne) : durée 25 + n % 7 s, RSSI 18 + n % 5, piles 3,6 V
            List<DataGridViewRow> journal = Onglet<DataGridView>("dataGridView_JournalTransmission").Rows.Cast<DataGridViewRow>().ToList();
            // The log is shown newest first. It is reversed so that index n counts from the oldest
            // entry, matching the server's pattern.
            Assert.Equal(journal.Select(r => (DateTime)r.Cells[0].Value).OrderByDescending(d => d), journal.Select(r => (DateTime)r.Cells[0].Value));
            journal.Reverse();
            int nbLignes = journal.Count;
            Assert.True(nbLignes >= 2);
            for (int n = 0; n < nbLignes; n++)
            {
                // Every entry must date from the last ten days.
                Assert.InRange((DateTime)journal[n].Cells[0].Value, DateTime.Now.AddDays(-10), DateTime.Now);
                // Cell types must match exactly: duration is uint, RSSI is byte and battery is
                // decimal. Example: the ninth oldest entry (n = 8) must read 26 s, RSSI 21 and
                // 3.6.
                Assert.Equal(new object[] { (uint)(25 + n % 7), (byte)(18 + n % 5), 3.6m }, new[] { journal[n].Cells[1].Value, journal[n].Cells[2].Value, journal[n].Cells[4].Value });
            }

            string csv = Path.GetTempFileName();
            string xml = Path.GetTempFileName();
            File.Delete(csv);
            File.Delete(xml);
            try
            {
                Appelle("_exportToCSV", Util_LH.EType_Data.Journal_Transmissions, csv, new WaitForm(_tab, false), 0);
                string[] lignes = File.ReadAllLines(csv);
                // The log CSV is tab separated with its header on the first line, giving the row
                // count plus one.
                Assert.StartsWith("Date et Heure\t", lignes[0]);
                Assert.Equal(nbLignes + 1, lignes.Length);

                Appelle("_exportToXML", Util_LH.EType_Data.Journal_Transmissions, xml, new WaitForm(_tab, false), 0);
                // The XML has one transmission element per log row.
                Assert.Equal(nbLignes, XElement.Load(xml).Elements("transmission").Count());
            }
            finally
            {
                File.Delete(csv);
                File.Delete(xml);
            }
        }

        [Fact]
        public void Configuration_usine_et_effacement_des_fichiers()
        {
            Onglet<TextBox>("txtBoxNomEnregistreur").Text = "Avant usine";
            // The name is written first so the factory reset has a value to replace.
            Assert.True(_tab.Enregistrer_Parametres(false));
            Clique("buttonConfigUsine");
            Assert.NotEqual("Avant usine", Onglet<TextBox>("txtBoxNomEnregistreur").Text);

            // Erasing the measures file is confirmed by a message, and a refresh then shows an
            // empty table. The log erase is checked only through its table.
            Clique("btnEffacerMesures");
            Assert.True(AttendMessage("Le fichier"));
            Clique("buttonMesuresHistoriques_ActualiserTableau");
            Assert.Equal(0, Onglet<DataGridView>("dataGridViewMesuresHistoriques_Tableau").Rows.Count);

            Clique("buttonEffacerJT");
            Clique("buttonJT_ActualiserTableau");
            Assert.Equal(0, Onglet<DataGridView>("dataGridView_JournalTransmission").Rows.Count);
        }

        [Fact]
        public void Infos_capteur_et_aide()
        {
            // The captured sensor info text must name the sensor model.
            Clique("buttonSfpInfos");
            Assert.True(AttendFenetre("FormSfpInfos"));
            lock (_fenetres)
                Assert.Contains("SFP-P10", _fenetres.Single());

            Clique("buttonLhAide");
            Assert.True(AttendFenetre("FormLhAide"));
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
        public void Mise_a_jour_du_logiciel_du_capteur_puis_infos_capteur()
        {
            // The package in _fichier carries sensor version 1.7, which the info window must show
            // after the update.
            _fichier = SondeSNXNTests.BixSonde("1.7");
            try
            {
                // Stop the logger first, since an update is refused while it runs.
                Appelle("_sendMarcheArret", false, false);
                Clique("btnMajLogicielCapteur");
                // The update runs on UpdateWorker, and up to 90 s is allowed for it to finish.
                Assert.True(Attend(() => !Champ<System.ComponentModel.BackgroundWorker>(_tab, "UpdateWorker").IsBusy, 90000));
                Assert.True(AttendMessage("La sonde a bien redémarré en mode normal"));
                // A green progress label marks a completed update.
                Assert.Equal(System.Drawing.Color.Green.ToArgb(), Onglet<Label>("labelEtatAvancementMAJCapteur").ForeColor.ToArgb());

                Clique("buttonSfpInfos");
                Assert.True(AttendFenetre("FormSfpInfos"));
                lock (_fenetres)
                    Assert.Contains("1.7", _fenetres.Single());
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
