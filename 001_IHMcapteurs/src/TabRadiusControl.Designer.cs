using NGettext;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Media;
using System.Web.Script.Serialization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace IHM_capteurs
{
    public sealed partial class TabRadiusControl : TabControlPere, IFormLocalizable
    {
        #region Composants graphiques définis par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabRadiusControl));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.ReadFileCsvWorker = new System.ComponentModel.BackgroundWorker();
            this.ReadFileXmlWorker = new System.ComponentModel.BackgroundWorker();
            this.UpdateWorker = new System.ComponentModel.BackgroundWorker();
            this.tabControlRadius = new System.Windows.Forms.TabControl();
            this.tabParametrage = new System.Windows.Forms.TabPage();
            this.numericSeuilEchos = new System.Windows.Forms.NumericUpDown();
            this.cbBoxUnitesTemps = new System.Windows.Forms.ComboBox();
            this.cbBoxUnitesVolume = new System.Windows.Forms.ComboBox();
            this.labelPuissance = new System.Windows.Forms.Label();
            this.labelUniteTemps = new System.Windows.Forms.Label();
            this.labelUnitVolumes = new System.Windows.Forms.Label();
            this.labelSeuilEcho = new System.Windows.Forms.Label();
            this.groupMarcheArret = new System.Windows.Forms.GroupBox();
            this.radioArret = new System.Windows.Forms.RadioButton();
            this.radioMarche = new System.Windows.Forms.RadioButton();
            this.label44 = new System.Windows.Forms.Label();
            this.txtBoxDistDefaut = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btnSavePrm = new System.Windows.Forms.Button();
            this.btnChargePrm = new System.Windows.Forms.Button();
            this.btnConfigUsine = new System.Windows.Forms.Button();
            this.gpBoxModeRapide = new System.Windows.Forms.GroupBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.trackBarA = new System.Windows.Forms.TrackBar();
            this.label15 = new System.Windows.Forms.Label();
            this.labelTransA = new System.Windows.Forms.Label();
            this.numUpDownFreqTrans_rapide = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtBoxLimite_rapide = new System.Windows.Forms.TextBox();
            this.cbBoxPAcq_rapide = new System.Windows.Forms.ComboBox();
            this.numUpDownPAcq_rapide = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gpBoxModeNormal = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.trackBarN = new System.Windows.Forms.TrackBar();
            this.labelTransN = new System.Windows.Forms.Label();
            this.numUpDownFreqTrans_normal = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtBoxLimite_normal = new System.Windows.Forms.TextBox();
            this.cbBoxPAcq_normal = new System.Windows.Forms.ComboBox();
            this.numUpDownPAcq_normal = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabHautDebit = new System.Windows.Forms.TabPage();
            this.btnImportCSV = new System.Windows.Forms.Button();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.labelTitre_TableHD = new System.Windows.Forms.Label();
            this.dataGridViewHD = new System.Windows.Forms.DataGridView();
            this.colHauteur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDebit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chartHD = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnImprimer = new System.Windows.Forms.Button();
            this.btnRazHD = new System.Windows.Forms.Button();
            this.btnEcrireHD = new System.Windows.Forms.Button();
            this.btnLireHD = new System.Windows.Forms.Button();
            this.tabEchos = new System.Windows.Forms.TabPage();
            this.panelEchos = new System.Windows.Forms.Panel();
            this.labelTirantAirInstantane = new System.Windows.Forms.Label();
            this.btnAjoutEchoManuel = new System.Windows.Forms.Button();
            this.btnRAZ_Echo = new System.Windows.Forms.Button();
            this.btnEcrire_Echo = new System.Windows.Forms.Button();
            this.label46 = new System.Windows.Forms.Label();
            this.btnLire_Echo = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.btnRelireEchos = new System.Windows.Forms.Button();
            this.dataGridViewListeEchos = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAjoutEcho = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridViewEchos = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabMesInstant = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelUniteDebit = new System.Windows.Forms.Label();
            this.labelUniteVolumeJourPrecedent = new System.Windows.Forms.Label();
            this.txtBoxVolumeJourPrecedent = new System.Windows.Forms.TextBox();
            this.labelVolumeJourPrecedent = new System.Windows.Forms.Label();
            this.labelUniteVolumeJourCourant = new System.Windows.Forms.Label();
            this.txtBoxVolumeJourCourant = new System.Windows.Forms.TextBox();
            this.labelVolumeJourCourant = new System.Windows.Forms.Label();
            this.btnForceMesure = new System.Windows.Forms.Button();
            this.progressBarPiles = new System.Windows.Forms.ProgressBar();
            this.txtBoxHeure = new System.Windows.Forms.TextBox();
            this.btnMiseEchelle = new System.Windows.Forms.Button();
            this.labelTension = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.btnMiseAHeure = new System.Windows.Forms.Button();
            this.txtBoxTemperature = new System.Windows.Forms.TextBox();
            this.txtBoxDebit = new System.Windows.Forms.TextBox();
            this.txtBoxHauteur = new System.Windows.Forms.TextBox();
            this.txtBoxDistance = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tabHistorique = new System.Windows.Forms.TabPage();
            this.btnRafraichGraphe = new System.Windows.Forms.Button();
            this.comboVoieGraphe = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGridViewHisto = new System.Windows.Forms.DataGridView();
            this.DateHeure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Puissance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Temperature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mesure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Niveau = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Debit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tension = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnEffaceTab = new System.Windows.Forms.Button();
            this.btnEffaceHisto = new System.Windows.Forms.Button();
            this.cbBoxProf = new System.Windows.Forms.ComboBox();
            this.numUpDwnProf = new System.Windows.Forms.NumericUpDown();
            this.label31 = new System.Windows.Forms.Label();
            this.btnLecture = new System.Windows.Forms.Button();
            this.labelFicXML = new System.Windows.Forms.Label();
            this.txtBoxNomFicHisto = new System.Windows.Forms.TextBox();
            this.btnParcourir = new System.Windows.Forms.Button();
            this.chartHistorique = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabSurverses = new System.Windows.Forms.TabPage();
            this.labelTotalSurv = new System.Windows.Forms.Label();
            this.dataGridSurverses = new System.Windows.Forms.DataGridView();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dateTimePickerSurversesAu = new System.Windows.Forms.DateTimePicker();
            this.label30 = new System.Windows.Forms.Label();
            this.btnEffaceSurv = new System.Windows.Forms.Button();
            this.dateTimePickerSurversesDu = new System.Windows.Forms.DateTimePicker();
            this.radioBtnSurvTout = new System.Windows.Forms.RadioButton();
            this.radioBtnSurvJour = new System.Windows.Forms.RadioButton();
            this.btnLireSurverses = new System.Windows.Forms.Button();
            this.btnCSVsurverses = new System.Windows.Forms.Button();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelState = new System.Windows.Forms.Label();
            this.btnMajLogiciel = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.gpBoxInfo = new System.Windows.Forms.GroupBox();
            this.labelAdAntenne = new System.Windows.Forms.Label();
            this.labelAntenne = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelNoSerie = new System.Windows.Forms.Label();
            this.labelPID = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabRadio = new System.Windows.Forms.TabPage();
            this.HEURE_COUR = new System.Windows.Forms.CheckBox();
            this.FILT_ADRAD = new System.Windows.Forms.CheckBox();
            this.tramesRadio = new System.Windows.Forms.RichTextBox();
            this.tabControlRadius.SuspendLayout();
            this.tabParametrage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSeuilEchos)).BeginInit();
            this.groupMarcheArret.SuspendLayout();
            this.gpBoxModeRapide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFreqTrans_rapide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownPAcq_rapide)).BeginInit();
            this.gpBoxModeNormal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFreqTrans_normal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownPAcq_normal)).BeginInit();
            this.tabHautDebit.SuspendLayout();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartHD)).BeginInit();
            this.tabEchos.SuspendLayout();
            this.panelEchos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewListeEchos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEchos)).BeginInit();
            this.tabMesInstant.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabHistorique.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHisto)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDwnProf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartHistorique)).BeginInit();
            this.tabSurverses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSurverses)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gpBoxInfo.SuspendLayout();
            this.tabRadio.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReadFileCsvWorker
            // 
            this.ReadFileCsvWorker.WorkerSupportsCancellation = true;
            this.ReadFileCsvWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ReadFileCsvWorker_DoWork);
            this.ReadFileCsvWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ReadFileCsvWorker_RunWorkerCompleted);
            // 
            // ReadFileXmlWorker
            // 
            this.ReadFileXmlWorker.WorkerSupportsCancellation = true;
            this.ReadFileXmlWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ReadFileXmlWorker_DoWork);
            this.ReadFileXmlWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ReadFileXmlWorker_RunWorkerCompleted);
            // 
            // UpdateWorker
            // 
            this.UpdateWorker.WorkerReportsProgress = true;
            this.UpdateWorker.WorkerSupportsCancellation = true;
            this.UpdateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateWorker_DoWork);
            this.UpdateWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateWorker_ProgressChanged);
            // 
            // tabControlRadius
            // 
            this.tabControlRadius.Controls.Add(this.tabParametrage);
            this.tabControlRadius.Controls.Add(this.tabHautDebit);
            this.tabControlRadius.Controls.Add(this.tabEchos);
            this.tabControlRadius.Controls.Add(this.tabMesInstant);
            this.tabControlRadius.Controls.Add(this.tabHistorique);
            this.tabControlRadius.Controls.Add(this.tabSurverses);
            this.tabControlRadius.Controls.Add(this.tabInfo);
            this.tabControlRadius.Controls.Add(this.tabRadio);
            resources.ApplyResources(this.tabControlRadius, "tabControlRadius");
            this.tabControlRadius.Name = "tabControlRadius";
            this.tabControlRadius.SelectedIndex = 0;
            // 
            // tabParametrage
            // 
            this.tabParametrage.BackColor = System.Drawing.Color.Beige;
            this.tabParametrage.Controls.Add(this.numericSeuilEchos);
            this.tabParametrage.Controls.Add(this.cbBoxUnitesTemps);
            this.tabParametrage.Controls.Add(this.cbBoxUnitesVolume);
            this.tabParametrage.Controls.Add(this.labelPuissance);
            this.tabParametrage.Controls.Add(this.labelUniteTemps);
            this.tabParametrage.Controls.Add(this.labelUnitVolumes);
            this.tabParametrage.Controls.Add(this.labelSeuilEcho);
            this.tabParametrage.Controls.Add(this.groupMarcheArret);
            this.tabParametrage.Controls.Add(this.label44);
            this.tabParametrage.Controls.Add(this.txtBoxDistDefaut);
            this.tabParametrage.Controls.Add(this.label29);
            this.tabParametrage.Controls.Add(this.label11);
            this.tabParametrage.Controls.Add(this.btnSavePrm);
            this.tabParametrage.Controls.Add(this.btnChargePrm);
            this.tabParametrage.Controls.Add(this.btnConfigUsine);
            this.tabParametrage.Controls.Add(this.gpBoxModeRapide);
            this.tabParametrage.Controls.Add(this.gpBoxModeNormal);
            resources.ApplyResources(this.tabParametrage, "tabParametrage");
            this.tabParametrage.Name = "tabParametrage";
            // 
            // numericSeuilEchos
            // 
            resources.ApplyResources(this.numericSeuilEchos, "numericSeuilEchos");
            this.numericSeuilEchos.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericSeuilEchos.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericSeuilEchos.Name = "numericSeuilEchos";
            this.numericSeuilEchos.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbBoxUnitesTemps
            // 
            this.cbBoxUnitesTemps.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("cbBoxUnitesTemps.AutoCompleteCustomSource"),
            resources.GetString("cbBoxUnitesTemps.AutoCompleteCustomSource1"),
            resources.GetString("cbBoxUnitesTemps.AutoCompleteCustomSource2")});
            this.cbBoxUnitesTemps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbBoxUnitesTemps, "cbBoxUnitesTemps");
            this.cbBoxUnitesTemps.FormattingEnabled = true;
            this.cbBoxUnitesTemps.Items.AddRange(new object[] {
            resources.GetString("cbBoxUnitesTemps.Items"),
            resources.GetString("cbBoxUnitesTemps.Items1"),
            resources.GetString("cbBoxUnitesTemps.Items2")});
            this.cbBoxUnitesTemps.Name = "cbBoxUnitesTemps";
            // 
            // cbBoxUnitesVolume
            // 
            this.cbBoxUnitesVolume.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("cbBoxUnitesVolume.AutoCompleteCustomSource"),
            resources.GetString("cbBoxUnitesVolume.AutoCompleteCustomSource1")});
            this.cbBoxUnitesVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbBoxUnitesVolume, "cbBoxUnitesVolume");
            this.cbBoxUnitesVolume.FormattingEnabled = true;
            this.cbBoxUnitesVolume.Items.AddRange(new object[] {
            resources.GetString("cbBoxUnitesVolume.Items"),
            resources.GetString("cbBoxUnitesVolume.Items1")});
            this.cbBoxUnitesVolume.Name = "cbBoxUnitesVolume";
            // 
            // labelPuissance
            // 
            resources.ApplyResources(this.labelPuissance, "labelPuissance");
            this.labelPuissance.Name = "labelPuissance";
            // 
            // labelUniteTemps
            // 
            resources.ApplyResources(this.labelUniteTemps, "labelUniteTemps");
            this.labelUniteTemps.Name = "labelUniteTemps";
            // 
            // labelUnitVolumes
            // 
            resources.ApplyResources(this.labelUnitVolumes, "labelUnitVolumes");
            this.labelUnitVolumes.Name = "labelUnitVolumes";
            // 
            // labelSeuilEcho
            // 
            resources.ApplyResources(this.labelSeuilEcho, "labelSeuilEcho");
            this.labelSeuilEcho.Name = "labelSeuilEcho";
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
            this.radioArret.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioArret_MouseClick);
            // 
            // radioMarche
            // 
            resources.ApplyResources(this.radioMarche, "radioMarche");
            this.radioMarche.Name = "radioMarche";
            this.radioMarche.TabStop = true;
            this.radioMarche.UseVisualStyleBackColor = true;
            this.radioMarche.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioMarche_MouseClick);
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // txtBoxDistDefaut
            // 
            resources.ApplyResources(this.txtBoxDistDefaut, "txtBoxDistDefaut");
            this.txtBoxDistDefaut.Name = "txtBoxDistDefaut";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // btnSavePrm
            // 
            resources.ApplyResources(this.btnSavePrm, "btnSavePrm");
            this.btnSavePrm.Name = "btnSavePrm";
            this.btnSavePrm.UseVisualStyleBackColor = true;
            this.btnSavePrm.Click += new System.EventHandler(this.btnSavePrm_Click);
            // 
            // btnChargePrm
            // 
            resources.ApplyResources(this.btnChargePrm, "btnChargePrm");
            this.btnChargePrm.Name = "btnChargePrm";
            this.btnChargePrm.UseVisualStyleBackColor = true;
            this.btnChargePrm.Click += new System.EventHandler(this.btnChargePrm_Click);
            // 
            // btnConfigUsine
            // 
            resources.ApplyResources(this.btnConfigUsine, "btnConfigUsine");
            this.btnConfigUsine.Name = "btnConfigUsine";
            this.btnConfigUsine.UseVisualStyleBackColor = true;
            this.btnConfigUsine.Click += new System.EventHandler(this.btnConfigUsine_Click);
            // 
            // gpBoxModeRapide
            // 
            this.gpBoxModeRapide.Controls.Add(this.label43);
            this.gpBoxModeRapide.Controls.Add(this.label42);
            this.gpBoxModeRapide.Controls.Add(this.label39);
            this.gpBoxModeRapide.Controls.Add(this.label38);
            this.gpBoxModeRapide.Controls.Add(this.label37);
            this.gpBoxModeRapide.Controls.Add(this.trackBarA);
            this.gpBoxModeRapide.Controls.Add(this.label15);
            this.gpBoxModeRapide.Controls.Add(this.labelTransA);
            this.gpBoxModeRapide.Controls.Add(this.numUpDownFreqTrans_rapide);
            this.gpBoxModeRapide.Controls.Add(this.label19);
            this.gpBoxModeRapide.Controls.Add(this.label17);
            this.gpBoxModeRapide.Controls.Add(this.txtBoxLimite_rapide);
            this.gpBoxModeRapide.Controls.Add(this.cbBoxPAcq_rapide);
            this.gpBoxModeRapide.Controls.Add(this.numUpDownPAcq_rapide);
            this.gpBoxModeRapide.Controls.Add(this.label13);
            this.gpBoxModeRapide.Controls.Add(this.label12);
            this.gpBoxModeRapide.Controls.Add(this.label10);
            this.gpBoxModeRapide.Controls.Add(this.label9);
            resources.ApplyResources(this.gpBoxModeRapide, "gpBoxModeRapide");
            this.gpBoxModeRapide.Name = "gpBoxModeRapide";
            this.gpBoxModeRapide.TabStop = false;
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // trackBarA
            // 
            resources.ApplyResources(this.trackBarA, "trackBarA");
            this.trackBarA.Maximum = 8;
            this.trackBarA.Minimum = 1;
            this.trackBarA.Name = "trackBarA";
            this.trackBarA.Value = 1;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // labelTransA
            // 
            resources.ApplyResources(this.labelTransA, "labelTransA");
            this.labelTransA.Name = "labelTransA";
            // 
            // numUpDownFreqTrans_rapide
            // 
            resources.ApplyResources(this.numUpDownFreqTrans_rapide, "numUpDownFreqTrans_rapide");
            this.numUpDownFreqTrans_rapide.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDownFreqTrans_rapide.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownFreqTrans_rapide.Name = "numUpDownFreqTrans_rapide";
            this.numUpDownFreqTrans_rapide.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownFreqTrans_rapide.ValueChanged += new System.EventHandler(this.numUpDownFreqTrans_rapide_ValueChanged);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // txtBoxLimite_rapide
            // 
            resources.ApplyResources(this.txtBoxLimite_rapide, "txtBoxLimite_rapide");
            this.txtBoxLimite_rapide.Name = "txtBoxLimite_rapide";
            // 
            // cbBoxPAcq_rapide
            // 
            this.cbBoxPAcq_rapide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbBoxPAcq_rapide, "cbBoxPAcq_rapide");
            this.cbBoxPAcq_rapide.FormattingEnabled = true;
            this.cbBoxPAcq_rapide.Items.AddRange(new object[] {
            resources.GetString("cbBoxPAcq_rapide.Items"),
            resources.GetString("cbBoxPAcq_rapide.Items1")});
            this.cbBoxPAcq_rapide.Name = "cbBoxPAcq_rapide";
            this.cbBoxPAcq_rapide.SelectedIndexChanged += new System.EventHandler(this.cbBoxPAcq_rapide_SelectedIndexChanged);
            // 
            // numUpDownPAcq_rapide
            // 
            resources.ApplyResources(this.numUpDownPAcq_rapide, "numUpDownPAcq_rapide");
            this.numUpDownPAcq_rapide.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numUpDownPAcq_rapide.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownPAcq_rapide.Name = "numUpDownPAcq_rapide";
            this.numUpDownPAcq_rapide.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownPAcq_rapide.ValueChanged += new System.EventHandler(this.numUpDownPAcq_rapide_ValueChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // gpBoxModeNormal
            // 
            this.gpBoxModeNormal.Controls.Add(this.label41);
            this.gpBoxModeNormal.Controls.Add(this.label40);
            this.gpBoxModeNormal.Controls.Add(this.label36);
            this.gpBoxModeNormal.Controls.Add(this.label35);
            this.gpBoxModeNormal.Controls.Add(this.label34);
            this.gpBoxModeNormal.Controls.Add(this.label14);
            this.gpBoxModeNormal.Controls.Add(this.trackBarN);
            this.gpBoxModeNormal.Controls.Add(this.labelTransN);
            this.gpBoxModeNormal.Controls.Add(this.numUpDownFreqTrans_normal);
            this.gpBoxModeNormal.Controls.Add(this.label18);
            this.gpBoxModeNormal.Controls.Add(this.label16);
            this.gpBoxModeNormal.Controls.Add(this.txtBoxLimite_normal);
            this.gpBoxModeNormal.Controls.Add(this.cbBoxPAcq_normal);
            this.gpBoxModeNormal.Controls.Add(this.numUpDownPAcq_normal);
            this.gpBoxModeNormal.Controls.Add(this.label8);
            this.gpBoxModeNormal.Controls.Add(this.label7);
            this.gpBoxModeNormal.Controls.Add(this.label5);
            this.gpBoxModeNormal.Controls.Add(this.label4);
            resources.ApplyResources(this.gpBoxModeNormal, "gpBoxModeNormal");
            this.gpBoxModeNormal.Name = "gpBoxModeNormal";
            this.gpBoxModeNormal.TabStop = false;
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // trackBarN
            // 
            resources.ApplyResources(this.trackBarN, "trackBarN");
            this.trackBarN.Maximum = 8;
            this.trackBarN.Minimum = 1;
            this.trackBarN.Name = "trackBarN";
            this.trackBarN.Value = 1;
            // 
            // labelTransN
            // 
            resources.ApplyResources(this.labelTransN, "labelTransN");
            this.labelTransN.Name = "labelTransN";
            // 
            // numUpDownFreqTrans_normal
            // 
            resources.ApplyResources(this.numUpDownFreqTrans_normal, "numUpDownFreqTrans_normal");
            this.numUpDownFreqTrans_normal.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDownFreqTrans_normal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownFreqTrans_normal.Name = "numUpDownFreqTrans_normal";
            this.numUpDownFreqTrans_normal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownFreqTrans_normal.ValueChanged += new System.EventHandler(this.numUpDownFreqTrans_normal_ValueChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtBoxLimite_normal
            // 
            resources.ApplyResources(this.txtBoxLimite_normal, "txtBoxLimite_normal");
            this.txtBoxLimite_normal.Name = "txtBoxLimite_normal";
            // 
            // cbBoxPAcq_normal
            // 
            this.cbBoxPAcq_normal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbBoxPAcq_normal, "cbBoxPAcq_normal");
            this.cbBoxPAcq_normal.FormattingEnabled = true;
            this.cbBoxPAcq_normal.Items.AddRange(new object[] {
            resources.GetString("cbBoxPAcq_normal.Items"),
            resources.GetString("cbBoxPAcq_normal.Items1")});
            this.cbBoxPAcq_normal.Name = "cbBoxPAcq_normal";
            this.cbBoxPAcq_normal.SelectedIndexChanged += new System.EventHandler(this.cbBoxPAcq_normal_SelectedIndexChanged);
            // 
            // numUpDownPAcq_normal
            // 
            resources.ApplyResources(this.numUpDownPAcq_normal, "numUpDownPAcq_normal");
            this.numUpDownPAcq_normal.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numUpDownPAcq_normal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownPAcq_normal.Name = "numUpDownPAcq_normal";
            this.numUpDownPAcq_normal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownPAcq_normal.ValueChanged += new System.EventHandler(this.numUpDownPAcq_normal_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tabHautDebit
            // 
            this.tabHautDebit.BackColor = System.Drawing.Color.Beige;
            this.tabHautDebit.Controls.Add(this.btnImportCSV);
            this.tabHautDebit.Controls.Add(this.panelCenter);
            this.tabHautDebit.Controls.Add(this.btnImprimer);
            this.tabHautDebit.Controls.Add(this.btnRazHD);
            this.tabHautDebit.Controls.Add(this.btnEcrireHD);
            this.tabHautDebit.Controls.Add(this.btnLireHD);
            resources.ApplyResources(this.tabHautDebit, "tabHautDebit");
            this.tabHautDebit.Name = "tabHautDebit";
            // 
            // btnImportCSV
            // 
            resources.ApplyResources(this.btnImportCSV, "btnImportCSV");
            this.btnImportCSV.Name = "btnImportCSV";
            this.btnImportCSV.UseVisualStyleBackColor = true;
            this.btnImportCSV.Click += new System.EventHandler(this.btnImportCSV_Click);
            // 
            // panelCenter
            // 
            this.panelCenter.Controls.Add(this.labelTitre_TableHD);
            this.panelCenter.Controls.Add(this.dataGridViewHD);
            this.panelCenter.Controls.Add(this.chartHD);
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
            // 
            // labelTitre_TableHD
            // 
            resources.ApplyResources(this.labelTitre_TableHD, "labelTitre_TableHD");
            this.labelTitre_TableHD.Name = "labelTitre_TableHD";
            // 
            // dataGridViewHD
            // 
            this.dataGridViewHD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewHD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colHauteur,
            this.colDebit});
            resources.ApplyResources(this.dataGridViewHD, "dataGridViewHD");
            this.dataGridViewHD.Name = "dataGridViewHD";
            this.dataGridViewHD.RowTemplate.Height = 24;
            this.dataGridViewHD.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewHD_CellValueChanged);
            this.dataGridViewHD.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewHD_RowValidated);
            this.dataGridViewHD.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewHD_UserDeletingRow);
            // 
            // colHauteur
            // 
            resources.ApplyResources(this.colHauteur, "colHauteur");
            this.colHauteur.MaxInputLength = 6;
            this.colHauteur.Name = "colHauteur";
            // 
            // colDebit
            // 
            resources.ApplyResources(this.colDebit, "colDebit");
            this.colDebit.MaxInputLength = 6;
            this.colDebit.Name = "colDebit";
            // 
            // chartHD
            // 
            chartArea1.Name = "ChartArea1";
            this.chartHD.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chartHD.Legends.Add(legend1);
            resources.ApplyResources(this.chartHD, "chartHD");
            this.chartHD.Name = "chartHD";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chartHD.Series.Add(series1);
            this.chartHD.TabStop = false;
            // 
            // btnImprimer
            // 
            resources.ApplyResources(this.btnImprimer, "btnImprimer");
            this.btnImprimer.Name = "btnImprimer";
            this.btnImprimer.UseVisualStyleBackColor = true;
            this.btnImprimer.Click += new System.EventHandler(this.btnImprimer_Click);
            // 
            // btnRazHD
            // 
            resources.ApplyResources(this.btnRazHD, "btnRazHD");
            this.btnRazHD.Name = "btnRazHD";
            this.btnRazHD.UseVisualStyleBackColor = true;
            this.btnRazHD.Click += new System.EventHandler(this.btnRazHD_Click);
            // 
            // btnEcrireHD
            // 
            resources.ApplyResources(this.btnEcrireHD, "btnEcrireHD");
            this.btnEcrireHD.Name = "btnEcrireHD";
            this.btnEcrireHD.UseVisualStyleBackColor = true;
            this.btnEcrireHD.Click += new System.EventHandler(this.btnEcrireHD_Click);
            // 
            // btnLireHD
            // 
            resources.ApplyResources(this.btnLireHD, "btnLireHD");
            this.btnLireHD.Name = "btnLireHD";
            this.btnLireHD.UseVisualStyleBackColor = true;
            this.btnLireHD.Click += new System.EventHandler(this.btnLireHD_Click);
            // 
            // tabEchos
            // 
            this.tabEchos.BackColor = System.Drawing.Color.Beige;
            this.tabEchos.Controls.Add(this.panelEchos);
            resources.ApplyResources(this.tabEchos, "tabEchos");
            this.tabEchos.Name = "tabEchos";
            // 
            // panelEchos
            // 
            this.panelEchos.Controls.Add(this.labelTirantAirInstantane);
            this.panelEchos.Controls.Add(this.btnAjoutEchoManuel);
            this.panelEchos.Controls.Add(this.btnRAZ_Echo);
            this.panelEchos.Controls.Add(this.btnEcrire_Echo);
            this.panelEchos.Controls.Add(this.label46);
            this.panelEchos.Controls.Add(this.btnLire_Echo);
            this.panelEchos.Controls.Add(this.label33);
            this.panelEchos.Controls.Add(this.btnRelireEchos);
            this.panelEchos.Controls.Add(this.dataGridViewListeEchos);
            this.panelEchos.Controls.Add(this.btnAjoutEcho);
            this.panelEchos.Controls.Add(this.label32);
            this.panelEchos.Controls.Add(this.label2);
            this.panelEchos.Controls.Add(this.dataGridViewEchos);
            resources.ApplyResources(this.panelEchos, "panelEchos");
            this.panelEchos.Name = "panelEchos";
            // 
            // labelTirantAirInstantane
            // 
            resources.ApplyResources(this.labelTirantAirInstantane, "labelTirantAirInstantane");
            this.labelTirantAirInstantane.BackColor = System.Drawing.Color.White;
            this.labelTirantAirInstantane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTirantAirInstantane.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelTirantAirInstantane.Name = "labelTirantAirInstantane";
            // 
            // btnAjoutEchoManuel
            // 
            resources.ApplyResources(this.btnAjoutEchoManuel, "btnAjoutEchoManuel");
            this.btnAjoutEchoManuel.Name = "btnAjoutEchoManuel";
            this.btnAjoutEchoManuel.UseVisualStyleBackColor = true;
            this.btnAjoutEchoManuel.Click += new System.EventHandler(this.btnAjoutEchoManuel_Click);
            // 
            // btnRAZ_Echo
            // 
            resources.ApplyResources(this.btnRAZ_Echo, "btnRAZ_Echo");
            this.btnRAZ_Echo.Name = "btnRAZ_Echo";
            this.btnRAZ_Echo.UseVisualStyleBackColor = true;
            this.btnRAZ_Echo.Click += new System.EventHandler(this.btnRAZ_Echo_Click);
            // 
            // btnEcrire_Echo
            // 
            resources.ApplyResources(this.btnEcrire_Echo, "btnEcrire_Echo");
            this.btnEcrire_Echo.Name = "btnEcrire_Echo";
            this.btnEcrire_Echo.UseVisualStyleBackColor = true;
            this.btnEcrire_Echo.Click += new System.EventHandler(this.btnEcrire_Echo_Click);
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // btnLire_Echo
            // 
            resources.ApplyResources(this.btnLire_Echo, "btnLire_Echo");
            this.btnLire_Echo.Name = "btnLire_Echo";
            this.btnLire_Echo.UseVisualStyleBackColor = true;
            this.btnLire_Echo.Click += new System.EventHandler(this.btnLire_Echo_Click);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // btnRelireEchos
            // 
            resources.ApplyResources(this.btnRelireEchos, "btnRelireEchos");
            this.btnRelireEchos.Name = "btnRelireEchos";
            this.btnRelireEchos.UseVisualStyleBackColor = true;
            this.btnRelireEchos.Click += new System.EventHandler(this.btnRelireEchos_Click);
            // 
            // dataGridViewListeEchos
            // 
            this.dataGridViewListeEchos.AllowUserToAddRows = false;
            this.dataGridViewListeEchos.AllowUserToDeleteRows = false;
            this.dataGridViewListeEchos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewListeEchos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            resources.ApplyResources(this.dataGridViewListeEchos, "dataGridViewListeEchos");
            this.dataGridViewListeEchos.Name = "dataGridViewListeEchos";
            this.dataGridViewListeEchos.ReadOnly = true;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // btnAjoutEcho
            // 
            resources.ApplyResources(this.btnAjoutEcho, "btnAjoutEcho");
            this.btnAjoutEcho.Name = "btnAjoutEcho";
            this.btnAjoutEcho.UseVisualStyleBackColor = true;
            this.btnAjoutEcho.Click += new System.EventHandler(this.btnAjoutEcho_Click);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dataGridViewEchos
            // 
            this.dataGridViewEchos.AllowUserToAddRows = false;
            this.dataGridViewEchos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEchos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            resources.ApplyResources(this.dataGridViewEchos, "dataGridViewEchos");
            this.dataGridViewEchos.Name = "dataGridViewEchos";
            this.dataGridViewEchos.ReadOnly = true;
            this.dataGridViewEchos.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewEchos_UserDeletingRow);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.MaxInputLength = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.MaxInputLength = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // tabMesInstant
            // 
            this.tabMesInstant.BackColor = System.Drawing.Color.Beige;
            this.tabMesInstant.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabMesInstant, "tabMesInstant");
            this.tabMesInstant.Name = "tabMesInstant";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelUniteDebit);
            this.groupBox1.Controls.Add(this.labelUniteVolumeJourPrecedent);
            this.groupBox1.Controls.Add(this.txtBoxVolumeJourPrecedent);
            this.groupBox1.Controls.Add(this.labelVolumeJourPrecedent);
            this.groupBox1.Controls.Add(this.labelUniteVolumeJourCourant);
            this.groupBox1.Controls.Add(this.txtBoxVolumeJourCourant);
            this.groupBox1.Controls.Add(this.labelVolumeJourCourant);
            this.groupBox1.Controls.Add(this.btnForceMesure);
            this.groupBox1.Controls.Add(this.progressBarPiles);
            this.groupBox1.Controls.Add(this.txtBoxHeure);
            this.groupBox1.Controls.Add(this.btnMiseEchelle);
            this.groupBox1.Controls.Add(this.labelTension);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.btnMiseAHeure);
            this.groupBox1.Controls.Add(this.txtBoxTemperature);
            this.groupBox1.Controls.Add(this.txtBoxDebit);
            this.groupBox1.Controls.Add(this.txtBoxHauteur);
            this.groupBox1.Controls.Add(this.txtBoxDistance);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label20);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelUniteDebit
            // 
            resources.ApplyResources(this.labelUniteDebit, "labelUniteDebit");
            this.labelUniteDebit.Name = "labelUniteDebit";
            // 
            // labelUniteVolumeJourPrecedent
            // 
            resources.ApplyResources(this.labelUniteVolumeJourPrecedent, "labelUniteVolumeJourPrecedent");
            this.labelUniteVolumeJourPrecedent.Name = "labelUniteVolumeJourPrecedent";
            // 
            // txtBoxVolumeJourPrecedent
            // 
            resources.ApplyResources(this.txtBoxVolumeJourPrecedent, "txtBoxVolumeJourPrecedent");
            this.txtBoxVolumeJourPrecedent.Name = "txtBoxVolumeJourPrecedent";
            this.txtBoxVolumeJourPrecedent.ReadOnly = true;
            this.txtBoxVolumeJourPrecedent.TabStop = false;
            // 
            // labelVolumeJourPrecedent
            // 
            resources.ApplyResources(this.labelVolumeJourPrecedent, "labelVolumeJourPrecedent");
            this.labelVolumeJourPrecedent.Name = "labelVolumeJourPrecedent";
            // 
            // labelUniteVolumeJourCourant
            // 
            resources.ApplyResources(this.labelUniteVolumeJourCourant, "labelUniteVolumeJourCourant");
            this.labelUniteVolumeJourCourant.Name = "labelUniteVolumeJourCourant";
            // 
            // txtBoxVolumeJourCourant
            // 
            resources.ApplyResources(this.txtBoxVolumeJourCourant, "txtBoxVolumeJourCourant");
            this.txtBoxVolumeJourCourant.Name = "txtBoxVolumeJourCourant";
            this.txtBoxVolumeJourCourant.ReadOnly = true;
            this.txtBoxVolumeJourCourant.TabStop = false;
            // 
            // labelVolumeJourCourant
            // 
            resources.ApplyResources(this.labelVolumeJourCourant, "labelVolumeJourCourant");
            this.labelVolumeJourCourant.Name = "labelVolumeJourCourant";
            // 
            // btnForceMesure
            // 
            resources.ApplyResources(this.btnForceMesure, "btnForceMesure");
            this.btnForceMesure.Name = "btnForceMesure";
            this.btnForceMesure.UseVisualStyleBackColor = true;
            this.btnForceMesure.Click += new System.EventHandler(this.btnForceMesure_Click);
            // 
            // progressBarPiles
            // 
            this.progressBarPiles.ForeColor = System.Drawing.Color.DarkBlue;
            resources.ApplyResources(this.progressBarPiles, "progressBarPiles");
            this.progressBarPiles.Maximum = 50;
            this.progressBarPiles.Name = "progressBarPiles";
            // 
            // txtBoxHeure
            // 
            resources.ApplyResources(this.txtBoxHeure, "txtBoxHeure");
            this.txtBoxHeure.Name = "txtBoxHeure";
            this.txtBoxHeure.ReadOnly = true;
            // 
            // btnMiseEchelle
            // 
            resources.ApplyResources(this.btnMiseEchelle, "btnMiseEchelle");
            this.btnMiseEchelle.Name = "btnMiseEchelle";
            this.btnMiseEchelle.UseVisualStyleBackColor = true;
            this.btnMiseEchelle.Click += new System.EventHandler(this.btnMiseEchelle_Click);
            // 
            // labelTension
            // 
            resources.ApplyResources(this.labelTension, "labelTension");
            this.labelTension.Name = "labelTension";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // btnMiseAHeure
            // 
            resources.ApplyResources(this.btnMiseAHeure, "btnMiseAHeure");
            this.btnMiseAHeure.Name = "btnMiseAHeure";
            this.btnMiseAHeure.UseVisualStyleBackColor = true;
            this.btnMiseAHeure.Click += new System.EventHandler(this.btnMiseAHeure_Click);
            // 
            // txtBoxTemperature
            // 
            resources.ApplyResources(this.txtBoxTemperature, "txtBoxTemperature");
            this.txtBoxTemperature.Name = "txtBoxTemperature";
            this.txtBoxTemperature.ReadOnly = true;
            this.txtBoxTemperature.TabStop = false;
            // 
            // txtBoxDebit
            // 
            this.txtBoxDebit.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtBoxDebit, "txtBoxDebit");
            this.txtBoxDebit.Name = "txtBoxDebit";
            this.txtBoxDebit.ReadOnly = true;
            this.txtBoxDebit.TabStop = false;
            // 
            // txtBoxHauteur
            // 
            resources.ApplyResources(this.txtBoxHauteur, "txtBoxHauteur");
            this.txtBoxHauteur.Name = "txtBoxHauteur";
            this.txtBoxHauteur.ReadOnly = true;
            // 
            // txtBoxDistance
            // 
            resources.ApplyResources(this.txtBoxDistance, "txtBoxDistance");
            this.txtBoxDistance.Name = "txtBoxDistance";
            this.txtBoxDistance.ReadOnly = true;
            this.txtBoxDistance.TabStop = false;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // tabHistorique
            // 
            this.tabHistorique.BackColor = System.Drawing.Color.Beige;
            this.tabHistorique.Controls.Add(this.btnRafraichGraphe);
            this.tabHistorique.Controls.Add(this.comboVoieGraphe);
            this.tabHistorique.Controls.Add(this.label6);
            this.tabHistorique.Controls.Add(this.dataGridViewHisto);
            this.tabHistorique.Controls.Add(this.groupBox2);
            this.tabHistorique.Controls.Add(this.chartHistorique);
            resources.ApplyResources(this.tabHistorique, "tabHistorique");
            this.tabHistorique.Name = "tabHistorique";
            // 
            // btnRafraichGraphe
            // 
            resources.ApplyResources(this.btnRafraichGraphe, "btnRafraichGraphe");
            this.btnRafraichGraphe.Name = "btnRafraichGraphe";
            this.btnRafraichGraphe.UseVisualStyleBackColor = true;
            this.btnRafraichGraphe.Click += new System.EventHandler(this.btnRafraichGraphe_Click);
            // 
            // comboVoieGraphe
            // 
            this.comboVoieGraphe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVoieGraphe.FormattingEnabled = true;
            this.comboVoieGraphe.Items.AddRange(new object[] {
            resources.GetString("comboVoieGraphe.Items"),
            resources.GetString("comboVoieGraphe.Items1"),
            resources.GetString("comboVoieGraphe.Items2"),
            resources.GetString("comboVoieGraphe.Items3"),
            resources.GetString("comboVoieGraphe.Items4"),
            resources.GetString("comboVoieGraphe.Items5")});
            resources.ApplyResources(this.comboVoieGraphe, "comboVoieGraphe");
            this.comboVoieGraphe.Name = "comboVoieGraphe";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // dataGridViewHisto
            // 
            this.dataGridViewHisto.AllowUserToAddRows = false;
            this.dataGridViewHisto.AllowUserToDeleteRows = false;
            this.dataGridViewHisto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewHisto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DateHeure,
            this.Puissance,
            this.Temperature,
            this.Mesure,
            this.Niveau,
            this.Debit,
            this.Tension});
            resources.ApplyResources(this.dataGridViewHisto, "dataGridViewHisto");
            this.dataGridViewHisto.Name = "dataGridViewHisto";
            this.dataGridViewHisto.ReadOnly = true;
            this.dataGridViewHisto.RowHeadersVisible = false;
            this.dataGridViewHisto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewHisto.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridViewHisto_SortCompare);
            // 
            // DateHeure
            // 
            resources.ApplyResources(this.DateHeure, "DateHeure");
            this.DateHeure.Name = "DateHeure";
            this.DateHeure.ReadOnly = true;
            // 
            // Puissance
            // 
            resources.ApplyResources(this.Puissance, "Puissance");
            this.Puissance.Name = "Puissance";
            this.Puissance.ReadOnly = true;
            // 
            // Temperature
            // 
            resources.ApplyResources(this.Temperature, "Temperature");
            this.Temperature.Name = "Temperature";
            this.Temperature.ReadOnly = true;
            // 
            // Mesure
            // 
            resources.ApplyResources(this.Mesure, "Mesure");
            this.Mesure.Name = "Mesure";
            this.Mesure.ReadOnly = true;
            // 
            // Niveau
            // 
            resources.ApplyResources(this.Niveau, "Niveau");
            this.Niveau.Name = "Niveau";
            this.Niveau.ReadOnly = true;
            // 
            // Debit
            // 
            resources.ApplyResources(this.Debit, "Debit");
            this.Debit.Name = "Debit";
            this.Debit.ReadOnly = true;
            // 
            // Tension
            // 
            resources.ApplyResources(this.Tension, "Tension");
            this.Tension.Name = "Tension";
            this.Tension.ReadOnly = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnEffaceTab);
            this.groupBox2.Controls.Add(this.btnEffaceHisto);
            this.groupBox2.Controls.Add(this.cbBoxProf);
            this.groupBox2.Controls.Add(this.numUpDwnProf);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.btnLecture);
            this.groupBox2.Controls.Add(this.labelFicXML);
            this.groupBox2.Controls.Add(this.txtBoxNomFicHisto);
            this.groupBox2.Controls.Add(this.btnParcourir);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnEffaceTab
            // 
            resources.ApplyResources(this.btnEffaceTab, "btnEffaceTab");
            this.btnEffaceTab.Name = "btnEffaceTab";
            this.btnEffaceTab.UseVisualStyleBackColor = true;
            this.btnEffaceTab.Click += new System.EventHandler(this.btnEffaceTab_Click);
            // 
            // btnEffaceHisto
            // 
            resources.ApplyResources(this.btnEffaceHisto, "btnEffaceHisto");
            this.btnEffaceHisto.Name = "btnEffaceHisto";
            this.btnEffaceHisto.UseVisualStyleBackColor = true;
            this.btnEffaceHisto.Click += new System.EventHandler(this.btnEffaceHisto_Click);
            // 
            // cbBoxProf
            // 
            this.cbBoxProf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoxProf.FormattingEnabled = true;
            this.cbBoxProf.Items.AddRange(new object[] {
            resources.GetString("cbBoxProf.Items"),
            resources.GetString("cbBoxProf.Items1"),
            resources.GetString("cbBoxProf.Items2")});
            resources.ApplyResources(this.cbBoxProf, "cbBoxProf");
            this.cbBoxProf.Name = "cbBoxProf";
            // 
            // numUpDwnProf
            // 
            resources.ApplyResources(this.numUpDwnProf, "numUpDwnProf");
            this.numUpDwnProf.Name = "numUpDwnProf";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // btnLecture
            // 
            resources.ApplyResources(this.btnLecture, "btnLecture");
            this.btnLecture.Name = "btnLecture";
            this.btnLecture.UseVisualStyleBackColor = true;
            this.btnLecture.Click += new System.EventHandler(this.btnLecture_Click);
            // 
            // labelFicXML
            // 
            resources.ApplyResources(this.labelFicXML, "labelFicXML");
            this.labelFicXML.Name = "labelFicXML";
            // 
            // txtBoxNomFicHisto
            // 
            resources.ApplyResources(this.txtBoxNomFicHisto, "txtBoxNomFicHisto");
            this.txtBoxNomFicHisto.Name = "txtBoxNomFicHisto";
            // 
            // btnParcourir
            // 
            resources.ApplyResources(this.btnParcourir, "btnParcourir");
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.UseVisualStyleBackColor = true;
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            // 
            // chartHistorique
            // 
            chartArea2.AxisX.Title = "Dates";
            chartArea2.AxisY.Title = "Mesures";
            chartArea2.InnerPlotPosition.Auto = false;
            chartArea2.InnerPlotPosition.Height = 80F;
            chartArea2.InnerPlotPosition.Width = 90F;
            chartArea2.InnerPlotPosition.X = 10F;
            chartArea2.InnerPlotPosition.Y = 4F;
            chartArea2.Name = "ChartArea1";
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 87F;
            chartArea2.Position.Width = 90F;
            chartArea2.Position.X = 4F;
            chartArea2.Position.Y = 5F;
            this.chartHistorique.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.chartHistorique.Legends.Add(legend2);
            resources.ApplyResources(this.chartHistorique, "chartHistorique");
            this.chartHistorique.Name = "chartHistorique";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Legend = "Legend1";
            series2.Name = "Mesures";
            this.chartHistorique.Series.Add(series2);
            this.chartHistorique.TabStop = false;
            // 
            // tabSurverses
            // 
            this.tabSurverses.BackColor = System.Drawing.Color.Beige;
            this.tabSurverses.Controls.Add(this.labelTotalSurv);
            this.tabSurverses.Controls.Add(this.dataGridSurverses);
            this.tabSurverses.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tabSurverses, "tabSurverses");
            this.tabSurverses.Name = "tabSurverses";
            // 
            // labelTotalSurv
            // 
            resources.ApplyResources(this.labelTotalSurv, "labelTotalSurv");
            this.labelTotalSurv.Name = "labelTotalSurv";
            // 
            // dataGridSurverses
            // 
            this.dataGridSurverses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSurverses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column7,
            this.Column8,
            this.Column9});
            resources.ApplyResources(this.dataGridSurverses, "dataGridSurverses");
            this.dataGridSurverses.Name = "dataGridSurverses";
            this.dataGridSurverses.RowTemplate.Height = 24;
            // 
            // Column7
            // 
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dateTimePickerSurversesAu);
            this.groupBox3.Controls.Add(this.label30);
            this.groupBox3.Controls.Add(this.btnEffaceSurv);
            this.groupBox3.Controls.Add(this.dateTimePickerSurversesDu);
            this.groupBox3.Controls.Add(this.radioBtnSurvTout);
            this.groupBox3.Controls.Add(this.radioBtnSurvJour);
            this.groupBox3.Controls.Add(this.btnLireSurverses);
            this.groupBox3.Controls.Add(this.btnCSVsurverses);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // dateTimePickerSurversesAu
            // 
            this.dateTimePickerSurversesAu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateTimePickerSurversesAu, "dateTimePickerSurversesAu");
            this.dateTimePickerSurversesAu.Name = "dateTimePickerSurversesAu";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // btnEffaceSurv
            // 
            resources.ApplyResources(this.btnEffaceSurv, "btnEffaceSurv");
            this.btnEffaceSurv.Name = "btnEffaceSurv";
            this.btnEffaceSurv.UseVisualStyleBackColor = true;
            this.btnEffaceSurv.Click += new System.EventHandler(this.btnEffaceSurv_Click);
            // 
            // dateTimePickerSurversesDu
            // 
            this.dateTimePickerSurversesDu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateTimePickerSurversesDu, "dateTimePickerSurversesDu");
            this.dateTimePickerSurversesDu.Name = "dateTimePickerSurversesDu";
            // 
            // radioBtnSurvTout
            // 
            resources.ApplyResources(this.radioBtnSurvTout, "radioBtnSurvTout");
            this.radioBtnSurvTout.Checked = true;
            this.radioBtnSurvTout.Name = "radioBtnSurvTout";
            this.radioBtnSurvTout.TabStop = true;
            this.radioBtnSurvTout.UseVisualStyleBackColor = true;
            // 
            // radioBtnSurvJour
            // 
            resources.ApplyResources(this.radioBtnSurvJour, "radioBtnSurvJour");
            this.radioBtnSurvJour.Name = "radioBtnSurvJour";
            this.radioBtnSurvJour.UseVisualStyleBackColor = true;
            // 
            // btnLireSurverses
            // 
            resources.ApplyResources(this.btnLireSurverses, "btnLireSurverses");
            this.btnLireSurverses.Name = "btnLireSurverses";
            this.btnLireSurverses.UseVisualStyleBackColor = true;
            this.btnLireSurverses.Click += new System.EventHandler(this.btnLireSurverses_Click);
            // 
            // btnCSVsurverses
            // 
            resources.ApplyResources(this.btnCSVsurverses, "btnCSVsurverses");
            this.btnCSVsurverses.Name = "btnCSVsurverses";
            this.btnCSVsurverses.UseVisualStyleBackColor = true;
            this.btnCSVsurverses.Click += new System.EventHandler(this.btnCSVsurverses_Click);
            // 
            // tabInfo
            // 
            this.tabInfo.BackColor = System.Drawing.Color.Beige;
            this.tabInfo.Controls.Add(this.groupBox4);
            this.tabInfo.Controls.Add(this.gpBoxInfo);
            resources.ApplyResources(this.tabInfo, "tabInfo");
            this.tabInfo.Name = "tabInfo";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.labelState);
            this.groupBox4.Controls.Add(this.btnMajLogiciel);
            this.groupBox4.Controls.Add(this.progressBar);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // labelState
            // 
            resources.ApplyResources(this.labelState, "labelState");
            this.labelState.Name = "labelState";
            // 
            // btnMajLogiciel
            // 
            resources.ApplyResources(this.btnMajLogiciel, "btnMajLogiciel");
            this.btnMajLogiciel.Name = "btnMajLogiciel";
            this.btnMajLogiciel.UseVisualStyleBackColor = true;
            this.btnMajLogiciel.Click += new System.EventHandler(this.btnMajLogiciel_Click);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // gpBoxInfo
            // 
            this.gpBoxInfo.Controls.Add(this.labelAdAntenne);
            this.gpBoxInfo.Controls.Add(this.labelAntenne);
            this.gpBoxInfo.Controls.Add(this.labelVersion);
            this.gpBoxInfo.Controls.Add(this.labelNoSerie);
            this.gpBoxInfo.Controls.Add(this.labelPID);
            this.gpBoxInfo.Controls.Add(this.label45);
            this.gpBoxInfo.Controls.Add(this.label3);
            this.gpBoxInfo.Controls.Add(this.label1);
            resources.ApplyResources(this.gpBoxInfo, "gpBoxInfo");
            this.gpBoxInfo.Name = "gpBoxInfo";
            this.gpBoxInfo.TabStop = false;
            // 
            // labelAdAntenne
            // 
            resources.ApplyResources(this.labelAdAntenne, "labelAdAntenne");
            this.labelAdAntenne.Name = "labelAdAntenne";
            // 
            // labelAntenne
            // 
            resources.ApplyResources(this.labelAntenne, "labelAntenne");
            this.labelAntenne.Name = "labelAntenne";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // labelNoSerie
            // 
            resources.ApplyResources(this.labelNoSerie, "labelNoSerie");
            this.labelNoSerie.Name = "labelNoSerie";
            // 
            // labelPID
            // 
            resources.ApplyResources(this.labelPID, "labelPID");
            this.labelPID.Name = "labelPID";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabRadio
            // 
            this.tabRadio.BackColor = System.Drawing.Color.Beige;
            this.tabRadio.Controls.Add(this.HEURE_COUR);
            this.tabRadio.Controls.Add(this.FILT_ADRAD);
            this.tabRadio.Controls.Add(this.tramesRadio);
            resources.ApplyResources(this.tabRadio, "tabRadio");
            this.tabRadio.Name = "tabRadio";
            // 
            // HEURE_COUR
            // 
            resources.ApplyResources(this.HEURE_COUR, "HEURE_COUR");
            this.HEURE_COUR.Checked = true;
            this.HEURE_COUR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.HEURE_COUR.Name = "HEURE_COUR";
            this.HEURE_COUR.UseVisualStyleBackColor = true;
            // 
            // FILT_ADRAD
            // 
            resources.ApplyResources(this.FILT_ADRAD, "FILT_ADRAD");
            this.FILT_ADRAD.Name = "FILT_ADRAD";
            this.FILT_ADRAD.UseVisualStyleBackColor = true;
            // 
            // tramesRadio
            // 
            resources.ApplyResources(this.tramesRadio, "tramesRadio");
            this.tramesRadio.Name = "tramesRadio";
            this.tramesRadio.ShortcutsEnabled = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Beige;
            this.Controls.Add(this.tabControlRadius);
            this.Name = "TabRadiusControl";
            this.tabControlRadius.ResumeLayout(false);
            this.tabParametrage.ResumeLayout(false);
            this.tabParametrage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSeuilEchos)).EndInit();
            this.groupMarcheArret.ResumeLayout(false);
            this.groupMarcheArret.PerformLayout();
            this.gpBoxModeRapide.ResumeLayout(false);
            this.gpBoxModeRapide.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFreqTrans_rapide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownPAcq_rapide)).EndInit();
            this.gpBoxModeNormal.ResumeLayout(false);
            this.gpBoxModeNormal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFreqTrans_normal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownPAcq_normal)).EndInit();
            this.tabHautDebit.ResumeLayout(false);
            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartHD)).EndInit();
            this.tabEchos.ResumeLayout(false);
            this.panelEchos.ResumeLayout(false);
            this.panelEchos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewListeEchos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEchos)).EndInit();
            this.tabMesInstant.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabHistorique.ResumeLayout(false);
            this.tabHistorique.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHisto)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDwnProf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartHistorique)).EndInit();
            this.tabSurverses.ResumeLayout(false);
            this.tabSurverses.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSurverses)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabInfo.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.gpBoxInfo.ResumeLayout(false);
            this.gpBoxInfo.PerformLayout();
            this.tabRadio.ResumeLayout(false);
            this.tabRadio.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
