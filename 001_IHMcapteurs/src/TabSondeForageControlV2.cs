/*
 * Builds a tabbed WinForms control that shows a recording device's settings, measures, history and
 * transmission journal, and declares its input limits, state fields and designer control fields.
 * The constructor creates and translates the controls, runs the setup helpers, and records the
 * starting Y position of every protocol group box in m_lstGroupBoxes_Protocol_Initial_yPosition.
 * _initTabPages moves itself onto the UI thread if needed. It then adds or removes the
 * transmission settings, alarms and transmission journal pages, depending on whether the device
 * communicates, and passes the same flag to _initTabInfo. _initTabInfo keeps the sensor group
 * box's first Y position in m_groupBoxCapteur_Y, with -1 meaning nothing is stored yet, so the box
 * can be moved up and later put back exactly where it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Drawing;
using IHM_capteurs.DataLogger;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.DataLogger.Bean.Events;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.DataLogger.Bean.ParametersV2;
using IHM_capteurs.Appli;
using IHM_capteurs.JSON;
using static IHM_capteurs.DataLogger.Util_LH;
using static IHM_capteurs.TabSondeForageControl;
using System.Xml.Serialization;
using System.Windows.Forms.DataVisualization.Charting;

namespace IHM_capteurs
{
    public sealed partial class TabSondeForageControlV2 : TabControlPere, IFormLocalizable
    {
        #region Constantes

        // Nombre de GroupBoxes pour le paramétrage de la transmission
        public const int NB_GROUPBOXES_PARAMETRES_TRANSMISSION = 5;

        // Nombre de d'alarmes
        public const int NB_ALARMS = 2;

        // Index de la colonne Date dans le Dgv des mesures historiques
        public const int HISTORY_GRID_COL_DATE = 0;

        // Port maximal
        public const int PORT_MAX = 65535;

        // Taille max des champs (définit dans le XML)
        public const int CONNECTION_LOGIN = 63;
        /// <summary>
        /// Login and password share a limit of 63 characters; CONNECTION_IP allows a longer
        /// 255-character field, so a host name can fit as well as a numeric address.
        /// </summary>
        public const int CONNECTION_PASSWORD = 63;
        public const int CONNECTION_IP = 255;
        /// <summary>
        /// The logger name must have between 2 and 63 characters. The hydro code below takes the
        /// same minimum of 2 but a smaller maximum of 15, and the client code has only a maximum of
        /// 24.
        /// </summary>
        public const int NOM_ENREGISTREUR_SIZE_MIN = 2;
        public const int NOM_ENREGISTREUR_SIZE_MAX = 63;
        public const int NOM_CODEHYDRO_SIZE_MIN = 2;
        public const int NOM_CODEHYDRO_SIZE_MAX = 15;
        public const int NOM_CODECLIENT_SIZE_MAX = 24;
        /// <summary>
        /// Bounds for the realignment setting. The form enters it through hour and minute up-downs,
        /// so a combined value is checked against 0..RECALAGE_MAX.
        /// </summary>
        public const int RECALAGE_MIN = 0;
        /// <summary>
        /// 86400 equals 24 × 60 × 60, so if the value counts seconds the upper bound is one full
        /// day, 24:00 after midnight.
        /// </summary>
        public const int RECALAGE_MAX = 86400; // Implicitement c'est 24h
        /// <summary>
        /// The acquisition period in minutes runs from 1 to 1440. 1440 is 24 × 60, so the longest
        /// period is one acquisition per day.
        /// </summary>
        public const int PERIODE_ACQUISITION_MINS_MIN = 1;
        public const int PERIODE_ACQUISITION_MINS_MAX = 1440;
        /// <summary>
        /// Accepted density range of 100 to 10000. Any value outside it falls outside the allowed
        /// range for textBoxMasseVolumique1.
        /// </summary>
        public const int MASSE_VOLUMIQUE_MIN = 100;
        public const int MASSE_VOLUMIQUE_MAX = 10000;
        /// <summary>
        /// The transfer period can be given in days or in hours. The two maxima describe the same
        /// longest span, because 180 days × 24 = 4320 hours, the value of
        /// PERIODE_TRANSFERT_HOURS_MAX.
        /// </summary>
        public const int PERIODE_TRANSFERT_DAYS_MIN = 1;
        public const int PERIODE_TRANSFERT_DAYS_MAX = 180;
        public const int PERIODE_TRANSFERT_HOURS_MIN = 1;
        public const int PERIODE_TRANSFERT_HOURS_MAX = 4320;
        /// <summary>
        /// Transfer depth runs from 1 to 255, so it never starts at zero.
        /// </summary>
        public const int PROFONDEUR_TRANSFERT_MIN = 1;
        public const int PROFONDEUR_TRANSFERT_MAX = 255;
        /// <summary>
        /// Maximum character counts for the transmission text fields. The FTP destination folder
        /// gets the largest limit, 1023, while the SMS phone list is held to 31 characters and the
        /// FTP phone list to 255.
        /// </summary>
        public const int TRANSMISSION_MODEM_APN = 255;
        public const int TRANSMISSION_FTP_DEST_FOLDER = 1023;
        public const int TRANSMISSION_FTP_FILE = 255;
        public const int TRANSMISSION_MQTT_TOPIC = 255;
        public const int TRANSMISSION_SMS_PHONES = 31;
        public const int TRANSMISSION_FTP_PHONES = 255;
        public const int TRANSMISSION_FTP_MESSAGE = 63;
        #endregion;

        #region Variables membres

        // General
        private CDataLoggerParametersV2Bean m_dataLoggerParameterBean;
        /// <summary>
        /// Holds the most recent instantaneous measures. m_currrentMeassure_Locker exists alongside
        /// it as a dedicated lock object for measure updates.
        /// </summary>
        private CDataLoggerMeasuresBean m_dataLoggerCurrentMeasuresBean;
        private CDataLoggerMeasuresHisto m_historyMeasures;
        private CDataLoggerEvents m_historyLogsJT;
        /// <summary>
        /// Starts as an empty string until a serial number is known, so code reading it before then
        /// gets "" rather than null.
        /// </summary>
        private string m_sLH_SerialNumber = "";
        /// <summary>
        /// Taken from the shared CAppliDataLogger.Instance when the control is built, so every tab
        /// that reads this field works with the same application object.
        /// </summary>
        private CAppliDataLogger m_appliMultiCanal = CAppliDataLogger.Instance;
        /// <summary>
        /// System.Timers.Timer can raise Elapsed on a thread-pool thread when no
        /// SynchronizingObject is set. UI work started from these timers has to go through the
        /// InvokeRequired/BeginInvoke path that _initTabPages uses.
        /// </summary>
        private System.Timers.Timer m_timerMAJ_MesuresInstantanees;
        private System.Timers.Timer m_timerConnexion;
        private JSON_Loader m_json_loader;
        /// <summary>
        /// Starts at ESensor.None, so no sensor counts as updated until this field is assigned a
        /// different value.
        /// </summary>
        private ESensor m_eSensor_Updated = ESensor.None;
        private FormLhV2Aide m_formLhAide;
        /// <summary>
        /// Internal rather than private, so other types in the same assembly can read or set
        /// whether the help form is shown.
        /// </summary>
        internal bool m_bFormLhAide_displayed = false;
        /// <summary>
        /// Each of these dictionaries is keyed by control, so a given control can appear only once
        /// per dictionary, with one EManage value. m_lstGroupBoxes_Protocol must be assigned before
        /// _recordInitialGroupBoxesLayout runs, because that method reads its Count and enumerates
        /// it.
        /// </summary>
        private Dictionary<Control, EManage> m_lstTextControls;
        private Dictionary<Control, EManage> m_lstTextControls_Protocol;
        private Dictionary<Control, EManage> m_lstGroupBoxes_Protocol;
        private Dictionary<Control, EManage> m_lstButtons;
        /// <summary>
        /// Filled once in the constructor by _recordInitialGroupBoxesLayout, which stores one
        /// starting Y coordinate for each protocol group box in m_lstGroupBoxes_Protocol.
        /// </summary>
        private Dictionary<Control, int> m_lstGroupBoxes_Protocol_Initial_yPosition;

        //Gestion des nouveaux objets
        private bool m_bEnMarche;
        public bool m_isLHV2;
        private EMeasure_Type m_eMeasure_Type = EMeasure_Type.Niveau;
        private EDistanceType m_eDistanceType;
        private FormPrinc m_formPrinc;
        /// <summary>
        /// Nullable doubles that start at 0 rather than null, so they hold a number even before any
        /// measure has been received.
        /// </summary>
        private Double? m_MeasureNiveau_m = 0;
        private Double? m_MeasureRabattement_m = 0;
        private bool m_bMeasureType_Updating = false;
        /// <summary>
        /// Starts true and is passed as-is to _initialise_GUI_Parameters_Items in the constructor,
        /// so the first GUI setup treats the device as communicating.
        /// </summary>
        private bool m_isLH_Communiquant = true;
        private List<CTransfertChannelConf> lstConf; // Liste des configurations
        private int m_NbPeriodMaxTransfert; // Nb de période max. pour la plage de transfert
        /// <summary>
        /// Readonly, so the object used for locking cannot be replaced. Every lock on it therefore
        /// guards the same monitor.
        /// </summary>
        private readonly object m_currrentMeassure_Locker = new object();
        /// <summary>
        /// Never assigned before the constructor uses it, so _initialise_GUI_Parameters_Items
        /// receives the default value false on the first call.
        /// </summary>
        private bool m_bConductivityAvailable;
        /// <summary>
        /// -1 means the sensor group box's original Y has not been saved yet. _initTabInfo fills it
        /// the first time it hides the modem box and uses it later to restore the position.
        /// </summary>
        private int m_groupBoxCapteur_Y = -1;
        #endregion;

        #region Composants

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A BackgroundWorker runs DoWork on a thread-pool thread, so any control access from that
        /// work needs marshalling back to the UI thread, as _initTabPages does for itself.
        /// </summary>
        private System.ComponentModel.BackgroundWorker ReadFileXmlWorker;
        private System.ComponentModel.BackgroundWorker UpdateWorker;
        private System.ComponentModel.BackgroundWorker ExportToFile_Worker;
        private System.ComponentModel.BackgroundWorker ScanOperators_Worker;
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
        /// <summary>
        /// tabJournalTransmission, tabParametrageTransmission and tabAlarms are the pages
        /// _initTabPages detaches and re-inserts. These fields keep the page objects and their
        /// child controls alive while they are off the tab strip, so they can be put back
        /// unchanged.
        /// </summary>
        private System.Windows.Forms.TabPage tabJournalTransmission;
        private System.Windows.Forms.GroupBox groupBoxJournalTransmissions;
        private System.Windows.Forms.Button buttonJT_XML;
        private System.Windows.Forms.Button buttonJT_CSV;
        private System.Windows.Forms.ComboBox comboBoxJT_ProfondeurUnite;
        private System.Windows.Forms.Button buttonJT_ActualiserTableau;
        private System.Windows.Forms.NumericUpDown numericUpDownJT_Profondeur;
        private System.Windows.Forms.Label labelJT_Profondeur;
        private System.Windows.Forms.DataGridView dataGridView_JournalTransmission;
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
        private System.Windows.Forms.Button buttonMesuresHistoriques_Enregistrer_CSV;
        private System.Windows.Forms.ComboBox cbBoxMesuresHistoriques_ProfondeurUnite;
        private System.Windows.Forms.Button buttonMesuresHistoriques_ActualiserTableau;
        private System.Windows.Forms.NumericUpDown numUpDownMesuresHistoriques_Profondeur;
        private System.Windows.Forms.Label labelMesuresHistoriques_Profondeur;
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
        private System.Windows.Forms.TabPage tabParametrageTransmission;
        private System.Windows.Forms.FlowLayoutPanel pnlProtocols;
        private System.Windows.Forms.GroupBox groupBoxProtocolMQTT;
        private System.Windows.Forms.GroupBox groupBoxMQTT_Topics;
        private System.Windows.Forms.Button buttonInfoMQTTAuto;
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
        private System.Windows.Forms.GroupBox grpbxServerFTP2;
        private System.Windows.Forms.TextBox txtbxFTP2PhoneNumber;
        private System.Windows.Forms.Label lblFTP2PhoneNumber;
        private System.Windows.Forms.Label lblFTP2MessageSMS;
        private System.Windows.Forms.TextBox txtbxFTP2MessageSMS;
        private System.Windows.Forms.CheckBox chkbxServerFTP2Enabled;
        private System.Windows.Forms.TextBox textBoxFTP2_IP;
        private System.Windows.Forms.Label labelFTP2_IP;
        private System.Windows.Forms.Label labelFTP2_NoPort;
        private System.Windows.Forms.CheckBox checkBoxFTP2Passif;
        private System.Windows.Forms.TextBox textBoxFTP2_NoPort;
        private System.Windows.Forms.Label labelFTP2_Repertoire;
        private System.Windows.Forms.TextBox textBoxFTP2_Pwd;
        private System.Windows.Forms.TextBox textBoxFTP2_Repertoire;
        private System.Windows.Forms.Label labelFTP2_Pwd;
        private System.Windows.Forms.Label labelFTP2_Login;
        private System.Windows.Forms.TextBox textBoxFTP2_Login;
        private System.Windows.Forms.GroupBox grpbxServerFTP1;
        private System.Windows.Forms.TextBox txtbxFTP1PhoneNumber;
        private System.Windows.Forms.Label lblFTP1PhoneNumber;
        private System.Windows.Forms.Label lblFTP1MessageSMS;
        private System.Windows.Forms.TextBox txtbxFTP1MessageSMS;
        private System.Windows.Forms.CheckBox chkbxServerFTP1Enabled;
        private System.Windows.Forms.TextBox textBoxFTP1_IP;
        private System.Windows.Forms.Label labelFTP1_IP;
        private System.Windows.Forms.Label labelFTP1_NoPort;
        private System.Windows.Forms.CheckBox checkBoxFTP1Passif;
        private System.Windows.Forms.TextBox textBoxFTP1_NoPort;
        private System.Windows.Forms.Label labelFTP1_Repertoire;
        private System.Windows.Forms.TextBox textBoxFTP1_Pwd;
        private System.Windows.Forms.TextBox textBoxFTP1_Repertoire;
        private System.Windows.Forms.Label labelFTP1_Pwd;
        private System.Windows.Forms.Label labelFTP1_Login;
        private System.Windows.Forms.TextBox textBoxFTP1_Login;
        private System.Windows.Forms.ComboBox comboBoxFTPFormat;
        private System.Windows.Forms.Label labelFTPFormat;
        private System.Windows.Forms.CheckBox checkBoxFTP_LZO;
        private System.Windows.Forms.TextBox textBoxFTP_NomFichier;
        private System.Windows.Forms.Label labelFTP_NomFichier;
        private System.Windows.Forms.GroupBox groupBoxProtocolSMS;
        private System.Windows.Forms.TextBox textBoxSMS_NoTelephone;
        private System.Windows.Forms.Label labelSMS_NoTelephone;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox grpbxWakeup;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown txtbxWakeupEndMinute;
        private System.Windows.Forms.NumericUpDown txtbxWakeupEndHour;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown txtbxWakeupBeginMinute;
        private System.Windows.Forms.RadioButton rdbtnWakeupEnabled;
        private System.Windows.Forms.NumericUpDown txtbxWakeupBeginHour;
        private System.Windows.Forms.RadioButton rdbtnWakeupDisabled;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupboxTransmission;
        private System.Windows.Forms.ComboBox comboBoxJour;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBoxMinute;
        private System.Windows.Forms.Button btnContenuTransfert;
        private System.Windows.Forms.Label labelMinute;
        private System.Windows.Forms.Button btnDernieresMesures_ForceTransmission;
        private System.Windows.Forms.TextBox textBoxHeure;
        private System.Windows.Forms.Label labelHeure;
        private System.Windows.Forms.Label labelJour;
        private System.Windows.Forms.ComboBox comboBoxProtocole;
        private System.Windows.Forms.Label labelProtocole;
        private System.Windows.Forms.GroupBox groupBoxModem;
        private System.Windows.Forms.Button buttonScanOperateurs;
        private System.Windows.Forms.TextBox textBoxMotDePasse;
        private System.Windows.Forms.Label labelMotDePasse;
        private System.Windows.Forms.TextBox textBoxLogin;
        private System.Windows.Forms.Label labelLogin;
        private System.Windows.Forms.TextBox textBoxAPN;
        private System.Windows.Forms.Label labelAPN;
        private System.Windows.Forms.GroupBox groupBoxParam2Buttons;
        private System.Windows.Forms.Button buttonEcrireParam2Enregistreur;
        private System.Windows.Forms.Button buttonLireParam2Enregistreur;
        private System.Windows.Forms.TabPage tabParametrageMesure;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown txtbxPeriodeAcquisitionCond;
        private System.Windows.Forms.NumericUpDown txtbxPeriodeAcquisitionVolt;
        private System.Windows.Forms.NumericUpDown txtbxPeriodeAcquisitionTemp;
        private System.Windows.Forms.NumericUpDown txtBoxPeriodeAcquisitionNiv;
        private System.Windows.Forms.Label lblPeriodCond;
        private System.Windows.Forms.Label lblPeriodVoltSec;
        private System.Windows.Forms.Label lblVoltPeriode;
        private System.Windows.Forms.Label lblLevelPeriodSec;
        private System.Windows.Forms.Label lblPeriodTemp;
        private System.Windows.Forms.Label labelPeriodeAcquisition;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown txtBoxRecalageMinute;
        private System.Windows.Forms.NumericUpDown txtBoxRecalageHeure;
        private System.Windows.Forms.Label lblRecalage;
        private System.Windows.Forms.Label lblMeasureMinute;
        private System.Windows.Forms.Label lblMeasureHour;
        private System.Windows.Forms.Label lblCapaciteMemoire;
        private System.Windows.Forms.TextBox textBoxAutonomieMemoire;
        private System.Windows.Forms.GroupBox groupBoxPositionSonde;
        private System.Windows.Forms.Button buttonLhAide;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSaisirTirantAir;
        private System.Windows.Forms.GroupBox groupBoxTypeMesure;
        private System.Windows.Forms.RadioButton radioRabattement;
        private System.Windows.Forms.RadioButton radioNiveau;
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
        private System.Windows.Forms.ComboBox cboTempReference;
        private System.Windows.Forms.Label lblTempReference;
        private System.Windows.Forms.NumericUpDown textBoxMasseVolumique1;
        private System.Windows.Forms.ComboBox cboCompType;
        private System.Windows.Forms.Label lblCompType;
        private System.Windows.Forms.Label labelKgM3;
        private System.Windows.Forms.Label labelMasseVolumique;
        /// <summary>
        /// The insertion indexes 1, 2 and 5 in _initTabPages are positions in this control's
        /// TabPages collection.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlSondeForage;
        private System.Windows.Forms.TabPage tabAlarms;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnOtherAlarmsWrite;
        private System.Windows.Forms.Button btnOtherAlarmsRead;
        private System.Windows.Forms.FlowLayoutPanel pnlOtherAlarms;
        private System.Windows.Forms.Label lblInstConductivite;
        private System.Windows.Forms.TextBox txtBoxDernieresMesures_Conductivite;
        private System.Windows.Forms.Label lblInstConductivityUnit;
        private System.Windows.Forms.CheckBox chkbxConductivite;
        private System.Windows.Forms.Label lblPeriodCondSec;
        private System.Windows.Forms.Label lblTempPeriodSec;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Panel pnlBtnBottom;
        private System.Windows.Forms.Label lblMesurePresEauUnit;
        private System.Windows.Forms.Label lblMesureAirTempUnit;
        private System.Windows.Forms.NumericUpDown edtbxMesurePresEau;
        private System.Windows.Forms.NumericUpDown edtbxMesureAirTemp;
        private System.Windows.Forms.NumericUpDown edtbxMesurePressAtm;
        private System.Windows.Forms.Label lblMesurePresEau;
        private System.Windows.Forms.Label lblMesureAirTemp;
        private System.Windows.Forms.Label lblMesurePressAtmUnit;
        private System.Windows.Forms.Label lblMesurePressAtm;
        private System.Windows.Forms.Label lblTypeNiveau;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.RadioButton rdbtnReducAcqAlarmYes;
        private System.Windows.Forms.NumericUpDown txtbxReducAcqAlarm;
        private System.Windows.Forms.RadioButton rdbtnReducAcqAlarmNo;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblPeriodTransAlarmUnit;
        private System.Windows.Forms.RadioButton rdbtnReducTransAlarmYes;
        private System.Windows.Forms.NumericUpDown txtbxReducTransAlarm;
        private System.Windows.Forms.RadioButton rdbtnReducTransAlarmNo;
        private System.Windows.Forms.Label lblPeriodTransAlarm;
        private System.Windows.Forms.ComboBox cboWakeupEndDay;
        private System.Windows.Forms.ComboBox cboWakeupBeginDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateHeure;
        private System.Windows.Forms.DataGridViewTextBoxColumn Mesure;
        private System.Windows.Forms.DataGridViewTextBoxColumn Conductivite;
        private System.Windows.Forms.DataGridViewTextBoxColumn TemperatureEau;
        private System.Windows.Forms.DataGridViewTextBoxColumn TemperatureAir;
        private System.Windows.Forms.DataGridViewTextBoxColumn PressionAtmospherique;
        private System.Windows.Forms.DataGridViewTextBoxColumn PressionEau;
        private System.Windows.Forms.DataGridViewTextBoxColumn TensionPiles;
        private System.Windows.Forms.Label lblDistVert;
        private System.Windows.Forms.Label lblTirantAir;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox edtOffsetTa;
        private System.Windows.Forms.NumericUpDown textBoxLongueurCable;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_DateHeure;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_DureeConnexion;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_RSSI;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_BER;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Tension_batterie;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Protocole;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Erreur;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_MCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_MNC;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_LAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_CID;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme1;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme2;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme3;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme4;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme5;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme6;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme7;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme8;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme9;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme10;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme11;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme12;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme13;
        private System.Windows.Forms.DataGridViewTextBoxColumn JT_Alarme14;
        private System.Windows.Forms.Button btnHelpFTPFile;
        private System.Windows.Forms.Button btnHelpSMS;
        #endregion;

        #region Constructeur

        /// <summary>
        /// Order matters throughout the constructor. The controls must exist before translation and
        /// setup, the group box positions are recorded before the later setup calls run, and the
        /// tabs start in the disabled state with no transmission protocol
        /// (EProtocol_Transmission.aucun).
        /// </summary>
        public TabSondeForageControlV2(FormPrinc fPrinc)
        {
            // Creates all the control fields declared above. Every later step touches these
            // controls and would throw NullReferenceException if it ran first.
            InitializeComponent();

            // Assigned before the next line, which reaches the language loader through m_formPrinc
            // and would fail if this field were still null.
            m_formPrinc = fPrinc;

            // Translates the texts of this control through the main form's language loader after
            // InitializeComponent, so the designer texts are replaced by localized ones.
            this.m_formPrinc.GetLangLoader().TranslateForm(this, true, null, true);

            // Uses the defaults of the two fields, communicating = true and conductivity = false,
            // together with no transmission protocol for the first GUI setup.
            _initialise_GUI_Parameters_Items(m_isLH_Communiquant, EProtocol_Transmission.aucun, m_bConductivityAvailable);

            // Takes the Y snapshot right after the GUI setup call and before the enabling and
            // clearing steps below. It reads m_lstGroupBoxes_Protocol, which must already be
            // assigned at this point.
            _recordInitialGroupBoxesLayout();

            // Puts the tab pages in their disabled state with no protocol, so no settings can be
            // edited before anything has been loaded.
            _enableTabPages(false, EProtocol_Transmission.aucun);

            // These three visibility passes run before _clearTexts and the timer setup, so the
            // controls are in a known visible state before their contents are reset.
            _enableTexts_Visible();
            _enableTexts_Protocol_Visible();
            _enableGroupBoxes_Protocol_Visible();
            _clearTexts();
            _init_Timers(); // Gestion des timers
            initCombos(); // Initialisation des combos de "TransmissionPlage" dont les configs de la plage sont issues de la desciption du card trans
            initLstConfPeriodTransfert(); // Initialisation des configurations des périodes de transfert
            initLstPanelOtherAlarms(); // Initialisation des valeurs des combos dans le panel des alarmes
        }

        /// <summary>
        /// Saves the Y coordinate of each protocol group box as the layout stood when the method
        /// was called. These values can be used as reference positions when boxes are later shown,
        /// hidden or moved.
        /// </summary>
        private void _recordInitialGroupBoxesLayout()
        {
            // The capacity is set to the number of group boxes, so adding one entry per box never
            // forces the dictionary to grow.
            m_lstGroupBoxes_Protocol_Initial_yPosition = new Dictionary<Control, int>(m_lstGroupBoxes_Protocol.Count);

            foreach (KeyValuePair<Control, EManage> pair in m_lstGroupBoxes_Protocol)
            {
                // Location is a Point struct, so the stored Y is a copy and later moves of the box
                // do not change it. Add cannot hit a duplicate key, because the keys come from
                // another dictionary whose keys are already unique.
                m_lstGroupBoxes_Protocol_Initial_yPosition.Add(pair.Key, pair.Key.Location.Y);
            }
        }
        #endregion;

        #region Gestion des onglets
        /// <summary>
        /// Desactive les onglets "Paramétrage transmission" et "Alarrmes" si l'appareil n'est pas communiquant
        /// </summary>
        /// <param name="isCommuniquant"></param>
        private void _initTabPages(bool isCommuniquant)
        {
            // When called from a non-UI thread, such as a System.Timers.Timer or BackgroundWorker
            // thread, the method reposts itself to the UI thread and returns at once. The tabs
            // change only later, when the UI thread runs the queued call.
            if (this.InvokeRequired)
            {
                // The delegate wraps this same method. On the UI thread InvokeRequired is false,
                // so the reposted call goes straight to the else branch instead of looping.
                d_enableBool d = new d_enableBool(_initTabPages);
                this.BeginInvoke(d, new object[] { isCommuniquant });
            }
            else
            {
                // For a TabControl the tab pages are its child controls, so Controls.Contains
                // tells whether a page is currently on the strip. These guards keep a repeat call
                // from inserting a page that is already shown.
                if (isCommuniquant)
                {
                    if (!tabControlSondeForage.Controls.Contains(tabParametrageTransmission))
                    {
                        // The three inserts run in this order because each index assumes the
                        // previous inserts have already happened. Starting with none of the three
                        // pages present, the transmission page goes to position 1, the alarms page
                        // then lands at 2 right after it, and the journal page goes to position 5.
                        tabControlSondeForage.TabPages.Insert(1, tabParametrageTransmission);
                    }
                    if (!tabControlSondeForage.Controls.Contains(tabAlarms))
                    {
                        tabControlSondeForage.TabPages.Insert(2, tabAlarms);
                    }
                    if (!tabControlSondeForage.Controls.Contains(tabJournalTransmission))
                    {
                        tabControlSondeForage.TabPages.Insert(5, tabJournalTransmission);
                    }
                }
                else
                {
                    // The non-communicating case removes each of the three pages only if it is
                    // present, so calling with false twice in a row leaves the strip unchanged the
                    // second time.
                    if (tabControlSondeForage.Controls.Contains(tabParametrageTransmission))
                    {
                        // Removing a page only detaches it from the tab strip. The field still
                        // holds the page, so the communicating branch can re-insert the same
                        // object later.
                        tabControlSondeForage.Controls.Remove(tabParametrageTransmission);
                    }
                    if (tabControlSondeForage.Controls.Contains(tabAlarms))
                    {
                        tabControlSondeForage.Controls.Remove(tabAlarms);
                    }
                    if (tabControlSondeForage.Controls.Contains(tabJournalTransmission))
                    {
                        tabControlSondeForage.Controls.Remove(tabJournalTransmission);
                    }
                }

                // Runs after the tab strip has been updated, and on the UI thread too, because the
                // BeginInvoke branch defers the whole else block, including this call.
                _initTabInfo(isCommuniquant);
            }
        }


        /// <summary>
        /// Moves the sensor group box up to the logger box's row and hides the modem box for a
        /// non-communicating device, and puts both back for a communicating one.
        /// </summary>
        private void _initTabInfo(bool isCommuniquant)
        {
            if (isCommuniquant)
            {
                // Restores the position only if one was saved. Before any non-communicating call,
                // m_groupBoxCapteur_Y is still -1 and the box keeps its current location.
                if (m_groupBoxCapteur_Y != -1)
                {
                    // Only Y changes; X is kept from the current location, so the box moves
                    // straight back down to its saved row.
                    groupBoxCapteur.Location = new Point(groupBoxCapteur.Location.X, m_groupBoxCapteur_Y);
                }
            }
            else
            {
                // Saves the original Y only once. For example, with the sensor box at Y = 200 and
                // the logger box at Y = 20, the first non-communicating call stores 200 and moves
                // the box to 20. A second such call skips the save, so it does not overwrite 200
                // with 20, and a later communicating call restores 200.
                if (m_groupBoxCapteur_Y == -1)
                {
                    m_groupBoxCapteur_Y = groupBoxCapteur.Location.Y;
                }
                // Aligns the sensor box with the top of groupBoxEnregistreur and keeps the box's
                // own X.
                groupBoxCapteur.Location = new Point(groupBoxCapteur.Location.X, groupBoxEnregistreur.Location.Y);
            }

            // Runs in both branches, so the modem info box is shown exactly when the device is
            // communicating and hidden otherwise.
            this.groupBoxInfoModem.Visible = isCommuniquant;
        }
        #endregion;
    }
}
