using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using NGettext;

#pragma warning disable IDE1006

namespace IHM_capteurs
{
    public sealed partial class TabSondeForageControl : TabControlPere, IFormLocalizable
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabSondeForageControl));
            this.ReadFileXmlWorker = new System.ComponentModel.BackgroundWorker();
            this.UpdateWorker = new System.ComponentModel.BackgroundWorker();
            this.tabControlSondeForage = new System.Windows.Forms.TabControl();
            this.tabParametrageMesure = new System.Windows.Forms.TabPage();
            this.groupBoxPositionSonde = new System.Windows.Forms.GroupBox();
            this.buttonLhAide = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLongueurCable = new System.Windows.Forms.TextBox();
            this.buttonSaisirTirantAir = new System.Windows.Forms.Button();
            this.rbTirantAir = new System.Windows.Forms.RadioButton();
            this.rbDistanceCable = new System.Windows.Forms.RadioButton();
            this.buttonEcrireParam1Enregistreur = new System.Windows.Forms.Button();
            this.buttonLireParam1Enregistreur = new System.Windows.Forms.Button();
            this.groupMarcheArret = new System.Windows.Forms.GroupBox();
            this.radioArret = new System.Windows.Forms.RadioButton();
            this.radioMarche = new System.Windows.Forms.RadioButton();
            this.gpBoxIdentification = new System.Windows.Forms.GroupBox();
            this.txtBoxCodeClient = new System.Windows.Forms.TextBox();
            this.labelCodeClient = new System.Windows.Forms.Label();
            this.txtBoxCodeHydro = new System.Windows.Forms.TextBox();
            this.labelCodeHydro = new System.Windows.Forms.Label();
            this.txtBoxNomEnregistreur = new System.Windows.Forms.TextBox();
            this.labelNomEnregistreur = new System.Windows.Forms.Label();
            this.gpBoxMesure = new System.Windows.Forms.GroupBox();
            this.groupBoxTypeMesure = new System.Windows.Forms.GroupBox();
            this.radioRabattement = new System.Windows.Forms.RadioButton();
            this.radioNiveau = new System.Windows.Forms.RadioButton();
            this.labelKgM3 = new System.Windows.Forms.Label();
            this.textBoxMasseVolumique = new System.Windows.Forms.TextBox();
            this.labelMasseVolumique = new System.Windows.Forms.Label();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.txtBoxPeriodeAcquisition = new System.Windows.Forms.TextBox();
            this.labelPeriodeAcquisition = new System.Windows.Forms.Label();
            this.tabParametrageTransmission = new System.Windows.Forms.TabPage();
            this.groupBoxParam2Buttons = new System.Windows.Forms.GroupBox();
            this.buttonInfoMQTTAuto = new System.Windows.Forms.Button();
            this.buttonEcrireParam2Enregistreur = new System.Windows.Forms.Button();
            this.buttonLireParam2Enregistreur = new System.Windows.Forms.Button();
            this.groupBoxProtocolSMS = new System.Windows.Forms.GroupBox();
            this.textBoxSMS_NoTelephone = new System.Windows.Forms.TextBox();
            this.labelSMS_NoTelephone = new System.Windows.Forms.Label();
            this.groupBoxProtocolMQTT = new System.Windows.Forms.GroupBox();
            this.groupBoxMQTT_Topics = new System.Windows.Forms.GroupBox();
            this.textBoxMQTT_Cellule = new System.Windows.Forms.TextBox();
            this.labelMQTT_Cellule = new System.Windows.Forms.Label();
            this.textBoxMQTT_MesureRabattement = new System.Windows.Forms.TextBox();
            this.labelMQTT_MesureRabattement = new System.Windows.Forms.Label();
            this.textBoxMQTT_MesureNiveau = new System.Windows.Forms.TextBox();
            this.labelMQTT_MesureNiveau = new System.Windows.Forms.Label();
            this.textBoxMQTT_PressionEau = new System.Windows.Forms.TextBox();
            this.labelMQTT_PressionEau = new System.Windows.Forms.Label();
            this.textBoxMQTT_TemperatureEau = new System.Windows.Forms.TextBox();
            this.labelMQTT_TemperatureEau = new System.Windows.Forms.Label();
            this.textBoxMQTT_TemperatureAir = new System.Windows.Forms.TextBox();
            this.labelMQTT_TemperatureAir = new System.Windows.Forms.Label();
            this.textBoxMQTT_TensionPiles = new System.Windows.Forms.TextBox();
            this.labelMQTT_TensionPiles = new System.Windows.Forms.Label();
            this.textBoxMQTT_PressionAthmo = new System.Windows.Forms.TextBox();
            this.label1MQTT_PressionAthmo = new System.Windows.Forms.Label();
            this.checkBoxJSON = new System.Windows.Forms.CheckBox();
            this.checkBoxRetain = new System.Windows.Forms.CheckBox();
            this.textBoxMQTT_Pwd = new System.Windows.Forms.TextBox();
            this.labelMQTT_Pwd = new System.Windows.Forms.Label();
            this.textBoxMQTT_Login = new System.Windows.Forms.TextBox();
            this.labelMQTT_Login = new System.Windows.Forms.Label();
            this.textBoxMQTT_NoPort = new System.Windows.Forms.TextBox();
            this.labelMQTT_NoPort = new System.Windows.Forms.Label();
            this.textBoxMQTT_IP = new System.Windows.Forms.TextBox();
            this.labelMQTT_IP = new System.Windows.Forms.Label();
            this.groupBoxProtocolFTP = new System.Windows.Forms.GroupBox();
            this.comboBoxFTPFormat = new System.Windows.Forms.ComboBox();
            this.labelFTPFormat = new System.Windows.Forms.Label();
            this.checkBoxFTPPassif = new System.Windows.Forms.CheckBox();
            this.checkBoxFTP_LZO = new System.Windows.Forms.CheckBox();
            this.textBoxFTP_Pwd = new System.Windows.Forms.TextBox();
            this.labelFTP_Pwd = new System.Windows.Forms.Label();
            this.textBoxFTP_Login = new System.Windows.Forms.TextBox();
            this.labelFTP_Login = new System.Windows.Forms.Label();
            this.textBoxFTP_NomFichier = new System.Windows.Forms.TextBox();
            this.labelFTP_NomFichier = new System.Windows.Forms.Label();
            this.textBoxFTP_Repertoire = new System.Windows.Forms.TextBox();
            this.labelFTP_Repertoire = new System.Windows.Forms.Label();
            this.textBoxFTP_NoPort = new System.Windows.Forms.TextBox();
            this.labelFTP_NoPort = new System.Windows.Forms.Label();
            this.textBoxFTP_IP = new System.Windows.Forms.TextBox();
            this.labelFTP_IP = new System.Windows.Forms.Label();
            this.groupBoxModem = new System.Windows.Forms.GroupBox();
            this.textBoxMotDePasse = new System.Windows.Forms.TextBox();
            this.labelMotDePasse = new System.Windows.Forms.Label();
            this.textBoxLogin = new System.Windows.Forms.TextBox();
            this.labelLogin = new System.Windows.Forms.Label();
            this.textBoxAPN = new System.Windows.Forms.TextBox();
            this.labelAPN = new System.Windows.Forms.Label();
            this.groupboxTransmission = new System.Windows.Forms.GroupBox();
            this.buttonScanOperateurs = new System.Windows.Forms.Button();
            this.btnDernieresMesures_ForceTransmission = new System.Windows.Forms.Button();
            this.groupBoxContenuTransfert = new System.Windows.Forms.GroupBox();
            this.checkBoxPressionAthmo = new System.Windows.Forms.CheckBox();
            this.checkBoxTemperatureEau = new System.Windows.Forms.CheckBox();
            this.checkBoxTemperatureAir = new System.Windows.Forms.CheckBox();
            this.checkBoxTensionPiles = new System.Windows.Forms.CheckBox();
            this.checkBoxPressionEau = new System.Windows.Forms.CheckBox();
            this.checkBoxMesure = new System.Windows.Forms.CheckBox();
            this.textBoxSoit = new System.Windows.Forms.TextBox();
            this.groupBoxJourHeure = new System.Windows.Forms.GroupBox();
            this.comboBoxJour = new System.Windows.Forms.ComboBox();
            this.textBoxMinute = new System.Windows.Forms.TextBox();
            this.labelMinute = new System.Windows.Forms.Label();
            this.textBoxHeure = new System.Windows.Forms.TextBox();
            this.labelHeure = new System.Windows.Forms.Label();
            this.labelJour = new System.Windows.Forms.Label();
            this.comboBoxProtocole = new System.Windows.Forms.ComboBox();
            this.labelProtocole = new System.Windows.Forms.Label();
            this.label5Periodes = new System.Windows.Forms.Label();
            this.textBoxProfMaxTransfert = new System.Windows.Forms.TextBox();
            this.comboBoxPeriodeTransfert = new System.Windows.Forms.ComboBox();
            this.numericUpDownPeriodeTransfert = new System.Windows.Forms.NumericUpDown();
            this.labelProfMaxTransfert = new System.Windows.Forms.Label();
            this.labelPeriodeTransfert = new System.Windows.Forms.Label();
            this.tabAlarmes = new System.Windows.Forms.TabPage();
            this.buttonAlarmesEcrire = new System.Windows.Forms.Button();
            this.buttonAlarmesLire = new System.Windows.Forms.Button();
            this.groupBoxAlarme2 = new System.Windows.Forms.GroupBox();
            this.checkBoxAlarme2TransmettreMesures = new System.Windows.Forms.CheckBox();
            this.textBoxAlarme2Texte = new System.Windows.Forms.TextBox();
            this.labelAlarme2Texte = new System.Windows.Forms.Label();
            this.textBoxAlarme2_NoTelephone = new System.Windows.Forms.TextBox();
            this.labelAlarme2_NoTelephone = new System.Windows.Forms.Label();
            this.labelm_2 = new System.Windows.Forms.Label();
            this.labelmm_2 = new System.Windows.Forms.Label();
            this.textBoxAlarme2Hysteresis = new System.Windows.Forms.TextBox();
            this.comboBoxAlarme2 = new System.Windows.Forms.ComboBox();
            this.numericUpDownAlarme2Seuil = new System.Windows.Forms.NumericUpDown();
            this.labelAlarme2Hysteresis = new System.Windows.Forms.Label();
            this.labelAlarme2Seuil = new System.Windows.Forms.Label();
            this.groupBoxAlarme1 = new System.Windows.Forms.GroupBox();
            this.checkBoxAlarme1TransmettreMesures = new System.Windows.Forms.CheckBox();
            this.textBoxAlarme1Texte = new System.Windows.Forms.TextBox();
            this.labelAlarme1Texte = new System.Windows.Forms.Label();
            this.textBoxAlarme1_NoTelephone = new System.Windows.Forms.TextBox();
            this.labelAlarme1_NoTelephone = new System.Windows.Forms.Label();
            this.labelm = new System.Windows.Forms.Label();
            this.labelmm = new System.Windows.Forms.Label();
            this.textBoxAlarme1Hysteresis = new System.Windows.Forms.TextBox();
            this.comboBoxAlarme1 = new System.Windows.Forms.ComboBox();
            this.numericUpDownAlarme1Seuil = new System.Windows.Forms.NumericUpDown();
            this.labelAlarme1Hysteresis = new System.Windows.Forms.Label();
            this.labelAlarme1Seuil = new System.Windows.Forms.Label();
            this.tabMesInstant = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBoxDernieresMesures_TensionPiles = new System.Windows.Forms.TextBox();
            this.labelDernieresMesures_TensionPiles = new System.Windows.Forms.Label();
            this.labelDernieresMesures_Tension = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.labelDernieresMesures_PressionAthmo = new System.Windows.Forms.Label();
            this.txtBoxDernieresMesures_PressionAthmo = new System.Windows.Forms.TextBox();
            this.labelUnitePressionAthmo = new System.Windows.Forms.Label();
            this.labelDernieresMesures_TemperatureAir = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxDernieresMesures_TemperatureAir = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelDernieresMesures_NiveauOuTirantAir = new System.Windows.Forms.Label();
            this.labelDernieresMesures_PressionEau = new System.Windows.Forms.Label();
            this.labelDernieresMesures_TemperatureEau = new System.Windows.Forms.Label();
            this.txtBoxDernieresMesures_PressionEau = new System.Windows.Forms.TextBox();
            this.txtBoxDernieresMesures_NiveauOuRattement = new System.Windows.Forms.TextBox();
            this.txtBoxDernieresMesures_TemperatureEau = new System.Windows.Forms.TextBox();
            this.btnDernieresMesures_MiseEchelle = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.groupBoxDernieresMesures = new System.Windows.Forms.GroupBox();
            this.txtBoxDernieresMesures_DateHeure = new System.Windows.Forms.TextBox();
            this.btnDernieresMesures_MiseAHeure = new System.Windows.Forms.Button();
            this.DernieresMesures_DateHeure = new System.Windows.Forms.Label();
            this.btnDernieresMesures_ForceAcquisition = new System.Windows.Forms.Button();
            this.tabHistorique = new System.Windows.Forms.TabPage();
            this.groupBoxMesuresHistoriques = new System.Windows.Forms.GroupBox();
            this.groupBoxMesuresHistoriques_Graphique = new System.Windows.Forms.GroupBox();
            this.buttonTracerGraphe = new System.Windows.Forms.Button();
            this.checkBoxMesuresHistoriques_PressionAtmo = new System.Windows.Forms.CheckBox();
            this.checkBoxMesuresHistoriques_TemperatureEau = new System.Windows.Forms.CheckBox();
            this.checkBoxMesuresHistoriques_TemperatureAir = new System.Windows.Forms.CheckBox();
            this.checkBoxMesuresHistoriques_TensionPiles = new System.Windows.Forms.CheckBox();
            this.checkBoxMesuresHistoriques_PressionEau = new System.Windows.Forms.CheckBox();
            this.checkBoxMesuresHistoriques_NiveauOuRabattement = new System.Windows.Forms.CheckBox();
            this.buttonMesuresHistoriques_Enregistrer_XML = new System.Windows.Forms.Button();
            this.dataGridViewMesuresHistoriques_Tableau = new System.Windows.Forms.DataGridView();
            this.DateHeure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mesure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TemperatureEau = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TemperatureAir = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PressionAtmospherique = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PressionEau = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TensionPiles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonMesuresHistoriques_Enregistrer_CSV = new System.Windows.Forms.Button();
            this.cbBoxMesuresHistoriques_ProfondeurUnite = new System.Windows.Forms.ComboBox();
            this.buttonMesuresHistoriques_ActualiserTableau = new System.Windows.Forms.Button();
            this.numUpDownMesuresHistoriques_Profondeur = new System.Windows.Forms.NumericUpDown();
            this.labelMesuresHistoriques_Profondeur = new System.Windows.Forms.Label();
            this.tabJournalTransmission = new System.Windows.Forms.TabPage();
            this.groupBoxJournalTransmissions = new System.Windows.Forms.GroupBox();
            this.buttonJT_XML = new System.Windows.Forms.Button();
            this.buttonJT_CSV = new System.Windows.Forms.Button();
            this.comboBoxJT_ProfondeurUnite = new System.Windows.Forms.ComboBox();
            this.buttonJT_ActualiserTableau = new System.Windows.Forms.Button();
            this.numericUpDownJT_Profondeur = new System.Windows.Forms.NumericUpDown();
            this.labelJT_Profondeur = new System.Windows.Forms.Label();
            this.dataGridView_JournalTransmission = new System.Windows.Forms.DataGridView();
            this.JT_DateHeure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_DureeConnexion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_RSSI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_BER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_Tension_batterie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_Protocole = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_Alarme1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_Alarme2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_Erreur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_MCC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_MNC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_LAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JT_CID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.groupBoxInitEnregistreur = new System.Windows.Forms.GroupBox();
            this.buttonConfigUsine = new System.Windows.Forms.Button();
            this.buttonEffacerJT = new System.Windows.Forms.Button();
            this.btnEffacerMesures = new System.Windows.Forms.Button();
            this.groupBoxMAJ_Logiciels = new System.Windows.Forms.GroupBox();
            this.groupBoxMAJ_Capteur = new System.Windows.Forms.GroupBox();
            this.labelEtatAvancementMAJCapteur = new System.Windows.Forms.Label();
            this.btnMajLogicielCapteur = new System.Windows.Forms.Button();
            this.progressBarCapteur = new System.Windows.Forms.ProgressBar();
            this.groupBoxMAJEnregisteur = new System.Windows.Forms.GroupBox();
            this.labelEtatAvancementMAJEnregistreur = new System.Windows.Forms.Label();
            this.btnMajLogicielEnregisteur = new System.Windows.Forms.Button();
            this.progressBarEnregistreur = new System.Windows.Forms.ProgressBar();
            this.gpBoxInfo = new System.Windows.Forms.GroupBox();
            this.groupBoxInfoModem = new System.Windows.Forms.GroupBox();
            this.labelFabricant_Valeur = new System.Windows.Forms.Label();
            this.labelFabricant = new System.Windows.Forms.Label();
            this.labelInfoModemVersion_Valeur = new System.Windows.Forms.Label();
            this.labelNoIMEIModem_Valeur = new System.Windows.Forms.Label();
            this.labelNoIMEIModem = new System.Windows.Forms.Label();
            this.labelInfoModemVersion = new System.Windows.Forms.Label();
            this.labelInfoModemModele_Valeur = new System.Windows.Forms.Label();
            this.labelInfoModemModele = new System.Windows.Forms.Label();
            this.groupBoxCapteur = new System.Windows.Forms.GroupBox();
            this.buttonSfpInfos = new System.Windows.Forms.Button();
            this.groupBoxEnregistreur = new System.Windows.Forms.GroupBox();
            this.labelEnregisteurDateFab_Valeur = new System.Windows.Forms.Label();
            this.labelEnregisteurDateFab = new System.Windows.Forms.Label();
            this.labelEnregisteurVersionLogiciel = new System.Windows.Forms.Label();
            this.labelEnregistreurModele = new System.Windows.Forms.Label();
            this.labelEnregisteurNoSerie_Valeur = new System.Windows.Forms.Label();
            this.labelEnregisteurVersionMateriel = new System.Windows.Forms.Label();
            this.labelEnregisteurNoSerie = new System.Windows.Forms.Label();
            this.labelEnregisteurModele_Valeur = new System.Windows.Forms.Label();
            this.labelEnregisteurVersionLogiciel_Valeur = new System.Windows.Forms.Label();
            this.labelEnregisteurVersionMateriel_Valeur = new System.Windows.Forms.Label();
            this.ExportToFile_Worker = new System.ComponentModel.BackgroundWorker();
            this.ScanOperators_Worker = new System.ComponentModel.BackgroundWorker();
            this.textBoxAutonomieMemoire = new System.Windows.Forms.TextBox();
            this.tabControlSondeForage.SuspendLayout();
            this.tabParametrageMesure.SuspendLayout();
            this.groupBoxPositionSonde.SuspendLayout();
            this.groupMarcheArret.SuspendLayout();
            this.gpBoxIdentification.SuspendLayout();
            this.gpBoxMesure.SuspendLayout();
            this.groupBoxTypeMesure.SuspendLayout();
            this.tabParametrageTransmission.SuspendLayout();
            this.groupBoxParam2Buttons.SuspendLayout();
            this.groupBoxProtocolSMS.SuspendLayout();
            this.groupBoxProtocolMQTT.SuspendLayout();
            this.groupBoxMQTT_Topics.SuspendLayout();
            this.groupBoxProtocolFTP.SuspendLayout();
            this.groupBoxModem.SuspendLayout();
            this.groupboxTransmission.SuspendLayout();
            this.groupBoxContenuTransfert.SuspendLayout();
            this.groupBoxJourHeure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriodeTransfert)).BeginInit();
            this.tabAlarmes.SuspendLayout();
            this.groupBoxAlarme2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarme2Seuil)).BeginInit();
            this.groupBoxAlarme1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarme1Seuil)).BeginInit();
            this.tabMesInstant.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxDernieresMesures.SuspendLayout();
            this.tabHistorique.SuspendLayout();
            this.groupBoxMesuresHistoriques.SuspendLayout();
            this.groupBoxMesuresHistoriques_Graphique.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMesuresHistoriques_Tableau)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownMesuresHistoriques_Profondeur)).BeginInit();
            this.tabJournalTransmission.SuspendLayout();
            this.groupBoxJournalTransmissions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownJT_Profondeur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_JournalTransmission)).BeginInit();
            this.tabInfo.SuspendLayout();
            this.groupBoxInitEnregistreur.SuspendLayout();
            this.groupBoxMAJ_Logiciels.SuspendLayout();
            this.groupBoxMAJ_Capteur.SuspendLayout();
            this.groupBoxMAJEnregisteur.SuspendLayout();
            this.gpBoxInfo.SuspendLayout();
            this.groupBoxInfoModem.SuspendLayout();
            this.groupBoxCapteur.SuspendLayout();
            this.groupBoxEnregistreur.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReadFileXmlWorker
            // 
            this.ReadFileXmlWorker.WorkerSupportsCancellation = true;
            this.ReadFileXmlWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ReadLH_History_Worker_DoWork);
            this.ReadFileXmlWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ReadFileXmlWorker_RunWorkerCompleted);
            // 
            // UpdateWorker
            // 
            this.UpdateWorker.WorkerReportsProgress = true;
            this.UpdateWorker.WorkerSupportsCancellation = true;
            this.UpdateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateWorker_DoWork);
            this.UpdateWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateWorker_ProgressChanged);
            // 
            // tabControlSondeForage
            // 
            this.tabControlSondeForage.Controls.Add(this.tabParametrageMesure);
            this.tabControlSondeForage.Controls.Add(this.tabParametrageTransmission);
            this.tabControlSondeForage.Controls.Add(this.tabAlarmes);
            this.tabControlSondeForage.Controls.Add(this.tabMesInstant);
            this.tabControlSondeForage.Controls.Add(this.tabHistorique);
            this.tabControlSondeForage.Controls.Add(this.tabJournalTransmission);
            this.tabControlSondeForage.Controls.Add(this.tabInfo);
            resources.ApplyResources(this.tabControlSondeForage, "tabControlSondeForage");
            this.tabControlSondeForage.Name = "tabControlSondeForage";
            this.tabControlSondeForage.SelectedIndex = 0;
            // 
            // tabParametrageMesure
            // 
            this.tabParametrageMesure.BackColor = System.Drawing.Color.Beige;
            this.tabParametrageMesure.Controls.Add(this.groupBoxPositionSonde);
            this.tabParametrageMesure.Controls.Add(this.buttonEcrireParam1Enregistreur);
            this.tabParametrageMesure.Controls.Add(this.buttonLireParam1Enregistreur);
            this.tabParametrageMesure.Controls.Add(this.groupMarcheArret);
            this.tabParametrageMesure.Controls.Add(this.gpBoxIdentification);
            this.tabParametrageMesure.Controls.Add(this.gpBoxMesure);
            resources.ApplyResources(this.tabParametrageMesure, "tabParametrageMesure");
            this.tabParametrageMesure.Name = "tabParametrageMesure";
            // 
            // groupBoxPositionSonde
            // 
            this.groupBoxPositionSonde.Controls.Add(this.buttonLhAide);
            this.groupBoxPositionSonde.Controls.Add(this.label1);
            this.groupBoxPositionSonde.Controls.Add(this.textBoxLongueurCable);
            this.groupBoxPositionSonde.Controls.Add(this.buttonSaisirTirantAir);
            this.groupBoxPositionSonde.Controls.Add(this.rbTirantAir);
            this.groupBoxPositionSonde.Controls.Add(this.rbDistanceCable);
            resources.ApplyResources(this.groupBoxPositionSonde, "groupBoxPositionSonde");
            this.groupBoxPositionSonde.Name = "groupBoxPositionSonde";
            this.groupBoxPositionSonde.TabStop = false;
            // 
            // buttonLhAide
            // 
            resources.ApplyResources(this.buttonLhAide, "buttonLhAide");
            this.buttonLhAide.Name = "buttonLhAide";
            this.buttonLhAide.UseVisualStyleBackColor = true;
            this.buttonLhAide.Click += new System.EventHandler(this.ButtonLhAide_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxLongueurCable
            // 
            resources.ApplyResources(this.textBoxLongueurCable, "textBoxLongueurCable");
            this.textBoxLongueurCable.Name = "textBoxLongueurCable";
            this.textBoxLongueurCable.TextChanged += new System.EventHandler(this.TextBoxLongueurCable_TextChanged);
            // 
            // buttonSaisirTirantAir
            // 
            resources.ApplyResources(this.buttonSaisirTirantAir, "buttonSaisirTirantAir");
            this.buttonSaisirTirantAir.Name = "buttonSaisirTirantAir";
            this.buttonSaisirTirantAir.UseVisualStyleBackColor = true;
            this.buttonSaisirTirantAir.Click += new System.EventHandler(this.ButtonSaisirTirantAir_Click);
            // 
            // rbTirantAir
            // 
            resources.ApplyResources(this.rbTirantAir, "rbTirantAir");
            this.rbTirantAir.Name = "rbTirantAir";
            this.rbTirantAir.TabStop = true;
            this.rbTirantAir.UseVisualStyleBackColor = true;
            this.rbTirantAir.CheckedChanged += new System.EventHandler(this.RbTirantAir_CheckedChanged);
            // 
            // rbDistanceCable
            // 
            resources.ApplyResources(this.rbDistanceCable, "rbDistanceCable");
            this.rbDistanceCable.Name = "rbDistanceCable";
            this.rbDistanceCable.TabStop = true;
            this.rbDistanceCable.UseVisualStyleBackColor = true;
            this.rbDistanceCable.CheckedChanged += new System.EventHandler(this.RbDistanceCable_CheckedChanged);
            // 
            // buttonEcrireParam1Enregistreur
            // 
            resources.ApplyResources(this.buttonEcrireParam1Enregistreur, "buttonEcrireParam1Enregistreur");
            this.buttonEcrireParam1Enregistreur.Name = "buttonEcrireParam1Enregistreur";
            this.buttonEcrireParam1Enregistreur.UseVisualStyleBackColor = true;
            this.buttonEcrireParam1Enregistreur.Click += new System.EventHandler(this.ButtonEcrireParam1Enregistreur_Click);
            // 
            // buttonLireParam1Enregistreur
            // 
            resources.ApplyResources(this.buttonLireParam1Enregistreur, "buttonLireParam1Enregistreur");
            this.buttonLireParam1Enregistreur.Name = "buttonLireParam1Enregistreur";
            this.buttonLireParam1Enregistreur.UseVisualStyleBackColor = true;
            this.buttonLireParam1Enregistreur.Click += new System.EventHandler(this.BtnLireParam1Enregistreur_Click);
            // 
            // groupMarcheArret
            // 
            this.groupMarcheArret.Controls.Add(this.radioArret);
            this.groupMarcheArret.Controls.Add(this.radioMarche);
            resources.ApplyResources(this.groupMarcheArret, "groupMarcheArret");
            this.groupMarcheArret.Name = "groupMarcheArret";
            this.groupMarcheArret.TabStop = false;
            // 
            // radioArret
            // 
            resources.ApplyResources(this.radioArret, "radioArret");
            this.radioArret.Name = "radioArret";
            this.radioArret.TabStop = true;
            this.radioArret.UseVisualStyleBackColor = true;
            this.radioArret.MouseClick += new System.Windows.Forms.MouseEventHandler(this._radioArret_MouseClick);
            // 
            // radioMarche
            // 
            resources.ApplyResources(this.radioMarche, "radioMarche");
            this.radioMarche.Name = "radioMarche";
            this.radioMarche.TabStop = true;
            this.radioMarche.UseVisualStyleBackColor = true;
            this.radioMarche.MouseClick += new System.Windows.Forms.MouseEventHandler(this._radioMarche_MouseClick);
            // 
            // gpBoxIdentification
            // 
            this.gpBoxIdentification.Controls.Add(this.txtBoxCodeClient);
            this.gpBoxIdentification.Controls.Add(this.labelCodeClient);
            this.gpBoxIdentification.Controls.Add(this.txtBoxCodeHydro);
            this.gpBoxIdentification.Controls.Add(this.labelCodeHydro);
            this.gpBoxIdentification.Controls.Add(this.txtBoxNomEnregistreur);
            this.gpBoxIdentification.Controls.Add(this.labelNomEnregistreur);
            resources.ApplyResources(this.gpBoxIdentification, "gpBoxIdentification");
            this.gpBoxIdentification.Name = "gpBoxIdentification";
            this.gpBoxIdentification.TabStop = false;
            // 
            // txtBoxCodeClient
            // 
            resources.ApplyResources(this.txtBoxCodeClient, "txtBoxCodeClient");
            this.txtBoxCodeClient.Name = "txtBoxCodeClient";
            this.txtBoxCodeClient.TextChanged += new System.EventHandler(this.TxtBoxCodeClient_TextChanged);
            // 
            // labelCodeClient
            // 
            resources.ApplyResources(this.labelCodeClient, "labelCodeClient");
            this.labelCodeClient.Name = "labelCodeClient";
            // 
            // txtBoxCodeHydro
            // 
            resources.ApplyResources(this.txtBoxCodeHydro, "txtBoxCodeHydro");
            this.txtBoxCodeHydro.Name = "txtBoxCodeHydro";
            this.txtBoxCodeHydro.TextChanged += new System.EventHandler(this.TxtBoxCodeHydro_TextChanged);
            // 
            // labelCodeHydro
            // 
            resources.ApplyResources(this.labelCodeHydro, "labelCodeHydro");
            this.labelCodeHydro.Name = "labelCodeHydro";
            // 
            // txtBoxNomEnregistreur
            // 
            resources.ApplyResources(this.txtBoxNomEnregistreur, "txtBoxNomEnregistreur");
            this.txtBoxNomEnregistreur.Name = "txtBoxNomEnregistreur";
            this.txtBoxNomEnregistreur.TextChanged += new System.EventHandler(this.TxtBoxNomEnregistreur_TextChanged);
            // 
            // labelNomEnregistreur
            // 
            resources.ApplyResources(this.labelNomEnregistreur, "labelNomEnregistreur");
            this.labelNomEnregistreur.Name = "labelNomEnregistreur";
            // 
            // gpBoxMesure
            // 
            this.gpBoxMesure.Controls.Add(this.textBoxAutonomieMemoire);
            this.gpBoxMesure.Controls.Add(this.groupBoxTypeMesure);
            this.gpBoxMesure.Controls.Add(this.labelKgM3);
            this.gpBoxMesure.Controls.Add(this.textBoxMasseVolumique);
            this.gpBoxMesure.Controls.Add(this.labelMasseVolumique);
            this.gpBoxMesure.Controls.Add(this.labelMinutes);
            this.gpBoxMesure.Controls.Add(this.txtBoxPeriodeAcquisition);
            this.gpBoxMesure.Controls.Add(this.labelPeriodeAcquisition);
            resources.ApplyResources(this.gpBoxMesure, "gpBoxMesure");
            this.gpBoxMesure.Name = "gpBoxMesure";
            this.gpBoxMesure.TabStop = false;
            // 
            // groupBoxTypeMesure
            // 
            this.groupBoxTypeMesure.Controls.Add(this.radioRabattement);
            this.groupBoxTypeMesure.Controls.Add(this.radioNiveau);
            resources.ApplyResources(this.groupBoxTypeMesure, "groupBoxTypeMesure");
            this.groupBoxTypeMesure.Name = "groupBoxTypeMesure";
            this.groupBoxTypeMesure.TabStop = false;
            // 
            // radioRabattement
            // 
            resources.ApplyResources(this.radioRabattement, "radioRabattement");
            this.radioRabattement.Name = "radioRabattement";
            this.radioRabattement.TabStop = true;
            this.radioRabattement.UseVisualStyleBackColor = true;
            this.radioRabattement.CheckedChanged += new System.EventHandler(this.RadioRabattement_CheckedChanged);
            // 
            // radioNiveau
            // 
            resources.ApplyResources(this.radioNiveau, "radioNiveau");
            this.radioNiveau.Name = "radioNiveau";
            this.radioNiveau.TabStop = true;
            this.radioNiveau.UseVisualStyleBackColor = true;
            this.radioNiveau.CheckedChanged += new System.EventHandler(this.RadioNiveau_CheckedChanged);
            // 
            // labelKgM3
            // 
            resources.ApplyResources(this.labelKgM3, "labelKgM3");
            this.labelKgM3.Name = "labelKgM3";
            // 
            // textBoxMasseVolumique
            // 
            resources.ApplyResources(this.textBoxMasseVolumique, "textBoxMasseVolumique");
            this.textBoxMasseVolumique.Name = "textBoxMasseVolumique";
            this.textBoxMasseVolumique.TextChanged += new System.EventHandler(this.TextBoxMasseVolumique_TextChanged);
            // 
            // labelMasseVolumique
            // 
            resources.ApplyResources(this.labelMasseVolumique, "labelMasseVolumique");
            this.labelMasseVolumique.Name = "labelMasseVolumique";
            // 
            // labelMinutes
            // 
            resources.ApplyResources(this.labelMinutes, "labelMinutes");
            this.labelMinutes.Name = "labelMinutes";
            // 
            // txtBoxPeriodeAcquisition
            // 
            resources.ApplyResources(this.txtBoxPeriodeAcquisition, "txtBoxPeriodeAcquisition");
            this.txtBoxPeriodeAcquisition.Name = "txtBoxPeriodeAcquisition";
            this.txtBoxPeriodeAcquisition.TextChanged += new System.EventHandler(this.TxtBoxPeriodeAcquisition_TextChanged);
            // 
            // labelPeriodeAcquisition
            // 
            resources.ApplyResources(this.labelPeriodeAcquisition, "labelPeriodeAcquisition");
            this.labelPeriodeAcquisition.Name = "labelPeriodeAcquisition";
            // 
            // tabParametrageTransmission
            // 
            resources.ApplyResources(this.tabParametrageTransmission, "tabParametrageTransmission");
            this.tabParametrageTransmission.BackColor = System.Drawing.Color.Beige;
            this.tabParametrageTransmission.Controls.Add(this.groupBoxParam2Buttons);
            this.tabParametrageTransmission.Controls.Add(this.groupBoxProtocolSMS);
            this.tabParametrageTransmission.Controls.Add(this.groupBoxProtocolMQTT);
            this.tabParametrageTransmission.Controls.Add(this.groupBoxProtocolFTP);
            this.tabParametrageTransmission.Controls.Add(this.groupBoxModem);
            this.tabParametrageTransmission.Controls.Add(this.groupboxTransmission);
            this.tabParametrageTransmission.Name = "tabParametrageTransmission";
            // 
            // groupBoxParam2Buttons
            // 
            this.groupBoxParam2Buttons.Controls.Add(this.buttonInfoMQTTAuto);
            this.groupBoxParam2Buttons.Controls.Add(this.buttonEcrireParam2Enregistreur);
            this.groupBoxParam2Buttons.Controls.Add(this.buttonLireParam2Enregistreur);
            resources.ApplyResources(this.groupBoxParam2Buttons, "groupBoxParam2Buttons");
            this.groupBoxParam2Buttons.Name = "groupBoxParam2Buttons";
            this.groupBoxParam2Buttons.TabStop = false;
            // 
            // buttonInfoMQTTAuto
            // 
            resources.ApplyResources(this.buttonInfoMQTTAuto, "buttonInfoMQTTAuto");
            this.buttonInfoMQTTAuto.Name = "buttonInfoMQTTAuto";
            this.buttonInfoMQTTAuto.UseVisualStyleBackColor = true;
            this.buttonInfoMQTTAuto.Click += new System.EventHandler(this.ButtonInfoMQTTAuto_Click);
            // 
            // buttonEcrireParam2Enregistreur
            // 
            resources.ApplyResources(this.buttonEcrireParam2Enregistreur, "buttonEcrireParam2Enregistreur");
            this.buttonEcrireParam2Enregistreur.Name = "buttonEcrireParam2Enregistreur";
            this.buttonEcrireParam2Enregistreur.UseVisualStyleBackColor = true;
            this.buttonEcrireParam2Enregistreur.Click += new System.EventHandler(this.ButtonEcrireParam2Enregistreur_Click);
            // 
            // buttonLireParam2Enregistreur
            // 
            resources.ApplyResources(this.buttonLireParam2Enregistreur, "buttonLireParam2Enregistreur");
            this.buttonLireParam2Enregistreur.Name = "buttonLireParam2Enregistreur";
            this.buttonLireParam2Enregistreur.UseVisualStyleBackColor = true;
            this.buttonLireParam2Enregistreur.Click += new System.EventHandler(this.ButtonLireParam2Enregistreur_Click);
            // 
            // groupBoxProtocolSMS
            // 
            this.groupBoxProtocolSMS.Controls.Add(this.textBoxSMS_NoTelephone);
            this.groupBoxProtocolSMS.Controls.Add(this.labelSMS_NoTelephone);
            resources.ApplyResources(this.groupBoxProtocolSMS, "groupBoxProtocolSMS");
            this.groupBoxProtocolSMS.Name = "groupBoxProtocolSMS";
            this.groupBoxProtocolSMS.TabStop = false;
            // 
            // textBoxSMS_NoTelephone
            // 
            resources.ApplyResources(this.textBoxSMS_NoTelephone, "textBoxSMS_NoTelephone");
            this.textBoxSMS_NoTelephone.Name = "textBoxSMS_NoTelephone";
            this.textBoxSMS_NoTelephone.TextChanged += new System.EventHandler(this.TextBoxSMS_NoTelephone_TextChanged);
            // 
            // labelSMS_NoTelephone
            // 
            resources.ApplyResources(this.labelSMS_NoTelephone, "labelSMS_NoTelephone");
            this.labelSMS_NoTelephone.Name = "labelSMS_NoTelephone";
            // 
            // groupBoxProtocolMQTT
            // 
            this.groupBoxProtocolMQTT.Controls.Add(this.groupBoxMQTT_Topics);
            this.groupBoxProtocolMQTT.Controls.Add(this.checkBoxJSON);
            this.groupBoxProtocolMQTT.Controls.Add(this.checkBoxRetain);
            this.groupBoxProtocolMQTT.Controls.Add(this.textBoxMQTT_Pwd);
            this.groupBoxProtocolMQTT.Controls.Add(this.labelMQTT_Pwd);
            this.groupBoxProtocolMQTT.Controls.Add(this.textBoxMQTT_Login);
            this.groupBoxProtocolMQTT.Controls.Add(this.labelMQTT_Login);
            this.groupBoxProtocolMQTT.Controls.Add(this.textBoxMQTT_NoPort);
            this.groupBoxProtocolMQTT.Controls.Add(this.labelMQTT_NoPort);
            this.groupBoxProtocolMQTT.Controls.Add(this.textBoxMQTT_IP);
            this.groupBoxProtocolMQTT.Controls.Add(this.labelMQTT_IP);
            resources.ApplyResources(this.groupBoxProtocolMQTT, "groupBoxProtocolMQTT");
            this.groupBoxProtocolMQTT.Name = "groupBoxProtocolMQTT";
            this.groupBoxProtocolMQTT.TabStop = false;
            // 
            // groupBoxMQTT_Topics
            // 
            this.groupBoxMQTT_Topics.Controls.Add(this.textBoxMQTT_Cellule);
            this.groupBoxMQTT_Topics.Controls.Add(this.labelMQTT_Cellule);
            this.groupBoxMQTT_Topics.Controls.Add(this.textBoxMQTT_MesureRabattement);
            this.groupBoxMQTT_Topics.Controls.Add(this.labelMQTT_MesureRabattement);
            this.groupBoxMQTT_Topics.Controls.Add(this.textBoxMQTT_MesureNiveau);
            this.groupBoxMQTT_Topics.Controls.Add(this.labelMQTT_MesureNiveau);
            this.groupBoxMQTT_Topics.Controls.Add(this.textBoxMQTT_PressionEau);
            this.groupBoxMQTT_Topics.Controls.Add(this.labelMQTT_PressionEau);
            this.groupBoxMQTT_Topics.Controls.Add(this.textBoxMQTT_TemperatureEau);
            this.groupBoxMQTT_Topics.Controls.Add(this.labelMQTT_TemperatureEau);
            this.groupBoxMQTT_Topics.Controls.Add(this.textBoxMQTT_TemperatureAir);
            this.groupBoxMQTT_Topics.Controls.Add(this.labelMQTT_TemperatureAir);
            this.groupBoxMQTT_Topics.Controls.Add(this.textBoxMQTT_TensionPiles);
            this.groupBoxMQTT_Topics.Controls.Add(this.labelMQTT_TensionPiles);
            this.groupBoxMQTT_Topics.Controls.Add(this.textBoxMQTT_PressionAthmo);
            this.groupBoxMQTT_Topics.Controls.Add(this.label1MQTT_PressionAthmo);
            resources.ApplyResources(this.groupBoxMQTT_Topics, "groupBoxMQTT_Topics");
            this.groupBoxMQTT_Topics.Name = "groupBoxMQTT_Topics";
            this.groupBoxMQTT_Topics.TabStop = false;
            // 
            // textBoxMQTT_Cellule
            // 
            resources.ApplyResources(this.textBoxMQTT_Cellule, "textBoxMQTT_Cellule");
            this.textBoxMQTT_Cellule.Name = "textBoxMQTT_Cellule";
            this.textBoxMQTT_Cellule.TextChanged += new System.EventHandler(this.TextBoxMQTT_Cellule_TextChanged);
            // 
            // labelMQTT_Cellule
            // 
            resources.ApplyResources(this.labelMQTT_Cellule, "labelMQTT_Cellule");
            this.labelMQTT_Cellule.Name = "labelMQTT_Cellule";
            // 
            // textBoxMQTT_MesureRabattement
            // 
            resources.ApplyResources(this.textBoxMQTT_MesureRabattement, "textBoxMQTT_MesureRabattement");
            this.textBoxMQTT_MesureRabattement.Name = "textBoxMQTT_MesureRabattement";
            this.textBoxMQTT_MesureRabattement.TextChanged += new System.EventHandler(this.TextBoxMQTT_MesureRabattement_TextChanged);
            // 
            // labelMQTT_MesureRabattement
            // 
            resources.ApplyResources(this.labelMQTT_MesureRabattement, "labelMQTT_MesureRabattement");
            this.labelMQTT_MesureRabattement.Name = "labelMQTT_MesureRabattement";
            // 
            // textBoxMQTT_MesureNiveau
            // 
            resources.ApplyResources(this.textBoxMQTT_MesureNiveau, "textBoxMQTT_MesureNiveau");
            this.textBoxMQTT_MesureNiveau.Name = "textBoxMQTT_MesureNiveau";
            this.textBoxMQTT_MesureNiveau.TextChanged += new System.EventHandler(this.TextBoxMQTT_MesureNiveau_TextChanged);
            // 
            // labelMQTT_MesureNiveau
            // 
            resources.ApplyResources(this.labelMQTT_MesureNiveau, "labelMQTT_MesureNiveau");
            this.labelMQTT_MesureNiveau.Name = "labelMQTT_MesureNiveau";
            // 
            // textBoxMQTT_PressionEau
            // 
            resources.ApplyResources(this.textBoxMQTT_PressionEau, "textBoxMQTT_PressionEau");
            this.textBoxMQTT_PressionEau.Name = "textBoxMQTT_PressionEau";
            this.textBoxMQTT_PressionEau.TextChanged += new System.EventHandler(this.TextBoxMQTT_PressionEau_TextChanged);
            // 
            // labelMQTT_PressionEau
            // 
            resources.ApplyResources(this.labelMQTT_PressionEau, "labelMQTT_PressionEau");
            this.labelMQTT_PressionEau.Name = "labelMQTT_PressionEau";
            // 
            // textBoxMQTT_TemperatureEau
            // 
            resources.ApplyResources(this.textBoxMQTT_TemperatureEau, "textBoxMQTT_TemperatureEau");
            this.textBoxMQTT_TemperatureEau.Name = "textBoxMQTT_TemperatureEau";
            this.textBoxMQTT_TemperatureEau.TextChanged += new System.EventHandler(this.TextBoxMQTT_TemperatureEau_TextChanged);
            // 
            // labelMQTT_TemperatureEau
            // 
            resources.ApplyResources(this.labelMQTT_TemperatureEau, "labelMQTT_TemperatureEau");
            this.labelMQTT_TemperatureEau.Name = "labelMQTT_TemperatureEau";
            // 
            // textBoxMQTT_TemperatureAir
            // 
            resources.ApplyResources(this.textBoxMQTT_TemperatureAir, "textBoxMQTT_TemperatureAir");
            this.textBoxMQTT_TemperatureAir.Name = "textBoxMQTT_TemperatureAir";
            this.textBoxMQTT_TemperatureAir.TextChanged += new System.EventHandler(this.TextBoxMQTT_TemperatureAir_TextChanged);
            // 
            // labelMQTT_TemperatureAir
            // 
            resources.ApplyResources(this.labelMQTT_TemperatureAir, "labelMQTT_TemperatureAir");
            this.labelMQTT_TemperatureAir.Name = "labelMQTT_TemperatureAir";
            // 
            // textBoxMQTT_TensionPiles
            // 
            resources.ApplyResources(this.textBoxMQTT_TensionPiles, "textBoxMQTT_TensionPiles");
            this.textBoxMQTT_TensionPiles.Name = "textBoxMQTT_TensionPiles";
            this.textBoxMQTT_TensionPiles.TextChanged += new System.EventHandler(this.TextBoxMQTT_TensionPiles_TextChanged);
            // 
            // labelMQTT_TensionPiles
            // 
            resources.ApplyResources(this.labelMQTT_TensionPiles, "labelMQTT_TensionPiles");
            this.labelMQTT_TensionPiles.Name = "labelMQTT_TensionPiles";
            // 
            // textBoxMQTT_PressionAthmo
            // 
            resources.ApplyResources(this.textBoxMQTT_PressionAthmo, "textBoxMQTT_PressionAthmo");
            this.textBoxMQTT_PressionAthmo.Name = "textBoxMQTT_PressionAthmo";
            this.textBoxMQTT_PressionAthmo.TextChanged += new System.EventHandler(this.TextBoxMQTT_PressionAthmo_TextChanged);
            // 
            // label1MQTT_PressionAthmo
            // 
            resources.ApplyResources(this.label1MQTT_PressionAthmo, "label1MQTT_PressionAthmo");
            this.label1MQTT_PressionAthmo.Name = "label1MQTT_PressionAthmo";
            // 
            // checkBoxJSON
            // 
            resources.ApplyResources(this.checkBoxJSON, "checkBoxJSON");
            this.checkBoxJSON.Name = "checkBoxJSON";
            this.checkBoxJSON.UseVisualStyleBackColor = true;
            this.checkBoxJSON.Click += new System.EventHandler(this.CheckBoxJSON_Click);
            // 
            // checkBoxRetain
            // 
            resources.ApplyResources(this.checkBoxRetain, "checkBoxRetain");
            this.checkBoxRetain.Name = "checkBoxRetain";
            this.checkBoxRetain.UseVisualStyleBackColor = true;
            this.checkBoxRetain.Click += new System.EventHandler(this.CheckBoxRetain_Click);
            // 
            // textBoxMQTT_Pwd
            // 
            resources.ApplyResources(this.textBoxMQTT_Pwd, "textBoxMQTT_Pwd");
            this.textBoxMQTT_Pwd.Name = "textBoxMQTT_Pwd";
            this.textBoxMQTT_Pwd.TextChanged += new System.EventHandler(this.TextBoxMQTT_Pwd_TextChanged);
            // 
            // labelMQTT_Pwd
            // 
            resources.ApplyResources(this.labelMQTT_Pwd, "labelMQTT_Pwd");
            this.labelMQTT_Pwd.Name = "labelMQTT_Pwd";
            // 
            // textBoxMQTT_Login
            // 
            resources.ApplyResources(this.textBoxMQTT_Login, "textBoxMQTT_Login");
            this.textBoxMQTT_Login.Name = "textBoxMQTT_Login";
            this.textBoxMQTT_Login.TextChanged += new System.EventHandler(this.TextBoxMQTT_Login_TextChanged);
            // 
            // labelMQTT_Login
            // 
            resources.ApplyResources(this.labelMQTT_Login, "labelMQTT_Login");
            this.labelMQTT_Login.Name = "labelMQTT_Login";
            // 
            // textBoxMQTT_NoPort
            // 
            resources.ApplyResources(this.textBoxMQTT_NoPort, "textBoxMQTT_NoPort");
            this.textBoxMQTT_NoPort.Name = "textBoxMQTT_NoPort";
            this.textBoxMQTT_NoPort.TextChanged += new System.EventHandler(this.TextBoxMQTT_NoPort_TextChanged);
            // 
            // labelMQTT_NoPort
            // 
            resources.ApplyResources(this.labelMQTT_NoPort, "labelMQTT_NoPort");
            this.labelMQTT_NoPort.Name = "labelMQTT_NoPort";
            // 
            // textBoxMQTT_IP
            // 
            resources.ApplyResources(this.textBoxMQTT_IP, "textBoxMQTT_IP");
            this.textBoxMQTT_IP.Name = "textBoxMQTT_IP";
            this.textBoxMQTT_IP.TextChanged += new System.EventHandler(this.TextBoxMQTT_IP_TextChanged);
            // 
            // labelMQTT_IP
            // 
            resources.ApplyResources(this.labelMQTT_IP, "labelMQTT_IP");
            this.labelMQTT_IP.Name = "labelMQTT_IP";
            // 
            // groupBoxProtocolFTP
            // 
            this.groupBoxProtocolFTP.Controls.Add(this.comboBoxFTPFormat);
            this.groupBoxProtocolFTP.Controls.Add(this.labelFTPFormat);
            this.groupBoxProtocolFTP.Controls.Add(this.checkBoxFTPPassif);
            this.groupBoxProtocolFTP.Controls.Add(this.checkBoxFTP_LZO);
            this.groupBoxProtocolFTP.Controls.Add(this.textBoxFTP_Pwd);
            this.groupBoxProtocolFTP.Controls.Add(this.labelFTP_Pwd);
            this.groupBoxProtocolFTP.Controls.Add(this.textBoxFTP_Login);
            this.groupBoxProtocolFTP.Controls.Add(this.labelFTP_Login);
            this.groupBoxProtocolFTP.Controls.Add(this.textBoxFTP_NomFichier);
            this.groupBoxProtocolFTP.Controls.Add(this.labelFTP_NomFichier);
            this.groupBoxProtocolFTP.Controls.Add(this.textBoxFTP_Repertoire);
            this.groupBoxProtocolFTP.Controls.Add(this.labelFTP_Repertoire);
            this.groupBoxProtocolFTP.Controls.Add(this.textBoxFTP_NoPort);
            this.groupBoxProtocolFTP.Controls.Add(this.labelFTP_NoPort);
            this.groupBoxProtocolFTP.Controls.Add(this.textBoxFTP_IP);
            this.groupBoxProtocolFTP.Controls.Add(this.labelFTP_IP);
            resources.ApplyResources(this.groupBoxProtocolFTP, "groupBoxProtocolFTP");
            this.groupBoxProtocolFTP.Name = "groupBoxProtocolFTP";
            this.groupBoxProtocolFTP.TabStop = false;
            // 
            // comboBoxFTPFormat
            // 
            this.comboBoxFTPFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxFTPFormat, "comboBoxFTPFormat");
            this.comboBoxFTPFormat.FormattingEnabled = true;
            this.comboBoxFTPFormat.Items.AddRange(new object[] {
            resources.GetString("comboBoxFTPFormat.Items"),
            resources.GetString("comboBoxFTPFormat.Items1")});
            this.comboBoxFTPFormat.Name = "comboBoxFTPFormat";
            this.comboBoxFTPFormat.SelectedIndexChanged += new System.EventHandler(this.ComboBoxFTPFormat_SelectedIndexChanged);
            // 
            // labelFTPFormat
            // 
            resources.ApplyResources(this.labelFTPFormat, "labelFTPFormat");
            this.labelFTPFormat.Name = "labelFTPFormat";
            // 
            // checkBoxFTPPassif
            // 
            resources.ApplyResources(this.checkBoxFTPPassif, "checkBoxFTPPassif");
            this.checkBoxFTPPassif.Name = "checkBoxFTPPassif";
            this.checkBoxFTPPassif.UseVisualStyleBackColor = true;
            this.checkBoxFTPPassif.Click += new System.EventHandler(this.CheckBoxFTPPassif_Click);
            // 
            // checkBoxFTP_LZO
            // 
            resources.ApplyResources(this.checkBoxFTP_LZO, "checkBoxFTP_LZO");
            this.checkBoxFTP_LZO.Name = "checkBoxFTP_LZO";
            this.checkBoxFTP_LZO.UseVisualStyleBackColor = true;
            this.checkBoxFTP_LZO.Click += new System.EventHandler(this.CheckBoxFTP_LZO_Click);
            // 
            // textBoxFTP_Pwd
            // 
            resources.ApplyResources(this.textBoxFTP_Pwd, "textBoxFTP_Pwd");
            this.textBoxFTP_Pwd.Name = "textBoxFTP_Pwd";
            this.textBoxFTP_Pwd.TextChanged += new System.EventHandler(this.TextBoxFTP_Pwd_TextChanged);
            // 
            // labelFTP_Pwd
            // 
            resources.ApplyResources(this.labelFTP_Pwd, "labelFTP_Pwd");
            this.labelFTP_Pwd.Name = "labelFTP_Pwd";
            // 
            // textBoxFTP_Login
            // 
            resources.ApplyResources(this.textBoxFTP_Login, "textBoxFTP_Login");
            this.textBoxFTP_Login.Name = "textBoxFTP_Login";
            this.textBoxFTP_Login.TextChanged += new System.EventHandler(this.TextBoxFTP_Login_TextChanged);
            // 
            // labelFTP_Login
            // 
            resources.ApplyResources(this.labelFTP_Login, "labelFTP_Login");
            this.labelFTP_Login.Name = "labelFTP_Login";
            // 
            // textBoxFTP_NomFichier
            // 
            resources.ApplyResources(this.textBoxFTP_NomFichier, "textBoxFTP_NomFichier");
            this.textBoxFTP_NomFichier.Name = "textBoxFTP_NomFichier";
            this.textBoxFTP_NomFichier.TextChanged += new System.EventHandler(this.TextBoxFTP_NomFichier_TextChanged);
            // 
            // labelFTP_NomFichier
            // 
            resources.ApplyResources(this.labelFTP_NomFichier, "labelFTP_NomFichier");
            this.labelFTP_NomFichier.Name = "labelFTP_NomFichier";
            // 
            // textBoxFTP_Repertoire
            // 
            resources.ApplyResources(this.textBoxFTP_Repertoire, "textBoxFTP_Repertoire");
            this.textBoxFTP_Repertoire.Name = "textBoxFTP_Repertoire";
            this.textBoxFTP_Repertoire.TextChanged += new System.EventHandler(this.TextBoxFTP_Repertoire_TextChanged);
            // 
            // labelFTP_Repertoire
            // 
            resources.ApplyResources(this.labelFTP_Repertoire, "labelFTP_Repertoire");
            this.labelFTP_Repertoire.Name = "labelFTP_Repertoire";
            // 
            // textBoxFTP_NoPort
            // 
            resources.ApplyResources(this.textBoxFTP_NoPort, "textBoxFTP_NoPort");
            this.textBoxFTP_NoPort.Name = "textBoxFTP_NoPort";
            this.textBoxFTP_NoPort.TextChanged += new System.EventHandler(this.TextBoxFTP_NoPort_TextChanged);
            // 
            // labelFTP_NoPort
            // 
            resources.ApplyResources(this.labelFTP_NoPort, "labelFTP_NoPort");
            this.labelFTP_NoPort.Name = "labelFTP_NoPort";
            // 
            // textBoxFTP_IP
            // 
            resources.ApplyResources(this.textBoxFTP_IP, "textBoxFTP_IP");
            this.textBoxFTP_IP.Name = "textBoxFTP_IP";
            this.textBoxFTP_IP.TextChanged += new System.EventHandler(this.TextBoxFTP_IP_TextChanged);
            // 
            // labelFTP_IP
            // 
            resources.ApplyResources(this.labelFTP_IP, "labelFTP_IP");
            this.labelFTP_IP.Name = "labelFTP_IP";
            // 
            // groupBoxModem
            // 
            this.groupBoxModem.Controls.Add(this.textBoxMotDePasse);
            this.groupBoxModem.Controls.Add(this.labelMotDePasse);
            this.groupBoxModem.Controls.Add(this.textBoxLogin);
            this.groupBoxModem.Controls.Add(this.labelLogin);
            this.groupBoxModem.Controls.Add(this.textBoxAPN);
            this.groupBoxModem.Controls.Add(this.labelAPN);
            resources.ApplyResources(this.groupBoxModem, "groupBoxModem");
            this.groupBoxModem.Name = "groupBoxModem";
            this.groupBoxModem.TabStop = false;
            // 
            // textBoxMotDePasse
            // 
            resources.ApplyResources(this.textBoxMotDePasse, "textBoxMotDePasse");
            this.textBoxMotDePasse.Name = "textBoxMotDePasse";
            this.textBoxMotDePasse.TextChanged += new System.EventHandler(this.TextBoxMotDePasse_TextChanged);
            // 
            // labelMotDePasse
            // 
            resources.ApplyResources(this.labelMotDePasse, "labelMotDePasse");
            this.labelMotDePasse.Name = "labelMotDePasse";
            // 
            // textBoxLogin
            // 
            resources.ApplyResources(this.textBoxLogin, "textBoxLogin");
            this.textBoxLogin.Name = "textBoxLogin";
            this.textBoxLogin.TextChanged += new System.EventHandler(this.TextBoxLogin_TextChanged);
            // 
            // labelLogin
            // 
            resources.ApplyResources(this.labelLogin, "labelLogin");
            this.labelLogin.Name = "labelLogin";
            // 
            // textBoxAPN
            // 
            resources.ApplyResources(this.textBoxAPN, "textBoxAPN");
            this.textBoxAPN.Name = "textBoxAPN";
            this.textBoxAPN.TextChanged += new System.EventHandler(this.TextBoxAPN_TextChanged);
            // 
            // labelAPN
            // 
            resources.ApplyResources(this.labelAPN, "labelAPN");
            this.labelAPN.Name = "labelAPN";
            // 
            // groupboxTransmission
            // 
            this.groupboxTransmission.Controls.Add(this.buttonScanOperateurs);
            this.groupboxTransmission.Controls.Add(this.btnDernieresMesures_ForceTransmission);
            this.groupboxTransmission.Controls.Add(this.groupBoxContenuTransfert);
            this.groupboxTransmission.Controls.Add(this.textBoxSoit);
            this.groupboxTransmission.Controls.Add(this.groupBoxJourHeure);
            this.groupboxTransmission.Controls.Add(this.comboBoxProtocole);
            this.groupboxTransmission.Controls.Add(this.labelProtocole);
            this.groupboxTransmission.Controls.Add(this.label5Periodes);
            this.groupboxTransmission.Controls.Add(this.textBoxProfMaxTransfert);
            this.groupboxTransmission.Controls.Add(this.comboBoxPeriodeTransfert);
            this.groupboxTransmission.Controls.Add(this.numericUpDownPeriodeTransfert);
            this.groupboxTransmission.Controls.Add(this.labelProfMaxTransfert);
            this.groupboxTransmission.Controls.Add(this.labelPeriodeTransfert);
            resources.ApplyResources(this.groupboxTransmission, "groupboxTransmission");
            this.groupboxTransmission.Name = "groupboxTransmission";
            this.groupboxTransmission.TabStop = false;
            // 
            // buttonScanOperateurs
            // 
            resources.ApplyResources(this.buttonScanOperateurs, "buttonScanOperateurs");
            this.buttonScanOperateurs.Name = "buttonScanOperateurs";
            this.buttonScanOperateurs.UseVisualStyleBackColor = true;
            this.buttonScanOperateurs.Click += new System.EventHandler(this.ButtonScanOperateurs_Click);
            // 
            // btnDernieresMesures_ForceTransmission
            // 
            resources.ApplyResources(this.btnDernieresMesures_ForceTransmission, "btnDernieresMesures_ForceTransmission");
            this.btnDernieresMesures_ForceTransmission.Name = "btnDernieresMesures_ForceTransmission";
            this.btnDernieresMesures_ForceTransmission.UseVisualStyleBackColor = true;
            this.btnDernieresMesures_ForceTransmission.Click += new System.EventHandler(this.ButtonDernieresMesures_ForceTransmission_Click);
            // 
            // groupBoxContenuTransfert
            // 
            this.groupBoxContenuTransfert.Controls.Add(this.checkBoxPressionAthmo);
            this.groupBoxContenuTransfert.Controls.Add(this.checkBoxTemperatureEau);
            this.groupBoxContenuTransfert.Controls.Add(this.checkBoxTemperatureAir);
            this.groupBoxContenuTransfert.Controls.Add(this.checkBoxTensionPiles);
            this.groupBoxContenuTransfert.Controls.Add(this.checkBoxPressionEau);
            this.groupBoxContenuTransfert.Controls.Add(this.checkBoxMesure);
            resources.ApplyResources(this.groupBoxContenuTransfert, "groupBoxContenuTransfert");
            this.groupBoxContenuTransfert.Name = "groupBoxContenuTransfert";
            this.groupBoxContenuTransfert.TabStop = false;
            // 
            // checkBoxPressionAthmo
            // 
            resources.ApplyResources(this.checkBoxPressionAthmo, "checkBoxPressionAthmo");
            this.checkBoxPressionAthmo.Name = "checkBoxPressionAthmo";
            this.checkBoxPressionAthmo.UseVisualStyleBackColor = true;
            this.checkBoxPressionAthmo.Click += new System.EventHandler(this.CheckBoxPressionAthmo_Click);
            // 
            // checkBoxTemperatureEau
            // 
            resources.ApplyResources(this.checkBoxTemperatureEau, "checkBoxTemperatureEau");
            this.checkBoxTemperatureEau.Name = "checkBoxTemperatureEau";
            this.checkBoxTemperatureEau.UseVisualStyleBackColor = true;
            this.checkBoxTemperatureEau.Click += new System.EventHandler(this.CheckBoxTemperatureEau_Click);
            // 
            // checkBoxTemperatureAir
            // 
            resources.ApplyResources(this.checkBoxTemperatureAir, "checkBoxTemperatureAir");
            this.checkBoxTemperatureAir.Name = "checkBoxTemperatureAir";
            this.checkBoxTemperatureAir.UseVisualStyleBackColor = true;
            this.checkBoxTemperatureAir.Click += new System.EventHandler(this.CheckBoxTemperatureAir_Click);
            // 
            // checkBoxTensionPiles
            // 
            resources.ApplyResources(this.checkBoxTensionPiles, "checkBoxTensionPiles");
            this.checkBoxTensionPiles.Name = "checkBoxTensionPiles";
            this.checkBoxTensionPiles.UseVisualStyleBackColor = true;
            this.checkBoxTensionPiles.Click += new System.EventHandler(this.CheckBoxTensionPiles_Click);
            // 
            // checkBoxPressionEau
            // 
            resources.ApplyResources(this.checkBoxPressionEau, "checkBoxPressionEau");
            this.checkBoxPressionEau.Name = "checkBoxPressionEau";
            this.checkBoxPressionEau.UseVisualStyleBackColor = true;
            this.checkBoxPressionEau.Click += new System.EventHandler(this.CheckBoxPressionEau_Click);
            // 
            // checkBoxMesure
            // 
            resources.ApplyResources(this.checkBoxMesure, "checkBoxMesure");
            this.checkBoxMesure.Name = "checkBoxMesure";
            this.checkBoxMesure.UseVisualStyleBackColor = true;
            this.checkBoxMesure.Click += new System.EventHandler(this.CheckBoxMesure_Click);
            // 
            // textBoxSoit
            // 
            resources.ApplyResources(this.textBoxSoit, "textBoxSoit");
            this.textBoxSoit.Name = "textBoxSoit";
            this.textBoxSoit.ReadOnly = true;
            // 
            // groupBoxJourHeure
            // 
            this.groupBoxJourHeure.Controls.Add(this.comboBoxJour);
            this.groupBoxJourHeure.Controls.Add(this.textBoxMinute);
            this.groupBoxJourHeure.Controls.Add(this.labelMinute);
            this.groupBoxJourHeure.Controls.Add(this.textBoxHeure);
            this.groupBoxJourHeure.Controls.Add(this.labelHeure);
            this.groupBoxJourHeure.Controls.Add(this.labelJour);
            resources.ApplyResources(this.groupBoxJourHeure, "groupBoxJourHeure");
            this.groupBoxJourHeure.Name = "groupBoxJourHeure";
            this.groupBoxJourHeure.TabStop = false;
            // 
            // comboBoxJour
            // 
            this.comboBoxJour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxJour.FormattingEnabled = true;
            this.comboBoxJour.Items.AddRange(new object[] {
            resources.GetString("comboBoxJour.Items"),
            resources.GetString("comboBoxJour.Items1"),
            resources.GetString("comboBoxJour.Items2"),
            resources.GetString("comboBoxJour.Items3"),
            resources.GetString("comboBoxJour.Items4"),
            resources.GetString("comboBoxJour.Items5"),
            resources.GetString("comboBoxJour.Items6")});
            resources.ApplyResources(this.comboBoxJour, "comboBoxJour");
            this.comboBoxJour.Name = "comboBoxJour";
            this.comboBoxJour.TextChanged += new System.EventHandler(this.ComboBoxJour_TextChanged);
            // 
            // textBoxMinute
            // 
            resources.ApplyResources(this.textBoxMinute, "textBoxMinute");
            this.textBoxMinute.Name = "textBoxMinute";
            this.textBoxMinute.TextChanged += new System.EventHandler(this.TextBoxMinute_TextChanged);
            // 
            // labelMinute
            // 
            resources.ApplyResources(this.labelMinute, "labelMinute");
            this.labelMinute.Name = "labelMinute";
            // 
            // textBoxHeure
            // 
            resources.ApplyResources(this.textBoxHeure, "textBoxHeure");
            this.textBoxHeure.Name = "textBoxHeure";
            this.textBoxHeure.TextChanged += new System.EventHandler(this.TextBoxHeure_TextChanged);
            // 
            // labelHeure
            // 
            resources.ApplyResources(this.labelHeure, "labelHeure");
            this.labelHeure.Name = "labelHeure";
            // 
            // labelJour
            // 
            resources.ApplyResources(this.labelJour, "labelJour");
            this.labelJour.Name = "labelJour";
            // 
            // comboBoxProtocole
            // 
            this.comboBoxProtocole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxProtocole, "comboBoxProtocole");
            this.comboBoxProtocole.FormattingEnabled = true;
            this.comboBoxProtocole.Items.AddRange(new object[] {
            resources.GetString("comboBoxProtocole.Items"),
            resources.GetString("comboBoxProtocole.Items1"),
            resources.GetString("comboBoxProtocole.Items2"),
            resources.GetString("comboBoxProtocole.Items3"),
            resources.GetString("comboBoxProtocole.Items4"),
            resources.GetString("comboBoxProtocole.Items5")});
            this.comboBoxProtocole.Name = "comboBoxProtocole";
            this.comboBoxProtocole.SelectedIndexChanged += new System.EventHandler(this.ComboBoxProtocole_SelectedIndexChanged);
            // 
            // labelProtocole
            // 
            resources.ApplyResources(this.labelProtocole, "labelProtocole");
            this.labelProtocole.Name = "labelProtocole";
            // 
            // label5Periodes
            // 
            resources.ApplyResources(this.label5Periodes, "label5Periodes");
            this.label5Periodes.Name = "label5Periodes";
            // 
            // textBoxProfMaxTransfert
            // 
            resources.ApplyResources(this.textBoxProfMaxTransfert, "textBoxProfMaxTransfert");
            this.textBoxProfMaxTransfert.Name = "textBoxProfMaxTransfert";
            this.textBoxProfMaxTransfert.TextChanged += new System.EventHandler(this.TextBoxProfMaxTransfert_TextChanged);
            // 
            // comboBoxPeriodeTransfert
            // 
            this.comboBoxPeriodeTransfert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxPeriodeTransfert, "comboBoxPeriodeTransfert");
            this.comboBoxPeriodeTransfert.FormattingEnabled = true;
            this.comboBoxPeriodeTransfert.Items.AddRange(new object[] {
            resources.GetString("comboBoxPeriodeTransfert.Items"),
            resources.GetString("comboBoxPeriodeTransfert.Items1")});
            this.comboBoxPeriodeTransfert.Name = "comboBoxPeriodeTransfert";
            this.comboBoxPeriodeTransfert.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPeriodeTransfert_SelectedIndexChanged);
            // 
            // numericUpDownPeriodeTransfert
            // 
            resources.ApplyResources(this.numericUpDownPeriodeTransfert, "numericUpDownPeriodeTransfert");
            this.numericUpDownPeriodeTransfert.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.numericUpDownPeriodeTransfert.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPeriodeTransfert.Name = "numericUpDownPeriodeTransfert";
            this.numericUpDownPeriodeTransfert.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPeriodeTransfert.ValueChanged += new System.EventHandler(this.NumericUpDownPeriodeTransfert_ValueChanged);
            // 
            // labelProfMaxTransfert
            // 
            resources.ApplyResources(this.labelProfMaxTransfert, "labelProfMaxTransfert");
            this.labelProfMaxTransfert.Name = "labelProfMaxTransfert";
            // 
            // labelPeriodeTransfert
            // 
            resources.ApplyResources(this.labelPeriodeTransfert, "labelPeriodeTransfert");
            this.labelPeriodeTransfert.Name = "labelPeriodeTransfert";
            // 
            // tabAlarmes
            // 
            this.tabAlarmes.BackColor = System.Drawing.Color.Beige;
            this.tabAlarmes.Controls.Add(this.buttonAlarmesEcrire);
            this.tabAlarmes.Controls.Add(this.buttonAlarmesLire);
            this.tabAlarmes.Controls.Add(this.groupBoxAlarme2);
            this.tabAlarmes.Controls.Add(this.groupBoxAlarme1);
            resources.ApplyResources(this.tabAlarmes, "tabAlarmes");
            this.tabAlarmes.Name = "tabAlarmes";
            // 
            // buttonAlarmesEcrire
            // 
            resources.ApplyResources(this.buttonAlarmesEcrire, "buttonAlarmesEcrire");
            this.buttonAlarmesEcrire.Name = "buttonAlarmesEcrire";
            this.buttonAlarmesEcrire.UseVisualStyleBackColor = true;
            this.buttonAlarmesEcrire.Click += new System.EventHandler(this.ButtonAlarmesEcrire_Click);
            // 
            // buttonAlarmesLire
            // 
            resources.ApplyResources(this.buttonAlarmesLire, "buttonAlarmesLire");
            this.buttonAlarmesLire.Name = "buttonAlarmesLire";
            this.buttonAlarmesLire.UseVisualStyleBackColor = true;
            this.buttonAlarmesLire.Click += new System.EventHandler(this.ButtonAlarmesLire_Click);
            // 
            // groupBoxAlarme2
            // 
            this.groupBoxAlarme2.Controls.Add(this.checkBoxAlarme2TransmettreMesures);
            this.groupBoxAlarme2.Controls.Add(this.textBoxAlarme2Texte);
            this.groupBoxAlarme2.Controls.Add(this.labelAlarme2Texte);
            this.groupBoxAlarme2.Controls.Add(this.textBoxAlarme2_NoTelephone);
            this.groupBoxAlarme2.Controls.Add(this.labelAlarme2_NoTelephone);
            this.groupBoxAlarme2.Controls.Add(this.labelm_2);
            this.groupBoxAlarme2.Controls.Add(this.labelmm_2);
            this.groupBoxAlarme2.Controls.Add(this.textBoxAlarme2Hysteresis);
            this.groupBoxAlarme2.Controls.Add(this.comboBoxAlarme2);
            this.groupBoxAlarme2.Controls.Add(this.numericUpDownAlarme2Seuil);
            this.groupBoxAlarme2.Controls.Add(this.labelAlarme2Hysteresis);
            this.groupBoxAlarme2.Controls.Add(this.labelAlarme2Seuil);
            resources.ApplyResources(this.groupBoxAlarme2, "groupBoxAlarme2");
            this.groupBoxAlarme2.Name = "groupBoxAlarme2";
            this.groupBoxAlarme2.TabStop = false;
            // 
            // checkBoxAlarme2TransmettreMesures
            // 
            resources.ApplyResources(this.checkBoxAlarme2TransmettreMesures, "checkBoxAlarme2TransmettreMesures");
            this.checkBoxAlarme2TransmettreMesures.Name = "checkBoxAlarme2TransmettreMesures";
            this.checkBoxAlarme2TransmettreMesures.UseVisualStyleBackColor = true;
            this.checkBoxAlarme2TransmettreMesures.Click += new System.EventHandler(this.CheckBoxAlarme2TransmettreMesures_Click);
            // 
            // textBoxAlarme2Texte
            // 
            resources.ApplyResources(this.textBoxAlarme2Texte, "textBoxAlarme2Texte");
            this.textBoxAlarme2Texte.Name = "textBoxAlarme2Texte";
            this.textBoxAlarme2Texte.TextChanged += new System.EventHandler(this.TextBoxAlarme2Texte_TextChanged);
            // 
            // labelAlarme2Texte
            // 
            resources.ApplyResources(this.labelAlarme2Texte, "labelAlarme2Texte");
            this.labelAlarme2Texte.Name = "labelAlarme2Texte";
            // 
            // textBoxAlarme2_NoTelephone
            // 
            resources.ApplyResources(this.textBoxAlarme2_NoTelephone, "textBoxAlarme2_NoTelephone");
            this.textBoxAlarme2_NoTelephone.Name = "textBoxAlarme2_NoTelephone";
            this.textBoxAlarme2_NoTelephone.TextChanged += new System.EventHandler(this.TextBoxAlarme2_NoTelephone_TextChanged);
            // 
            // labelAlarme2_NoTelephone
            // 
            resources.ApplyResources(this.labelAlarme2_NoTelephone, "labelAlarme2_NoTelephone");
            this.labelAlarme2_NoTelephone.Name = "labelAlarme2_NoTelephone";
            // 
            // labelm_2
            // 
            resources.ApplyResources(this.labelm_2, "labelm_2");
            this.labelm_2.Name = "labelm_2";
            // 
            // labelmm_2
            // 
            resources.ApplyResources(this.labelmm_2, "labelmm_2");
            this.labelmm_2.Name = "labelmm_2";
            // 
            // textBoxAlarme2Hysteresis
            // 
            resources.ApplyResources(this.textBoxAlarme2Hysteresis, "textBoxAlarme2Hysteresis");
            this.textBoxAlarme2Hysteresis.Name = "textBoxAlarme2Hysteresis";
            this.textBoxAlarme2Hysteresis.TextChanged += new System.EventHandler(this.TextBoxAlarme2Hysteresis_TextChanged);
            // 
            // comboBoxAlarme2
            // 
            this.comboBoxAlarme2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAlarme2, "comboBoxAlarme2");
            this.comboBoxAlarme2.FormattingEnabled = true;
            this.comboBoxAlarme2.Items.AddRange(new object[] {
            resources.GetString("comboBoxAlarme2.Items"),
            resources.GetString("comboBoxAlarme2.Items1"),
            resources.GetString("comboBoxAlarme2.Items2")});
            this.comboBoxAlarme2.Name = "comboBoxAlarme2";
            this.comboBoxAlarme2.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAlarme2_SelectedIndexChanged);
            // 
            // numericUpDownAlarme2Seuil
            // 
            this.numericUpDownAlarme2Seuil.DecimalPlaces = 3;
            resources.ApplyResources(this.numericUpDownAlarme2Seuil, "numericUpDownAlarme2Seuil");
            this.numericUpDownAlarme2Seuil.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownAlarme2Seuil.Name = "numericUpDownAlarme2Seuil";
            this.numericUpDownAlarme2Seuil.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownAlarme2Seuil.ValueChanged += new System.EventHandler(this.NumericUpDownAlarme2Seuil_ValueChanged);
            // 
            // labelAlarme2Hysteresis
            // 
            resources.ApplyResources(this.labelAlarme2Hysteresis, "labelAlarme2Hysteresis");
            this.labelAlarme2Hysteresis.Name = "labelAlarme2Hysteresis";
            // 
            // labelAlarme2Seuil
            // 
            resources.ApplyResources(this.labelAlarme2Seuil, "labelAlarme2Seuil");
            this.labelAlarme2Seuil.Name = "labelAlarme2Seuil";
            // 
            // groupBoxAlarme1
            // 
            this.groupBoxAlarme1.Controls.Add(this.checkBoxAlarme1TransmettreMesures);
            this.groupBoxAlarme1.Controls.Add(this.textBoxAlarme1Texte);
            this.groupBoxAlarme1.Controls.Add(this.labelAlarme1Texte);
            this.groupBoxAlarme1.Controls.Add(this.textBoxAlarme1_NoTelephone);
            this.groupBoxAlarme1.Controls.Add(this.labelAlarme1_NoTelephone);
            this.groupBoxAlarme1.Controls.Add(this.labelm);
            this.groupBoxAlarme1.Controls.Add(this.labelmm);
            this.groupBoxAlarme1.Controls.Add(this.textBoxAlarme1Hysteresis);
            this.groupBoxAlarme1.Controls.Add(this.comboBoxAlarme1);
            this.groupBoxAlarme1.Controls.Add(this.numericUpDownAlarme1Seuil);
            this.groupBoxAlarme1.Controls.Add(this.labelAlarme1Hysteresis);
            this.groupBoxAlarme1.Controls.Add(this.labelAlarme1Seuil);
            resources.ApplyResources(this.groupBoxAlarme1, "groupBoxAlarme1");
            this.groupBoxAlarme1.Name = "groupBoxAlarme1";
            this.groupBoxAlarme1.TabStop = false;
            // 
            // checkBoxAlarme1TransmettreMesures
            // 
            resources.ApplyResources(this.checkBoxAlarme1TransmettreMesures, "checkBoxAlarme1TransmettreMesures");
            this.checkBoxAlarme1TransmettreMesures.Name = "checkBoxAlarme1TransmettreMesures";
            this.checkBoxAlarme1TransmettreMesures.UseVisualStyleBackColor = true;
            this.checkBoxAlarme1TransmettreMesures.Click += new System.EventHandler(this.CheckBoxAlarme1TransmettreMesures_Click);
            // 
            // textBoxAlarme1Texte
            // 
            resources.ApplyResources(this.textBoxAlarme1Texte, "textBoxAlarme1Texte");
            this.textBoxAlarme1Texte.Name = "textBoxAlarme1Texte";
            this.textBoxAlarme1Texte.TextChanged += new System.EventHandler(this.TextBoxAlarme1Texte_TextChanged);
            // 
            // labelAlarme1Texte
            // 
            resources.ApplyResources(this.labelAlarme1Texte, "labelAlarme1Texte");
            this.labelAlarme1Texte.Name = "labelAlarme1Texte";
            // 
            // textBoxAlarme1_NoTelephone
            // 
            resources.ApplyResources(this.textBoxAlarme1_NoTelephone, "textBoxAlarme1_NoTelephone");
            this.textBoxAlarme1_NoTelephone.Name = "textBoxAlarme1_NoTelephone";
            this.textBoxAlarme1_NoTelephone.TextChanged += new System.EventHandler(this.TextBoxAlarme1_NoTelephone_TextChanged);
            // 
            // labelAlarme1_NoTelephone
            // 
            resources.ApplyResources(this.labelAlarme1_NoTelephone, "labelAlarme1_NoTelephone");
            this.labelAlarme1_NoTelephone.Name = "labelAlarme1_NoTelephone";
            // 
            // labelm
            // 
            resources.ApplyResources(this.labelm, "labelm");
            this.labelm.Name = "labelm";
            // 
            // labelmm
            // 
            resources.ApplyResources(this.labelmm, "labelmm");
            this.labelmm.Name = "labelmm";
            // 
            // textBoxAlarme1Hysteresis
            // 
            resources.ApplyResources(this.textBoxAlarme1Hysteresis, "textBoxAlarme1Hysteresis");
            this.textBoxAlarme1Hysteresis.Name = "textBoxAlarme1Hysteresis";
            this.textBoxAlarme1Hysteresis.TextChanged += new System.EventHandler(this.TextBoxAlarme1Hysteresis_TextChanged);
            // 
            // comboBoxAlarme1
            // 
            this.comboBoxAlarme1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAlarme1, "comboBoxAlarme1");
            this.comboBoxAlarme1.FormattingEnabled = true;
            this.comboBoxAlarme1.Items.AddRange(new object[] {
            resources.GetString("comboBoxAlarme1.Items"),
            resources.GetString("comboBoxAlarme1.Items1"),
            resources.GetString("comboBoxAlarme1.Items2")});
            this.comboBoxAlarme1.Name = "comboBoxAlarme1";
            this.comboBoxAlarme1.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAlarme1_SelectedIndexChanged);
            // 
            // numericUpDownAlarme1Seuil
            // 
            this.numericUpDownAlarme1Seuil.DecimalPlaces = 3;
            resources.ApplyResources(this.numericUpDownAlarme1Seuil, "numericUpDownAlarme1Seuil");
            this.numericUpDownAlarme1Seuil.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownAlarme1Seuil.Name = "numericUpDownAlarme1Seuil";
            this.numericUpDownAlarme1Seuil.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownAlarme1Seuil.ValueChanged += new System.EventHandler(this.NumericUpDownAlarme1Seuil_ValueChanged);
            // 
            // labelAlarme1Hysteresis
            // 
            resources.ApplyResources(this.labelAlarme1Hysteresis, "labelAlarme1Hysteresis");
            this.labelAlarme1Hysteresis.Name = "labelAlarme1Hysteresis";
            // 
            // labelAlarme1Seuil
            // 
            resources.ApplyResources(this.labelAlarme1Seuil, "labelAlarme1Seuil");
            this.labelAlarme1Seuil.Name = "labelAlarme1Seuil";
            // 
            // tabMesInstant
            // 
            this.tabMesInstant.BackColor = System.Drawing.Color.Beige;
            this.tabMesInstant.Controls.Add(this.groupBox6);
            this.tabMesInstant.Controls.Add(this.groupBox5);
            this.tabMesInstant.Controls.Add(this.groupBox1);
            this.tabMesInstant.Controls.Add(this.groupBoxDernieresMesures);
            this.tabMesInstant.Controls.Add(this.btnDernieresMesures_ForceAcquisition);
            resources.ApplyResources(this.tabMesInstant, "tabMesInstant");
            this.tabMesInstant.Name = "tabMesInstant";
            this.tabMesInstant.Enter += new System.EventHandler(this.TabMesInstant_Enter);
            this.tabMesInstant.Leave += new System.EventHandler(this.TabMesInstant_Leave);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textBoxDernieresMesures_TensionPiles);
            this.groupBox6.Controls.Add(this.labelDernieresMesures_TensionPiles);
            this.groupBox6.Controls.Add(this.labelDernieresMesures_Tension);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // textBoxDernieresMesures_TensionPiles
            // 
            resources.ApplyResources(this.textBoxDernieresMesures_TensionPiles, "textBoxDernieresMesures_TensionPiles");
            this.textBoxDernieresMesures_TensionPiles.Name = "textBoxDernieresMesures_TensionPiles";
            this.textBoxDernieresMesures_TensionPiles.ReadOnly = true;
            this.textBoxDernieresMesures_TensionPiles.TabStop = false;
            // 
            // labelDernieresMesures_TensionPiles
            // 
            resources.ApplyResources(this.labelDernieresMesures_TensionPiles, "labelDernieresMesures_TensionPiles");
            this.labelDernieresMesures_TensionPiles.Name = "labelDernieresMesures_TensionPiles";
            // 
            // labelDernieresMesures_Tension
            // 
            resources.ApplyResources(this.labelDernieresMesures_Tension, "labelDernieresMesures_Tension");
            this.labelDernieresMesures_Tension.Name = "labelDernieresMesures_Tension";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.labelDernieresMesures_PressionAthmo);
            this.groupBox5.Controls.Add(this.txtBoxDernieresMesures_PressionAthmo);
            this.groupBox5.Controls.Add(this.labelUnitePressionAthmo);
            this.groupBox5.Controls.Add(this.labelDernieresMesures_TemperatureAir);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.textBoxDernieresMesures_TemperatureAir);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // labelDernieresMesures_PressionAthmo
            // 
            resources.ApplyResources(this.labelDernieresMesures_PressionAthmo, "labelDernieresMesures_PressionAthmo");
            this.labelDernieresMesures_PressionAthmo.Name = "labelDernieresMesures_PressionAthmo";
            // 
            // txtBoxDernieresMesures_PressionAthmo
            // 
            this.txtBoxDernieresMesures_PressionAthmo.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtBoxDernieresMesures_PressionAthmo, "txtBoxDernieresMesures_PressionAthmo");
            this.txtBoxDernieresMesures_PressionAthmo.Name = "txtBoxDernieresMesures_PressionAthmo";
            this.txtBoxDernieresMesures_PressionAthmo.ReadOnly = true;
            this.txtBoxDernieresMesures_PressionAthmo.TabStop = false;
            // 
            // labelUnitePressionAthmo
            // 
            resources.ApplyResources(this.labelUnitePressionAthmo, "labelUnitePressionAthmo");
            this.labelUnitePressionAthmo.Name = "labelUnitePressionAthmo";
            // 
            // labelDernieresMesures_TemperatureAir
            // 
            resources.ApplyResources(this.labelDernieresMesures_TemperatureAir, "labelDernieresMesures_TemperatureAir");
            this.labelDernieresMesures_TemperatureAir.Name = "labelDernieresMesures_TemperatureAir";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBoxDernieresMesures_TemperatureAir
            // 
            resources.ApplyResources(this.textBoxDernieresMesures_TemperatureAir, "textBoxDernieresMesures_TemperatureAir");
            this.textBoxDernieresMesures_TemperatureAir.Name = "textBoxDernieresMesures_TemperatureAir";
            this.textBoxDernieresMesures_TemperatureAir.ReadOnly = true;
            this.textBoxDernieresMesures_TemperatureAir.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelDernieresMesures_NiveauOuTirantAir);
            this.groupBox1.Controls.Add(this.labelDernieresMesures_PressionEau);
            this.groupBox1.Controls.Add(this.labelDernieresMesures_TemperatureEau);
            this.groupBox1.Controls.Add(this.txtBoxDernieresMesures_PressionEau);
            this.groupBox1.Controls.Add(this.txtBoxDernieresMesures_NiveauOuRattement);
            this.groupBox1.Controls.Add(this.txtBoxDernieresMesures_TemperatureEau);
            this.groupBox1.Controls.Add(this.btnDernieresMesures_MiseEchelle);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.label28);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelDernieresMesures_NiveauOuTirantAir
            // 
            resources.ApplyResources(this.labelDernieresMesures_NiveauOuTirantAir, "labelDernieresMesures_NiveauOuTirantAir");
            this.labelDernieresMesures_NiveauOuTirantAir.Name = "labelDernieresMesures_NiveauOuTirantAir";
            // 
            // labelDernieresMesures_PressionEau
            // 
            resources.ApplyResources(this.labelDernieresMesures_PressionEau, "labelDernieresMesures_PressionEau");
            this.labelDernieresMesures_PressionEau.Name = "labelDernieresMesures_PressionEau";
            // 
            // labelDernieresMesures_TemperatureEau
            // 
            resources.ApplyResources(this.labelDernieresMesures_TemperatureEau, "labelDernieresMesures_TemperatureEau");
            this.labelDernieresMesures_TemperatureEau.Name = "labelDernieresMesures_TemperatureEau";
            // 
            // txtBoxDernieresMesures_PressionEau
            // 
            resources.ApplyResources(this.txtBoxDernieresMesures_PressionEau, "txtBoxDernieresMesures_PressionEau");
            this.txtBoxDernieresMesures_PressionEau.Name = "txtBoxDernieresMesures_PressionEau";
            this.txtBoxDernieresMesures_PressionEau.ReadOnly = true;
            this.txtBoxDernieresMesures_PressionEau.TabStop = false;
            // 
            // txtBoxDernieresMesures_NiveauOuRattement
            // 
            resources.ApplyResources(this.txtBoxDernieresMesures_NiveauOuRattement, "txtBoxDernieresMesures_NiveauOuRattement");
            this.txtBoxDernieresMesures_NiveauOuRattement.Name = "txtBoxDernieresMesures_NiveauOuRattement";
            this.txtBoxDernieresMesures_NiveauOuRattement.ReadOnly = true;
            // 
            // txtBoxDernieresMesures_TemperatureEau
            // 
            resources.ApplyResources(this.txtBoxDernieresMesures_TemperatureEau, "txtBoxDernieresMesures_TemperatureEau");
            this.txtBoxDernieresMesures_TemperatureEau.Name = "txtBoxDernieresMesures_TemperatureEau";
            this.txtBoxDernieresMesures_TemperatureEau.ReadOnly = true;
            this.txtBoxDernieresMesures_TemperatureEau.TabStop = false;
            // 
            // btnDernieresMesures_MiseEchelle
            // 
            resources.ApplyResources(this.btnDernieresMesures_MiseEchelle, "btnDernieresMesures_MiseEchelle");
            this.btnDernieresMesures_MiseEchelle.Name = "btnDernieresMesures_MiseEchelle";
            this.btnDernieresMesures_MiseEchelle.UseVisualStyleBackColor = true;
            this.btnDernieresMesures_MiseEchelle.Click += new System.EventHandler(this.BtnMiseEchelle_Click);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // groupBoxDernieresMesures
            // 
            this.groupBoxDernieresMesures.Controls.Add(this.txtBoxDernieresMesures_DateHeure);
            this.groupBoxDernieresMesures.Controls.Add(this.btnDernieresMesures_MiseAHeure);
            this.groupBoxDernieresMesures.Controls.Add(this.DernieresMesures_DateHeure);
            resources.ApplyResources(this.groupBoxDernieresMesures, "groupBoxDernieresMesures");
            this.groupBoxDernieresMesures.Name = "groupBoxDernieresMesures";
            this.groupBoxDernieresMesures.TabStop = false;
            // 
            // txtBoxDernieresMesures_DateHeure
            // 
            resources.ApplyResources(this.txtBoxDernieresMesures_DateHeure, "txtBoxDernieresMesures_DateHeure");
            this.txtBoxDernieresMesures_DateHeure.Name = "txtBoxDernieresMesures_DateHeure";
            this.txtBoxDernieresMesures_DateHeure.ReadOnly = true;
            // 
            // btnDernieresMesures_MiseAHeure
            // 
            resources.ApplyResources(this.btnDernieresMesures_MiseAHeure, "btnDernieresMesures_MiseAHeure");
            this.btnDernieresMesures_MiseAHeure.Name = "btnDernieresMesures_MiseAHeure";
            this.btnDernieresMesures_MiseAHeure.UseVisualStyleBackColor = true;
            this.btnDernieresMesures_MiseAHeure.Click += new System.EventHandler(this.BtnMiseAHeure_Click);
            // 
            // DernieresMesures_DateHeure
            // 
            resources.ApplyResources(this.DernieresMesures_DateHeure, "DernieresMesures_DateHeure");
            this.DernieresMesures_DateHeure.Name = "DernieresMesures_DateHeure";
            // 
            // btnDernieresMesures_ForceAcquisition
            // 
            resources.ApplyResources(this.btnDernieresMesures_ForceAcquisition, "btnDernieresMesures_ForceAcquisition");
            this.btnDernieresMesures_ForceAcquisition.Name = "btnDernieresMesures_ForceAcquisition";
            this.btnDernieresMesures_ForceAcquisition.UseVisualStyleBackColor = true;
            this.btnDernieresMesures_ForceAcquisition.Click += new System.EventHandler(this.BtnForceMesure_Click);
            // 
            // tabHistorique
            // 
            this.tabHistorique.BackColor = System.Drawing.Color.Beige;
            this.tabHistorique.Controls.Add(this.groupBoxMesuresHistoriques);
            resources.ApplyResources(this.tabHistorique, "tabHistorique");
            this.tabHistorique.Name = "tabHistorique";
            // 
            // groupBoxMesuresHistoriques
            // 
            this.groupBoxMesuresHistoriques.Controls.Add(this.groupBoxMesuresHistoriques_Graphique);
            this.groupBoxMesuresHistoriques.Controls.Add(this.buttonMesuresHistoriques_Enregistrer_XML);
            this.groupBoxMesuresHistoriques.Controls.Add(this.dataGridViewMesuresHistoriques_Tableau);
            this.groupBoxMesuresHistoriques.Controls.Add(this.buttonMesuresHistoriques_Enregistrer_CSV);
            this.groupBoxMesuresHistoriques.Controls.Add(this.cbBoxMesuresHistoriques_ProfondeurUnite);
            this.groupBoxMesuresHistoriques.Controls.Add(this.buttonMesuresHistoriques_ActualiserTableau);
            this.groupBoxMesuresHistoriques.Controls.Add(this.numUpDownMesuresHistoriques_Profondeur);
            this.groupBoxMesuresHistoriques.Controls.Add(this.labelMesuresHistoriques_Profondeur);
            resources.ApplyResources(this.groupBoxMesuresHistoriques, "groupBoxMesuresHistoriques");
            this.groupBoxMesuresHistoriques.Name = "groupBoxMesuresHistoriques";
            this.groupBoxMesuresHistoriques.TabStop = false;
            // 
            // groupBoxMesuresHistoriques_Graphique
            // 
            this.groupBoxMesuresHistoriques_Graphique.Controls.Add(this.buttonTracerGraphe);
            this.groupBoxMesuresHistoriques_Graphique.Controls.Add(this.checkBoxMesuresHistoriques_PressionAtmo);
            this.groupBoxMesuresHistoriques_Graphique.Controls.Add(this.checkBoxMesuresHistoriques_TemperatureEau);
            this.groupBoxMesuresHistoriques_Graphique.Controls.Add(this.checkBoxMesuresHistoriques_TemperatureAir);
            this.groupBoxMesuresHistoriques_Graphique.Controls.Add(this.checkBoxMesuresHistoriques_TensionPiles);
            this.groupBoxMesuresHistoriques_Graphique.Controls.Add(this.checkBoxMesuresHistoriques_PressionEau);
            this.groupBoxMesuresHistoriques_Graphique.Controls.Add(this.checkBoxMesuresHistoriques_NiveauOuRabattement);
            resources.ApplyResources(this.groupBoxMesuresHistoriques_Graphique, "groupBoxMesuresHistoriques_Graphique");
            this.groupBoxMesuresHistoriques_Graphique.Name = "groupBoxMesuresHistoriques_Graphique";
            this.groupBoxMesuresHistoriques_Graphique.TabStop = false;
            // 
            // buttonTracerGraphe
            // 
            resources.ApplyResources(this.buttonTracerGraphe, "buttonTracerGraphe");
            this.buttonTracerGraphe.Name = "buttonTracerGraphe";
            this.buttonTracerGraphe.UseVisualStyleBackColor = true;
            this.buttonTracerGraphe.Click += new System.EventHandler(this.ButtonTracerGraphe_Click);
            // 
            // checkBoxMesuresHistoriques_PressionAtmo
            // 
            resources.ApplyResources(this.checkBoxMesuresHistoriques_PressionAtmo, "checkBoxMesuresHistoriques_PressionAtmo");
            this.checkBoxMesuresHistoriques_PressionAtmo.Name = "checkBoxMesuresHistoriques_PressionAtmo";
            this.checkBoxMesuresHistoriques_PressionAtmo.UseVisualStyleBackColor = true;
            // 
            // checkBoxMesuresHistoriques_TemperatureEau
            // 
            resources.ApplyResources(this.checkBoxMesuresHistoriques_TemperatureEau, "checkBoxMesuresHistoriques_TemperatureEau");
            this.checkBoxMesuresHistoriques_TemperatureEau.Name = "checkBoxMesuresHistoriques_TemperatureEau";
            this.checkBoxMesuresHistoriques_TemperatureEau.UseVisualStyleBackColor = true;
            // 
            // checkBoxMesuresHistoriques_TemperatureAir
            // 
            resources.ApplyResources(this.checkBoxMesuresHistoriques_TemperatureAir, "checkBoxMesuresHistoriques_TemperatureAir");
            this.checkBoxMesuresHistoriques_TemperatureAir.Name = "checkBoxMesuresHistoriques_TemperatureAir";
            this.checkBoxMesuresHistoriques_TemperatureAir.UseVisualStyleBackColor = true;
            // 
            // checkBoxMesuresHistoriques_TensionPiles
            // 
            resources.ApplyResources(this.checkBoxMesuresHistoriques_TensionPiles, "checkBoxMesuresHistoriques_TensionPiles");
            this.checkBoxMesuresHistoriques_TensionPiles.Name = "checkBoxMesuresHistoriques_TensionPiles";
            this.checkBoxMesuresHistoriques_TensionPiles.UseVisualStyleBackColor = true;
            // 
            // checkBoxMesuresHistoriques_PressionEau
            // 
            resources.ApplyResources(this.checkBoxMesuresHistoriques_PressionEau, "checkBoxMesuresHistoriques_PressionEau");
            this.checkBoxMesuresHistoriques_PressionEau.Name = "checkBoxMesuresHistoriques_PressionEau";
            this.checkBoxMesuresHistoriques_PressionEau.UseVisualStyleBackColor = true;
            // 
            // checkBoxMesuresHistoriques_NiveauOuRabattement
            // 
            resources.ApplyResources(this.checkBoxMesuresHistoriques_NiveauOuRabattement, "checkBoxMesuresHistoriques_NiveauOuRabattement");
            this.checkBoxMesuresHistoriques_NiveauOuRabattement.Name = "checkBoxMesuresHistoriques_NiveauOuRabattement";
            this.checkBoxMesuresHistoriques_NiveauOuRabattement.UseVisualStyleBackColor = true;
            // 
            // buttonMesuresHistoriques_Enregistrer_XML
            // 
            resources.ApplyResources(this.buttonMesuresHistoriques_Enregistrer_XML, "buttonMesuresHistoriques_Enregistrer_XML");
            this.buttonMesuresHistoriques_Enregistrer_XML.Name = "buttonMesuresHistoriques_Enregistrer_XML";
            this.buttonMesuresHistoriques_Enregistrer_XML.UseVisualStyleBackColor = true;
            this.buttonMesuresHistoriques_Enregistrer_XML.Click += new System.EventHandler(this.ButtonMesuresHistoriques_Enregistrer_XML_Click);
            // 
            // dataGridViewMesuresHistoriques_Tableau
            // 
            this.dataGridViewMesuresHistoriques_Tableau.AllowUserToAddRows = false;
            this.dataGridViewMesuresHistoriques_Tableau.AllowUserToDeleteRows = false;
            this.dataGridViewMesuresHistoriques_Tableau.AllowUserToResizeRows = false;
            this.dataGridViewMesuresHistoriques_Tableau.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMesuresHistoriques_Tableau.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DateHeure,
            this.Mesure,
            this.TemperatureEau,
            this.TemperatureAir,
            this.PressionAtmospherique,
            this.PressionEau,
            this.TensionPiles});
            resources.ApplyResources(this.dataGridViewMesuresHistoriques_Tableau, "dataGridViewMesuresHistoriques_Tableau");
            this.dataGridViewMesuresHistoriques_Tableau.Name = "dataGridViewMesuresHistoriques_Tableau";
            this.dataGridViewMesuresHistoriques_Tableau.ReadOnly = true;
            this.dataGridViewMesuresHistoriques_Tableau.RowHeadersVisible = false;
            this.dataGridViewMesuresHistoriques_Tableau.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMesuresHistoriques_Tableau.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.DataGridViewMesuresHistoriques_Tableau_SortCompare);
            // 
            // DateHeure
            // 
            resources.ApplyResources(this.DateHeure, "DateHeure");
            this.DateHeure.Name = "DateHeure";
            this.DateHeure.ReadOnly = true;
            // 
            // Mesure
            // 
            resources.ApplyResources(this.Mesure, "Mesure");
            this.Mesure.Name = "Mesure";
            this.Mesure.ReadOnly = true;
            // 
            // TemperatureEau
            // 
            resources.ApplyResources(this.TemperatureEau, "TemperatureEau");
            this.TemperatureEau.Name = "TemperatureEau";
            this.TemperatureEau.ReadOnly = true;
            // 
            // TemperatureAir
            // 
            resources.ApplyResources(this.TemperatureAir, "TemperatureAir");
            this.TemperatureAir.Name = "TemperatureAir";
            this.TemperatureAir.ReadOnly = true;
            // 
            // PressionAtmospherique
            // 
            resources.ApplyResources(this.PressionAtmospherique, "PressionAtmospherique");
            this.PressionAtmospherique.Name = "PressionAtmospherique";
            this.PressionAtmospherique.ReadOnly = true;
            // 
            // PressionEau
            // 
            resources.ApplyResources(this.PressionEau, "PressionEau");
            this.PressionEau.Name = "PressionEau";
            this.PressionEau.ReadOnly = true;
            // 
            // TensionPiles
            // 
            resources.ApplyResources(this.TensionPiles, "TensionPiles");
            this.TensionPiles.Name = "TensionPiles";
            this.TensionPiles.ReadOnly = true;
            // 
            // buttonMesuresHistoriques_Enregistrer_CSV
            // 
            resources.ApplyResources(this.buttonMesuresHistoriques_Enregistrer_CSV, "buttonMesuresHistoriques_Enregistrer_CSV");
            this.buttonMesuresHistoriques_Enregistrer_CSV.Name = "buttonMesuresHistoriques_Enregistrer_CSV";
            this.buttonMesuresHistoriques_Enregistrer_CSV.UseVisualStyleBackColor = true;
            this.buttonMesuresHistoriques_Enregistrer_CSV.Click += new System.EventHandler(this.ButtonMesuresHistoriques_Enregistrer_CSV_Click);
            // 
            // cbBoxMesuresHistoriques_ProfondeurUnite
            // 
            this.cbBoxMesuresHistoriques_ProfondeurUnite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoxMesuresHistoriques_ProfondeurUnite.FormattingEnabled = true;
            this.cbBoxMesuresHistoriques_ProfondeurUnite.Items.AddRange(new object[] {
            resources.GetString("cbBoxMesuresHistoriques_ProfondeurUnite.Items"),
            resources.GetString("cbBoxMesuresHistoriques_ProfondeurUnite.Items1"),
            resources.GetString("cbBoxMesuresHistoriques_ProfondeurUnite.Items2")});
            resources.ApplyResources(this.cbBoxMesuresHistoriques_ProfondeurUnite, "cbBoxMesuresHistoriques_ProfondeurUnite");
            this.cbBoxMesuresHistoriques_ProfondeurUnite.Name = "cbBoxMesuresHistoriques_ProfondeurUnite";
            // 
            // buttonMesuresHistoriques_ActualiserTableau
            // 
            resources.ApplyResources(this.buttonMesuresHistoriques_ActualiserTableau, "buttonMesuresHistoriques_ActualiserTableau");
            this.buttonMesuresHistoriques_ActualiserTableau.Name = "buttonMesuresHistoriques_ActualiserTableau";
            this.buttonMesuresHistoriques_ActualiserTableau.UseVisualStyleBackColor = true;
            this.buttonMesuresHistoriques_ActualiserTableau.Click += new System.EventHandler(this.ButtonChargeTableauMesures_Click);
            // 
            // numUpDownMesuresHistoriques_Profondeur
            // 
            resources.ApplyResources(this.numUpDownMesuresHistoriques_Profondeur, "numUpDownMesuresHistoriques_Profondeur");
            this.numUpDownMesuresHistoriques_Profondeur.Name = "numUpDownMesuresHistoriques_Profondeur";
            // 
            // labelMesuresHistoriques_Profondeur
            // 
            resources.ApplyResources(this.labelMesuresHistoriques_Profondeur, "labelMesuresHistoriques_Profondeur");
            this.labelMesuresHistoriques_Profondeur.Name = "labelMesuresHistoriques_Profondeur";
            // 
            // tabJournalTransmission
            // 
            this.tabJournalTransmission.BackColor = System.Drawing.Color.Beige;
            this.tabJournalTransmission.Controls.Add(this.groupBoxJournalTransmissions);
            resources.ApplyResources(this.tabJournalTransmission, "tabJournalTransmission");
            this.tabJournalTransmission.Name = "tabJournalTransmission";
            // 
            // groupBoxJournalTransmissions
            // 
            this.groupBoxJournalTransmissions.Controls.Add(this.buttonJT_XML);
            this.groupBoxJournalTransmissions.Controls.Add(this.buttonJT_CSV);
            this.groupBoxJournalTransmissions.Controls.Add(this.comboBoxJT_ProfondeurUnite);
            this.groupBoxJournalTransmissions.Controls.Add(this.buttonJT_ActualiserTableau);
            this.groupBoxJournalTransmissions.Controls.Add(this.numericUpDownJT_Profondeur);
            this.groupBoxJournalTransmissions.Controls.Add(this.labelJT_Profondeur);
            this.groupBoxJournalTransmissions.Controls.Add(this.dataGridView_JournalTransmission);
            resources.ApplyResources(this.groupBoxJournalTransmissions, "groupBoxJournalTransmissions");
            this.groupBoxJournalTransmissions.Name = "groupBoxJournalTransmissions";
            this.groupBoxJournalTransmissions.TabStop = false;
            // 
            // buttonJT_XML
            // 
            resources.ApplyResources(this.buttonJT_XML, "buttonJT_XML");
            this.buttonJT_XML.Name = "buttonJT_XML";
            this.buttonJT_XML.UseVisualStyleBackColor = true;
            this.buttonJT_XML.Click += new System.EventHandler(this.ButtonJT_XML_Click);
            // 
            // buttonJT_CSV
            // 
            resources.ApplyResources(this.buttonJT_CSV, "buttonJT_CSV");
            this.buttonJT_CSV.Name = "buttonJT_CSV";
            this.buttonJT_CSV.UseVisualStyleBackColor = true;
            this.buttonJT_CSV.Click += new System.EventHandler(this.ButtonJT_CSV_Click);
            // 
            // comboBoxJT_ProfondeurUnite
            // 
            this.comboBoxJT_ProfondeurUnite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxJT_ProfondeurUnite.FormattingEnabled = true;
            this.comboBoxJT_ProfondeurUnite.Items.AddRange(new object[] {
            resources.GetString("comboBoxJT_ProfondeurUnite.Items"),
            resources.GetString("comboBoxJT_ProfondeurUnite.Items1"),
            resources.GetString("comboBoxJT_ProfondeurUnite.Items2")});
            resources.ApplyResources(this.comboBoxJT_ProfondeurUnite, "comboBoxJT_ProfondeurUnite");
            this.comboBoxJT_ProfondeurUnite.Name = "comboBoxJT_ProfondeurUnite";
            // 
            // buttonJT_ActualiserTableau
            // 
            resources.ApplyResources(this.buttonJT_ActualiserTableau, "buttonJT_ActualiserTableau");
            this.buttonJT_ActualiserTableau.Name = "buttonJT_ActualiserTableau";
            this.buttonJT_ActualiserTableau.UseVisualStyleBackColor = true;
            this.buttonJT_ActualiserTableau.Click += new System.EventHandler(this.ButtonJT_ActualiserTableau_Click);
            // 
            // numericUpDownJT_Profondeur
            // 
            resources.ApplyResources(this.numericUpDownJT_Profondeur, "numericUpDownJT_Profondeur");
            this.numericUpDownJT_Profondeur.Name = "numericUpDownJT_Profondeur";
            // 
            // labelJT_Profondeur
            // 
            resources.ApplyResources(this.labelJT_Profondeur, "labelJT_Profondeur");
            this.labelJT_Profondeur.Name = "labelJT_Profondeur";
            // 
            // dataGridView_JournalTransmission
            // 
            this.dataGridView_JournalTransmission.AllowUserToAddRows = false;
            this.dataGridView_JournalTransmission.AllowUserToDeleteRows = false;
            this.dataGridView_JournalTransmission.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_JournalTransmission.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.JT_DateHeure,
            this.JT_DureeConnexion,
            this.JT_RSSI,
            this.JT_BER,
            this.JT_Tension_batterie,
            this.JT_Protocole,
            this.JT_Alarme1,
            this.JT_Alarme2,
            this.JT_Erreur,
            this.JT_MCC,
            this.JT_MNC,
            this.JT_LAC,
            this.JT_CID});
            resources.ApplyResources(this.dataGridView_JournalTransmission, "dataGridView_JournalTransmission");
            this.dataGridView_JournalTransmission.Name = "dataGridView_JournalTransmission";
            this.dataGridView_JournalTransmission.ReadOnly = true;
            this.dataGridView_JournalTransmission.RowTemplate.Height = NOM_CODECLIENT_SIZE_MAX;
            this.dataGridView_JournalTransmission.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_JournalTransmission.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.DataGridView_JournalTransmission_SortCompare);
            // 
            // JT_DateHeure
            // 
            resources.ApplyResources(this.JT_DateHeure, "JT_DateHeure");
            this.JT_DateHeure.Name = "JT_DateHeure";
            this.JT_DateHeure.ReadOnly = true;
            // 
            // JT_DureeConnexion
            // 
            resources.ApplyResources(this.JT_DureeConnexion, "JT_DureeConnexion");
            this.JT_DureeConnexion.Name = "JT_DureeConnexion";
            this.JT_DureeConnexion.ReadOnly = true;
            // 
            // JT_RSSI
            // 
            resources.ApplyResources(this.JT_RSSI, "JT_RSSI");
            this.JT_RSSI.Name = "JT_RSSI";
            this.JT_RSSI.ReadOnly = true;
            // 
            // JT_BER
            // 
            resources.ApplyResources(this.JT_BER, "JT_BER");
            this.JT_BER.Name = "JT_BER";
            this.JT_BER.ReadOnly = true;
            // 
            // JT_Tension_batterie
            // 
            resources.ApplyResources(this.JT_Tension_batterie, "JT_Tension_batterie");
            this.JT_Tension_batterie.Name = "JT_Tension_batterie";
            this.JT_Tension_batterie.ReadOnly = true;
            // 
            // JT_Protocole
            // 
            resources.ApplyResources(this.JT_Protocole, "JT_Protocole");
            this.JT_Protocole.Name = "JT_Protocole";
            this.JT_Protocole.ReadOnly = true;
            // 
            // JT_Alarme1
            // 
            resources.ApplyResources(this.JT_Alarme1, "JT_Alarme1");
            this.JT_Alarme1.Name = "JT_Alarme1";
            this.JT_Alarme1.ReadOnly = true;
            // 
            // JT_Alarme2
            // 
            resources.ApplyResources(this.JT_Alarme2, "JT_Alarme2");
            this.JT_Alarme2.Name = "JT_Alarme2";
            this.JT_Alarme2.ReadOnly = true;
            // 
            // JT_Erreur
            // 
            resources.ApplyResources(this.JT_Erreur, "JT_Erreur");
            this.JT_Erreur.Name = "JT_Erreur";
            this.JT_Erreur.ReadOnly = true;
            // 
            // JT_MCC
            // 
            resources.ApplyResources(this.JT_MCC, "JT_MCC");
            this.JT_MCC.Name = "JT_MCC";
            this.JT_MCC.ReadOnly = true;
            // 
            // JT_MNC
            // 
            resources.ApplyResources(this.JT_MNC, "JT_MNC");
            this.JT_MNC.Name = "JT_MNC";
            this.JT_MNC.ReadOnly = true;
            // 
            // JT_LAC
            // 
            resources.ApplyResources(this.JT_LAC, "JT_LAC");
            this.JT_LAC.Name = "JT_LAC";
            this.JT_LAC.ReadOnly = true;
            // 
            // JT_CID
            // 
            resources.ApplyResources(this.JT_CID, "JT_CID");
            this.JT_CID.Name = "JT_CID";
            this.JT_CID.ReadOnly = true;
            // 
            // tabInfo
            // 
            this.tabInfo.BackColor = System.Drawing.Color.Beige;
            this.tabInfo.Controls.Add(this.groupBoxInitEnregistreur);
            this.tabInfo.Controls.Add(this.groupBoxMAJ_Logiciels);
            this.tabInfo.Controls.Add(this.gpBoxInfo);
            resources.ApplyResources(this.tabInfo, "tabInfo");
            this.tabInfo.Name = "tabInfo";
            // 
            // groupBoxInitEnregistreur
            // 
            this.groupBoxInitEnregistreur.Controls.Add(this.buttonConfigUsine);
            this.groupBoxInitEnregistreur.Controls.Add(this.buttonEffacerJT);
            this.groupBoxInitEnregistreur.Controls.Add(this.btnEffacerMesures);
            resources.ApplyResources(this.groupBoxInitEnregistreur, "groupBoxInitEnregistreur");
            this.groupBoxInitEnregistreur.Name = "groupBoxInitEnregistreur";
            this.groupBoxInitEnregistreur.TabStop = false;
            // 
            // buttonConfigUsine
            // 
            resources.ApplyResources(this.buttonConfigUsine, "buttonConfigUsine");
            this.buttonConfigUsine.Name = "buttonConfigUsine";
            this.buttonConfigUsine.UseVisualStyleBackColor = true;
            this.buttonConfigUsine.Click += new System.EventHandler(this.ButtonConfigUsine_Click);
            // 
            // buttonEffacerJT
            // 
            resources.ApplyResources(this.buttonEffacerJT, "buttonEffacerJT");
            this.buttonEffacerJT.Name = "buttonEffacerJT";
            this.buttonEffacerJT.UseVisualStyleBackColor = true;
            this.buttonEffacerJT.Click += new System.EventHandler(this.ButtonEffacerJT_Click);
            // 
            // btnEffacerMesures
            // 
            resources.ApplyResources(this.btnEffacerMesures, "btnEffacerMesures");
            this.btnEffacerMesures.Name = "btnEffacerMesures";
            this.btnEffacerMesures.UseVisualStyleBackColor = true;
            this.btnEffacerMesures.Click += new System.EventHandler(this.ButtonEffacerMesures_Click);
            // 
            // groupBoxMAJ_Logiciels
            // 
            this.groupBoxMAJ_Logiciels.Controls.Add(this.groupBoxMAJ_Capteur);
            this.groupBoxMAJ_Logiciels.Controls.Add(this.groupBoxMAJEnregisteur);
            resources.ApplyResources(this.groupBoxMAJ_Logiciels, "groupBoxMAJ_Logiciels");
            this.groupBoxMAJ_Logiciels.Name = "groupBoxMAJ_Logiciels";
            this.groupBoxMAJ_Logiciels.TabStop = false;
            // 
            // groupBoxMAJ_Capteur
            // 
            this.groupBoxMAJ_Capteur.Controls.Add(this.labelEtatAvancementMAJCapteur);
            this.groupBoxMAJ_Capteur.Controls.Add(this.btnMajLogicielCapteur);
            this.groupBoxMAJ_Capteur.Controls.Add(this.progressBarCapteur);
            resources.ApplyResources(this.groupBoxMAJ_Capteur, "groupBoxMAJ_Capteur");
            this.groupBoxMAJ_Capteur.Name = "groupBoxMAJ_Capteur";
            this.groupBoxMAJ_Capteur.TabStop = false;
            // 
            // labelEtatAvancementMAJCapteur
            // 
            resources.ApplyResources(this.labelEtatAvancementMAJCapteur, "labelEtatAvancementMAJCapteur");
            this.labelEtatAvancementMAJCapteur.Name = "labelEtatAvancementMAJCapteur";
            // 
            // btnMajLogicielCapteur
            // 
            resources.ApplyResources(this.btnMajLogicielCapteur, "btnMajLogicielCapteur");
            this.btnMajLogicielCapteur.Name = "btnMajLogicielCapteur";
            this.btnMajLogicielCapteur.UseVisualStyleBackColor = true;
            this.btnMajLogicielCapteur.Click += new System.EventHandler(this.ButtonMajLogicielCapteur_Click);
            // 
            // progressBarCapteur
            // 
            resources.ApplyResources(this.progressBarCapteur, "progressBarCapteur");
            this.progressBarCapteur.Name = "progressBarCapteur";
            // 
            // groupBoxMAJEnregisteur
            // 
            this.groupBoxMAJEnregisteur.Controls.Add(this.labelEtatAvancementMAJEnregistreur);
            this.groupBoxMAJEnregisteur.Controls.Add(this.btnMajLogicielEnregisteur);
            this.groupBoxMAJEnregisteur.Controls.Add(this.progressBarEnregistreur);
            resources.ApplyResources(this.groupBoxMAJEnregisteur, "groupBoxMAJEnregisteur");
            this.groupBoxMAJEnregisteur.Name = "groupBoxMAJEnregisteur";
            this.groupBoxMAJEnregisteur.TabStop = false;
            // 
            // labelEtatAvancementMAJEnregistreur
            // 
            resources.ApplyResources(this.labelEtatAvancementMAJEnregistreur, "labelEtatAvancementMAJEnregistreur");
            this.labelEtatAvancementMAJEnregistreur.Name = "labelEtatAvancementMAJEnregistreur";
            // 
            // btnMajLogicielEnregisteur
            // 
            resources.ApplyResources(this.btnMajLogicielEnregisteur, "btnMajLogicielEnregisteur");
            this.btnMajLogicielEnregisteur.Name = "btnMajLogicielEnregisteur";
            this.btnMajLogicielEnregisteur.UseVisualStyleBackColor = true;
            this.btnMajLogicielEnregisteur.Click += new System.EventHandler(this.ButtonMajLogicielEnregisteur_Click);
            // 
            // progressBarEnregistreur
            // 
            resources.ApplyResources(this.progressBarEnregistreur, "progressBarEnregistreur");
            this.progressBarEnregistreur.Name = "progressBarEnregistreur";
            // 
            // gpBoxInfo
            // 
            this.gpBoxInfo.Controls.Add(this.groupBoxInfoModem);
            this.gpBoxInfo.Controls.Add(this.groupBoxCapteur);
            this.gpBoxInfo.Controls.Add(this.groupBoxEnregistreur);
            resources.ApplyResources(this.gpBoxInfo, "gpBoxInfo");
            this.gpBoxInfo.Name = "gpBoxInfo";
            this.gpBoxInfo.TabStop = false;
            // 
            // groupBoxInfoModem
            // 
            this.groupBoxInfoModem.Controls.Add(this.labelFabricant_Valeur);
            this.groupBoxInfoModem.Controls.Add(this.labelFabricant);
            this.groupBoxInfoModem.Controls.Add(this.labelInfoModemVersion_Valeur);
            this.groupBoxInfoModem.Controls.Add(this.labelNoIMEIModem_Valeur);
            this.groupBoxInfoModem.Controls.Add(this.labelNoIMEIModem);
            this.groupBoxInfoModem.Controls.Add(this.labelInfoModemVersion);
            this.groupBoxInfoModem.Controls.Add(this.labelInfoModemModele_Valeur);
            this.groupBoxInfoModem.Controls.Add(this.labelInfoModemModele);
            resources.ApplyResources(this.groupBoxInfoModem, "groupBoxInfoModem");
            this.groupBoxInfoModem.Name = "groupBoxInfoModem";
            this.groupBoxInfoModem.TabStop = false;
            // 
            // labelFabricant_Valeur
            // 
            resources.ApplyResources(this.labelFabricant_Valeur, "labelFabricant_Valeur");
            this.labelFabricant_Valeur.Name = "labelFabricant_Valeur";
            // 
            // labelFabricant
            // 
            resources.ApplyResources(this.labelFabricant, "labelFabricant");
            this.labelFabricant.Name = "labelFabricant";
            // 
            // labelInfoModemVersion_Valeur
            // 
            resources.ApplyResources(this.labelInfoModemVersion_Valeur, "labelInfoModemVersion_Valeur");
            this.labelInfoModemVersion_Valeur.Name = "labelInfoModemVersion_Valeur";
            // 
            // labelNoIMEIModem_Valeur
            // 
            resources.ApplyResources(this.labelNoIMEIModem_Valeur, "labelNoIMEIModem_Valeur");
            this.labelNoIMEIModem_Valeur.Name = "labelNoIMEIModem_Valeur";
            // 
            // labelNoIMEIModem
            // 
            resources.ApplyResources(this.labelNoIMEIModem, "labelNoIMEIModem");
            this.labelNoIMEIModem.Name = "labelNoIMEIModem";
            // 
            // labelInfoModemVersion
            // 
            resources.ApplyResources(this.labelInfoModemVersion, "labelInfoModemVersion");
            this.labelInfoModemVersion.Name = "labelInfoModemVersion";
            // 
            // labelInfoModemModele_Valeur
            // 
            resources.ApplyResources(this.labelInfoModemModele_Valeur, "labelInfoModemModele_Valeur");
            this.labelInfoModemModele_Valeur.Name = "labelInfoModemModele_Valeur";
            // 
            // labelInfoModemModele
            // 
            resources.ApplyResources(this.labelInfoModemModele, "labelInfoModemModele");
            this.labelInfoModemModele.Name = "labelInfoModemModele";
            // 
            // groupBoxCapteur
            // 
            this.groupBoxCapteur.Controls.Add(this.buttonSfpInfos);
            resources.ApplyResources(this.groupBoxCapteur, "groupBoxCapteur");
            this.groupBoxCapteur.Name = "groupBoxCapteur";
            this.groupBoxCapteur.TabStop = false;
            // 
            // buttonSfpInfos
            // 
            resources.ApplyResources(this.buttonSfpInfos, "buttonSfpInfos");
            this.buttonSfpInfos.Name = "buttonSfpInfos";
            this.buttonSfpInfos.UseVisualStyleBackColor = true;
            this.buttonSfpInfos.Click += new System.EventHandler(this.ButtonSfpInfos_Click);
            // 
            // groupBoxEnregistreur
            // 
            this.groupBoxEnregistreur.Controls.Add(this.labelEnregisteurDateFab_Valeur);
            this.groupBoxEnregistreur.Controls.Add(this.labelEnregisteurDateFab);
            this.groupBoxEnregistreur.Controls.Add(this.labelEnregisteurVersionLogiciel);
            this.groupBoxEnregistreur.Controls.Add(this.labelEnregistreurModele);
            this.groupBoxEnregistreur.Controls.Add(this.labelEnregisteurNoSerie_Valeur);
            this.groupBoxEnregistreur.Controls.Add(this.labelEnregisteurVersionMateriel);
            this.groupBoxEnregistreur.Controls.Add(this.labelEnregisteurNoSerie);
            this.groupBoxEnregistreur.Controls.Add(this.labelEnregisteurModele_Valeur);
            this.groupBoxEnregistreur.Controls.Add(this.labelEnregisteurVersionLogiciel_Valeur);
            this.groupBoxEnregistreur.Controls.Add(this.labelEnregisteurVersionMateriel_Valeur);
            resources.ApplyResources(this.groupBoxEnregistreur, "groupBoxEnregistreur");
            this.groupBoxEnregistreur.Name = "groupBoxEnregistreur";
            this.groupBoxEnregistreur.TabStop = false;
            // 
            // labelEnregisteurDateFab_Valeur
            // 
            resources.ApplyResources(this.labelEnregisteurDateFab_Valeur, "labelEnregisteurDateFab_Valeur");
            this.labelEnregisteurDateFab_Valeur.Name = "labelEnregisteurDateFab_Valeur";
            // 
            // labelEnregisteurDateFab
            // 
            resources.ApplyResources(this.labelEnregisteurDateFab, "labelEnregisteurDateFab");
            this.labelEnregisteurDateFab.Name = "labelEnregisteurDateFab";
            // 
            // labelEnregisteurVersionLogiciel
            // 
            resources.ApplyResources(this.labelEnregisteurVersionLogiciel, "labelEnregisteurVersionLogiciel");
            this.labelEnregisteurVersionLogiciel.Name = "labelEnregisteurVersionLogiciel";
            // 
            // labelEnregistreurModele
            // 
            resources.ApplyResources(this.labelEnregistreurModele, "labelEnregistreurModele");
            this.labelEnregistreurModele.Name = "labelEnregistreurModele";
            // 
            // labelEnregisteurNoSerie_Valeur
            // 
            resources.ApplyResources(this.labelEnregisteurNoSerie_Valeur, "labelEnregisteurNoSerie_Valeur");
            this.labelEnregisteurNoSerie_Valeur.Name = "labelEnregisteurNoSerie_Valeur";
            // 
            // labelEnregisteurVersionMateriel
            // 
            resources.ApplyResources(this.labelEnregisteurVersionMateriel, "labelEnregisteurVersionMateriel");
            this.labelEnregisteurVersionMateriel.Name = "labelEnregisteurVersionMateriel";
            // 
            // labelEnregisteurNoSerie
            // 
            resources.ApplyResources(this.labelEnregisteurNoSerie, "labelEnregisteurNoSerie");
            this.labelEnregisteurNoSerie.Name = "labelEnregisteurNoSerie";
            // 
            // labelEnregisteurModele_Valeur
            // 
            resources.ApplyResources(this.labelEnregisteurModele_Valeur, "labelEnregisteurModele_Valeur");
            this.labelEnregisteurModele_Valeur.Name = "labelEnregisteurModele_Valeur";
            // 
            // labelEnregisteurVersionLogiciel_Valeur
            // 
            resources.ApplyResources(this.labelEnregisteurVersionLogiciel_Valeur, "labelEnregisteurVersionLogiciel_Valeur");
            this.labelEnregisteurVersionLogiciel_Valeur.Name = "labelEnregisteurVersionLogiciel_Valeur";
            // 
            // labelEnregisteurVersionMateriel_Valeur
            // 
            resources.ApplyResources(this.labelEnregisteurVersionMateriel_Valeur, "labelEnregisteurVersionMateriel_Valeur");
            this.labelEnregisteurVersionMateriel_Valeur.Name = "labelEnregisteurVersionMateriel_Valeur";
            // 
            // ExportToFile_Worker
            // 
            this.ExportToFile_Worker.WorkerSupportsCancellation = true;
            this.ExportToFile_Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ExportToFile_Worker_DoWork);
            this.ExportToFile_Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ExportToFile_Worker_RunWorkerCompleted);
            // 
            // ScanOperators_Worker
            // 
            this.ScanOperators_Worker.WorkerSupportsCancellation = true;
            this.ScanOperators_Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ScanOperators_Worker_DoWork);
            // 
            // textBoxAutonomieMemoire
            // 
            resources.ApplyResources(this.textBoxAutonomieMemoire, "textBoxAutonomieMemoire");
            this.textBoxAutonomieMemoire.Name = "textBoxAutonomieMemoire";
            this.textBoxAutonomieMemoire.ReadOnly = true;
            // 
            // TabSondeForageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Beige;
            this.Controls.Add(this.tabControlSondeForage);
            this.Name = "TabSondeForageControl";
            this.tabControlSondeForage.ResumeLayout(false);
            this.tabParametrageMesure.ResumeLayout(false);
            this.groupBoxPositionSonde.ResumeLayout(false);
            this.groupBoxPositionSonde.PerformLayout();
            this.groupMarcheArret.ResumeLayout(false);
            this.groupMarcheArret.PerformLayout();
            this.gpBoxIdentification.ResumeLayout(false);
            this.gpBoxIdentification.PerformLayout();
            this.gpBoxMesure.ResumeLayout(false);
            this.gpBoxMesure.PerformLayout();
            this.groupBoxTypeMesure.ResumeLayout(false);
            this.groupBoxTypeMesure.PerformLayout();
            this.tabParametrageTransmission.ResumeLayout(false);
            this.groupBoxParam2Buttons.ResumeLayout(false);
            this.groupBoxProtocolSMS.ResumeLayout(false);
            this.groupBoxProtocolSMS.PerformLayout();
            this.groupBoxProtocolMQTT.ResumeLayout(false);
            this.groupBoxProtocolMQTT.PerformLayout();
            this.groupBoxMQTT_Topics.ResumeLayout(false);
            this.groupBoxMQTT_Topics.PerformLayout();
            this.groupBoxProtocolFTP.ResumeLayout(false);
            this.groupBoxProtocolFTP.PerformLayout();
            this.groupBoxModem.ResumeLayout(false);
            this.groupBoxModem.PerformLayout();
            this.groupboxTransmission.ResumeLayout(false);
            this.groupboxTransmission.PerformLayout();
            this.groupBoxContenuTransfert.ResumeLayout(false);
            this.groupBoxContenuTransfert.PerformLayout();
            this.groupBoxJourHeure.ResumeLayout(false);
            this.groupBoxJourHeure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriodeTransfert)).EndInit();
            this.tabAlarmes.ResumeLayout(false);
            this.groupBoxAlarme2.ResumeLayout(false);
            this.groupBoxAlarme2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarme2Seuil)).EndInit();
            this.groupBoxAlarme1.ResumeLayout(false);
            this.groupBoxAlarme1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarme1Seuil)).EndInit();
            this.tabMesInstant.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxDernieresMesures.ResumeLayout(false);
            this.groupBoxDernieresMesures.PerformLayout();
            this.tabHistorique.ResumeLayout(false);
            this.groupBoxMesuresHistoriques.ResumeLayout(false);
            this.groupBoxMesuresHistoriques.PerformLayout();
            this.groupBoxMesuresHistoriques_Graphique.ResumeLayout(false);
            this.groupBoxMesuresHistoriques_Graphique.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMesuresHistoriques_Tableau)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownMesuresHistoriques_Profondeur)).EndInit();
            this.tabJournalTransmission.ResumeLayout(false);
            this.groupBoxJournalTransmissions.ResumeLayout(false);
            this.groupBoxJournalTransmissions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownJT_Profondeur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_JournalTransmission)).EndInit();
            this.tabInfo.ResumeLayout(false);
            this.groupBoxInitEnregistreur.ResumeLayout(false);
            this.groupBoxMAJ_Logiciels.ResumeLayout(false);
            this.groupBoxMAJ_Capteur.ResumeLayout(false);
            this.groupBoxMAJEnregisteur.ResumeLayout(false);
            this.gpBoxInfo.ResumeLayout(false);
            this.groupBoxInfoModem.ResumeLayout(false);
            this.groupBoxInfoModem.PerformLayout();
            this.groupBoxCapteur.ResumeLayout(false);
            this.groupBoxEnregistreur.ResumeLayout(false);
            this.groupBoxEnregistreur.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker ReadFileXmlWorker;
        private System.ComponentModel.BackgroundWorker UpdateWorker;
        private System.Windows.Forms.TabControl tabControlSondeForage;
        private System.Windows.Forms.TabPage tabParametrageMesure;
        private System.Windows.Forms.GroupBox groupBoxPositionSonde;
        private System.Windows.Forms.Button buttonLhAide;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxLongueurCable;
        private System.Windows.Forms.Button buttonSaisirTirantAir;
        private System.Windows.Forms.RadioButton rbTirantAir;
        private System.Windows.Forms.RadioButton rbDistanceCable;
        private System.Windows.Forms.Button buttonEcrireParam1Enregistreur;
        private System.Windows.Forms.Button buttonLireParam1Enregistreur;
        private System.Windows.Forms.GroupBox groupMarcheArret;
        private System.Windows.Forms.RadioButton radioArret;
        private System.Windows.Forms.RadioButton radioMarche;
        private System.Windows.Forms.GroupBox gpBoxIdentification;
        private System.Windows.Forms.TextBox txtBoxCodeClient;
        private System.Windows.Forms.Label labelCodeClient;
        private System.Windows.Forms.TextBox txtBoxCodeHydro;
        private System.Windows.Forms.Label labelCodeHydro;
        private System.Windows.Forms.TextBox txtBoxNomEnregistreur;
        private System.Windows.Forms.Label labelNomEnregistreur;
        private System.Windows.Forms.GroupBox gpBoxMesure;
        private System.Windows.Forms.GroupBox groupBoxTypeMesure;
        private System.Windows.Forms.RadioButton radioRabattement;
        private System.Windows.Forms.RadioButton radioNiveau;
        private System.Windows.Forms.Label labelKgM3;
        private System.Windows.Forms.TextBox textBoxMasseVolumique;
        private System.Windows.Forms.Label labelMasseVolumique;
        private System.Windows.Forms.Label labelMinutes;
        private System.Windows.Forms.TextBox txtBoxPeriodeAcquisition;
        private System.Windows.Forms.Label labelPeriodeAcquisition;
        private System.Windows.Forms.TabPage tabParametrageTransmission;
        private System.Windows.Forms.GroupBox groupBoxParam2Buttons;
        private System.Windows.Forms.Button buttonInfoMQTTAuto;
        private System.Windows.Forms.Button buttonEcrireParam2Enregistreur;
        private System.Windows.Forms.Button buttonLireParam2Enregistreur;
        private System.Windows.Forms.GroupBox groupBoxProtocolSMS;
        private System.Windows.Forms.TextBox textBoxSMS_NoTelephone;
        private System.Windows.Forms.Label labelSMS_NoTelephone;
        private System.Windows.Forms.GroupBox groupBoxProtocolMQTT;
        private System.Windows.Forms.GroupBox groupBoxMQTT_Topics;
        private System.Windows.Forms.TextBox textBoxMQTT_Cellule;
        private System.Windows.Forms.Label labelMQTT_Cellule;
        private System.Windows.Forms.TextBox textBoxMQTT_MesureRabattement;
        private System.Windows.Forms.Label labelMQTT_MesureRabattement;
        private System.Windows.Forms.TextBox textBoxMQTT_MesureNiveau;
        private System.Windows.Forms.Label labelMQTT_MesureNiveau;
        private System.Windows.Forms.TextBox textBoxMQTT_PressionEau;
        private System.Windows.Forms.Label labelMQTT_PressionEau;
        private System.Windows.Forms.TextBox textBoxMQTT_TemperatureEau;
        private System.Windows.Forms.Label labelMQTT_TemperatureEau;
        private System.Windows.Forms.TextBox textBoxMQTT_TemperatureAir;
        private System.Windows.Forms.Label labelMQTT_TemperatureAir;
        private System.Windows.Forms.TextBox textBoxMQTT_TensionPiles;
        private System.Windows.Forms.Label labelMQTT_TensionPiles;
        private System.Windows.Forms.TextBox textBoxMQTT_PressionAthmo;
        private System.Windows.Forms.Label label1MQTT_PressionAthmo;
        private System.Windows.Forms.CheckBox checkBoxJSON;
        private System.Windows.Forms.CheckBox checkBoxRetain;
        private System.Windows.Forms.TextBox textBoxMQTT_Pwd;
        private System.Windows.Forms.Label labelMQTT_Pwd;
        private System.Windows.Forms.TextBox textBoxMQTT_Login;
        private System.Windows.Forms.Label labelMQTT_Login;
        private System.Windows.Forms.TextBox textBoxMQTT_NoPort;
        private System.Windows.Forms.Label labelMQTT_NoPort;
        private System.Windows.Forms.TextBox textBoxMQTT_IP;
        private System.Windows.Forms.Label labelMQTT_IP;
        private System.Windows.Forms.GroupBox groupBoxProtocolFTP;
        private System.Windows.Forms.ComboBox comboBoxFTPFormat;
        private System.Windows.Forms.Label labelFTPFormat;
        private System.Windows.Forms.CheckBox checkBoxFTPPassif;
        private System.Windows.Forms.CheckBox checkBoxFTP_LZO;
        private System.Windows.Forms.TextBox textBoxFTP_Pwd;
        private System.Windows.Forms.Label labelFTP_Pwd;
        private System.Windows.Forms.TextBox textBoxFTP_Login;
        private System.Windows.Forms.Label labelFTP_Login;
        private System.Windows.Forms.TextBox textBoxFTP_NomFichier;
        private System.Windows.Forms.Label labelFTP_NomFichier;
        private System.Windows.Forms.TextBox textBoxFTP_Repertoire;
        private System.Windows.Forms.Label labelFTP_Repertoire;
        private System.Windows.Forms.TextBox textBoxFTP_NoPort;
        private System.Windows.Forms.Label labelFTP_NoPort;
        private System.Windows.Forms.TextBox textBoxFTP_IP;
        private System.Windows.Forms.Label labelFTP_IP;
        private System.Windows.Forms.GroupBox groupBoxModem;
        private System.Windows.Forms.TextBox textBoxMotDePasse;
        private System.Windows.Forms.Label labelMotDePasse;
        private System.Windows.Forms.TextBox textBoxLogin;
        private System.Windows.Forms.Label labelLogin;
        private System.Windows.Forms.TextBox textBoxAPN;
        private System.Windows.Forms.Label labelAPN;
        private System.Windows.Forms.GroupBox groupboxTransmission;
        private System.Windows.Forms.Button buttonScanOperateurs;
        private System.Windows.Forms.Button btnDernieresMesures_ForceTransmission;
        private System.Windows.Forms.GroupBox groupBoxContenuTransfert;
        private System.Windows.Forms.CheckBox checkBoxPressionAthmo;
        private System.Windows.Forms.CheckBox checkBoxTemperatureEau;
        private System.Windows.Forms.CheckBox checkBoxTemperatureAir;
        private System.Windows.Forms.CheckBox checkBoxTensionPiles;
        private System.Windows.Forms.CheckBox checkBoxPressionEau;
        private System.Windows.Forms.CheckBox checkBoxMesure;
        private System.Windows.Forms.TextBox textBoxSoit;
        private System.Windows.Forms.GroupBox groupBoxJourHeure;
        private System.Windows.Forms.ComboBox comboBoxJour;
        private System.Windows.Forms.TextBox textBoxMinute;
        private System.Windows.Forms.Label labelMinute;
        private System.Windows.Forms.TextBox textBoxHeure;
        private System.Windows.Forms.Label labelHeure;
        private System.Windows.Forms.Label labelJour;
        private System.Windows.Forms.ComboBox comboBoxProtocole;
        private System.Windows.Forms.Label labelProtocole;
        private System.Windows.Forms.Label label5Periodes;
        private System.Windows.Forms.TextBox textBoxProfMaxTransfert;
        private System.Windows.Forms.ComboBox comboBoxPeriodeTransfert;
        private System.Windows.Forms.NumericUpDown numericUpDownPeriodeTransfert;
        private System.Windows.Forms.Label labelProfMaxTransfert;
        private System.Windows.Forms.Label labelPeriodeTransfert;
        private System.Windows.Forms.TabPage tabAlarmes;
        private System.Windows.Forms.Button buttonAlarmesEcrire;
        private System.Windows.Forms.Button buttonAlarmesLire;
        private System.Windows.Forms.GroupBox groupBoxAlarme2;
        private System.Windows.Forms.CheckBox checkBoxAlarme2TransmettreMesures;
        private System.Windows.Forms.TextBox textBoxAlarme2Texte;
        private System.Windows.Forms.Label labelAlarme2Texte;
        private System.Windows.Forms.TextBox textBoxAlarme2_NoTelephone;
        private System.Windows.Forms.Label labelAlarme2_NoTelephone;
        private System.Windows.Forms.Label labelm_2;
        private System.Windows.Forms.Label labelmm_2;
        private System.Windows.Forms.TextBox textBoxAlarme2Hysteresis;
        private System.Windows.Forms.ComboBox comboBoxAlarme2;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarme2Seuil;
        private System.Windows.Forms.Label labelAlarme2Hysteresis;
        private System.Windows.Forms.Label labelAlarme2Seuil;
        private System.Windows.Forms.GroupBox groupBoxAlarme1;
        private System.Windows.Forms.CheckBox checkBoxAlarme1TransmettreMesures;
        private System.Windows.Forms.TextBox textBoxAlarme1Texte;
        private System.Windows.Forms.Label labelAlarme1Texte;
        private System.Windows.Forms.TextBox textBoxAlarme1_NoTelephone;
        private System.Windows.Forms.Label labelAlarme1_NoTelephone;
        private System.Windows.Forms.Label labelm;
        private System.Windows.Forms.Label labelmm;
        private System.Windows.Forms.TextBox textBoxAlarme1Hysteresis;
        private System.Windows.Forms.ComboBox comboBoxAlarme1;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarme1Seuil;
        private System.Windows.Forms.Label labelAlarme1Hysteresis;
        private System.Windows.Forms.Label labelAlarme1Seuil;
        private System.Windows.Forms.TabPage tabMesInstant;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox textBoxDernieresMesures_TensionPiles;
        private System.Windows.Forms.Label labelDernieresMesures_TensionPiles;
        private System.Windows.Forms.Label labelDernieresMesures_Tension;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label labelDernieresMesures_PressionAthmo;
        private System.Windows.Forms.TextBox txtBoxDernieresMesures_PressionAthmo;
        private System.Windows.Forms.Label labelUnitePressionAthmo;
        private System.Windows.Forms.Label labelDernieresMesures_TemperatureAir;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxDernieresMesures_TemperatureAir;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelDernieresMesures_NiveauOuTirantAir;
        private System.Windows.Forms.Label labelDernieresMesures_PressionEau;
        private System.Windows.Forms.Label labelDernieresMesures_TemperatureEau;
        private System.Windows.Forms.TextBox txtBoxDernieresMesures_PressionEau;
        private System.Windows.Forms.TextBox txtBoxDernieresMesures_NiveauOuRattement;
        private System.Windows.Forms.TextBox txtBoxDernieresMesures_TemperatureEau;
        private System.Windows.Forms.Button btnDernieresMesures_MiseEchelle;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.GroupBox groupBoxDernieresMesures;
        private System.Windows.Forms.TextBox txtBoxDernieresMesures_DateHeure;
        private System.Windows.Forms.Button btnDernieresMesures_MiseAHeure;
        private System.Windows.Forms.Label DernieresMesures_DateHeure;
        private System.Windows.Forms.Button btnDernieresMesures_ForceAcquisition;
        private System.Windows.Forms.TabPage tabHistorique;
        private System.Windows.Forms.GroupBox groupBoxMesuresHistoriques;
        private System.Windows.Forms.GroupBox groupBoxMesuresHistoriques_Graphique;
        private System.Windows.Forms.Button buttonTracerGraphe;
        private System.Windows.Forms.CheckBox checkBoxMesuresHistoriques_PressionAtmo;
        private System.Windows.Forms.CheckBox checkBoxMesuresHistoriques_TemperatureEau;
        private System.Windows.Forms.CheckBox checkBoxMesuresHistoriques_TemperatureAir;
        private System.Windows.Forms.CheckBox checkBoxMesuresHistoriques_TensionPiles;
        private System.Windows.Forms.CheckBox checkBoxMesuresHistoriques_PressionEau;
        private System.Windows.Forms.CheckBox checkBoxMesuresHistoriques_NiveauOuRabattement;
        private System.Windows.Forms.Button buttonMesuresHistoriques_Enregistrer_XML;
        private System.Windows.Forms.DataGridView dataGridViewMesuresHistoriques_Tableau;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateHeure;
        private System.Windows.Forms.DataGridViewTextBoxColumn Mesure;
        private System.Windows.Forms.DataGridViewTextBoxColumn TemperatureEau;
        private System.Windows.Forms.DataGridViewTextBoxColumn TemperatureAir;
        private System.Windows.Forms.DataGridViewTextBoxColumn PressionAtmospherique;
        private System.Windows.Forms.DataGridViewTextBoxColumn PressionEau;
        private System.Windows.Forms.DataGridViewTextBoxColumn TensionPiles;
        private System.Windows.Forms.Button buttonMesuresHistoriques_Enregistrer_CSV;
        private System.Windows.Forms.ComboBox cbBoxMesuresHistoriques_ProfondeurUnite;
        private System.Windows.Forms.Button buttonMesuresHistoriques_ActualiserTableau;
        private System.Windows.Forms.NumericUpDown numUpDownMesuresHistoriques_Profondeur;
        private System.Windows.Forms.Label labelMesuresHistoriques_Profondeur;
        private System.Windows.Forms.TabPage tabJournalTransmission;
        private System.Windows.Forms.GroupBox groupBoxJournalTransmissions;
        private System.Windows.Forms.Button buttonJT_XML;
        private System.Windows.Forms.Button buttonJT_CSV;
        private System.Windows.Forms.ComboBox comboBoxJT_ProfondeurUnite;
        private System.Windows.Forms.Button buttonJT_ActualiserTableau;
        private System.Windows.Forms.NumericUpDown numericUpDownJT_Profondeur;
        private System.Windows.Forms.Label labelJT_Profondeur;
        private System.Windows.Forms.DataGridView dataGridView_JournalTransmission;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_DateHeure;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_DureeConnexion;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_RSSI;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_BER;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Tension_batterie;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Protocole;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme1;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme2;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Erreur;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_MCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_MNC;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_LAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_CID;
        private System.Windows.Forms.TabPage tabInfo;
        private System.Windows.Forms.GroupBox groupBoxInitEnregistreur;
        private System.Windows.Forms.Button buttonConfigUsine;
        private System.Windows.Forms.Button buttonEffacerJT;
        private System.Windows.Forms.Button btnEffacerMesures;
        private System.Windows.Forms.GroupBox groupBoxMAJ_Logiciels;
        private System.Windows.Forms.GroupBox groupBoxMAJ_Capteur;
        private System.Windows.Forms.Label labelEtatAvancementMAJCapteur;
        private System.Windows.Forms.Button btnMajLogicielCapteur;
        private System.Windows.Forms.ProgressBar progressBarCapteur;
        private System.Windows.Forms.GroupBox groupBoxMAJEnregisteur;
        private System.Windows.Forms.Label labelEtatAvancementMAJEnregistreur;
        private System.Windows.Forms.Button btnMajLogicielEnregisteur;
        private System.Windows.Forms.ProgressBar progressBarEnregistreur;
        private System.Windows.Forms.GroupBox gpBoxInfo;
        private System.Windows.Forms.GroupBox groupBoxInfoModem;
        private System.Windows.Forms.Label labelFabricant_Valeur;
        private System.Windows.Forms.Label labelFabricant;
        private System.Windows.Forms.Label labelInfoModemVersion_Valeur;
        private System.Windows.Forms.Label labelNoIMEIModem_Valeur;
        private System.Windows.Forms.Label labelNoIMEIModem;
        private System.Windows.Forms.Label labelInfoModemVersion;
        private System.Windows.Forms.Label labelInfoModemModele_Valeur;
        private System.Windows.Forms.Label labelInfoModemModele;
        private System.Windows.Forms.GroupBox groupBoxCapteur;
        private System.Windows.Forms.Button buttonSfpInfos;
        private System.Windows.Forms.GroupBox groupBoxEnregistreur;
        private System.Windows.Forms.Label labelEnregisteurDateFab_Valeur;
        private System.Windows.Forms.Label labelEnregisteurDateFab;
        private System.Windows.Forms.Label labelEnregisteurVersionLogiciel;
        private System.Windows.Forms.Label labelEnregistreurModele;
        private System.Windows.Forms.Label labelEnregisteurNoSerie_Valeur;
        private System.Windows.Forms.Label labelEnregisteurVersionMateriel;
        private System.Windows.Forms.Label labelEnregisteurNoSerie;
        private System.Windows.Forms.Label labelEnregisteurModele_Valeur;
        private System.Windows.Forms.Label labelEnregisteurVersionLogiciel_Valeur;
        private System.Windows.Forms.Label labelEnregisteurVersionMateriel_Valeur;
        private System.ComponentModel.BackgroundWorker ExportToFile_Worker;
        private System.ComponentModel.BackgroundWorker ScanOperators_Worker;
        private System.Windows.Forms.TextBox textBoxAutonomieMemoire;
    }
}
#pragma warning restore IDE1006
