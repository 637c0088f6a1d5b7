namespace IHM_capteurs
{
    public sealed partial class TabSondeForageControlV2 : TabControlPere, IFormLocalizable
    {
        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabSondeForageControlV2));
			ReadFileXmlWorker = new System.ComponentModel.BackgroundWorker();
			UpdateWorker = new System.ComponentModel.BackgroundWorker();
			ExportToFile_Worker = new System.ComponentModel.BackgroundWorker();
			ScanOperators_Worker = new System.ComponentModel.BackgroundWorker();
			tabInfo = new System.Windows.Forms.TabPage();
			groupBoxInitEnregistreur = new System.Windows.Forms.GroupBox();
			buttonConfigUsine = new System.Windows.Forms.Button();
			buttonEffacerJT = new System.Windows.Forms.Button();
			btnEffacerMesures = new System.Windows.Forms.Button();
			groupBoxMAJ_Logiciels = new System.Windows.Forms.GroupBox();
			groupBoxMAJ_Capteur = new System.Windows.Forms.GroupBox();
			labelEtatAvancementMAJCapteur = new System.Windows.Forms.Label();
			btnMajLogicielCapteur = new System.Windows.Forms.Button();
			progressBarCapteur = new System.Windows.Forms.ProgressBar();
			groupBoxMAJEnregisteur = new System.Windows.Forms.GroupBox();
			labelEtatAvancementMAJEnregistreur = new System.Windows.Forms.Label();
			btnMajLogicielEnregisteur = new System.Windows.Forms.Button();
			progressBarEnregistreur = new System.Windows.Forms.ProgressBar();
			gpBoxInfo = new System.Windows.Forms.GroupBox();
			groupBoxInfoModem = new System.Windows.Forms.GroupBox();
			labelFabricant_Valeur = new System.Windows.Forms.Label();
			labelFabricant = new System.Windows.Forms.Label();
			labelInfoModemVersion_Valeur = new System.Windows.Forms.Label();
			labelNoIMEIModem_Valeur = new System.Windows.Forms.Label();
			labelNoIMEIModem = new System.Windows.Forms.Label();
			labelInfoModemVersion = new System.Windows.Forms.Label();
			labelInfoModemModele_Valeur = new System.Windows.Forms.Label();
			labelInfoModemModele = new System.Windows.Forms.Label();
			groupBoxCapteur = new System.Windows.Forms.GroupBox();
			buttonSfpInfos = new System.Windows.Forms.Button();
			groupBoxEnregistreur = new System.Windows.Forms.GroupBox();
			labelEnregisteurDateFab_Valeur = new System.Windows.Forms.Label();
			labelEnregisteurDateFab = new System.Windows.Forms.Label();
			labelEnregisteurVersionLogiciel = new System.Windows.Forms.Label();
			labelEnregistreurModele = new System.Windows.Forms.Label();
			labelEnregisteurNoSerie_Valeur = new System.Windows.Forms.Label();
			labelEnregisteurVersionMateriel = new System.Windows.Forms.Label();
			labelEnregisteurNoSerie = new System.Windows.Forms.Label();
			labelEnregisteurModele_Valeur = new System.Windows.Forms.Label();
			labelEnregisteurVersionLogiciel_Valeur = new System.Windows.Forms.Label();
			labelEnregisteurVersionMateriel_Valeur = new System.Windows.Forms.Label();
			tabJournalTransmission = new System.Windows.Forms.TabPage();
			groupBoxJournalTransmissions = new System.Windows.Forms.GroupBox();
			buttonJT_XML = new System.Windows.Forms.Button();
			buttonJT_CSV = new System.Windows.Forms.Button();
			comboBoxJT_ProfondeurUnite = new System.Windows.Forms.ComboBox();
			buttonJT_ActualiserTableau = new System.Windows.Forms.Button();
			numericUpDownJT_Profondeur = new System.Windows.Forms.NumericUpDown();
			labelJT_Profondeur = new System.Windows.Forms.Label();
			dataGridView_JournalTransmission = new System.Windows.Forms.DataGridView();
			JT_DateHeure = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_DureeConnexion = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_RSSI = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_BER = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Tension_batterie = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Protocole = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Erreur = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_MCC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_MNC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_LAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_CID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			JT_Alarme14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			tabHistorique = new System.Windows.Forms.TabPage();
			groupBoxMesuresHistoriques = new System.Windows.Forms.GroupBox();
			groupBoxMesuresHistoriques_Graphique = new System.Windows.Forms.GroupBox();
			chkbxConductivite = new System.Windows.Forms.CheckBox();
			buttonTracerGraphe = new System.Windows.Forms.Button();
			checkBoxMesuresHistoriques_PressionAtmo = new System.Windows.Forms.CheckBox();
			checkBoxMesuresHistoriques_TemperatureEau = new System.Windows.Forms.CheckBox();
			checkBoxMesuresHistoriques_TemperatureAir = new System.Windows.Forms.CheckBox();
			checkBoxMesuresHistoriques_TensionPiles = new System.Windows.Forms.CheckBox();
			checkBoxMesuresHistoriques_PressionEau = new System.Windows.Forms.CheckBox();
			checkBoxMesuresHistoriques_NiveauOuRabattement = new System.Windows.Forms.CheckBox();
			buttonMesuresHistoriques_Enregistrer_XML = new System.Windows.Forms.Button();
			dataGridViewMesuresHistoriques_Tableau = new System.Windows.Forms.DataGridView();
			DateHeure = new System.Windows.Forms.DataGridViewTextBoxColumn();
			Mesure = new System.Windows.Forms.DataGridViewTextBoxColumn();
			Conductivite = new System.Windows.Forms.DataGridViewTextBoxColumn();
			TemperatureEau = new System.Windows.Forms.DataGridViewTextBoxColumn();
			TemperatureAir = new System.Windows.Forms.DataGridViewTextBoxColumn();
			PressionAtmospherique = new System.Windows.Forms.DataGridViewTextBoxColumn();
			PressionEau = new System.Windows.Forms.DataGridViewTextBoxColumn();
			TensionPiles = new System.Windows.Forms.DataGridViewTextBoxColumn();
			buttonMesuresHistoriques_Enregistrer_CSV = new System.Windows.Forms.Button();
			cbBoxMesuresHistoriques_ProfondeurUnite = new System.Windows.Forms.ComboBox();
			buttonMesuresHistoriques_ActualiserTableau = new System.Windows.Forms.Button();
			numUpDownMesuresHistoriques_Profondeur = new System.Windows.Forms.NumericUpDown();
			labelMesuresHistoriques_Profondeur = new System.Windows.Forms.Label();
			tabMesInstant = new System.Windows.Forms.TabPage();
			groupBox6 = new System.Windows.Forms.GroupBox();
			textBoxDernieresMesures_TensionPiles = new System.Windows.Forms.TextBox();
			labelDernieresMesures_TensionPiles = new System.Windows.Forms.Label();
			labelDernieresMesures_Tension = new System.Windows.Forms.Label();
			groupBox5 = new System.Windows.Forms.GroupBox();
			labelDernieresMesures_PressionAthmo = new System.Windows.Forms.Label();
			txtBoxDernieresMesures_PressionAthmo = new System.Windows.Forms.TextBox();
			labelUnitePressionAthmo = new System.Windows.Forms.Label();
			labelDernieresMesures_TemperatureAir = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			textBoxDernieresMesures_TemperatureAir = new System.Windows.Forms.TextBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			lblInstConductivite = new System.Windows.Forms.Label();
			txtBoxDernieresMesures_Conductivite = new System.Windows.Forms.TextBox();
			lblInstConductivityUnit = new System.Windows.Forms.Label();
			labelDernieresMesures_NiveauOuTirantAir = new System.Windows.Forms.Label();
			labelDernieresMesures_PressionEau = new System.Windows.Forms.Label();
			labelDernieresMesures_TemperatureEau = new System.Windows.Forms.Label();
			txtBoxDernieresMesures_PressionEau = new System.Windows.Forms.TextBox();
			txtBoxDernieresMesures_NiveauOuRattement = new System.Windows.Forms.TextBox();
			txtBoxDernieresMesures_TemperatureEau = new System.Windows.Forms.TextBox();
			btnDernieresMesures_MiseEchelle = new System.Windows.Forms.Button();
			label26 = new System.Windows.Forms.Label();
			label27 = new System.Windows.Forms.Label();
			label28 = new System.Windows.Forms.Label();
			groupBoxDernieresMesures = new System.Windows.Forms.GroupBox();
			txtBoxDernieresMesures_DateHeure = new System.Windows.Forms.TextBox();
			btnDernieresMesures_MiseAHeure = new System.Windows.Forms.Button();
			DernieresMesures_DateHeure = new System.Windows.Forms.Label();
			btnDernieresMesures_ForceAcquisition = new System.Windows.Forms.Button();
			tabParametrageTransmission = new System.Windows.Forms.TabPage();
			pnlProtocols = new System.Windows.Forms.FlowLayoutPanel();
			groupBoxProtocolMQTT = new System.Windows.Forms.GroupBox();
			groupBoxMQTT_Topics = new System.Windows.Forms.GroupBox();
			textBoxMQTT_Cellule = new System.Windows.Forms.TextBox();
			labelMQTT_Cellule = new System.Windows.Forms.Label();
			textBoxMQTT_MesureRabattement = new System.Windows.Forms.TextBox();
			labelMQTT_MesureRabattement = new System.Windows.Forms.Label();
			textBoxMQTT_MesureNiveau = new System.Windows.Forms.TextBox();
			labelMQTT_MesureNiveau = new System.Windows.Forms.Label();
			textBoxMQTT_PressionEau = new System.Windows.Forms.TextBox();
			labelMQTT_PressionEau = new System.Windows.Forms.Label();
			textBoxMQTT_TemperatureEau = new System.Windows.Forms.TextBox();
			labelMQTT_TemperatureEau = new System.Windows.Forms.Label();
			textBoxMQTT_TemperatureAir = new System.Windows.Forms.TextBox();
			labelMQTT_TemperatureAir = new System.Windows.Forms.Label();
			textBoxMQTT_TensionPiles = new System.Windows.Forms.TextBox();
			labelMQTT_TensionPiles = new System.Windows.Forms.Label();
			textBoxMQTT_PressionAthmo = new System.Windows.Forms.TextBox();
			label1MQTT_PressionAthmo = new System.Windows.Forms.Label();
			checkBoxJSON = new System.Windows.Forms.CheckBox();
			checkBoxRetain = new System.Windows.Forms.CheckBox();
			textBoxMQTT_Pwd = new System.Windows.Forms.TextBox();
			labelMQTT_Pwd = new System.Windows.Forms.Label();
			textBoxMQTT_Login = new System.Windows.Forms.TextBox();
			labelMQTT_Login = new System.Windows.Forms.Label();
			textBoxMQTT_NoPort = new System.Windows.Forms.TextBox();
			labelMQTT_NoPort = new System.Windows.Forms.Label();
			textBoxMQTT_IP = new System.Windows.Forms.TextBox();
			labelMQTT_IP = new System.Windows.Forms.Label();
			groupBoxProtocolFTP = new System.Windows.Forms.GroupBox();
			btnHelpFTPFile = new System.Windows.Forms.Button();
			grpbxServerFTP2 = new System.Windows.Forms.GroupBox();
			txtbxFTP2PhoneNumber = new System.Windows.Forms.TextBox();
			lblFTP2PhoneNumber = new System.Windows.Forms.Label();
			lblFTP2MessageSMS = new System.Windows.Forms.Label();
			txtbxFTP2MessageSMS = new System.Windows.Forms.TextBox();
			chkbxServerFTP2Enabled = new System.Windows.Forms.CheckBox();
			textBoxFTP2_IP = new System.Windows.Forms.TextBox();
			labelFTP2_IP = new System.Windows.Forms.Label();
			labelFTP2_NoPort = new System.Windows.Forms.Label();
			checkBoxFTP2Passif = new System.Windows.Forms.CheckBox();
			textBoxFTP2_NoPort = new System.Windows.Forms.TextBox();
			labelFTP2_Repertoire = new System.Windows.Forms.Label();
			textBoxFTP2_Pwd = new System.Windows.Forms.TextBox();
			textBoxFTP2_Repertoire = new System.Windows.Forms.TextBox();
			labelFTP2_Pwd = new System.Windows.Forms.Label();
			labelFTP2_Login = new System.Windows.Forms.Label();
			textBoxFTP2_Login = new System.Windows.Forms.TextBox();
			grpbxServerFTP1 = new System.Windows.Forms.GroupBox();
			txtbxFTP1PhoneNumber = new System.Windows.Forms.TextBox();
			lblFTP1PhoneNumber = new System.Windows.Forms.Label();
			lblFTP1MessageSMS = new System.Windows.Forms.Label();
			txtbxFTP1MessageSMS = new System.Windows.Forms.TextBox();
			chkbxServerFTP1Enabled = new System.Windows.Forms.CheckBox();
			textBoxFTP1_IP = new System.Windows.Forms.TextBox();
			labelFTP1_IP = new System.Windows.Forms.Label();
			labelFTP1_NoPort = new System.Windows.Forms.Label();
			checkBoxFTP1Passif = new System.Windows.Forms.CheckBox();
			textBoxFTP1_NoPort = new System.Windows.Forms.TextBox();
			labelFTP1_Repertoire = new System.Windows.Forms.Label();
			textBoxFTP1_Pwd = new System.Windows.Forms.TextBox();
			textBoxFTP1_Repertoire = new System.Windows.Forms.TextBox();
			labelFTP1_Pwd = new System.Windows.Forms.Label();
			labelFTP1_Login = new System.Windows.Forms.Label();
			textBoxFTP1_Login = new System.Windows.Forms.TextBox();
			comboBoxFTPFormat = new System.Windows.Forms.ComboBox();
			labelFTPFormat = new System.Windows.Forms.Label();
			checkBoxFTP_LZO = new System.Windows.Forms.CheckBox();
			textBoxFTP_NomFichier = new System.Windows.Forms.TextBox();
			labelFTP_NomFichier = new System.Windows.Forms.Label();
			groupBoxProtocolSMS = new System.Windows.Forms.GroupBox();
			textBoxSMS_NoTelephone = new System.Windows.Forms.TextBox();
			labelSMS_NoTelephone = new System.Windows.Forms.Label();
			pnlTop = new System.Windows.Forms.Panel();
			grpbxWakeup = new System.Windows.Forms.GroupBox();
			cboWakeupEndDay = new System.Windows.Forms.ComboBox();
			cboWakeupBeginDay = new System.Windows.Forms.ComboBox();
			label18 = new System.Windows.Forms.Label();
			label17 = new System.Windows.Forms.Label();
			txtbxWakeupEndMinute = new System.Windows.Forms.NumericUpDown();
			txtbxWakeupEndHour = new System.Windows.Forms.NumericUpDown();
			label19 = new System.Windows.Forms.Label();
			txtbxWakeupBeginMinute = new System.Windows.Forms.NumericUpDown();
			rdbtnWakeupEnabled = new System.Windows.Forms.RadioButton();
			txtbxWakeupBeginHour = new System.Windows.Forms.NumericUpDown();
			rdbtnWakeupDisabled = new System.Windows.Forms.RadioButton();
			label9 = new System.Windows.Forms.Label();
			groupboxTransmission = new System.Windows.Forms.GroupBox();
			buttonInfoMQTTAuto = new System.Windows.Forms.Button();
			lblPeriodTransAlarmUnit = new System.Windows.Forms.Label();
			rdbtnReducTransAlarmYes = new System.Windows.Forms.RadioButton();
			txtbxReducTransAlarm = new System.Windows.Forms.NumericUpDown();
			rdbtnReducTransAlarmNo = new System.Windows.Forms.RadioButton();
			lblPeriodTransAlarm = new System.Windows.Forms.Label();
			comboBoxJour = new System.Windows.Forms.ComboBox();
			label20 = new System.Windows.Forms.Label();
			textBoxMinute = new System.Windows.Forms.TextBox();
			btnContenuTransfert = new System.Windows.Forms.Button();
			labelMinute = new System.Windows.Forms.Label();
			btnDernieresMesures_ForceTransmission = new System.Windows.Forms.Button();
			textBoxHeure = new System.Windows.Forms.TextBox();
			labelHeure = new System.Windows.Forms.Label();
			labelJour = new System.Windows.Forms.Label();
			comboBoxProtocole = new System.Windows.Forms.ComboBox();
			labelProtocole = new System.Windows.Forms.Label();
			groupBoxModem = new System.Windows.Forms.GroupBox();
			buttonScanOperateurs = new System.Windows.Forms.Button();
			textBoxMotDePasse = new System.Windows.Forms.TextBox();
			labelMotDePasse = new System.Windows.Forms.Label();
			textBoxLogin = new System.Windows.Forms.TextBox();
			labelLogin = new System.Windows.Forms.Label();
			textBoxAPN = new System.Windows.Forms.TextBox();
			labelAPN = new System.Windows.Forms.Label();
			groupBoxParam2Buttons = new System.Windows.Forms.GroupBox();
			buttonEcrireParam2Enregistreur = new System.Windows.Forms.Button();
			buttonLireParam2Enregistreur = new System.Windows.Forms.Button();
			tabParametrageMesure = new System.Windows.Forms.TabPage();
			pnlBtnBottom = new System.Windows.Forms.Panel();
			buttonLireParam1Enregistreur = new System.Windows.Forms.Button();
			buttonEcrireParam1Enregistreur = new System.Windows.Forms.Button();
			groupBox3 = new System.Windows.Forms.GroupBox();
			lblMesurePresEauUnit = new System.Windows.Forms.Label();
			lblMesureAirTempUnit = new System.Windows.Forms.Label();
			edtbxMesurePresEau = new System.Windows.Forms.NumericUpDown();
			edtbxMesureAirTemp = new System.Windows.Forms.NumericUpDown();
			edtbxMesurePressAtm = new System.Windows.Forms.NumericUpDown();
			lblMesurePresEau = new System.Windows.Forms.Label();
			lblMesureAirTemp = new System.Windows.Forms.Label();
			lblMesurePressAtmUnit = new System.Windows.Forms.Label();
			lblMesurePressAtm = new System.Windows.Forms.Label();
			lblPeriodCondSec = new System.Windows.Forms.Label();
			lblTempPeriodSec = new System.Windows.Forms.Label();
			txtbxPeriodeAcquisitionCond = new System.Windows.Forms.NumericUpDown();
			txtbxPeriodeAcquisitionVolt = new System.Windows.Forms.NumericUpDown();
			txtbxPeriodeAcquisitionTemp = new System.Windows.Forms.NumericUpDown();
			txtBoxPeriodeAcquisitionNiv = new System.Windows.Forms.NumericUpDown();
			lblPeriodCond = new System.Windows.Forms.Label();
			lblPeriodTemp = new System.Windows.Forms.Label();
			lblPeriodVoltSec = new System.Windows.Forms.Label();
			lblVoltPeriode = new System.Windows.Forms.Label();
			lblLevelPeriodSec = new System.Windows.Forms.Label();
			labelPeriodeAcquisition = new System.Windows.Forms.Label();
			groupBox2 = new System.Windows.Forms.GroupBox();
			label37 = new System.Windows.Forms.Label();
			txtBoxRecalageMinute = new System.Windows.Forms.NumericUpDown();
			txtBoxRecalageHeure = new System.Windows.Forms.NumericUpDown();
			lblRecalage = new System.Windows.Forms.Label();
			lblMeasureMinute = new System.Windows.Forms.Label();
			lblMeasureHour = new System.Windows.Forms.Label();
			lblCapaciteMemoire = new System.Windows.Forms.Label();
			textBoxAutonomieMemoire = new System.Windows.Forms.TextBox();
			groupBoxPositionSonde = new System.Windows.Forms.GroupBox();
			textBoxLongueurCable = new System.Windows.Forms.NumericUpDown();
			lblTirantAir = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			edtOffsetTa = new System.Windows.Forms.TextBox();
			lblDistVert = new System.Windows.Forms.Label();
			buttonLhAide = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			buttonSaisirTirantAir = new System.Windows.Forms.Button();
			groupBoxTypeMesure = new System.Windows.Forms.GroupBox();
			label32 = new System.Windows.Forms.Label();
			rdbtnReducAcqAlarmYes = new System.Windows.Forms.RadioButton();
			txtbxReducAcqAlarm = new System.Windows.Forms.NumericUpDown();
			rdbtnReducAcqAlarmNo = new System.Windows.Forms.RadioButton();
			label31 = new System.Windows.Forms.Label();
			groupMarcheArret = new System.Windows.Forms.GroupBox();
			radioArret = new System.Windows.Forms.RadioButton();
			radioMarche = new System.Windows.Forms.RadioButton();
			gpBoxIdentification = new System.Windows.Forms.GroupBox();
			txtBoxCodeClient = new System.Windows.Forms.TextBox();
			labelCodeClient = new System.Windows.Forms.Label();
			txtBoxCodeHydro = new System.Windows.Forms.TextBox();
			labelCodeHydro = new System.Windows.Forms.Label();
			txtBoxNomEnregistreur = new System.Windows.Forms.TextBox();
			labelNomEnregistreur = new System.Windows.Forms.Label();
			gpBoxMesure = new System.Windows.Forms.GroupBox();
			radioRabattement = new System.Windows.Forms.RadioButton();
			lblTypeNiveau = new System.Windows.Forms.Label();
			cboTempReference = new System.Windows.Forms.ComboBox();
			radioNiveau = new System.Windows.Forms.RadioButton();
			lblTempReference = new System.Windows.Forms.Label();
			textBoxMasseVolumique1 = new System.Windows.Forms.NumericUpDown();
			cboCompType = new System.Windows.Forms.ComboBox();
			lblCompType = new System.Windows.Forms.Label();
			labelKgM3 = new System.Windows.Forms.Label();
			labelMasseVolumique = new System.Windows.Forms.Label();
			tabControlSondeForage = new System.Windows.Forms.TabControl();
			tabAlarms = new System.Windows.Forms.TabPage();
			panel4 = new System.Windows.Forms.Panel();
			btnOtherAlarmsWrite = new System.Windows.Forms.Button();
			btnOtherAlarmsRead = new System.Windows.Forms.Button();
			pnlOtherAlarms = new System.Windows.Forms.FlowLayoutPanel();
			btnHelpSMS = new System.Windows.Forms.Button();
			tabInfo.SuspendLayout();
			groupBoxInitEnregistreur.SuspendLayout();
			groupBoxMAJ_Logiciels.SuspendLayout();
			groupBoxMAJ_Capteur.SuspendLayout();
			groupBoxMAJEnregisteur.SuspendLayout();
			gpBoxInfo.SuspendLayout();
			groupBoxInfoModem.SuspendLayout();
			groupBoxCapteur.SuspendLayout();
			groupBoxEnregistreur.SuspendLayout();
			tabJournalTransmission.SuspendLayout();
			groupBoxJournalTransmissions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(numericUpDownJT_Profondeur)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dataGridView_JournalTransmission)).BeginInit();
			tabHistorique.SuspendLayout();
			groupBoxMesuresHistoriques.SuspendLayout();
			groupBoxMesuresHistoriques_Graphique.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(dataGridViewMesuresHistoriques_Tableau)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(numUpDownMesuresHistoriques_Profondeur)).BeginInit();
			tabMesInstant.SuspendLayout();
			groupBox6.SuspendLayout();
			groupBox5.SuspendLayout();
			groupBox1.SuspendLayout();
			groupBoxDernieresMesures.SuspendLayout();
			tabParametrageTransmission.SuspendLayout();
			pnlProtocols.SuspendLayout();
			groupBoxProtocolMQTT.SuspendLayout();
			groupBoxMQTT_Topics.SuspendLayout();
			groupBoxProtocolFTP.SuspendLayout();
			grpbxServerFTP2.SuspendLayout();
			grpbxServerFTP1.SuspendLayout();
			groupBoxProtocolSMS.SuspendLayout();
			pnlTop.SuspendLayout();
			grpbxWakeup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(txtbxWakeupEndMinute)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtbxWakeupEndHour)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtbxWakeupBeginMinute)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtbxWakeupBeginHour)).BeginInit();
			groupboxTransmission.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(txtbxReducTransAlarm)).BeginInit();
			groupBoxModem.SuspendLayout();
			groupBoxParam2Buttons.SuspendLayout();
			tabParametrageMesure.SuspendLayout();
			pnlBtnBottom.SuspendLayout();
			groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(edtbxMesurePresEau)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(edtbxMesureAirTemp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(edtbxMesurePressAtm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtbxPeriodeAcquisitionCond)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtbxPeriodeAcquisitionVolt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtbxPeriodeAcquisitionTemp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtBoxPeriodeAcquisitionNiv)).BeginInit();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(txtBoxRecalageMinute)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtBoxRecalageHeure)).BeginInit();
			groupBoxPositionSonde.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(textBoxLongueurCable)).BeginInit();
			groupBoxTypeMesure.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(txtbxReducAcqAlarm)).BeginInit();
			groupMarcheArret.SuspendLayout();
			gpBoxIdentification.SuspendLayout();
			gpBoxMesure.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(textBoxMasseVolumique1)).BeginInit();
			tabControlSondeForage.SuspendLayout();
			tabAlarms.SuspendLayout();
			panel4.SuspendLayout();
			SuspendLayout();
			// 
			// ReadFileXmlWorker
			// 
			ReadFileXmlWorker.WorkerSupportsCancellation = true;
			ReadFileXmlWorker.DoWork += ReadLH_History_Worker_DoWork;
			ReadFileXmlWorker.RunWorkerCompleted += ReadFileXmlWorker_RunWorkerCompleted;
			// 
			// UpdateWorker
			// 
			UpdateWorker.WorkerReportsProgress = true;
			UpdateWorker.WorkerSupportsCancellation = true;
			UpdateWorker.DoWork += UpdateWorker_DoWork;
			UpdateWorker.ProgressChanged += UpdateWorker_ProgressChanged;
			// 
			// ExportToFile_Worker
			// 
			ExportToFile_Worker.WorkerSupportsCancellation = true;
			ExportToFile_Worker.DoWork += ExportToFile_Worker_DoWork;
			ExportToFile_Worker.RunWorkerCompleted += ExportToFile_Worker_RunWorkerCompleted;
			// 
			// ScanOperators_Worker
			// 
			ScanOperators_Worker.WorkerSupportsCancellation = true;
			ScanOperators_Worker.DoWork += ScanOperators_Worker_DoWork;
			// 
			// tabInfo
			// 
			tabInfo.BackColor = System.Drawing.Color.Beige;
			tabInfo.Controls.Add(groupBoxInitEnregistreur);
			tabInfo.Controls.Add(groupBoxMAJ_Logiciels);
			tabInfo.Controls.Add(gpBoxInfo);
			resources.ApplyResources(tabInfo, "tabInfo");
			tabInfo.Name = "tabInfo";
			// 
			// groupBoxInitEnregistreur
			// 
			groupBoxInitEnregistreur.Controls.Add(buttonConfigUsine);
			groupBoxInitEnregistreur.Controls.Add(buttonEffacerJT);
			groupBoxInitEnregistreur.Controls.Add(btnEffacerMesures);
			resources.ApplyResources(groupBoxInitEnregistreur, "groupBoxInitEnregistreur");
			groupBoxInitEnregistreur.Name = "groupBoxInitEnregistreur";
			groupBoxInitEnregistreur.TabStop = false;
			// 
			// buttonConfigUsine
			// 
			resources.ApplyResources(buttonConfigUsine, "buttonConfigUsine");
			buttonConfigUsine.Name = "buttonConfigUsine";
			buttonConfigUsine.UseVisualStyleBackColor = true;
			buttonConfigUsine.Click += new System.EventHandler(ButtonConfigUsine_Click);
			// 
			// buttonEffacerJT
			// 
			resources.ApplyResources(buttonEffacerJT, "buttonEffacerJT");
			buttonEffacerJT.Name = "buttonEffacerJT";
			buttonEffacerJT.UseVisualStyleBackColor = true;
			buttonEffacerJT.Click += new System.EventHandler(ButtonEffacerJT_Click);
			// 
			// btnEffacerMesures
			// 
			resources.ApplyResources(btnEffacerMesures, "btnEffacerMesures");
			btnEffacerMesures.Name = "btnEffacerMesures";
			btnEffacerMesures.UseVisualStyleBackColor = true;
			btnEffacerMesures.Click += new System.EventHandler(ButtonEffacerMesures_Click);
			// 
			// groupBoxMAJ_Logiciels
			// 
			groupBoxMAJ_Logiciels.Controls.Add(groupBoxMAJ_Capteur);
			groupBoxMAJ_Logiciels.Controls.Add(groupBoxMAJEnregisteur);
			resources.ApplyResources(groupBoxMAJ_Logiciels, "groupBoxMAJ_Logiciels");
			groupBoxMAJ_Logiciels.Name = "groupBoxMAJ_Logiciels";
			groupBoxMAJ_Logiciels.TabStop = false;
			// 
			// groupBoxMAJ_Capteur
			// 
			groupBoxMAJ_Capteur.Controls.Add(labelEtatAvancementMAJCapteur);
			groupBoxMAJ_Capteur.Controls.Add(btnMajLogicielCapteur);
			groupBoxMAJ_Capteur.Controls.Add(progressBarCapteur);
			resources.ApplyResources(groupBoxMAJ_Capteur, "groupBoxMAJ_Capteur");
			groupBoxMAJ_Capteur.Name = "groupBoxMAJ_Capteur";
			groupBoxMAJ_Capteur.TabStop = false;
			// 
			// labelEtatAvancementMAJCapteur
			// 
			resources.ApplyResources(labelEtatAvancementMAJCapteur, "labelEtatAvancementMAJCapteur");
			labelEtatAvancementMAJCapteur.Name = "labelEtatAvancementMAJCapteur";
			// 
			// btnMajLogicielCapteur
			// 
			resources.ApplyResources(btnMajLogicielCapteur, "btnMajLogicielCapteur");
			btnMajLogicielCapteur.Name = "btnMajLogicielCapteur";
			btnMajLogicielCapteur.UseVisualStyleBackColor = true;
			btnMajLogicielCapteur.Click += new System.EventHandler(ButtonMajLogicielCapteur_Click);
			// 
			// progressBarCapteur
			// 
			resources.ApplyResources(progressBarCapteur, "progressBarCapteur");
			progressBarCapteur.Name = "progressBarCapteur";
			// 
			// groupBoxMAJEnregisteur
			// 
			groupBoxMAJEnregisteur.Controls.Add(labelEtatAvancementMAJEnregistreur);
			groupBoxMAJEnregisteur.Controls.Add(btnMajLogicielEnregisteur);
			groupBoxMAJEnregisteur.Controls.Add(progressBarEnregistreur);
			resources.ApplyResources(groupBoxMAJEnregisteur, "groupBoxMAJEnregisteur");
			groupBoxMAJEnregisteur.Name = "groupBoxMAJEnregisteur";
			groupBoxMAJEnregisteur.TabStop = false;
			// 
			// labelEtatAvancementMAJEnregistreur
			// 
			resources.ApplyResources(labelEtatAvancementMAJEnregistreur, "labelEtatAvancementMAJEnregistreur");
			labelEtatAvancementMAJEnregistreur.Name = "labelEtatAvancementMAJEnregistreur";
			// 
			// btnMajLogicielEnregisteur
			// 
			resources.ApplyResources(btnMajLogicielEnregisteur, "btnMajLogicielEnregisteur");
			btnMajLogicielEnregisteur.Name = "btnMajLogicielEnregisteur";
			btnMajLogicielEnregisteur.UseVisualStyleBackColor = true;
			btnMajLogicielEnregisteur.Click += new System.EventHandler(ButtonMajLogicielEnregisteur_Click);
			// 
			// progressBarEnregistreur
			// 
			resources.ApplyResources(progressBarEnregistreur, "progressBarEnregistreur");
			progressBarEnregistreur.Name = "progressBarEnregistreur";
			// 
			// gpBoxInfo
			// 
			gpBoxInfo.Controls.Add(groupBoxInfoModem);
			gpBoxInfo.Controls.Add(groupBoxCapteur);
			gpBoxInfo.Controls.Add(groupBoxEnregistreur);
			resources.ApplyResources(gpBoxInfo, "gpBoxInfo");
			gpBoxInfo.Name = "gpBoxInfo";
			gpBoxInfo.TabStop = false;
			// 
			// groupBoxInfoModem
			// 
			groupBoxInfoModem.Controls.Add(labelFabricant_Valeur);
			groupBoxInfoModem.Controls.Add(labelFabricant);
			groupBoxInfoModem.Controls.Add(labelInfoModemVersion_Valeur);
			groupBoxInfoModem.Controls.Add(labelNoIMEIModem_Valeur);
			groupBoxInfoModem.Controls.Add(labelNoIMEIModem);
			groupBoxInfoModem.Controls.Add(labelInfoModemVersion);
			groupBoxInfoModem.Controls.Add(labelInfoModemModele_Valeur);
			groupBoxInfoModem.Controls.Add(labelInfoModemModele);
			resources.ApplyResources(groupBoxInfoModem, "groupBoxInfoModem");
			groupBoxInfoModem.Name = "groupBoxInfoModem";
			groupBoxInfoModem.TabStop = false;
			// 
			// labelFabricant_Valeur
			// 
			resources.ApplyResources(labelFabricant_Valeur, "labelFabricant_Valeur");
			labelFabricant_Valeur.Name = "labelFabricant_Valeur";
			// 
			// labelFabricant
			// 
			resources.ApplyResources(labelFabricant, "labelFabricant");
			labelFabricant.Name = "labelFabricant";
			// 
			// labelInfoModemVersion_Valeur
			// 
			resources.ApplyResources(labelInfoModemVersion_Valeur, "labelInfoModemVersion_Valeur");
			labelInfoModemVersion_Valeur.Name = "labelInfoModemVersion_Valeur";
			// 
			// labelNoIMEIModem_Valeur
			// 
			resources.ApplyResources(labelNoIMEIModem_Valeur, "labelNoIMEIModem_Valeur");
			labelNoIMEIModem_Valeur.Name = "labelNoIMEIModem_Valeur";
			// 
			// labelNoIMEIModem
			// 
			resources.ApplyResources(labelNoIMEIModem, "labelNoIMEIModem");
			labelNoIMEIModem.Name = "labelNoIMEIModem";
			// 
			// labelInfoModemVersion
			// 
			resources.ApplyResources(labelInfoModemVersion, "labelInfoModemVersion");
			labelInfoModemVersion.Name = "labelInfoModemVersion";
			// 
			// labelInfoModemModele_Valeur
			// 
			resources.ApplyResources(labelInfoModemModele_Valeur, "labelInfoModemModele_Valeur");
			labelInfoModemModele_Valeur.Name = "labelInfoModemModele_Valeur";
			// 
			// labelInfoModemModele
			// 
			resources.ApplyResources(labelInfoModemModele, "labelInfoModemModele");
			labelInfoModemModele.Name = "labelInfoModemModele";
			// 
			// groupBoxCapteur
			// 
			groupBoxCapteur.Controls.Add(buttonSfpInfos);
			resources.ApplyResources(groupBoxCapteur, "groupBoxCapteur");
			groupBoxCapteur.Name = "groupBoxCapteur";
			groupBoxCapteur.TabStop = false;
			// 
			// buttonSfpInfos
			// 
			resources.ApplyResources(buttonSfpInfos, "buttonSfpInfos");
			buttonSfpInfos.Name = "buttonSfpInfos";
			buttonSfpInfos.UseVisualStyleBackColor = true;
			buttonSfpInfos.Click += new System.EventHandler(ButtonSfpInfos_Click);
			// 
			// groupBoxEnregistreur
			// 
			groupBoxEnregistreur.Controls.Add(labelEnregisteurDateFab_Valeur);
			groupBoxEnregistreur.Controls.Add(labelEnregisteurDateFab);
			groupBoxEnregistreur.Controls.Add(labelEnregisteurVersionLogiciel);
			groupBoxEnregistreur.Controls.Add(labelEnregistreurModele);
			groupBoxEnregistreur.Controls.Add(labelEnregisteurNoSerie_Valeur);
			groupBoxEnregistreur.Controls.Add(labelEnregisteurVersionMateriel);
			groupBoxEnregistreur.Controls.Add(labelEnregisteurNoSerie);
			groupBoxEnregistreur.Controls.Add(labelEnregisteurModele_Valeur);
			groupBoxEnregistreur.Controls.Add(labelEnregisteurVersionLogiciel_Valeur);
			groupBoxEnregistreur.Controls.Add(labelEnregisteurVersionMateriel_Valeur);
			resources.ApplyResources(groupBoxEnregistreur, "groupBoxEnregistreur");
			groupBoxEnregistreur.Name = "groupBoxEnregistreur";
			groupBoxEnregistreur.TabStop = false;
			// 
			// labelEnregisteurDateFab_Valeur
			// 
			resources.ApplyResources(labelEnregisteurDateFab_Valeur, "labelEnregisteurDateFab_Valeur");
			labelEnregisteurDateFab_Valeur.Name = "labelEnregisteurDateFab_Valeur";
			// 
			// labelEnregisteurDateFab
			// 
			resources.ApplyResources(labelEnregisteurDateFab, "labelEnregisteurDateFab");
			labelEnregisteurDateFab.Name = "labelEnregisteurDateFab";
			// 
			// labelEnregisteurVersionLogiciel
			// 
			resources.ApplyResources(labelEnregisteurVersionLogiciel, "labelEnregisteurVersionLogiciel");
			labelEnregisteurVersionLogiciel.Name = "labelEnregisteurVersionLogiciel";
			// 
			// labelEnregistreurModele
			// 
			resources.ApplyResources(labelEnregistreurModele, "labelEnregistreurModele");
			labelEnregistreurModele.Name = "labelEnregistreurModele";
			// 
			// labelEnregisteurNoSerie_Valeur
			// 
			resources.ApplyResources(labelEnregisteurNoSerie_Valeur, "labelEnregisteurNoSerie_Valeur");
			labelEnregisteurNoSerie_Valeur.Name = "labelEnregisteurNoSerie_Valeur";
			// 
			// labelEnregisteurVersionMateriel
			// 
			resources.ApplyResources(labelEnregisteurVersionMateriel, "labelEnregisteurVersionMateriel");
			labelEnregisteurVersionMateriel.Name = "labelEnregisteurVersionMateriel";
			// 
			// labelEnregisteurNoSerie
			// 
			resources.ApplyResources(labelEnregisteurNoSerie, "labelEnregisteurNoSerie");
			labelEnregisteurNoSerie.Name = "labelEnregisteurNoSerie";
			// 
			// labelEnregisteurModele_Valeur
			// 
			resources.ApplyResources(labelEnregisteurModele_Valeur, "labelEnregisteurModele_Valeur");
			labelEnregisteurModele_Valeur.Name = "labelEnregisteurModele_Valeur";
			// 
			// labelEnregisteurVersionLogiciel_Valeur
			// 
			resources.ApplyResources(labelEnregisteurVersionLogiciel_Valeur, "labelEnregisteurVersionLogiciel_Valeur");
			labelEnregisteurVersionLogiciel_Valeur.Name = "labelEnregisteurVersionLogiciel_Valeur";
			// 
			// labelEnregisteurVersionMateriel_Valeur
			// 
			resources.ApplyResources(labelEnregisteurVersionMateriel_Valeur, "labelEnregisteurVersionMateriel_Valeur");
			labelEnregisteurVersionMateriel_Valeur.Name = "labelEnregisteurVersionMateriel_Valeur";
			// 
			// tabJournalTransmission
			// 
			tabJournalTransmission.BackColor = System.Drawing.Color.Beige;
			tabJournalTransmission.Controls.Add(groupBoxJournalTransmissions);
			resources.ApplyResources(tabJournalTransmission, "tabJournalTransmission");
			tabJournalTransmission.Name = "tabJournalTransmission";
			// 
			// groupBoxJournalTransmissions
			// 
			groupBoxJournalTransmissions.Controls.Add(buttonJT_XML);
			groupBoxJournalTransmissions.Controls.Add(buttonJT_CSV);
			groupBoxJournalTransmissions.Controls.Add(comboBoxJT_ProfondeurUnite);
			groupBoxJournalTransmissions.Controls.Add(buttonJT_ActualiserTableau);
			groupBoxJournalTransmissions.Controls.Add(numericUpDownJT_Profondeur);
			groupBoxJournalTransmissions.Controls.Add(labelJT_Profondeur);
			groupBoxJournalTransmissions.Controls.Add(dataGridView_JournalTransmission);
			resources.ApplyResources(groupBoxJournalTransmissions, "groupBoxJournalTransmissions");
			groupBoxJournalTransmissions.Name = "groupBoxJournalTransmissions";
			groupBoxJournalTransmissions.TabStop = false;
			// 
			// buttonJT_XML
			// 
			resources.ApplyResources(buttonJT_XML, "buttonJT_XML");
			buttonJT_XML.Name = "buttonJT_XML";
			buttonJT_XML.UseVisualStyleBackColor = true;
			buttonJT_XML.Click += new System.EventHandler(ButtonJT_XML_Click);
			// 
			// buttonJT_CSV
			// 
			resources.ApplyResources(buttonJT_CSV, "buttonJT_CSV");
			buttonJT_CSV.Name = "buttonJT_CSV";
			buttonJT_CSV.UseVisualStyleBackColor = true;
			buttonJT_CSV.Click += new System.EventHandler(ButtonJT_CSV_Click);
			// 
			// comboBoxJT_ProfondeurUnite
			// 
			comboBoxJT_ProfondeurUnite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(comboBoxJT_ProfondeurUnite, "comboBoxJT_ProfondeurUnite");
			comboBoxJT_ProfondeurUnite.FormattingEnabled = true;
			comboBoxJT_ProfondeurUnite.Items.AddRange(new object[] { resources.GetString("comboBoxJT_ProfondeurUnite.Items"), resources.GetString("comboBoxJT_ProfondeurUnite.Items1"), resources.GetString("comboBoxJT_ProfondeurUnite.Items2") });
			comboBoxJT_ProfondeurUnite.Name = "comboBoxJT_ProfondeurUnite";
			// 
			// buttonJT_ActualiserTableau
			// 
			resources.ApplyResources(buttonJT_ActualiserTableau, "buttonJT_ActualiserTableau");
			buttonJT_ActualiserTableau.Name = "buttonJT_ActualiserTableau";
			buttonJT_ActualiserTableau.UseVisualStyleBackColor = true;
			buttonJT_ActualiserTableau.Click += new System.EventHandler(ButtonJT_ActualiserTableau_Click);
			// 
			// numericUpDownJT_Profondeur
			// 
			resources.ApplyResources(numericUpDownJT_Profondeur, "numericUpDownJT_Profondeur");
			numericUpDownJT_Profondeur.Name = "numericUpDownJT_Profondeur";
			// 
			// labelJT_Profondeur
			// 
			resources.ApplyResources(labelJT_Profondeur, "labelJT_Profondeur");
			labelJT_Profondeur.Name = "labelJT_Profondeur";
			// 
			// dataGridView_JournalTransmission
			// 
			dataGridView_JournalTransmission.AllowUserToAddRows = false;
			dataGridView_JournalTransmission.AllowUserToDeleteRows = false;
			dataGridView_JournalTransmission.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView_JournalTransmission.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { JT_DateHeure, JT_DureeConnexion, JT_RSSI, JT_BER, JT_Tension_batterie, JT_Protocole, JT_Erreur, JT_MCC, JT_MNC, JT_LAC, JT_CID, JT_Alarme1, JT_Alarme2, JT_Alarme3, JT_Alarme4, JT_Alarme5, JT_Alarme6, JT_Alarme7, JT_Alarme8, JT_Alarme9, JT_Alarme10, JT_Alarme11, JT_Alarme12, JT_Alarme13, JT_Alarme14 });
			resources.ApplyResources(dataGridView_JournalTransmission, "dataGridView_JournalTransmission");
			dataGridView_JournalTransmission.Name = "dataGridView_JournalTransmission";
			dataGridView_JournalTransmission.ReadOnly = true;
			dataGridView_JournalTransmission.RowTemplate.Height = NOM_CODECLIENT_SIZE_MAX;
			dataGridView_JournalTransmission.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			dataGridView_JournalTransmission.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(DataGridView_JournalTransmission_SortCompare);
			// 
			// JT_DateHeure
			// 
			resources.ApplyResources(JT_DateHeure, "JT_DateHeure");
			JT_DateHeure.Name = "JT_DateHeure";
			JT_DateHeure.ReadOnly = true;
			// 
			// JT_DureeConnexion
			// 
			resources.ApplyResources(JT_DureeConnexion, "JT_DureeConnexion");
			JT_DureeConnexion.Name = "JT_DureeConnexion";
			JT_DureeConnexion.ReadOnly = true;
			// 
			// JT_RSSI
			// 
			resources.ApplyResources(JT_RSSI, "JT_RSSI");
			JT_RSSI.Name = "JT_RSSI";
			JT_RSSI.ReadOnly = true;
			// 
			// JT_BER
			// 
			resources.ApplyResources(JT_BER, "JT_BER");
			JT_BER.Name = "JT_BER";
			JT_BER.ReadOnly = true;
			// 
			// JT_Tension_batterie
			// 
			resources.ApplyResources(JT_Tension_batterie, "JT_Tension_batterie");
			JT_Tension_batterie.Name = "JT_Tension_batterie";
			JT_Tension_batterie.ReadOnly = true;
			// 
			// JT_Protocole
			// 
			resources.ApplyResources(JT_Protocole, "JT_Protocole");
			JT_Protocole.Name = "JT_Protocole";
			JT_Protocole.ReadOnly = true;
			// 
			// JT_Erreur
			// 
			resources.ApplyResources(JT_Erreur, "JT_Erreur");
			JT_Erreur.Name = "JT_Erreur";
			JT_Erreur.ReadOnly = true;
			// 
			// JT_MCC
			// 
			resources.ApplyResources(JT_MCC, "JT_MCC");
			JT_MCC.Name = "JT_MCC";
			JT_MCC.ReadOnly = true;
			// 
			// JT_MNC
			// 
			resources.ApplyResources(JT_MNC, "JT_MNC");
			JT_MNC.Name = "JT_MNC";
			JT_MNC.ReadOnly = true;
			// 
			// JT_LAC
			// 
			resources.ApplyResources(JT_LAC, "JT_LAC");
			JT_LAC.Name = "JT_LAC";
			JT_LAC.ReadOnly = true;
			// 
			// JT_CID
			// 
			resources.ApplyResources(JT_CID, "JT_CID");
			JT_CID.Name = "JT_CID";
			JT_CID.ReadOnly = true;
			// 
			// JT_Alarme1
			// 
			resources.ApplyResources(JT_Alarme1, "JT_Alarme1");
			JT_Alarme1.Name = "JT_Alarme1";
			JT_Alarme1.ReadOnly = true;
			// 
			// JT_Alarme2
			// 
			resources.ApplyResources(JT_Alarme2, "JT_Alarme2");
			JT_Alarme2.Name = "JT_Alarme2";
			JT_Alarme2.ReadOnly = true;
			// 
			// JT_Alarme3
			// 
			resources.ApplyResources(JT_Alarme3, "JT_Alarme3");
			JT_Alarme3.Name = "JT_Alarme3";
			JT_Alarme3.ReadOnly = true;
			// 
			// JT_Alarme4
			// 
			resources.ApplyResources(JT_Alarme4, "JT_Alarme4");
			JT_Alarme4.Name = "JT_Alarme4";
			JT_Alarme4.ReadOnly = true;
			// 
			// JT_Alarme5
			// 
			resources.ApplyResources(JT_Alarme5, "JT_Alarme5");
			JT_Alarme5.Name = "JT_Alarme5";
			JT_Alarme5.ReadOnly = true;
			// 
			// JT_Alarme6
			// 
			resources.ApplyResources(JT_Alarme6, "JT_Alarme6");
			JT_Alarme6.Name = "JT_Alarme6";
			JT_Alarme6.ReadOnly = true;
			// 
			// JT_Alarme7
			// 
			resources.ApplyResources(JT_Alarme7, "JT_Alarme7");
			JT_Alarme7.Name = "JT_Alarme7";
			JT_Alarme7.ReadOnly = true;
			// 
			// JT_Alarme8
			// 
			resources.ApplyResources(JT_Alarme8, "JT_Alarme8");
			JT_Alarme8.Name = "JT_Alarme8";
			JT_Alarme8.ReadOnly = true;
			// 
			// JT_Alarme9
			// 
			resources.ApplyResources(JT_Alarme9, "JT_Alarme9");
			JT_Alarme9.Name = "JT_Alarme9";
			JT_Alarme9.ReadOnly = true;
			// 
			// JT_Alarme10
			// 
			resources.ApplyResources(JT_Alarme10, "JT_Alarme10");
			JT_Alarme10.Name = "JT_Alarme10";
			JT_Alarme10.ReadOnly = true;
			// 
			// JT_Alarme11
			// 
			resources.ApplyResources(JT_Alarme11, "JT_Alarme11");
			JT_Alarme11.Name = "JT_Alarme11";
			JT_Alarme11.ReadOnly = true;
			// 
			// JT_Alarme12
			// 
			resources.ApplyResources(JT_Alarme12, "JT_Alarme12");
			JT_Alarme12.Name = "JT_Alarme12";
			JT_Alarme12.ReadOnly = true;
			// 
			// JT_Alarme13
			// 
			resources.ApplyResources(JT_Alarme13, "JT_Alarme13");
			JT_Alarme13.Name = "JT_Alarme13";
			JT_Alarme13.ReadOnly = true;
			// 
			// JT_Alarme14
			// 
			resources.ApplyResources(JT_Alarme14, "JT_Alarme14");
			JT_Alarme14.Name = "JT_Alarme14";
			JT_Alarme14.ReadOnly = true;
			// 
			// tabHistorique
			// 
			tabHistorique.BackColor = System.Drawing.Color.Beige;
			tabHistorique.Controls.Add(groupBoxMesuresHistoriques);
			resources.ApplyResources(tabHistorique, "tabHistorique");
			tabHistorique.Name = "tabHistorique";
			// 
			// groupBoxMesuresHistoriques
			// 
			groupBoxMesuresHistoriques.Controls.Add(groupBoxMesuresHistoriques_Graphique);
			groupBoxMesuresHistoriques.Controls.Add(buttonMesuresHistoriques_Enregistrer_XML);
			groupBoxMesuresHistoriques.Controls.Add(dataGridViewMesuresHistoriques_Tableau);
			groupBoxMesuresHistoriques.Controls.Add(buttonMesuresHistoriques_Enregistrer_CSV);
			groupBoxMesuresHistoriques.Controls.Add(cbBoxMesuresHistoriques_ProfondeurUnite);
			groupBoxMesuresHistoriques.Controls.Add(buttonMesuresHistoriques_ActualiserTableau);
			groupBoxMesuresHistoriques.Controls.Add(numUpDownMesuresHistoriques_Profondeur);
			groupBoxMesuresHistoriques.Controls.Add(labelMesuresHistoriques_Profondeur);
			resources.ApplyResources(groupBoxMesuresHistoriques, "groupBoxMesuresHistoriques");
			groupBoxMesuresHistoriques.Name = "groupBoxMesuresHistoriques";
			groupBoxMesuresHistoriques.TabStop = false;
			// 
			// groupBoxMesuresHistoriques_Graphique
			// 
			groupBoxMesuresHistoriques_Graphique.Controls.Add(chkbxConductivite);
			groupBoxMesuresHistoriques_Graphique.Controls.Add(buttonTracerGraphe);
			groupBoxMesuresHistoriques_Graphique.Controls.Add(checkBoxMesuresHistoriques_PressionAtmo);
			groupBoxMesuresHistoriques_Graphique.Controls.Add(checkBoxMesuresHistoriques_TemperatureEau);
			groupBoxMesuresHistoriques_Graphique.Controls.Add(checkBoxMesuresHistoriques_TemperatureAir);
			groupBoxMesuresHistoriques_Graphique.Controls.Add(checkBoxMesuresHistoriques_TensionPiles);
			groupBoxMesuresHistoriques_Graphique.Controls.Add(checkBoxMesuresHistoriques_PressionEau);
			groupBoxMesuresHistoriques_Graphique.Controls.Add(checkBoxMesuresHistoriques_NiveauOuRabattement);
			resources.ApplyResources(groupBoxMesuresHistoriques_Graphique, "groupBoxMesuresHistoriques_Graphique");
			groupBoxMesuresHistoriques_Graphique.Name = "groupBoxMesuresHistoriques_Graphique";
			groupBoxMesuresHistoriques_Graphique.TabStop = false;
			// 
			// chkbxConductivite
			// 
			resources.ApplyResources(chkbxConductivite, "chkbxConductivite");
			chkbxConductivite.Name = "chkbxConductivite";
			chkbxConductivite.UseVisualStyleBackColor = true;
			// 
			// buttonTracerGraphe
			// 
			resources.ApplyResources(buttonTracerGraphe, "buttonTracerGraphe");
			buttonTracerGraphe.Name = "buttonTracerGraphe";
			buttonTracerGraphe.UseVisualStyleBackColor = true;
			buttonTracerGraphe.Click += new System.EventHandler(ButtonTracerGraphe_Click);
			// 
			// checkBoxMesuresHistoriques_PressionAtmo
			// 
			resources.ApplyResources(checkBoxMesuresHistoriques_PressionAtmo, "checkBoxMesuresHistoriques_PressionAtmo");
			checkBoxMesuresHistoriques_PressionAtmo.Name = "checkBoxMesuresHistoriques_PressionAtmo";
			checkBoxMesuresHistoriques_PressionAtmo.UseVisualStyleBackColor = true;
			// 
			// checkBoxMesuresHistoriques_TemperatureEau
			// 
			resources.ApplyResources(checkBoxMesuresHistoriques_TemperatureEau, "checkBoxMesuresHistoriques_TemperatureEau");
			checkBoxMesuresHistoriques_TemperatureEau.Name = "checkBoxMesuresHistoriques_TemperatureEau";
			checkBoxMesuresHistoriques_TemperatureEau.UseVisualStyleBackColor = true;
			// 
			// checkBoxMesuresHistoriques_TemperatureAir
			// 
			resources.ApplyResources(checkBoxMesuresHistoriques_TemperatureAir, "checkBoxMesuresHistoriques_TemperatureAir");
			checkBoxMesuresHistoriques_TemperatureAir.Name = "checkBoxMesuresHistoriques_TemperatureAir";
			checkBoxMesuresHistoriques_TemperatureAir.UseVisualStyleBackColor = true;
			// 
			// checkBoxMesuresHistoriques_TensionPiles
			// 
			resources.ApplyResources(checkBoxMesuresHistoriques_TensionPiles, "checkBoxMesuresHistoriques_TensionPiles");
			checkBoxMesuresHistoriques_TensionPiles.Name = "checkBoxMesuresHistoriques_TensionPiles";
			checkBoxMesuresHistoriques_TensionPiles.UseVisualStyleBackColor = true;
			// 
			// checkBoxMesuresHistoriques_PressionEau
			// 
			resources.ApplyResources(checkBoxMesuresHistoriques_PressionEau, "checkBoxMesuresHistoriques_PressionEau");
			checkBoxMesuresHistoriques_PressionEau.Name = "checkBoxMesuresHistoriques_PressionEau";
			checkBoxMesuresHistoriques_PressionEau.UseVisualStyleBackColor = true;
			// 
			// checkBoxMesuresHistoriques_NiveauOuRabattement
			// 
			resources.ApplyResources(checkBoxMesuresHistoriques_NiveauOuRabattement, "checkBoxMesuresHistoriques_NiveauOuRabattement");
			checkBoxMesuresHistoriques_NiveauOuRabattement.Name = "checkBoxMesuresHistoriques_NiveauOuRabattement";
			checkBoxMesuresHistoriques_NiveauOuRabattement.UseVisualStyleBackColor = true;
			// 
			// buttonMesuresHistoriques_Enregistrer_XML
			// 
			resources.ApplyResources(buttonMesuresHistoriques_Enregistrer_XML, "buttonMesuresHistoriques_Enregistrer_XML");
			buttonMesuresHistoriques_Enregistrer_XML.Name = "buttonMesuresHistoriques_Enregistrer_XML";
			buttonMesuresHistoriques_Enregistrer_XML.UseVisualStyleBackColor = true;
			buttonMesuresHistoriques_Enregistrer_XML.Click += new System.EventHandler(ButtonMesuresHistoriques_Enregistrer_XML_Click);
			// 
			// dataGridViewMesuresHistoriques_Tableau
			// 
			dataGridViewMesuresHistoriques_Tableau.AllowUserToAddRows = false;
			dataGridViewMesuresHistoriques_Tableau.AllowUserToDeleteRows = false;
			dataGridViewMesuresHistoriques_Tableau.AllowUserToResizeRows = false;
			dataGridViewMesuresHistoriques_Tableau.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewMesuresHistoriques_Tableau.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { DateHeure, Mesure, Conductivite, TemperatureEau, TemperatureAir, PressionAtmospherique, PressionEau, TensionPiles });
			resources.ApplyResources(dataGridViewMesuresHistoriques_Tableau, "dataGridViewMesuresHistoriques_Tableau");
			dataGridViewMesuresHistoriques_Tableau.Name = "dataGridViewMesuresHistoriques_Tableau";
			dataGridViewMesuresHistoriques_Tableau.ReadOnly = true;
			dataGridViewMesuresHistoriques_Tableau.RowHeadersVisible = false;
			dataGridViewMesuresHistoriques_Tableau.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			dataGridViewMesuresHistoriques_Tableau.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(DataGridViewMesuresHistoriques_Tableau_SortCompare);
			// 
			// DateHeure
			// 
			resources.ApplyResources(DateHeure, "DateHeure");
			DateHeure.Name = "DateHeure";
			DateHeure.ReadOnly = true;
			// 
			// Mesure
			// 
			resources.ApplyResources(Mesure, "Mesure");
			Mesure.Name = "Mesure";
			Mesure.ReadOnly = true;
			// 
			// Conductivite
			// 
			resources.ApplyResources(Conductivite, "Conductivite");
			Conductivite.Name = "Conductivite";
			Conductivite.ReadOnly = true;
			// 
			// TemperatureEau
			// 
			resources.ApplyResources(TemperatureEau, "TemperatureEau");
			TemperatureEau.Name = "TemperatureEau";
			TemperatureEau.ReadOnly = true;
			// 
			// TemperatureAir
			// 
			resources.ApplyResources(TemperatureAir, "TemperatureAir");
			TemperatureAir.Name = "TemperatureAir";
			TemperatureAir.ReadOnly = true;
			// 
			// PressionAtmospherique
			// 
			resources.ApplyResources(PressionAtmospherique, "PressionAtmospherique");
			PressionAtmospherique.Name = "PressionAtmospherique";
			PressionAtmospherique.ReadOnly = true;
			// 
			// PressionEau
			// 
			resources.ApplyResources(PressionEau, "PressionEau");
			PressionEau.Name = "PressionEau";
			PressionEau.ReadOnly = true;
			// 
			// TensionPiles
			// 
			resources.ApplyResources(TensionPiles, "TensionPiles");
			TensionPiles.Name = "TensionPiles";
			TensionPiles.ReadOnly = true;
			// 
			// buttonMesuresHistoriques_Enregistrer_CSV
			// 
			resources.ApplyResources(buttonMesuresHistoriques_Enregistrer_CSV, "buttonMesuresHistoriques_Enregistrer_CSV");
			buttonMesuresHistoriques_Enregistrer_CSV.Name = "buttonMesuresHistoriques_Enregistrer_CSV";
			buttonMesuresHistoriques_Enregistrer_CSV.UseVisualStyleBackColor = true;
			buttonMesuresHistoriques_Enregistrer_CSV.Click += new System.EventHandler(ButtonMesuresHistoriques_Enregistrer_CSV_Click);
			// 
			// cbBoxMesuresHistoriques_ProfondeurUnite
			// 
			cbBoxMesuresHistoriques_ProfondeurUnite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbBoxMesuresHistoriques_ProfondeurUnite.FormattingEnabled = true;
			cbBoxMesuresHistoriques_ProfondeurUnite.Items.AddRange(new object[] { resources.GetString("cbBoxMesuresHistoriques_ProfondeurUnite.Items"), resources.GetString("cbBoxMesuresHistoriques_ProfondeurUnite.Items1"), resources.GetString("cbBoxMesuresHistoriques_ProfondeurUnite.Items2") });
			resources.ApplyResources(cbBoxMesuresHistoriques_ProfondeurUnite, "cbBoxMesuresHistoriques_ProfondeurUnite");
			cbBoxMesuresHistoriques_ProfondeurUnite.Name = "cbBoxMesuresHistoriques_ProfondeurUnite";
			// 
			// buttonMesuresHistoriques_ActualiserTableau
			// 
			resources.ApplyResources(buttonMesuresHistoriques_ActualiserTableau, "buttonMesuresHistoriques_ActualiserTableau");
			buttonMesuresHistoriques_ActualiserTableau.Name = "buttonMesuresHistoriques_ActualiserTableau";
			buttonMesuresHistoriques_ActualiserTableau.UseVisualStyleBackColor = true;
			buttonMesuresHistoriques_ActualiserTableau.Click += new System.EventHandler(ButtonChargeTableauMesures_Click);
			// 
			// numUpDownMesuresHistoriques_Profondeur
			// 
			resources.ApplyResources(numUpDownMesuresHistoriques_Profondeur, "numUpDownMesuresHistoriques_Profondeur");
			numUpDownMesuresHistoriques_Profondeur.Name = "numUpDownMesuresHistoriques_Profondeur";
			// 
			// labelMesuresHistoriques_Profondeur
			// 
			resources.ApplyResources(labelMesuresHistoriques_Profondeur, "labelMesuresHistoriques_Profondeur");
			labelMesuresHistoriques_Profondeur.Name = "labelMesuresHistoriques_Profondeur";
			// 
			// tabMesInstant
			// 
			tabMesInstant.BackColor = System.Drawing.Color.Beige;
			tabMesInstant.Controls.Add(groupBox6);
			tabMesInstant.Controls.Add(groupBox5);
			tabMesInstant.Controls.Add(groupBox1);
			tabMesInstant.Controls.Add(groupBoxDernieresMesures);
			tabMesInstant.Controls.Add(btnDernieresMesures_ForceAcquisition);
			resources.ApplyResources(tabMesInstant, "tabMesInstant");
			tabMesInstant.Name = "tabMesInstant";
			tabMesInstant.Enter += new System.EventHandler(TabMesInstant_Enter);
			tabMesInstant.Leave += new System.EventHandler(TabMesInstant_Leave);
			// 
			// groupBox6
			// 
			groupBox6.Controls.Add(textBoxDernieresMesures_TensionPiles);
			groupBox6.Controls.Add(labelDernieresMesures_TensionPiles);
			groupBox6.Controls.Add(labelDernieresMesures_Tension);
			resources.ApplyResources(groupBox6, "groupBox6");
			groupBox6.Name = "groupBox6";
			groupBox6.TabStop = false;
			// 
			// textBoxDernieresMesures_TensionPiles
			// 
			resources.ApplyResources(textBoxDernieresMesures_TensionPiles, "textBoxDernieresMesures_TensionPiles");
			textBoxDernieresMesures_TensionPiles.Name = "textBoxDernieresMesures_TensionPiles";
			textBoxDernieresMesures_TensionPiles.ReadOnly = true;
			textBoxDernieresMesures_TensionPiles.TabStop = false;
			// 
			// labelDernieresMesures_TensionPiles
			// 
			resources.ApplyResources(labelDernieresMesures_TensionPiles, "labelDernieresMesures_TensionPiles");
			labelDernieresMesures_TensionPiles.Name = "labelDernieresMesures_TensionPiles";
			// 
			// labelDernieresMesures_Tension
			// 
			resources.ApplyResources(labelDernieresMesures_Tension, "labelDernieresMesures_Tension");
			labelDernieresMesures_Tension.Name = "labelDernieresMesures_Tension";
			// 
			// groupBox5
			// 
			groupBox5.Controls.Add(labelDernieresMesures_PressionAthmo);
			groupBox5.Controls.Add(txtBoxDernieresMesures_PressionAthmo);
			groupBox5.Controls.Add(labelUnitePressionAthmo);
			groupBox5.Controls.Add(labelDernieresMesures_TemperatureAir);
			groupBox5.Controls.Add(label7);
			groupBox5.Controls.Add(textBoxDernieresMesures_TemperatureAir);
			resources.ApplyResources(groupBox5, "groupBox5");
			groupBox5.Name = "groupBox5";
			groupBox5.TabStop = false;
			// 
			// labelDernieresMesures_PressionAthmo
			// 
			resources.ApplyResources(labelDernieresMesures_PressionAthmo, "labelDernieresMesures_PressionAthmo");
			labelDernieresMesures_PressionAthmo.Name = "labelDernieresMesures_PressionAthmo";
			// 
			// txtBoxDernieresMesures_PressionAthmo
			// 
			txtBoxDernieresMesures_PressionAthmo.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(txtBoxDernieresMesures_PressionAthmo, "txtBoxDernieresMesures_PressionAthmo");
			txtBoxDernieresMesures_PressionAthmo.Name = "txtBoxDernieresMesures_PressionAthmo";
			txtBoxDernieresMesures_PressionAthmo.ReadOnly = true;
			txtBoxDernieresMesures_PressionAthmo.TabStop = false;
			// 
			// labelUnitePressionAthmo
			// 
			resources.ApplyResources(labelUnitePressionAthmo, "labelUnitePressionAthmo");
			labelUnitePressionAthmo.Name = "labelUnitePressionAthmo";
			// 
			// labelDernieresMesures_TemperatureAir
			// 
			resources.ApplyResources(labelDernieresMesures_TemperatureAir, "labelDernieresMesures_TemperatureAir");
			labelDernieresMesures_TemperatureAir.Name = "labelDernieresMesures_TemperatureAir";
			// 
			// label7
			// 
			resources.ApplyResources(label7, "label7");
			label7.Name = "label7";
			// 
			// textBoxDernieresMesures_TemperatureAir
			// 
			resources.ApplyResources(textBoxDernieresMesures_TemperatureAir, "textBoxDernieresMesures_TemperatureAir");
			textBoxDernieresMesures_TemperatureAir.Name = "textBoxDernieresMesures_TemperatureAir";
			textBoxDernieresMesures_TemperatureAir.ReadOnly = true;
			textBoxDernieresMesures_TemperatureAir.TabStop = false;
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(lblInstConductivite);
			groupBox1.Controls.Add(txtBoxDernieresMesures_Conductivite);
			groupBox1.Controls.Add(lblInstConductivityUnit);
			groupBox1.Controls.Add(labelDernieresMesures_NiveauOuTirantAir);
			groupBox1.Controls.Add(labelDernieresMesures_PressionEau);
			groupBox1.Controls.Add(labelDernieresMesures_TemperatureEau);
			groupBox1.Controls.Add(txtBoxDernieresMesures_PressionEau);
			groupBox1.Controls.Add(txtBoxDernieresMesures_NiveauOuRattement);
			groupBox1.Controls.Add(txtBoxDernieresMesures_TemperatureEau);
			groupBox1.Controls.Add(btnDernieresMesures_MiseEchelle);
			groupBox1.Controls.Add(label26);
			groupBox1.Controls.Add(label27);
			groupBox1.Controls.Add(label28);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// lblInstConductivite
			// 
			resources.ApplyResources(lblInstConductivite, "lblInstConductivite");
			lblInstConductivite.Name = "lblInstConductivite";
			// 
			// txtBoxDernieresMesures_Conductivite
			// 
			resources.ApplyResources(txtBoxDernieresMesures_Conductivite, "txtBoxDernieresMesures_Conductivite");
			txtBoxDernieresMesures_Conductivite.Name = "txtBoxDernieresMesures_Conductivite";
			txtBoxDernieresMesures_Conductivite.ReadOnly = true;
			txtBoxDernieresMesures_Conductivite.TabStop = false;
			// 
			// lblInstConductivityUnit
			// 
			resources.ApplyResources(lblInstConductivityUnit, "lblInstConductivityUnit");
			lblInstConductivityUnit.Name = "lblInstConductivityUnit";
			// 
			// labelDernieresMesures_NiveauOuTirantAir
			// 
			resources.ApplyResources(labelDernieresMesures_NiveauOuTirantAir, "labelDernieresMesures_NiveauOuTirantAir");
			labelDernieresMesures_NiveauOuTirantAir.Name = "labelDernieresMesures_NiveauOuTirantAir";
			// 
			// labelDernieresMesures_PressionEau
			// 
			resources.ApplyResources(labelDernieresMesures_PressionEau, "labelDernieresMesures_PressionEau");
			labelDernieresMesures_PressionEau.Name = "labelDernieresMesures_PressionEau";
			// 
			// labelDernieresMesures_TemperatureEau
			// 
			resources.ApplyResources(labelDernieresMesures_TemperatureEau, "labelDernieresMesures_TemperatureEau");
			labelDernieresMesures_TemperatureEau.Name = "labelDernieresMesures_TemperatureEau";
			// 
			// txtBoxDernieresMesures_PressionEau
			// 
			resources.ApplyResources(txtBoxDernieresMesures_PressionEau, "txtBoxDernieresMesures_PressionEau");
			txtBoxDernieresMesures_PressionEau.Name = "txtBoxDernieresMesures_PressionEau";
			txtBoxDernieresMesures_PressionEau.ReadOnly = true;
			txtBoxDernieresMesures_PressionEau.TabStop = false;
			// 
			// txtBoxDernieresMesures_NiveauOuRattement
			// 
			resources.ApplyResources(txtBoxDernieresMesures_NiveauOuRattement, "txtBoxDernieresMesures_NiveauOuRattement");
			txtBoxDernieresMesures_NiveauOuRattement.Name = "txtBoxDernieresMesures_NiveauOuRattement";
			txtBoxDernieresMesures_NiveauOuRattement.ReadOnly = true;
			// 
			// txtBoxDernieresMesures_TemperatureEau
			// 
			resources.ApplyResources(txtBoxDernieresMesures_TemperatureEau, "txtBoxDernieresMesures_TemperatureEau");
			txtBoxDernieresMesures_TemperatureEau.Name = "txtBoxDernieresMesures_TemperatureEau";
			txtBoxDernieresMesures_TemperatureEau.ReadOnly = true;
			txtBoxDernieresMesures_TemperatureEau.TabStop = false;
			// 
			// btnDernieresMesures_MiseEchelle
			// 
			resources.ApplyResources(btnDernieresMesures_MiseEchelle, "btnDernieresMesures_MiseEchelle");
			btnDernieresMesures_MiseEchelle.Name = "btnDernieresMesures_MiseEchelle";
			btnDernieresMesures_MiseEchelle.UseVisualStyleBackColor = true;
			btnDernieresMesures_MiseEchelle.Click += new System.EventHandler(BtnMiseEchelle_Click);
			// 
			// label26
			// 
			resources.ApplyResources(label26, "label26");
			label26.Name = "label26";
			// 
			// label27
			// 
			resources.ApplyResources(label27, "label27");
			label27.Name = "label27";
			// 
			// label28
			// 
			resources.ApplyResources(label28, "label28");
			label28.Name = "label28";
			// 
			// groupBoxDernieresMesures
			// 
			groupBoxDernieresMesures.Controls.Add(txtBoxDernieresMesures_DateHeure);
			groupBoxDernieresMesures.Controls.Add(btnDernieresMesures_MiseAHeure);
			groupBoxDernieresMesures.Controls.Add(DernieresMesures_DateHeure);
			resources.ApplyResources(groupBoxDernieresMesures, "groupBoxDernieresMesures");
			groupBoxDernieresMesures.Name = "groupBoxDernieresMesures";
			groupBoxDernieresMesures.TabStop = false;
			// 
			// txtBoxDernieresMesures_DateHeure
			// 
			resources.ApplyResources(txtBoxDernieresMesures_DateHeure, "txtBoxDernieresMesures_DateHeure");
			txtBoxDernieresMesures_DateHeure.Name = "txtBoxDernieresMesures_DateHeure";
			txtBoxDernieresMesures_DateHeure.ReadOnly = true;
			// 
			// btnDernieresMesures_MiseAHeure
			// 
			resources.ApplyResources(btnDernieresMesures_MiseAHeure, "btnDernieresMesures_MiseAHeure");
			btnDernieresMesures_MiseAHeure.Name = "btnDernieresMesures_MiseAHeure";
			btnDernieresMesures_MiseAHeure.UseVisualStyleBackColor = true;
			btnDernieresMesures_MiseAHeure.Click += new System.EventHandler(BtnMiseAHeure_Click);
			// 
			// DernieresMesures_DateHeure
			// 
			resources.ApplyResources(DernieresMesures_DateHeure, "DernieresMesures_DateHeure");
			DernieresMesures_DateHeure.Name = "DernieresMesures_DateHeure";
			// 
			// btnDernieresMesures_ForceAcquisition
			// 
			resources.ApplyResources(btnDernieresMesures_ForceAcquisition, "btnDernieresMesures_ForceAcquisition");
			btnDernieresMesures_ForceAcquisition.Name = "btnDernieresMesures_ForceAcquisition";
			btnDernieresMesures_ForceAcquisition.UseVisualStyleBackColor = true;
			btnDernieresMesures_ForceAcquisition.Click += new System.EventHandler(BtnForceMesure_Click);
			// 
			// tabParametrageTransmission
			// 
			resources.ApplyResources(tabParametrageTransmission, "tabParametrageTransmission");
			tabParametrageTransmission.BackColor = System.Drawing.Color.Beige;
			tabParametrageTransmission.Controls.Add(pnlProtocols);
			tabParametrageTransmission.Controls.Add(pnlTop);
			tabParametrageTransmission.Controls.Add(groupBoxParam2Buttons);
			tabParametrageTransmission.Name = "tabParametrageTransmission";
			// 
			// pnlProtocols
			// 
			resources.ApplyResources(pnlProtocols, "pnlProtocols");
			pnlProtocols.Controls.Add(groupBoxProtocolMQTT);
			pnlProtocols.Controls.Add(groupBoxProtocolFTP);
			pnlProtocols.Controls.Add(groupBoxProtocolSMS);
			pnlProtocols.Name = "pnlProtocols";
			// 
			// groupBoxProtocolMQTT
			// 
			groupBoxProtocolMQTT.Controls.Add(groupBoxMQTT_Topics);
			groupBoxProtocolMQTT.Controls.Add(checkBoxJSON);
			groupBoxProtocolMQTT.Controls.Add(checkBoxRetain);
			groupBoxProtocolMQTT.Controls.Add(textBoxMQTT_Pwd);
			groupBoxProtocolMQTT.Controls.Add(labelMQTT_Pwd);
			groupBoxProtocolMQTT.Controls.Add(textBoxMQTT_Login);
			groupBoxProtocolMQTT.Controls.Add(labelMQTT_Login);
			groupBoxProtocolMQTT.Controls.Add(textBoxMQTT_NoPort);
			groupBoxProtocolMQTT.Controls.Add(labelMQTT_NoPort);
			groupBoxProtocolMQTT.Controls.Add(textBoxMQTT_IP);
			groupBoxProtocolMQTT.Controls.Add(labelMQTT_IP);
			resources.ApplyResources(groupBoxProtocolMQTT, "groupBoxProtocolMQTT");
			groupBoxProtocolMQTT.Name = "groupBoxProtocolMQTT";
			groupBoxProtocolMQTT.TabStop = false;
			// 
			// groupBoxMQTT_Topics
			// 
			groupBoxMQTT_Topics.Controls.Add(textBoxMQTT_Cellule);
			groupBoxMQTT_Topics.Controls.Add(labelMQTT_Cellule);
			groupBoxMQTT_Topics.Controls.Add(textBoxMQTT_MesureRabattement);
			groupBoxMQTT_Topics.Controls.Add(labelMQTT_MesureRabattement);
			groupBoxMQTT_Topics.Controls.Add(textBoxMQTT_MesureNiveau);
			groupBoxMQTT_Topics.Controls.Add(labelMQTT_MesureNiveau);
			groupBoxMQTT_Topics.Controls.Add(textBoxMQTT_PressionEau);
			groupBoxMQTT_Topics.Controls.Add(labelMQTT_PressionEau);
			groupBoxMQTT_Topics.Controls.Add(textBoxMQTT_TemperatureEau);
			groupBoxMQTT_Topics.Controls.Add(labelMQTT_TemperatureEau);
			groupBoxMQTT_Topics.Controls.Add(textBoxMQTT_TemperatureAir);
			groupBoxMQTT_Topics.Controls.Add(labelMQTT_TemperatureAir);
			groupBoxMQTT_Topics.Controls.Add(textBoxMQTT_TensionPiles);
			groupBoxMQTT_Topics.Controls.Add(labelMQTT_TensionPiles);
			groupBoxMQTT_Topics.Controls.Add(textBoxMQTT_PressionAthmo);
			groupBoxMQTT_Topics.Controls.Add(label1MQTT_PressionAthmo);
			resources.ApplyResources(groupBoxMQTT_Topics, "groupBoxMQTT_Topics");
			groupBoxMQTT_Topics.Name = "groupBoxMQTT_Topics";
			groupBoxMQTT_Topics.TabStop = false;
			// 
			// textBoxMQTT_Cellule
			// 
			resources.ApplyResources(textBoxMQTT_Cellule, "textBoxMQTT_Cellule");
			textBoxMQTT_Cellule.Name = "textBoxMQTT_Cellule";
			textBoxMQTT_Cellule.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_Cellule
			// 
			resources.ApplyResources(labelMQTT_Cellule, "labelMQTT_Cellule");
			labelMQTT_Cellule.Name = "labelMQTT_Cellule";
			// 
			// textBoxMQTT_MesureRabattement
			// 
			resources.ApplyResources(textBoxMQTT_MesureRabattement, "textBoxMQTT_MesureRabattement");
			textBoxMQTT_MesureRabattement.Name = "textBoxMQTT_MesureRabattement";
			textBoxMQTT_MesureRabattement.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_MesureRabattement
			// 
			resources.ApplyResources(labelMQTT_MesureRabattement, "labelMQTT_MesureRabattement");
			labelMQTT_MesureRabattement.Name = "labelMQTT_MesureRabattement";
			// 
			// textBoxMQTT_MesureNiveau
			// 
			resources.ApplyResources(textBoxMQTT_MesureNiveau, "textBoxMQTT_MesureNiveau");
			textBoxMQTT_MesureNiveau.Name = "textBoxMQTT_MesureNiveau";
			textBoxMQTT_MesureNiveau.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_MesureNiveau
			// 
			resources.ApplyResources(labelMQTT_MesureNiveau, "labelMQTT_MesureNiveau");
			labelMQTT_MesureNiveau.Name = "labelMQTT_MesureNiveau";
			// 
			// textBoxMQTT_PressionEau
			// 
			resources.ApplyResources(textBoxMQTT_PressionEau, "textBoxMQTT_PressionEau");
			textBoxMQTT_PressionEau.Name = "textBoxMQTT_PressionEau";
			textBoxMQTT_PressionEau.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_PressionEau
			// 
			resources.ApplyResources(labelMQTT_PressionEau, "labelMQTT_PressionEau");
			labelMQTT_PressionEau.Name = "labelMQTT_PressionEau";
			// 
			// textBoxMQTT_TemperatureEau
			// 
			resources.ApplyResources(textBoxMQTT_TemperatureEau, "textBoxMQTT_TemperatureEau");
			textBoxMQTT_TemperatureEau.Name = "textBoxMQTT_TemperatureEau";
			textBoxMQTT_TemperatureEau.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_TemperatureEau
			// 
			resources.ApplyResources(labelMQTT_TemperatureEau, "labelMQTT_TemperatureEau");
			labelMQTT_TemperatureEau.Name = "labelMQTT_TemperatureEau";
			// 
			// textBoxMQTT_TemperatureAir
			// 
			resources.ApplyResources(textBoxMQTT_TemperatureAir, "textBoxMQTT_TemperatureAir");
			textBoxMQTT_TemperatureAir.Name = "textBoxMQTT_TemperatureAir";
			textBoxMQTT_TemperatureAir.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_TemperatureAir
			// 
			resources.ApplyResources(labelMQTT_TemperatureAir, "labelMQTT_TemperatureAir");
			labelMQTT_TemperatureAir.Name = "labelMQTT_TemperatureAir";
			// 
			// textBoxMQTT_TensionPiles
			// 
			resources.ApplyResources(textBoxMQTT_TensionPiles, "textBoxMQTT_TensionPiles");
			textBoxMQTT_TensionPiles.Name = "textBoxMQTT_TensionPiles";
			textBoxMQTT_TensionPiles.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_TensionPiles
			// 
			resources.ApplyResources(labelMQTT_TensionPiles, "labelMQTT_TensionPiles");
			labelMQTT_TensionPiles.Name = "labelMQTT_TensionPiles";
			// 
			// textBoxMQTT_PressionAthmo
			// 
			resources.ApplyResources(textBoxMQTT_PressionAthmo, "textBoxMQTT_PressionAthmo");
			textBoxMQTT_PressionAthmo.Name = "textBoxMQTT_PressionAthmo";
			textBoxMQTT_PressionAthmo.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// label1MQTT_PressionAthmo
			// 
			resources.ApplyResources(label1MQTT_PressionAthmo, "label1MQTT_PressionAthmo");
			label1MQTT_PressionAthmo.Name = "label1MQTT_PressionAthmo";
			// 
			// checkBoxJSON
			// 
			resources.ApplyResources(checkBoxJSON, "checkBoxJSON");
			checkBoxJSON.Name = "checkBoxJSON";
			checkBoxJSON.UseVisualStyleBackColor = true;
			checkBoxJSON.Click += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// checkBoxRetain
			// 
			resources.ApplyResources(checkBoxRetain, "checkBoxRetain");
			checkBoxRetain.Name = "checkBoxRetain";
			checkBoxRetain.UseVisualStyleBackColor = true;
			checkBoxRetain.Click += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// textBoxMQTT_Pwd
			// 
			resources.ApplyResources(textBoxMQTT_Pwd, "textBoxMQTT_Pwd");
			textBoxMQTT_Pwd.Name = "textBoxMQTT_Pwd";
			textBoxMQTT_Pwd.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_Pwd
			// 
			resources.ApplyResources(labelMQTT_Pwd, "labelMQTT_Pwd");
			labelMQTT_Pwd.Name = "labelMQTT_Pwd";
			// 
			// textBoxMQTT_Login
			// 
			resources.ApplyResources(textBoxMQTT_Login, "textBoxMQTT_Login");
			textBoxMQTT_Login.Name = "textBoxMQTT_Login";
			textBoxMQTT_Login.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_Login
			// 
			resources.ApplyResources(labelMQTT_Login, "labelMQTT_Login");
			labelMQTT_Login.Name = "labelMQTT_Login";
			// 
			// textBoxMQTT_NoPort
			// 
			resources.ApplyResources(textBoxMQTT_NoPort, "textBoxMQTT_NoPort");
			textBoxMQTT_NoPort.Name = "textBoxMQTT_NoPort";
			textBoxMQTT_NoPort.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_NoPort
			// 
			resources.ApplyResources(labelMQTT_NoPort, "labelMQTT_NoPort");
			labelMQTT_NoPort.Name = "labelMQTT_NoPort";
			// 
			// textBoxMQTT_IP
			// 
			resources.ApplyResources(textBoxMQTT_IP, "textBoxMQTT_IP");
			textBoxMQTT_IP.Name = "textBoxMQTT_IP";
			textBoxMQTT_IP.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMQTT_IP
			// 
			resources.ApplyResources(labelMQTT_IP, "labelMQTT_IP");
			labelMQTT_IP.Name = "labelMQTT_IP";
			// 
			// groupBoxProtocolFTP
			// 
			groupBoxProtocolFTP.Controls.Add(btnHelpFTPFile);
			groupBoxProtocolFTP.Controls.Add(grpbxServerFTP2);
			groupBoxProtocolFTP.Controls.Add(grpbxServerFTP1);
			groupBoxProtocolFTP.Controls.Add(comboBoxFTPFormat);
			groupBoxProtocolFTP.Controls.Add(labelFTPFormat);
			groupBoxProtocolFTP.Controls.Add(checkBoxFTP_LZO);
			groupBoxProtocolFTP.Controls.Add(textBoxFTP_NomFichier);
			groupBoxProtocolFTP.Controls.Add(labelFTP_NomFichier);
			resources.ApplyResources(groupBoxProtocolFTP, "groupBoxProtocolFTP");
			groupBoxProtocolFTP.Name = "groupBoxProtocolFTP";
			groupBoxProtocolFTP.TabStop = false;
			// 
			// btnHelpFTPFile
			// 
			resources.ApplyResources(btnHelpFTPFile, "btnHelpFTPFile");
			btnHelpFTPFile.Name = "btnHelpFTPFile";
			btnHelpFTPFile.UseVisualStyleBackColor = true;
			btnHelpFTPFile.Click += new System.EventHandler(btnHelpFTPFile_Click);
			// 
			// grpbxServerFTP2
			// 
			resources.ApplyResources(grpbxServerFTP2, "grpbxServerFTP2");
			grpbxServerFTP2.Controls.Add(txtbxFTP2PhoneNumber);
			grpbxServerFTP2.Controls.Add(lblFTP2PhoneNumber);
			grpbxServerFTP2.Controls.Add(lblFTP2MessageSMS);
			grpbxServerFTP2.Controls.Add(txtbxFTP2MessageSMS);
			grpbxServerFTP2.Controls.Add(chkbxServerFTP2Enabled);
			grpbxServerFTP2.Controls.Add(textBoxFTP2_IP);
			grpbxServerFTP2.Controls.Add(labelFTP2_IP);
			grpbxServerFTP2.Controls.Add(labelFTP2_NoPort);
			grpbxServerFTP2.Controls.Add(checkBoxFTP2Passif);
			grpbxServerFTP2.Controls.Add(textBoxFTP2_NoPort);
			grpbxServerFTP2.Controls.Add(labelFTP2_Repertoire);
			grpbxServerFTP2.Controls.Add(textBoxFTP2_Pwd);
			grpbxServerFTP2.Controls.Add(textBoxFTP2_Repertoire);
			grpbxServerFTP2.Controls.Add(labelFTP2_Pwd);
			grpbxServerFTP2.Controls.Add(labelFTP2_Login);
			grpbxServerFTP2.Controls.Add(textBoxFTP2_Login);
			grpbxServerFTP2.Name = "grpbxServerFTP2";
			grpbxServerFTP2.TabStop = false;
			// 
			// txtbxFTP2PhoneNumber
			// 
			resources.ApplyResources(txtbxFTP2PhoneNumber, "txtbxFTP2PhoneNumber");
			txtbxFTP2PhoneNumber.Name = "txtbxFTP2PhoneNumber";
			txtbxFTP2PhoneNumber.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// lblFTP2PhoneNumber
			// 
			resources.ApplyResources(lblFTP2PhoneNumber, "lblFTP2PhoneNumber");
			lblFTP2PhoneNumber.Name = "lblFTP2PhoneNumber";
			// 
			// lblFTP2MessageSMS
			// 
			resources.ApplyResources(lblFTP2MessageSMS, "lblFTP2MessageSMS");
			lblFTP2MessageSMS.Name = "lblFTP2MessageSMS";
			// 
			// txtbxFTP2MessageSMS
			// 
			resources.ApplyResources(txtbxFTP2MessageSMS, "txtbxFTP2MessageSMS");
			txtbxFTP2MessageSMS.Name = "txtbxFTP2MessageSMS";
			txtbxFTP2MessageSMS.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// chkbxServerFTP2Enabled
			// 
			resources.ApplyResources(chkbxServerFTP2Enabled, "chkbxServerFTP2Enabled");
			chkbxServerFTP2Enabled.Checked = true;
			chkbxServerFTP2Enabled.CheckState = System.Windows.Forms.CheckState.Checked;
			chkbxServerFTP2Enabled.Name = "chkbxServerFTP2Enabled";
			chkbxServerFTP2Enabled.UseVisualStyleBackColor = true;
			chkbxServerFTP2Enabled.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
			// 
			// textBoxFTP2_IP
			// 
			resources.ApplyResources(textBoxFTP2_IP, "textBoxFTP2_IP");
			textBoxFTP2_IP.Name = "textBoxFTP2_IP";
			textBoxFTP2_IP.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelFTP2_IP
			// 
			resources.ApplyResources(labelFTP2_IP, "labelFTP2_IP");
			labelFTP2_IP.Name = "labelFTP2_IP";
			// 
			// labelFTP2_NoPort
			// 
			resources.ApplyResources(labelFTP2_NoPort, "labelFTP2_NoPort");
			labelFTP2_NoPort.Name = "labelFTP2_NoPort";
			// 
			// checkBoxFTP2Passif
			// 
			resources.ApplyResources(checkBoxFTP2Passif, "checkBoxFTP2Passif");
			checkBoxFTP2Passif.Name = "checkBoxFTP2Passif";
			checkBoxFTP2Passif.UseVisualStyleBackColor = true;
			checkBoxFTP2Passif.CheckedChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// textBoxFTP2_NoPort
			// 
			resources.ApplyResources(textBoxFTP2_NoPort, "textBoxFTP2_NoPort");
			textBoxFTP2_NoPort.Name = "textBoxFTP2_NoPort";
			textBoxFTP2_NoPort.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelFTP2_Repertoire
			// 
			resources.ApplyResources(labelFTP2_Repertoire, "labelFTP2_Repertoire");
			labelFTP2_Repertoire.Name = "labelFTP2_Repertoire";
			// 
			// textBoxFTP2_Pwd
			// 
			resources.ApplyResources(textBoxFTP2_Pwd, "textBoxFTP2_Pwd");
			textBoxFTP2_Pwd.Name = "textBoxFTP2_Pwd";
			textBoxFTP2_Pwd.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// textBoxFTP2_Repertoire
			// 
			resources.ApplyResources(textBoxFTP2_Repertoire, "textBoxFTP2_Repertoire");
			textBoxFTP2_Repertoire.Name = "textBoxFTP2_Repertoire";
			textBoxFTP2_Repertoire.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelFTP2_Pwd
			// 
			resources.ApplyResources(labelFTP2_Pwd, "labelFTP2_Pwd");
			labelFTP2_Pwd.Name = "labelFTP2_Pwd";
			// 
			// labelFTP2_Login
			// 
			resources.ApplyResources(labelFTP2_Login, "labelFTP2_Login");
			labelFTP2_Login.Name = "labelFTP2_Login";
			// 
			// textBoxFTP2_Login
			// 
			resources.ApplyResources(textBoxFTP2_Login, "textBoxFTP2_Login");
			textBoxFTP2_Login.Name = "textBoxFTP2_Login";
			textBoxFTP2_Login.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// grpbxServerFTP1
			// 
			resources.ApplyResources(grpbxServerFTP1, "grpbxServerFTP1");
			grpbxServerFTP1.Controls.Add(txtbxFTP1PhoneNumber);
			grpbxServerFTP1.Controls.Add(lblFTP1PhoneNumber);
			grpbxServerFTP1.Controls.Add(lblFTP1MessageSMS);
			grpbxServerFTP1.Controls.Add(txtbxFTP1MessageSMS);
			grpbxServerFTP1.Controls.Add(chkbxServerFTP1Enabled);
			grpbxServerFTP1.Controls.Add(textBoxFTP1_IP);
			grpbxServerFTP1.Controls.Add(labelFTP1_IP);
			grpbxServerFTP1.Controls.Add(labelFTP1_NoPort);
			grpbxServerFTP1.Controls.Add(checkBoxFTP1Passif);
			grpbxServerFTP1.Controls.Add(textBoxFTP1_NoPort);
			grpbxServerFTP1.Controls.Add(labelFTP1_Repertoire);
			grpbxServerFTP1.Controls.Add(textBoxFTP1_Pwd);
			grpbxServerFTP1.Controls.Add(textBoxFTP1_Repertoire);
			grpbxServerFTP1.Controls.Add(labelFTP1_Pwd);
			grpbxServerFTP1.Controls.Add(labelFTP1_Login);
			grpbxServerFTP1.Controls.Add(textBoxFTP1_Login);
			grpbxServerFTP1.Name = "grpbxServerFTP1";
			grpbxServerFTP1.TabStop = false;
			// 
			// txtbxFTP1PhoneNumber
			// 
			resources.ApplyResources(txtbxFTP1PhoneNumber, "txtbxFTP1PhoneNumber");
			txtbxFTP1PhoneNumber.Name = "txtbxFTP1PhoneNumber";
			txtbxFTP1PhoneNumber.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// lblFTP1PhoneNumber
			// 
			resources.ApplyResources(lblFTP1PhoneNumber, "lblFTP1PhoneNumber");
			lblFTP1PhoneNumber.Name = "lblFTP1PhoneNumber";
			// 
			// lblFTP1MessageSMS
			// 
			resources.ApplyResources(lblFTP1MessageSMS, "lblFTP1MessageSMS");
			lblFTP1MessageSMS.Name = "lblFTP1MessageSMS";
			// 
			// txtbxFTP1MessageSMS
			// 
			resources.ApplyResources(txtbxFTP1MessageSMS, "txtbxFTP1MessageSMS");
			txtbxFTP1MessageSMS.Name = "txtbxFTP1MessageSMS";
			txtbxFTP1MessageSMS.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// chkbxServerFTP1Enabled
			// 
			resources.ApplyResources(chkbxServerFTP1Enabled, "chkbxServerFTP1Enabled");
			chkbxServerFTP1Enabled.Checked = true;
			chkbxServerFTP1Enabled.CheckState = System.Windows.Forms.CheckState.Checked;
			chkbxServerFTP1Enabled.Name = "chkbxServerFTP1Enabled";
			chkbxServerFTP1Enabled.UseVisualStyleBackColor = true;
			chkbxServerFTP1Enabled.CheckedChanged += new System.EventHandler(chkbxServerFTP1Enabled_CheckedChanged);
			// 
			// textBoxFTP1_IP
			// 
			resources.ApplyResources(textBoxFTP1_IP, "textBoxFTP1_IP");
			textBoxFTP1_IP.Name = "textBoxFTP1_IP";
			textBoxFTP1_IP.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelFTP1_IP
			// 
			resources.ApplyResources(labelFTP1_IP, "labelFTP1_IP");
			labelFTP1_IP.Name = "labelFTP1_IP";
			// 
			// labelFTP1_NoPort
			// 
			resources.ApplyResources(labelFTP1_NoPort, "labelFTP1_NoPort");
			labelFTP1_NoPort.Name = "labelFTP1_NoPort";
			// 
			// checkBoxFTP1Passif
			// 
			resources.ApplyResources(checkBoxFTP1Passif, "checkBoxFTP1Passif");
			checkBoxFTP1Passif.Name = "checkBoxFTP1Passif";
			checkBoxFTP1Passif.UseVisualStyleBackColor = true;
			checkBoxFTP1Passif.Click += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// textBoxFTP1_NoPort
			// 
			resources.ApplyResources(textBoxFTP1_NoPort, "textBoxFTP1_NoPort");
			textBoxFTP1_NoPort.Name = "textBoxFTP1_NoPort";
			textBoxFTP1_NoPort.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelFTP1_Repertoire
			// 
			resources.ApplyResources(labelFTP1_Repertoire, "labelFTP1_Repertoire");
			labelFTP1_Repertoire.Name = "labelFTP1_Repertoire";
			// 
			// textBoxFTP1_Pwd
			// 
			resources.ApplyResources(textBoxFTP1_Pwd, "textBoxFTP1_Pwd");
			textBoxFTP1_Pwd.Name = "textBoxFTP1_Pwd";
			textBoxFTP1_Pwd.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// textBoxFTP1_Repertoire
			// 
			resources.ApplyResources(textBoxFTP1_Repertoire, "textBoxFTP1_Repertoire");
			textBoxFTP1_Repertoire.Name = "textBoxFTP1_Repertoire";
			textBoxFTP1_Repertoire.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelFTP1_Pwd
			// 
			resources.ApplyResources(labelFTP1_Pwd, "labelFTP1_Pwd");
			labelFTP1_Pwd.Name = "labelFTP1_Pwd";
			// 
			// labelFTP1_Login
			// 
			resources.ApplyResources(labelFTP1_Login, "labelFTP1_Login");
			labelFTP1_Login.Name = "labelFTP1_Login";
			// 
			// textBoxFTP1_Login
			// 
			resources.ApplyResources(textBoxFTP1_Login, "textBoxFTP1_Login");
			textBoxFTP1_Login.Name = "textBoxFTP1_Login";
			textBoxFTP1_Login.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// comboBoxFTPFormat
			// 
			resources.ApplyResources(comboBoxFTPFormat, "comboBoxFTPFormat");
			comboBoxFTPFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxFTPFormat.FormattingEnabled = true;
			comboBoxFTPFormat.Items.AddRange(new object[] { resources.GetString("comboBoxFTPFormat.Items"), resources.GetString("comboBoxFTPFormat.Items1") });
			comboBoxFTPFormat.Name = "comboBoxFTPFormat";
			comboBoxFTPFormat.SelectedIndexChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelFTPFormat
			// 
			resources.ApplyResources(labelFTPFormat, "labelFTPFormat");
			labelFTPFormat.Name = "labelFTPFormat";
			// 
			// checkBoxFTP_LZO
			// 
			resources.ApplyResources(checkBoxFTP_LZO, "checkBoxFTP_LZO");
			checkBoxFTP_LZO.Name = "checkBoxFTP_LZO";
			checkBoxFTP_LZO.UseVisualStyleBackColor = true;
			checkBoxFTP_LZO.Click += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// textBoxFTP_NomFichier
			// 
			resources.ApplyResources(textBoxFTP_NomFichier, "textBoxFTP_NomFichier");
			textBoxFTP_NomFichier.Name = "textBoxFTP_NomFichier";
			textBoxFTP_NomFichier.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelFTP_NomFichier
			// 
			resources.ApplyResources(labelFTP_NomFichier, "labelFTP_NomFichier");
			labelFTP_NomFichier.Name = "labelFTP_NomFichier";
			// 
			// groupBoxProtocolSMS
			// 
			groupBoxProtocolSMS.Controls.Add(textBoxSMS_NoTelephone);
			groupBoxProtocolSMS.Controls.Add(labelSMS_NoTelephone);
			resources.ApplyResources(groupBoxProtocolSMS, "groupBoxProtocolSMS");
			groupBoxProtocolSMS.Name = "groupBoxProtocolSMS";
			groupBoxProtocolSMS.TabStop = false;
			// 
			// textBoxSMS_NoTelephone
			// 
			resources.ApplyResources(textBoxSMS_NoTelephone, "textBoxSMS_NoTelephone");
			textBoxSMS_NoTelephone.Name = "textBoxSMS_NoTelephone";
			textBoxSMS_NoTelephone.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelSMS_NoTelephone
			// 
			resources.ApplyResources(labelSMS_NoTelephone, "labelSMS_NoTelephone");
			labelSMS_NoTelephone.Name = "labelSMS_NoTelephone";
			// 
			// pnlTop
			// 
			resources.ApplyResources(pnlTop, "pnlTop");
			pnlTop.Controls.Add(grpbxWakeup);
			pnlTop.Controls.Add(groupboxTransmission);
			pnlTop.Controls.Add(groupBoxModem);
			pnlTop.Name = "pnlTop";
			// 
			// grpbxWakeup
			// 
			resources.ApplyResources(grpbxWakeup, "grpbxWakeup");
			grpbxWakeup.Controls.Add(btnHelpSMS);
			grpbxWakeup.Controls.Add(cboWakeupEndDay);
			grpbxWakeup.Controls.Add(cboWakeupBeginDay);
			grpbxWakeup.Controls.Add(label18);
			grpbxWakeup.Controls.Add(label17);
			grpbxWakeup.Controls.Add(txtbxWakeupEndMinute);
			grpbxWakeup.Controls.Add(txtbxWakeupEndHour);
			grpbxWakeup.Controls.Add(label19);
			grpbxWakeup.Controls.Add(txtbxWakeupBeginMinute);
			grpbxWakeup.Controls.Add(rdbtnWakeupEnabled);
			grpbxWakeup.Controls.Add(txtbxWakeupBeginHour);
			grpbxWakeup.Controls.Add(rdbtnWakeupDisabled);
			grpbxWakeup.Controls.Add(label9);
			grpbxWakeup.Name = "grpbxWakeup";
			grpbxWakeup.TabStop = false;
			// 
			// cboWakeupEndDay
			// 
			cboWakeupEndDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboWakeupEndDay.FormattingEnabled = true;
			cboWakeupEndDay.Items.AddRange(new object[] { resources.GetString("cboWakeupEndDay.Items"), resources.GetString("cboWakeupEndDay.Items1"), resources.GetString("cboWakeupEndDay.Items2"), resources.GetString("cboWakeupEndDay.Items3"), resources.GetString("cboWakeupEndDay.Items4"), resources.GetString("cboWakeupEndDay.Items5"), resources.GetString("cboWakeupEndDay.Items6") });
			resources.ApplyResources(cboWakeupEndDay, "cboWakeupEndDay");
			cboWakeupEndDay.Name = "cboWakeupEndDay";
			// 
			// cboWakeupBeginDay
			// 
			cboWakeupBeginDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboWakeupBeginDay.FormattingEnabled = true;
			cboWakeupBeginDay.Items.AddRange(new object[] { resources.GetString("cboWakeupBeginDay.Items"), resources.GetString("cboWakeupBeginDay.Items1"), resources.GetString("cboWakeupBeginDay.Items2"), resources.GetString("cboWakeupBeginDay.Items3"), resources.GetString("cboWakeupBeginDay.Items4"), resources.GetString("cboWakeupBeginDay.Items5"), resources.GetString("cboWakeupBeginDay.Items6") });
			resources.ApplyResources(cboWakeupBeginDay, "cboWakeupBeginDay");
			cboWakeupBeginDay.Name = "cboWakeupBeginDay";
			// 
			// label18
			// 
			resources.ApplyResources(label18, "label18");
			label18.Name = "label18";
			// 
			// label17
			// 
			resources.ApplyResources(label17, "label17");
			label17.Name = "label17";
			// 
			// txtbxWakeupEndMinute
			// 
			resources.ApplyResources(txtbxWakeupEndMinute, "txtbxWakeupEndMinute");
			txtbxWakeupEndMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			txtbxWakeupEndMinute.Name = "txtbxWakeupEndMinute";
			txtbxWakeupEndMinute.Value = new decimal(new int[] { 23, 0, 0, 0 });
			txtbxWakeupEndMinute.ValueChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// txtbxWakeupEndHour
			// 
			resources.ApplyResources(txtbxWakeupEndHour, "txtbxWakeupEndHour");
			txtbxWakeupEndHour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
			txtbxWakeupEndHour.Name = "txtbxWakeupEndHour";
			txtbxWakeupEndHour.Value = new decimal(new int[] { 23, 0, 0, 0 });
			txtbxWakeupEndHour.ValueChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// label19
			// 
			resources.ApplyResources(label19, "label19");
			label19.Name = "label19";
			// 
			// txtbxWakeupBeginMinute
			// 
			resources.ApplyResources(txtbxWakeupBeginMinute, "txtbxWakeupBeginMinute");
			txtbxWakeupBeginMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			txtbxWakeupBeginMinute.Name = "txtbxWakeupBeginMinute";
			txtbxWakeupBeginMinute.Value = new decimal(new int[] { 23, 0, 0, 0 });
			txtbxWakeupBeginMinute.ValueChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// rdbtnWakeupEnabled
			// 
			resources.ApplyResources(rdbtnWakeupEnabled, "rdbtnWakeupEnabled");
			rdbtnWakeupEnabled.Name = "rdbtnWakeupEnabled";
			rdbtnWakeupEnabled.TabStop = true;
			rdbtnWakeupEnabled.UseVisualStyleBackColor = true;
			rdbtnWakeupEnabled.CheckedChanged += new System.EventHandler(rdbtnWakeupEnabled_CheckedChanged);
			// 
			// txtbxWakeupBeginHour
			// 
			resources.ApplyResources(txtbxWakeupBeginHour, "txtbxWakeupBeginHour");
			txtbxWakeupBeginHour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
			txtbxWakeupBeginHour.Name = "txtbxWakeupBeginHour";
			txtbxWakeupBeginHour.Value = new decimal(new int[] { 23, 0, 0, 0 });
			txtbxWakeupBeginHour.ValueChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// rdbtnWakeupDisabled
			// 
			resources.ApplyResources(rdbtnWakeupDisabled, "rdbtnWakeupDisabled");
			rdbtnWakeupDisabled.Name = "rdbtnWakeupDisabled";
			rdbtnWakeupDisabled.TabStop = true;
			rdbtnWakeupDisabled.UseVisualStyleBackColor = true;
			rdbtnWakeupDisabled.CheckedChanged += new System.EventHandler(rdbtnWakeupDisabled_CheckedChanged);
			// 
			// label9
			// 
			resources.ApplyResources(label9, "label9");
			label9.Name = "label9";
			// 
			// groupboxTransmission
			// 
			groupboxTransmission.Controls.Add(buttonInfoMQTTAuto);
			groupboxTransmission.Controls.Add(lblPeriodTransAlarmUnit);
			groupboxTransmission.Controls.Add(rdbtnReducTransAlarmYes);
			groupboxTransmission.Controls.Add(txtbxReducTransAlarm);
			groupboxTransmission.Controls.Add(rdbtnReducTransAlarmNo);
			groupboxTransmission.Controls.Add(lblPeriodTransAlarm);
			groupboxTransmission.Controls.Add(comboBoxJour);
			groupboxTransmission.Controls.Add(label20);
			groupboxTransmission.Controls.Add(textBoxMinute);
			groupboxTransmission.Controls.Add(btnContenuTransfert);
			groupboxTransmission.Controls.Add(labelMinute);
			groupboxTransmission.Controls.Add(btnDernieresMesures_ForceTransmission);
			groupboxTransmission.Controls.Add(textBoxHeure);
			groupboxTransmission.Controls.Add(labelHeure);
			groupboxTransmission.Controls.Add(labelJour);
			groupboxTransmission.Controls.Add(comboBoxProtocole);
			groupboxTransmission.Controls.Add(labelProtocole);
			resources.ApplyResources(groupboxTransmission, "groupboxTransmission");
			groupboxTransmission.Name = "groupboxTransmission";
			groupboxTransmission.TabStop = false;
			// 
			// buttonInfoMQTTAuto
			// 
			resources.ApplyResources(buttonInfoMQTTAuto, "buttonInfoMQTTAuto");
			buttonInfoMQTTAuto.Name = "buttonInfoMQTTAuto";
			buttonInfoMQTTAuto.UseVisualStyleBackColor = true;
			buttonInfoMQTTAuto.Click += new System.EventHandler(ButtonInfoMQTTAuto_Click);
			// 
			// lblPeriodTransAlarmUnit
			// 
			resources.ApplyResources(lblPeriodTransAlarmUnit, "lblPeriodTransAlarmUnit");
			lblPeriodTransAlarmUnit.Name = "lblPeriodTransAlarmUnit";
			// 
			// rdbtnReducTransAlarmYes
			// 
			resources.ApplyResources(rdbtnReducTransAlarmYes, "rdbtnReducTransAlarmYes");
			rdbtnReducTransAlarmYes.Name = "rdbtnReducTransAlarmYes";
			rdbtnReducTransAlarmYes.TabStop = true;
			rdbtnReducTransAlarmYes.UseVisualStyleBackColor = true;
			rdbtnReducTransAlarmYes.CheckedChanged += new System.EventHandler(rdbtnReducTransAlarmYes_CheckedChanged);
			// 
			// txtbxReducTransAlarm
			// 
			resources.ApplyResources(txtbxReducTransAlarm, "txtbxReducTransAlarm");
			txtbxReducTransAlarm.Maximum = new decimal(new int[] { 604800, 0, 0, 0 });
			txtbxReducTransAlarm.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			txtbxReducTransAlarm.Name = "txtbxReducTransAlarm";
			txtbxReducTransAlarm.Value = new decimal(new int[] { 23, 0, 0, 0 });
			// 
			// rdbtnReducTransAlarmNo
			// 
			resources.ApplyResources(rdbtnReducTransAlarmNo, "rdbtnReducTransAlarmNo");
			rdbtnReducTransAlarmNo.Name = "rdbtnReducTransAlarmNo";
			rdbtnReducTransAlarmNo.TabStop = true;
			rdbtnReducTransAlarmNo.UseVisualStyleBackColor = true;
			rdbtnReducTransAlarmNo.CheckedChanged += new System.EventHandler(rdbtnReducTransAlarmNo_CheckedChanged);
			// 
			// lblPeriodTransAlarm
			// 
			resources.ApplyResources(lblPeriodTransAlarm, "lblPeriodTransAlarm");
			lblPeriodTransAlarm.Name = "lblPeriodTransAlarm";
			// 
			// comboBoxJour
			// 
			comboBoxJour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxJour.FormattingEnabled = true;
			comboBoxJour.Items.AddRange(new object[] { resources.GetString("comboBoxJour.Items"), resources.GetString("comboBoxJour.Items1"), resources.GetString("comboBoxJour.Items2"), resources.GetString("comboBoxJour.Items3"), resources.GetString("comboBoxJour.Items4"), resources.GetString("comboBoxJour.Items5"), resources.GetString("comboBoxJour.Items6") });
			resources.ApplyResources(comboBoxJour, "comboBoxJour");
			comboBoxJour.Name = "comboBoxJour";
			comboBoxJour.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// label20
			// 
			resources.ApplyResources(label20, "label20");
			label20.Name = "label20";
			// 
			// textBoxMinute
			// 
			resources.ApplyResources(textBoxMinute, "textBoxMinute");
			textBoxMinute.Name = "textBoxMinute";
			textBoxMinute.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// btnContenuTransfert
			// 
			resources.ApplyResources(btnContenuTransfert, "btnContenuTransfert");
			btnContenuTransfert.Name = "btnContenuTransfert";
			btnContenuTransfert.UseVisualStyleBackColor = true;
			btnContenuTransfert.Click += new System.EventHandler(btnContenuTransfert_Click);
			// 
			// labelMinute
			// 
			resources.ApplyResources(labelMinute, "labelMinute");
			labelMinute.Name = "labelMinute";
			// 
			// btnDernieresMesures_ForceTransmission
			// 
			resources.ApplyResources(btnDernieresMesures_ForceTransmission, "btnDernieresMesures_ForceTransmission");
			btnDernieresMesures_ForceTransmission.Name = "btnDernieresMesures_ForceTransmission";
			btnDernieresMesures_ForceTransmission.UseVisualStyleBackColor = true;
			btnDernieresMesures_ForceTransmission.Click += new System.EventHandler(ButtonDernieresMesures_ForceTransmission_Click);
			// 
			// textBoxHeure
			// 
			resources.ApplyResources(textBoxHeure, "textBoxHeure");
			textBoxHeure.Name = "textBoxHeure";
			textBoxHeure.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelHeure
			// 
			resources.ApplyResources(labelHeure, "labelHeure");
			labelHeure.Name = "labelHeure";
			// 
			// labelJour
			// 
			resources.ApplyResources(labelJour, "labelJour");
			labelJour.Name = "labelJour";
			// 
			// comboBoxProtocole
			// 
			comboBoxProtocole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(comboBoxProtocole, "comboBoxProtocole");
			comboBoxProtocole.FormattingEnabled = true;
			comboBoxProtocole.Items.AddRange(new object[] { resources.GetString("comboBoxProtocole.Items"), resources.GetString("comboBoxProtocole.Items1"), resources.GetString("comboBoxProtocole.Items2"), resources.GetString("comboBoxProtocole.Items3"), resources.GetString("comboBoxProtocole.Items4"), resources.GetString("comboBoxProtocole.Items5") });
			comboBoxProtocole.Name = "comboBoxProtocole";
			comboBoxProtocole.SelectedIndexChanged += new System.EventHandler(ComboBoxProtocole_SelectedIndexChanged);
			// 
			// labelProtocole
			// 
			resources.ApplyResources(labelProtocole, "labelProtocole");
			labelProtocole.Name = "labelProtocole";
			// 
			// groupBoxModem
			// 
			resources.ApplyResources(groupBoxModem, "groupBoxModem");
			groupBoxModem.Controls.Add(buttonScanOperateurs);
			groupBoxModem.Controls.Add(textBoxMotDePasse);
			groupBoxModem.Controls.Add(labelMotDePasse);
			groupBoxModem.Controls.Add(textBoxLogin);
			groupBoxModem.Controls.Add(labelLogin);
			groupBoxModem.Controls.Add(textBoxAPN);
			groupBoxModem.Controls.Add(labelAPN);
			groupBoxModem.Name = "groupBoxModem";
			groupBoxModem.TabStop = false;
			// 
			// buttonScanOperateurs
			// 
			resources.ApplyResources(buttonScanOperateurs, "buttonScanOperateurs");
			buttonScanOperateurs.Name = "buttonScanOperateurs";
			buttonScanOperateurs.UseVisualStyleBackColor = true;
			buttonScanOperateurs.Click += new System.EventHandler(ButtonScanOperateurs_Click);
			// 
			// textBoxMotDePasse
			// 
			resources.ApplyResources(textBoxMotDePasse, "textBoxMotDePasse");
			textBoxMotDePasse.Name = "textBoxMotDePasse";
			textBoxMotDePasse.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelMotDePasse
			// 
			resources.ApplyResources(labelMotDePasse, "labelMotDePasse");
			labelMotDePasse.Name = "labelMotDePasse";
			// 
			// textBoxLogin
			// 
			resources.ApplyResources(textBoxLogin, "textBoxLogin");
			textBoxLogin.Name = "textBoxLogin";
			textBoxLogin.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelLogin
			// 
			resources.ApplyResources(labelLogin, "labelLogin");
			labelLogin.Name = "labelLogin";
			// 
			// textBoxAPN
			// 
			resources.ApplyResources(textBoxAPN, "textBoxAPN");
			textBoxAPN.Name = "textBoxAPN";
			textBoxAPN.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelAPN
			// 
			resources.ApplyResources(labelAPN, "labelAPN");
			labelAPN.Name = "labelAPN";
			// 
			// groupBoxParam2Buttons
			// 
			resources.ApplyResources(groupBoxParam2Buttons, "groupBoxParam2Buttons");
			groupBoxParam2Buttons.BackColor = System.Drawing.Color.Beige;
			groupBoxParam2Buttons.Controls.Add(buttonEcrireParam2Enregistreur);
			groupBoxParam2Buttons.Controls.Add(buttonLireParam2Enregistreur);
			groupBoxParam2Buttons.Name = "groupBoxParam2Buttons";
			groupBoxParam2Buttons.TabStop = false;
			// 
			// buttonEcrireParam2Enregistreur
			// 
			resources.ApplyResources(buttonEcrireParam2Enregistreur, "buttonEcrireParam2Enregistreur");
			buttonEcrireParam2Enregistreur.Name = "buttonEcrireParam2Enregistreur";
			buttonEcrireParam2Enregistreur.UseVisualStyleBackColor = true;
			buttonEcrireParam2Enregistreur.Click += new System.EventHandler(ButtonEcrireParam2Enregistreur_Click);
			// 
			// buttonLireParam2Enregistreur
			// 
			resources.ApplyResources(buttonLireParam2Enregistreur, "buttonLireParam2Enregistreur");
			buttonLireParam2Enregistreur.Name = "buttonLireParam2Enregistreur";
			buttonLireParam2Enregistreur.UseVisualStyleBackColor = true;
			buttonLireParam2Enregistreur.Click += new System.EventHandler(ButtonLireParam2Enregistreur_Click);
			// 
			// tabParametrageMesure
			// 
			tabParametrageMesure.BackColor = System.Drawing.Color.Beige;
			tabParametrageMesure.Controls.Add(pnlBtnBottom);
			tabParametrageMesure.Controls.Add(groupBox3);
			tabParametrageMesure.Controls.Add(groupBox2);
			tabParametrageMesure.Controls.Add(groupBoxPositionSonde);
			tabParametrageMesure.Controls.Add(groupBoxTypeMesure);
			tabParametrageMesure.Controls.Add(groupMarcheArret);
			tabParametrageMesure.Controls.Add(gpBoxIdentification);
			tabParametrageMesure.Controls.Add(gpBoxMesure);
			resources.ApplyResources(tabParametrageMesure, "tabParametrageMesure");
			tabParametrageMesure.Name = "tabParametrageMesure";
			// 
			// pnlBtnBottom
			// 
			resources.ApplyResources(pnlBtnBottom, "pnlBtnBottom");
			pnlBtnBottom.BackColor = System.Drawing.Color.Beige;
			pnlBtnBottom.Controls.Add(buttonLireParam1Enregistreur);
			pnlBtnBottom.Controls.Add(buttonEcrireParam1Enregistreur);
			pnlBtnBottom.Name = "pnlBtnBottom";
			// 
			// buttonLireParam1Enregistreur
			// 
			resources.ApplyResources(buttonLireParam1Enregistreur, "buttonLireParam1Enregistreur");
			buttonLireParam1Enregistreur.Name = "buttonLireParam1Enregistreur";
			buttonLireParam1Enregistreur.UseVisualStyleBackColor = true;
			buttonLireParam1Enregistreur.Click += new System.EventHandler(BtnLireParam1Enregistreur_Click);
			// 
			// buttonEcrireParam1Enregistreur
			// 
			resources.ApplyResources(buttonEcrireParam1Enregistreur, "buttonEcrireParam1Enregistreur");
			buttonEcrireParam1Enregistreur.Name = "buttonEcrireParam1Enregistreur";
			buttonEcrireParam1Enregistreur.UseVisualStyleBackColor = true;
			buttonEcrireParam1Enregistreur.Click += new System.EventHandler(ButtonEcrireParam1Enregistreur_Click);
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(lblMesurePresEauUnit);
			groupBox3.Controls.Add(lblMesureAirTempUnit);
			groupBox3.Controls.Add(edtbxMesurePresEau);
			groupBox3.Controls.Add(edtbxMesureAirTemp);
			groupBox3.Controls.Add(edtbxMesurePressAtm);
			groupBox3.Controls.Add(lblMesurePresEau);
			groupBox3.Controls.Add(lblMesureAirTemp);
			groupBox3.Controls.Add(lblMesurePressAtmUnit);
			groupBox3.Controls.Add(lblMesurePressAtm);
			groupBox3.Controls.Add(lblPeriodCondSec);
			groupBox3.Controls.Add(lblTempPeriodSec);
			groupBox3.Controls.Add(txtbxPeriodeAcquisitionCond);
			groupBox3.Controls.Add(txtbxPeriodeAcquisitionVolt);
			groupBox3.Controls.Add(txtbxPeriodeAcquisitionTemp);
			groupBox3.Controls.Add(txtBoxPeriodeAcquisitionNiv);
			groupBox3.Controls.Add(lblPeriodCond);
			groupBox3.Controls.Add(lblPeriodTemp);
			groupBox3.Controls.Add(lblPeriodVoltSec);
			groupBox3.Controls.Add(lblVoltPeriode);
			groupBox3.Controls.Add(lblLevelPeriodSec);
			groupBox3.Controls.Add(labelPeriodeAcquisition);
			resources.ApplyResources(groupBox3, "groupBox3");
			groupBox3.Name = "groupBox3";
			groupBox3.TabStop = false;
			// 
			// lblMesurePresEauUnit
			// 
			resources.ApplyResources(lblMesurePresEauUnit, "lblMesurePresEauUnit");
			lblMesurePresEauUnit.Name = "lblMesurePresEauUnit";
			// 
			// lblMesureAirTempUnit
			// 
			resources.ApplyResources(lblMesureAirTempUnit, "lblMesureAirTempUnit");
			lblMesureAirTempUnit.Name = "lblMesureAirTempUnit";
			// 
			// edtbxMesurePresEau
			// 
			resources.ApplyResources(edtbxMesurePresEau, "edtbxMesurePresEau");
			edtbxMesurePresEau.Maximum = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			edtbxMesurePresEau.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			edtbxMesurePresEau.Name = "edtbxMesurePresEau";
			edtbxMesurePresEau.Value = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			edtbxMesurePresEau.ValueChanged += new System.EventHandler(txtBoxPeriodeAcquisitionNiv_ValueChanged);
			// 
			// edtbxMesureAirTemp
			// 
			resources.ApplyResources(edtbxMesureAirTemp, "edtbxMesureAirTemp");
			edtbxMesureAirTemp.Maximum = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			edtbxMesureAirTemp.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			edtbxMesureAirTemp.Name = "edtbxMesureAirTemp";
			edtbxMesureAirTemp.Value = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			edtbxMesureAirTemp.ValueChanged += new System.EventHandler(txtBoxPeriodeAcquisitionNiv_ValueChanged);
			// 
			// edtbxMesurePressAtm
			// 
			resources.ApplyResources(edtbxMesurePressAtm, "edtbxMesurePressAtm");
			edtbxMesurePressAtm.Maximum = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			edtbxMesurePressAtm.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			edtbxMesurePressAtm.Name = "edtbxMesurePressAtm";
			edtbxMesurePressAtm.Value = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			edtbxMesurePressAtm.ValueChanged += new System.EventHandler(txtBoxPeriodeAcquisitionNiv_ValueChanged);
			// 
			// lblMesurePresEau
			// 
			resources.ApplyResources(lblMesurePresEau, "lblMesurePresEau");
			lblMesurePresEau.Name = "lblMesurePresEau";
			// 
			// lblMesureAirTemp
			// 
			resources.ApplyResources(lblMesureAirTemp, "lblMesureAirTemp");
			lblMesureAirTemp.Name = "lblMesureAirTemp";
			// 
			// lblMesurePressAtmUnit
			// 
			resources.ApplyResources(lblMesurePressAtmUnit, "lblMesurePressAtmUnit");
			lblMesurePressAtmUnit.Name = "lblMesurePressAtmUnit";
			lblMesurePressAtmUnit.Click += new System.EventHandler(lblMesurePressAtmUnit_Click);
			// 
			// lblMesurePressAtm
			// 
			resources.ApplyResources(lblMesurePressAtm, "lblMesurePressAtm");
			lblMesurePressAtm.Name = "lblMesurePressAtm";
			lblMesurePressAtm.Click += new System.EventHandler(lblMesurePressAtm_Click);
			// 
			// lblPeriodCondSec
			// 
			resources.ApplyResources(lblPeriodCondSec, "lblPeriodCondSec");
			lblPeriodCondSec.Name = "lblPeriodCondSec";
			// 
			// lblTempPeriodSec
			// 
			resources.ApplyResources(lblTempPeriodSec, "lblTempPeriodSec");
			lblTempPeriodSec.Name = "lblTempPeriodSec";
			// 
			// txtbxPeriodeAcquisitionCond
			// 
			resources.ApplyResources(txtbxPeriodeAcquisitionCond, "txtbxPeriodeAcquisitionCond");
			txtbxPeriodeAcquisitionCond.Maximum = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			txtbxPeriodeAcquisitionCond.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			txtbxPeriodeAcquisitionCond.Name = "txtbxPeriodeAcquisitionCond";
			txtbxPeriodeAcquisitionCond.Value = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			txtbxPeriodeAcquisitionCond.ValueChanged += new System.EventHandler(txtBoxPeriodeAcquisitionNiv_ValueChanged);
			// 
			// txtbxPeriodeAcquisitionVolt
			// 
			resources.ApplyResources(txtbxPeriodeAcquisitionVolt, "txtbxPeriodeAcquisitionVolt");
			txtbxPeriodeAcquisitionVolt.Maximum = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			txtbxPeriodeAcquisitionVolt.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			txtbxPeriodeAcquisitionVolt.Name = "txtbxPeriodeAcquisitionVolt";
			txtbxPeriodeAcquisitionVolt.Value = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			txtbxPeriodeAcquisitionVolt.ValueChanged += new System.EventHandler(txtBoxPeriodeAcquisitionNiv_ValueChanged);
			// 
			// txtbxPeriodeAcquisitionTemp
			// 
			resources.ApplyResources(txtbxPeriodeAcquisitionTemp, "txtbxPeriodeAcquisitionTemp");
			txtbxPeriodeAcquisitionTemp.Maximum = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			txtbxPeriodeAcquisitionTemp.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			txtbxPeriodeAcquisitionTemp.Name = "txtbxPeriodeAcquisitionTemp";
			txtbxPeriodeAcquisitionTemp.Value = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			txtbxPeriodeAcquisitionTemp.ValueChanged += new System.EventHandler(txtBoxPeriodeAcquisitionNiv_ValueChanged);
			// 
			// txtBoxPeriodeAcquisitionNiv
			// 
			resources.ApplyResources(txtBoxPeriodeAcquisitionNiv, "txtBoxPeriodeAcquisitionNiv");
			txtBoxPeriodeAcquisitionNiv.Maximum = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			txtBoxPeriodeAcquisitionNiv.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			txtBoxPeriodeAcquisitionNiv.Name = "txtBoxPeriodeAcquisitionNiv";
			txtBoxPeriodeAcquisitionNiv.Value = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			txtBoxPeriodeAcquisitionNiv.ValueChanged += new System.EventHandler(txtBoxPeriodeAcquisitionNiv_ValueChanged);
			// 
			// lblPeriodCond
			// 
			resources.ApplyResources(lblPeriodCond, "lblPeriodCond");
			lblPeriodCond.Name = "lblPeriodCond";
			// 
			// lblPeriodTemp
			// 
			resources.ApplyResources(lblPeriodTemp, "lblPeriodTemp");
			lblPeriodTemp.Name = "lblPeriodTemp";
			// 
			// lblPeriodVoltSec
			// 
			resources.ApplyResources(lblPeriodVoltSec, "lblPeriodVoltSec");
			lblPeriodVoltSec.Name = "lblPeriodVoltSec";
			// 
			// lblVoltPeriode
			// 
			resources.ApplyResources(lblVoltPeriode, "lblVoltPeriode");
			lblVoltPeriode.Name = "lblVoltPeriode";
			// 
			// lblLevelPeriodSec
			// 
			resources.ApplyResources(lblLevelPeriodSec, "lblLevelPeriodSec");
			lblLevelPeriodSec.Name = "lblLevelPeriodSec";
			// 
			// labelPeriodeAcquisition
			// 
			resources.ApplyResources(labelPeriodeAcquisition, "labelPeriodeAcquisition");
			labelPeriodeAcquisition.Name = "labelPeriodeAcquisition";
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(label37);
			groupBox2.Controls.Add(txtBoxRecalageMinute);
			groupBox2.Controls.Add(txtBoxRecalageHeure);
			groupBox2.Controls.Add(lblRecalage);
			groupBox2.Controls.Add(lblMeasureMinute);
			groupBox2.Controls.Add(lblMeasureHour);
			groupBox2.Controls.Add(lblCapaciteMemoire);
			groupBox2.Controls.Add(textBoxAutonomieMemoire);
			resources.ApplyResources(groupBox2, "groupBox2");
			groupBox2.Name = "groupBox2";
			groupBox2.TabStop = false;
			// 
			// label37
			// 
			resources.ApplyResources(label37, "label37");
			label37.Name = "label37";
			// 
			// txtBoxRecalageMinute
			// 
			resources.ApplyResources(txtBoxRecalageMinute, "txtBoxRecalageMinute");
			txtBoxRecalageMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			txtBoxRecalageMinute.Name = "txtBoxRecalageMinute";
			txtBoxRecalageMinute.Value = new decimal(new int[] { 23, 0, 0, 0 });
			txtBoxRecalageMinute.ValueChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// txtBoxRecalageHeure
			// 
			resources.ApplyResources(txtBoxRecalageHeure, "txtBoxRecalageHeure");
			txtBoxRecalageHeure.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
			txtBoxRecalageHeure.Name = "txtBoxRecalageHeure";
			txtBoxRecalageHeure.Value = new decimal(new int[] { 23, 0, 0, 0 });
			txtBoxRecalageHeure.ValueChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// lblRecalage
			// 
			resources.ApplyResources(lblRecalage, "lblRecalage");
			lblRecalage.Name = "lblRecalage";
			// 
			// lblMeasureMinute
			// 
			resources.ApplyResources(lblMeasureMinute, "lblMeasureMinute");
			lblMeasureMinute.Name = "lblMeasureMinute";
			// 
			// lblMeasureHour
			// 
			resources.ApplyResources(lblMeasureHour, "lblMeasureHour");
			lblMeasureHour.Name = "lblMeasureHour";
			// 
			// lblCapaciteMemoire
			// 
			resources.ApplyResources(lblCapaciteMemoire, "lblCapaciteMemoire");
			lblCapaciteMemoire.Name = "lblCapaciteMemoire";
			// 
			// textBoxAutonomieMemoire
			// 
			resources.ApplyResources(textBoxAutonomieMemoire, "textBoxAutonomieMemoire");
			textBoxAutonomieMemoire.Name = "textBoxAutonomieMemoire";
			textBoxAutonomieMemoire.ReadOnly = true;
			// 
			// groupBoxPositionSonde
			// 
			resources.ApplyResources(groupBoxPositionSonde, "groupBoxPositionSonde");
			groupBoxPositionSonde.Controls.Add(textBoxLongueurCable);
			groupBoxPositionSonde.Controls.Add(lblTirantAir);
			groupBoxPositionSonde.Controls.Add(label8);
			groupBoxPositionSonde.Controls.Add(edtOffsetTa);
			groupBoxPositionSonde.Controls.Add(lblDistVert);
			groupBoxPositionSonde.Controls.Add(buttonLhAide);
			groupBoxPositionSonde.Controls.Add(label1);
			groupBoxPositionSonde.Controls.Add(buttonSaisirTirantAir);
			groupBoxPositionSonde.Name = "groupBoxPositionSonde";
			groupBoxPositionSonde.TabStop = false;
			// 
			// textBoxLongueurCable
			// 
			textBoxLongueurCable.DecimalPlaces = 3;
			textBoxLongueurCable.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
			resources.ApplyResources(textBoxLongueurCable, "textBoxLongueurCable");
			textBoxLongueurCable.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			textBoxLongueurCable.Name = "textBoxLongueurCable";
			textBoxLongueurCable.Value = new decimal(new int[] { 23, 0, 0, 0 });
			// 
			// lblTirantAir
			// 
			resources.ApplyResources(lblTirantAir, "lblTirantAir");
			lblTirantAir.Name = "lblTirantAir";
			// 
			// label8
			// 
			resources.ApplyResources(label8, "label8");
			label8.Name = "label8";
			// 
			// edtOffsetTa
			// 
			resources.ApplyResources(edtOffsetTa, "edtOffsetTa");
			edtOffsetTa.Name = "edtOffsetTa";
			// 
			// lblDistVert
			// 
			resources.ApplyResources(lblDistVert, "lblDistVert");
			lblDistVert.Name = "lblDistVert";
			// 
			// buttonLhAide
			// 
			resources.ApplyResources(buttonLhAide, "buttonLhAide");
			buttonLhAide.Name = "buttonLhAide";
			buttonLhAide.UseVisualStyleBackColor = true;
			buttonLhAide.Click += new System.EventHandler(ButtonLhAide_Click);
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// buttonSaisirTirantAir
			// 
			resources.ApplyResources(buttonSaisirTirantAir, "buttonSaisirTirantAir");
			buttonSaisirTirantAir.Name = "buttonSaisirTirantAir";
			buttonSaisirTirantAir.UseVisualStyleBackColor = true;
			buttonSaisirTirantAir.Click += new System.EventHandler(ButtonSaisirTirantAir_Click);
			// 
			// groupBoxTypeMesure
			// 
			groupBoxTypeMesure.Controls.Add(label32);
			groupBoxTypeMesure.Controls.Add(rdbtnReducAcqAlarmYes);
			groupBoxTypeMesure.Controls.Add(txtbxReducAcqAlarm);
			groupBoxTypeMesure.Controls.Add(rdbtnReducAcqAlarmNo);
			groupBoxTypeMesure.Controls.Add(label31);
			resources.ApplyResources(groupBoxTypeMesure, "groupBoxTypeMesure");
			groupBoxTypeMesure.Name = "groupBoxTypeMesure";
			groupBoxTypeMesure.TabStop = false;
			// 
			// label32
			// 
			resources.ApplyResources(label32, "label32");
			label32.Name = "label32";
			// 
			// rdbtnReducAcqAlarmYes
			// 
			resources.ApplyResources(rdbtnReducAcqAlarmYes, "rdbtnReducAcqAlarmYes");
			rdbtnReducAcqAlarmYes.Name = "rdbtnReducAcqAlarmYes";
			rdbtnReducAcqAlarmYes.TabStop = true;
			rdbtnReducAcqAlarmYes.UseVisualStyleBackColor = true;
			rdbtnReducAcqAlarmYes.CheckedChanged += new System.EventHandler(rdbtnReducAcqAlarmYes_CheckedChanged);
			// 
			// txtbxReducAcqAlarm
			// 
			resources.ApplyResources(txtbxReducAcqAlarm, "txtbxReducAcqAlarm");
			txtbxReducAcqAlarm.Maximum = new decimal(new int[] { RECALAGE_MAX, 0, 0, 0 });
			txtbxReducAcqAlarm.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			txtbxReducAcqAlarm.Name = "txtbxReducAcqAlarm";
			txtbxReducAcqAlarm.Value = new decimal(new int[] { 23, 0, 0, 0 });
			// 
			// rdbtnReducAcqAlarmNo
			// 
			resources.ApplyResources(rdbtnReducAcqAlarmNo, "rdbtnReducAcqAlarmNo");
			rdbtnReducAcqAlarmNo.Name = "rdbtnReducAcqAlarmNo";
			rdbtnReducAcqAlarmNo.TabStop = true;
			rdbtnReducAcqAlarmNo.UseVisualStyleBackColor = true;
			rdbtnReducAcqAlarmNo.CheckedChanged += new System.EventHandler(rdbtnReducAcqAlarmNo_CheckedChanged);
			// 
			// label31
			// 
			resources.ApplyResources(label31, "label31");
			label31.Name = "label31";
			// 
			// groupMarcheArret
			// 
			groupMarcheArret.Controls.Add(radioArret);
			groupMarcheArret.Controls.Add(radioMarche);
			resources.ApplyResources(groupMarcheArret, "groupMarcheArret");
			groupMarcheArret.Name = "groupMarcheArret";
			groupMarcheArret.TabStop = false;
			// 
			// radioArret
			// 
			resources.ApplyResources(radioArret, "radioArret");
			radioArret.Name = "radioArret";
			radioArret.TabStop = true;
			radioArret.UseVisualStyleBackColor = true;
			radioArret.MouseClick += new System.Windows.Forms.MouseEventHandler(_radioArret_MouseClick);
			// 
			// radioMarche
			// 
			resources.ApplyResources(radioMarche, "radioMarche");
			radioMarche.Name = "radioMarche";
			radioMarche.TabStop = true;
			radioMarche.UseVisualStyleBackColor = true;
			radioMarche.MouseClick += new System.Windows.Forms.MouseEventHandler(_radioMarche_MouseClick);
			// 
			// gpBoxIdentification
			// 
			gpBoxIdentification.Controls.Add(txtBoxCodeClient);
			gpBoxIdentification.Controls.Add(labelCodeClient);
			gpBoxIdentification.Controls.Add(txtBoxCodeHydro);
			gpBoxIdentification.Controls.Add(labelCodeHydro);
			gpBoxIdentification.Controls.Add(txtBoxNomEnregistreur);
			gpBoxIdentification.Controls.Add(labelNomEnregistreur);
			resources.ApplyResources(gpBoxIdentification, "gpBoxIdentification");
			gpBoxIdentification.Name = "gpBoxIdentification";
			gpBoxIdentification.TabStop = false;
			// 
			// txtBoxCodeClient
			// 
			resources.ApplyResources(txtBoxCodeClient, "txtBoxCodeClient");
			txtBoxCodeClient.Name = "txtBoxCodeClient";
			txtBoxCodeClient.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelCodeClient
			// 
			resources.ApplyResources(labelCodeClient, "labelCodeClient");
			labelCodeClient.Name = "labelCodeClient";
			// 
			// txtBoxCodeHydro
			// 
			resources.ApplyResources(txtBoxCodeHydro, "txtBoxCodeHydro");
			txtBoxCodeHydro.Name = "txtBoxCodeHydro";
			txtBoxCodeHydro.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelCodeHydro
			// 
			resources.ApplyResources(labelCodeHydro, "labelCodeHydro");
			labelCodeHydro.Name = "labelCodeHydro";
			// 
			// txtBoxNomEnregistreur
			// 
			resources.ApplyResources(txtBoxNomEnregistreur, "txtBoxNomEnregistreur");
			txtBoxNomEnregistreur.Name = "txtBoxNomEnregistreur";
			txtBoxNomEnregistreur.TextChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// labelNomEnregistreur
			// 
			resources.ApplyResources(labelNomEnregistreur, "labelNomEnregistreur");
			labelNomEnregistreur.Name = "labelNomEnregistreur";
			// 
			// gpBoxMesure
			// 
			gpBoxMesure.Controls.Add(radioRabattement);
			gpBoxMesure.Controls.Add(lblTypeNiveau);
			gpBoxMesure.Controls.Add(cboTempReference);
			gpBoxMesure.Controls.Add(radioNiveau);
			gpBoxMesure.Controls.Add(lblTempReference);
			gpBoxMesure.Controls.Add(textBoxMasseVolumique1);
			gpBoxMesure.Controls.Add(cboCompType);
			gpBoxMesure.Controls.Add(lblCompType);
			gpBoxMesure.Controls.Add(labelKgM3);
			gpBoxMesure.Controls.Add(labelMasseVolumique);
			resources.ApplyResources(gpBoxMesure, "gpBoxMesure");
			gpBoxMesure.Name = "gpBoxMesure";
			gpBoxMesure.TabStop = false;
			// 
			// radioRabattement
			// 
			resources.ApplyResources(radioRabattement, "radioRabattement");
			radioRabattement.Name = "radioRabattement";
			radioRabattement.TabStop = true;
			radioRabattement.UseVisualStyleBackColor = true;
			radioRabattement.CheckedChanged += new System.EventHandler(RadioRabattement_CheckedChanged);
			// 
			// lblTypeNiveau
			// 
			resources.ApplyResources(lblTypeNiveau, "lblTypeNiveau");
			lblTypeNiveau.Name = "lblTypeNiveau";
			// 
			// cboTempReference
			// 
			cboTempReference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboTempReference.FormattingEnabled = true;
			resources.ApplyResources(cboTempReference, "cboTempReference");
			cboTempReference.Name = "cboTempReference";
			cboTempReference.SelectedIndexChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// radioNiveau
			// 
			resources.ApplyResources(radioNiveau, "radioNiveau");
			radioNiveau.Name = "radioNiveau";
			radioNiveau.TabStop = true;
			radioNiveau.UseVisualStyleBackColor = true;
			radioNiveau.CheckedChanged += new System.EventHandler(RadioNiveau_CheckedChanged);
			// 
			// lblTempReference
			// 
			resources.ApplyResources(lblTempReference, "lblTempReference");
			lblTempReference.Name = "lblTempReference";
			// 
			// textBoxMasseVolumique1
			// 
			resources.ApplyResources(textBoxMasseVolumique1, "textBoxMasseVolumique1");
			textBoxMasseVolumique1.Maximum = new decimal(new int[] { MASSE_VOLUMIQUE_MAX, 0, 0, 0 });
			textBoxMasseVolumique1.Minimum = new decimal(new int[] { MASSE_VOLUMIQUE_MIN, 0, 0, 0 });
			textBoxMasseVolumique1.Name = "textBoxMasseVolumique1";
			textBoxMasseVolumique1.Value = new decimal(new int[] { MASSE_VOLUMIQUE_MIN, 0, 0, 0 });
			textBoxMasseVolumique1.ValueChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// cboCompType
			// 
			cboCompType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboCompType.FormattingEnabled = true;
			resources.ApplyResources(cboCompType, "cboCompType");
			cboCompType.Name = "cboCompType";
			cboCompType.SelectedIndexChanged += new System.EventHandler(doOnAnySettingsChanged);
			// 
			// lblCompType
			// 
			resources.ApplyResources(lblCompType, "lblCompType");
			lblCompType.Name = "lblCompType";
			// 
			// labelKgM3
			// 
			resources.ApplyResources(labelKgM3, "labelKgM3");
			labelKgM3.Name = "labelKgM3";
			// 
			// labelMasseVolumique
			// 
			resources.ApplyResources(labelMasseVolumique, "labelMasseVolumique");
			labelMasseVolumique.Name = "labelMasseVolumique";
			// 
			// tabControlSondeForage
			// 
			tabControlSondeForage.Controls.Add(tabParametrageMesure);
			tabControlSondeForage.Controls.Add(tabParametrageTransmission);
			tabControlSondeForage.Controls.Add(tabAlarms);
			tabControlSondeForage.Controls.Add(tabMesInstant);
			tabControlSondeForage.Controls.Add(tabHistorique);
			tabControlSondeForage.Controls.Add(tabJournalTransmission);
			tabControlSondeForage.Controls.Add(tabInfo);
			resources.ApplyResources(tabControlSondeForage, "tabControlSondeForage");
			tabControlSondeForage.Name = "tabControlSondeForage";
			tabControlSondeForage.SelectedIndex = 0;
			// 
			// tabAlarms
			// 
			tabAlarms.BackColor = System.Drawing.Color.Beige;
			tabAlarms.Controls.Add(panel4);
			tabAlarms.Controls.Add(pnlOtherAlarms);
			resources.ApplyResources(tabAlarms, "tabAlarms");
			tabAlarms.Name = "tabAlarms";
			// 
			// panel4
			// 
			panel4.BackColor = System.Drawing.Color.Beige;
			panel4.Controls.Add(btnOtherAlarmsWrite);
			panel4.Controls.Add(btnOtherAlarmsRead);
			resources.ApplyResources(panel4, "panel4");
			panel4.Name = "panel4";
			// 
			// btnOtherAlarmsWrite
			// 
			resources.ApplyResources(btnOtherAlarmsWrite, "btnOtherAlarmsWrite");
			btnOtherAlarmsWrite.Name = "btnOtherAlarmsWrite";
			btnOtherAlarmsWrite.UseVisualStyleBackColor = true;
			btnOtherAlarmsWrite.Click += new System.EventHandler(btnOtherAlarmsWrite_Click);
			// 
			// btnOtherAlarmsRead
			// 
			resources.ApplyResources(btnOtherAlarmsRead, "btnOtherAlarmsRead");
			btnOtherAlarmsRead.Name = "btnOtherAlarmsRead";
			btnOtherAlarmsRead.UseVisualStyleBackColor = true;
			btnOtherAlarmsRead.Click += new System.EventHandler(btnOtherAlarmsRead_Click);
			// 
			// pnlOtherAlarms
			// 
			resources.ApplyResources(pnlOtherAlarms, "pnlOtherAlarms");
			pnlOtherAlarms.Name = "pnlOtherAlarms";
			// 
			// btnHelpSMS
			// 
			resources.ApplyResources(btnHelpSMS, "btnHelpSMS");
			btnHelpSMS.Name = "btnHelpSMS";
			btnHelpSMS.UseVisualStyleBackColor = true;
			btnHelpSMS.Click += new System.EventHandler(btnHelpSMS_Click);
			// 
			// TabSondeForageControlV2
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.Beige;
			Controls.Add(tabControlSondeForage);
			Name = "TabSondeForageControlV2";
			tabInfo.ResumeLayout(false);
			groupBoxInitEnregistreur.ResumeLayout(false);
			groupBoxMAJ_Logiciels.ResumeLayout(false);
			groupBoxMAJ_Capteur.ResumeLayout(false);
			groupBoxMAJEnregisteur.ResumeLayout(false);
			gpBoxInfo.ResumeLayout(false);
			groupBoxInfoModem.ResumeLayout(false);
			groupBoxInfoModem.PerformLayout();
			groupBoxCapteur.ResumeLayout(false);
			groupBoxEnregistreur.ResumeLayout(false);
			groupBoxEnregistreur.PerformLayout();
			tabJournalTransmission.ResumeLayout(false);
			groupBoxJournalTransmissions.ResumeLayout(false);
			groupBoxJournalTransmissions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(numericUpDownJT_Profondeur)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dataGridView_JournalTransmission)).EndInit();
			tabHistorique.ResumeLayout(false);
			groupBoxMesuresHistoriques.ResumeLayout(false);
			groupBoxMesuresHistoriques.PerformLayout();
			groupBoxMesuresHistoriques_Graphique.ResumeLayout(false);
			groupBoxMesuresHistoriques_Graphique.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(dataGridViewMesuresHistoriques_Tableau)).EndInit();
			((System.ComponentModel.ISupportInitialize)(numUpDownMesuresHistoriques_Profondeur)).EndInit();
			tabMesInstant.ResumeLayout(false);
			groupBox6.ResumeLayout(false);
			groupBox6.PerformLayout();
			groupBox5.ResumeLayout(false);
			groupBox5.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBoxDernieresMesures.ResumeLayout(false);
			groupBoxDernieresMesures.PerformLayout();
			tabParametrageTransmission.ResumeLayout(false);
			pnlProtocols.ResumeLayout(false);
			groupBoxProtocolMQTT.ResumeLayout(false);
			groupBoxProtocolMQTT.PerformLayout();
			groupBoxMQTT_Topics.ResumeLayout(false);
			groupBoxMQTT_Topics.PerformLayout();
			groupBoxProtocolFTP.ResumeLayout(false);
			groupBoxProtocolFTP.PerformLayout();
			grpbxServerFTP2.ResumeLayout(false);
			grpbxServerFTP2.PerformLayout();
			grpbxServerFTP1.ResumeLayout(false);
			grpbxServerFTP1.PerformLayout();
			groupBoxProtocolSMS.ResumeLayout(false);
			groupBoxProtocolSMS.PerformLayout();
			pnlTop.ResumeLayout(false);
			grpbxWakeup.ResumeLayout(false);
			grpbxWakeup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(txtbxWakeupEndMinute)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtbxWakeupEndHour)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtbxWakeupBeginMinute)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtbxWakeupBeginHour)).EndInit();
			groupboxTransmission.ResumeLayout(false);
			groupboxTransmission.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(txtbxReducTransAlarm)).EndInit();
			groupBoxModem.ResumeLayout(false);
			groupBoxModem.PerformLayout();
			groupBoxParam2Buttons.ResumeLayout(false);
			tabParametrageMesure.ResumeLayout(false);
			pnlBtnBottom.ResumeLayout(false);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(edtbxMesurePresEau)).EndInit();
			((System.ComponentModel.ISupportInitialize)(edtbxMesureAirTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(edtbxMesurePressAtm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtbxPeriodeAcquisitionCond)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtbxPeriodeAcquisitionVolt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtbxPeriodeAcquisitionTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtBoxPeriodeAcquisitionNiv)).EndInit();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(txtBoxRecalageMinute)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtBoxRecalageHeure)).EndInit();
			groupBoxPositionSonde.ResumeLayout(false);
			groupBoxPositionSonde.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(textBoxLongueurCable)).EndInit();
			groupBoxTypeMesure.ResumeLayout(false);
			groupBoxTypeMesure.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(txtbxReducAcqAlarm)).EndInit();
			groupMarcheArret.ResumeLayout(false);
			groupMarcheArret.PerformLayout();
			gpBoxIdentification.ResumeLayout(false);
			gpBoxIdentification.PerformLayout();
			gpBoxMesure.ResumeLayout(false);
			gpBoxMesure.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(textBoxMasseVolumique1)).EndInit();
			tabControlSondeForage.ResumeLayout(false);
			tabAlarms.ResumeLayout(false);
			panel4.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}
