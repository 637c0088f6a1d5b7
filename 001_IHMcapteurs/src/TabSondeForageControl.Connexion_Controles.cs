/*
 * Builds and connects the "LH(C)" tab for a version 1 data logger. The constructor translates the
 * form and builds four dictionaries that map each control to EManage flags, using the "aucun"
 * protocol, then disables the tab pages until a logger is read. Connect_actions accepts only USB
 * and reads the logger identity with the "info" command. It returns false for a version 2 logger,
 * then reads all parameters and rebuilds the dictionaries for the real transmission protocol.
 * After that it starts the timers and turns the flags into Enabled and Visible states. The
 * Informations tab handlers reuse the same command objects and the same parameter re-read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.JSON;
using IHM_capteurs.Utils;
using IHM_capteurs.DataLogger;
using IHM_capteurs.DataLogger.Command;
using IHM_capteurs.DataLogger.Bean.Events;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.DataLogger.Bean.Parameters;
using static IHM_capteurs.DataLogger.Util_LH;

namespace IHM_capteurs
{
    /// <summary>
    /// Constructeur, variables membres et actions de connexion de l'onglet "LH(C)" (version 1 de l'enregistreur)
    /// </summary>
    public sealed partial class TabSondeForageControl : TabControlPere, IFormLocalizable
    {
        #region Constantes

        // Port maximal
        public const int PORT_MAX = 65535;

        // Taille max des champs (définit dans le XML)
        public const int NOM_CODEHYDRO_SIZE_MAX = 15;
        public const int NOM_CODECLIENT_SIZE_MAX = 24;
        /// <summary>
        /// 1440 minutes is 24 × 60, so the acquisition period can be at most one day.
        /// </summary>
        public const int PERIODE_ACQUISITION_MINS_MAX = 1440;
        public const int MASSE_VOLUMIQUE_MIN = 100;
        public const int MASSE_VOLUMIQUE_MAX = 10000;
        public const int PERIODE_TRANSFERT_DAYS_MAX = 180;
        /// <summary>
        /// 4320 hours is 180 × 24, the same limit as PERIODE_TRANSFERT_DAYS_MAX expressed in hours.
        /// </summary>
        public const int PERIODE_TRANSFERT_HOURS_MAX = 4320;
        public const int TRANSMISSION_FTP_DEST_FOLDER = 1023;
        public const int TRANSMISSION_SMS_PHONES = 31;
        #endregion

        #region Variables membres

        /// <summary>
        /// Index des étiquettes d'état des mises à jour (SetLabelState) : 0 enregistreur, 1 capteur
        /// </summary>
        enum EPage
        {
            Mesures_instanannes = 0,
            Mesures_historiques = 1
        };

        /// <summary>
        /// Last parameter set read from the logger. Connect_actions reads its
        /// transmission.IProtocol right after _parameters_Read_All succeeds, and
        /// _remplitOngletsParametres fills the parameter tabs from it.
        /// </summary>
        private CDataLoggerParametersBean m_dataLoggerParameterBean;
        private CDataLoggerMeasuresBean m_dataLoggerCurrentMeasuresBean;
        private CDataLoggerMeasuresHisto m_historyMeasures;
        private CDataLoggerEvents m_historyLogsJT;
        /// <summary>
        /// Empty until InitInfosVersion stores the serial number returned by the "info" command.
        /// </summary>
        private string m_sLH_SerialNumber = "";
        /// <summary>
        /// Shared singleton handed to every command object this tab creates.
        /// </summary>
        private CAppliDataLogger m_appliMultiCanal = CAppliDataLogger.Instance;
        /// <summary>
        /// Both timers are replaced by _init_Timers, which the constructor calls and
        /// Connect_actions calls again.
        /// </summary>
        private System.Timers.Timer m_timerMAJ_MesuresInstantanees;
        private System.Timers.Timer m_timerConnexion;
        private JSON_Loader m_json_loader;
        /// <summary>
        /// Target of the running firmware update. _lanceMiseAJour sets it before RunWorkerAsync,
        /// and UpdateWorker_DoWork and UpdateWorker_ProgressChanged read it on other threads, so it
        /// must not change while UpdateWorker is busy.
        /// </summary>
        private ESensor m_eSensor_Updated = ESensor.None;
        private FormLhAide m_formLhAide;
        internal bool m_bFormLhAide_displayed = false;
        /// <summary>
        /// Each of the four dictionaries maps a control to its EManage flags. They are rebuilt from
        /// scratch by the matching _initList_* method, and the enable and visibility helpers only
        /// read them.
        /// </summary>
        private Dictionary<Control, EManage> m_lstTextControls;
        private Dictionary<Control, EManage> m_lstTextControls_Protocol;
        private Dictionary<Control, EManage> m_lstGroupBoxes_Protocol;
        private Dictionary<Control, EManage> m_lstButtons;

        /// <summary>
        /// When true, UpdateWorker_DoWork refuses to install a firmware update.
        /// </summary>
        private bool m_bEnMarche;
        /// <summary>
        /// Set by InitInfosVersion from the first character of the logger software version: for
        /// example "2.0" gives true and "1.4" gives false.
        /// </summary>
        public bool m_isLHV2;
        private EMeasure_Type m_eMeasure_Type = EMeasure_Type.Niveau;
        private EDistanceType m_eDistanceType;
        private FormPrinc m_formPrinc;
        /// <summary>
        /// Nullable so that a missing level or drawdown value can be told apart from a measured
        /// zero; both start at 0.
        /// </summary>
        private Double? m_MeasureNiveau_m = 0;
        private Double? m_MeasureRabattement_m = 0;
        private bool m_bMeasureType_Updating = false;
        /// <summary>
        /// Starts true so that the constructor's lists keep communication controls visible;
        /// InitInfosVersion then sets it from the logger model.
        /// </summary>
        private bool m_isLH_Communiquant = true;
        private readonly object m_currrentMeassure_Locker = new object();
        #endregion

        #region Constructeur

        /// <summary>
        /// Order matters here. InitializeComponent must create the controls before they are put
        /// into the dictionaries, and the dictionaries must exist before the visibility helpers
        /// loop over them. The timers are created here but not started.
        /// </summary>
        public TabSondeForageControl(FormPrinc fPrinc)
        {
            InitializeComponent();

            m_formPrinc = fPrinc;

            // Translates the control texts through the main form's language loader before any
            // state is applied.
            this.m_formPrinc.GetLangLoader().TranslateForm(this, true, null, true);

            // The "aucun" protocol makes the FTP, MQTT and SMS fields and group boxes visible_off,
            // shows the forced-transmission button disabled, and hides the MQTT-auto button.
            _initList_Buttons(m_isLH_Communiquant, EProtocol_Transmission.aucun);
            _initList_TextControls(m_isLH_Communiquant, EProtocol_Transmission.aucun);
            _initList_TextControls_Protocol(m_isLH_Communiquant, EProtocol_Transmission.aucun);
            _initList_GroupBoxes_Protocol(m_isLH_Communiquant, EProtocol_Transmission.aucun);

            // Onglets désactivés tant qu'aucun enregistreur n'est lu
            _enableTabPages(false, EProtocol_Transmission.aucun);
            // Only visibility is applied at this point; Enabled states wait until Connect_actions
            // has real flags.
            _enableTexts_Protocol_Visible();
            _enableGroupBoxes_Protocol_Visible();
            _init_Timers();
        }
        #endregion

        #region Connexion

        /// <summary>
        /// Returns true only after the logger is identified and its parameters are read. A non-USB
        /// type, a disconnected main form, a failed "info" command, a version 2 logger or a failed
        /// parameter read all return false, and the controls keep their previous state.
        /// </summary>
        public override bool Connect_actions(string type, string dataFilePath, string xmlFiles_MesuresAndLog, bool bConnectProduct)
        {
            InitTabControlPereData();

            // The historic and transmission-log tables are cleared before any check, so even a
            // refused connection leaves them empty.
            _clearMeasuresHistoric(true);
            _clearJournalTransmission(true);

            Util_log.LogDebugMessage("connect type=" + type, ELog_Level.Log_Debug);
            // The type is compared, ignoring case, with the enum name of TYPE_CONNEX.USB, so "usb"
            // and "USB" are both accepted.
            if (!type.Equals(Enum.GetName(typeof(TYPE_CONNEX), TYPE_CONNEX.USB), StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show(this, L._T_("Type de connexion non implémentée. Choisir un autre type de connexion"), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Short-circuit: the "info" command is sent only when the main form reports that it is
            // connected.
            if (!m_formPrinc.IsConnect || !InitInfosVersion(bConnectProduct))
                return false;

            // Un enregistreur V2 se gère dans l'onglet "lh(c) v2" (FormPrinc lit m_isLHV2 après l'échec)
            if (m_isLHV2)
                return false;

            if (!_parameters_Read_All())
                return false;

            // The protocol is the integer IProtocol cast to the enum. For example, a logger
            // configured for MQTT rebuilds the lists so that only the MQTT fields and group box
            // keep visible_on.
            EProtocol_Transmission eProtocol = (EProtocol_Transmission)m_dataLoggerParameterBean.transmission.IProtocol;
            _initList_Buttons(m_isLH_Communiquant, eProtocol);
            _initList_TextControls(m_isLH_Communiquant, eProtocol);
            _initList_TextControls_Protocol(m_isLH_Communiquant, eProtocol);
            _initList_GroupBoxes_Protocol(m_isLH_Communiquant, eProtocol);

            // Transmission, alarm and journal pages stay disabled for a non-communicating logger,
            // whatever bEnable is.
            _enableTabPages(true, eProtocol);

            // Deconnect_actions libère les timers : une nouvelle connexion les recrée
            _init_Timers();
            // The 100 ms instant-measure timer starts only if that tab is already selected.
            // Otherwise it stays stopped, while the 1 s connection timer always runs.
            if (tabControlSondeForage.SelectedTab == tabMesInstant)
            {
                m_timerMAJ_MesuresInstantanees.Interval = 100;
                m_timerMAJ_MesuresInstantanees.Start();
            }
            m_timerConnexion.Start();

            // These calls must follow the rebuild above. Run earlier, they would apply the
            // constructor's protocol-less flags.
            EnableButtons(true);
            _enableTexts(true);
            _enableTexts_Protocol(true);
            _enableTexts_Protocol_Visible();
            _enableGroupBoxes_Protocol();
            _enableGroupBoxes_Protocol_Visible();

            // Fills the parameter tabs last, once every control is enabled and visible as
            // required.
            _remplitOngletsParametres(m_dataLoggerParameterBean);
            return true;
        }

        /// <summary>
        /// This overload never connects; only the overload that takes the connection type does.
        /// </summary>
        public override bool Connect_actions(bool bConnectProduct)
        {
            return false;
        }

        /// <summary>
        /// True while any of the four background workers runs. _lanceMiseAJour uses it to keep a
        /// firmware update from overlapping another job.
        /// </summary>
        private bool _isBusy()
        {
            return (ReadFileXmlWorker.IsBusy || ExportToFile_Worker.IsBusy || UpdateWorker.IsBusy || ScanOperators_Worker.IsBusy);
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread rather than the UI thread,
        /// which is why the UI helpers marshal through BeginInvoke. Each call creates new stopped
        /// timers and subscribes the handlers to them.
        /// </summary>
        private void _init_Timers()
        {
            m_timerMAJ_MesuresInstantanees = new System.Timers.Timer();
            m_timerMAJ_MesuresInstantanees.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent_MesuresInstant);
            m_timerMAJ_MesuresInstantanees.Interval = 100f;

            m_timerConnexion = new System.Timers.Timer();
            m_timerConnexion.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent_Connexion);
            m_timerConnexion.Interval = 1000f;
        }

        /// <summary>
        /// Sends the "info" command and, on success, records the logger and sensor versions, sets
        /// m_isLH_Communiquant, m_isLHV2 and m_sLH_SerialNumber, and fills the information and
        /// identification fields. On a command error it returns false and changes nothing.
        /// </summary>
        public override bool InitInfosVersion(bool bConnectProduct)
        {
            Command_Info command = new Command_Info(this, m_appliMultiCanal);
            if (command.ProcessCommand(false) != CommandDataLogger.ECommandError.Cmd_Ok)
                return false;

            string sLH_Model = command.GetLH_Model();
            // Decides, from the model string alone, whether the transmission, alarm and journal
            // controls will be offered.
            m_isLH_Communiquant = Util_LH.IsLH_Communiquant(sLH_Model);
            string sLH_Soft_version = Util.GetVersion(command.GetLH_Soft_version());
            ReadVersion((int)ESensor.Datalogger, sLH_Soft_version);
            // Computed from the normalised version returned by Util.GetVersion, not from the raw
            // string.
            m_isLHV2 = sLH_Soft_version.StartsWith("2");

            m_sLH_SerialNumber = command.GetLH_Serial_number();
            // The sensor version is recorded under ESensor.SFP, separately from the logger's
            // version recorded above.
            ReadVersion((int)ESensor.SFP, command.GetSfp_version());

            UpdateLH_Infos(sLH_Model, command.GetLH_Hard_version(), sLH_Soft_version, m_sLH_SerialNumber, command.GetLH_Fab_date(), command.GetModem_Fabricant(), command.GetModem_Model(), command.GetModem_firmware(), command.GetModem_IMEI());
            UpdateLH_ParamMesures_Identification(command.GetLH_Name(), command.GetLH_Hydro_code(), command.GetLH_Client_code());

            // The fields now match the device, so they do not count as unsaved edits.
            SetSettingsChanged(false);
            return true;
        }

        /// <summary>
        /// Modèle, version logicielle et numéro de série du capteur (commande "info")
        /// </summary>
        private bool InitInfosCapteur(out string sSFP_model, out string sSFP_SoftVersion, out string sSFP_serial)
        {
            // On a command failure all three outputs become empty strings rather than null.
            Command_Info command = new Command_Info(this, m_appliMultiCanal);
            if (command.ProcessCommand(false) != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                sSFP_model = sSFP_SoftVersion = sSFP_serial = "";
                return false;
            }
            sSFP_model = command.GetSfp_model();
            sSFP_SoftVersion = command.GetSfp_version();
            sSFP_serial = command.GetSfp_serial();
            return true;
        }

        public override FormPrinc GetFormPrinc()
        {
            return m_formPrinc;
        }

        public override bool ReadVersion(int idSensor, string sVersionDevice)
        {
            // Forwards to the base overload with fixed extra arguments and the logger
            // software-version label.
            return ReadVersion(idSensor, sVersionDevice, 10, labelEnregisteurVersionLogiciel_Valeur);
        }
        #endregion

        #region Listes des contrôles

        /// <summary>
        /// Computes per-button flags. A non-communicating logger hides the second parameter set,
        /// operator scan, alarm and journal buttons. A communicating logger with protocol "aucun"
        /// shows the forced-transmission button disabled. The MQTT-auto info button depends only on
        /// the protocol being mqtt_automatique.
        /// </summary>
        private void _initList_Buttons(bool bCommuniquant, EProtocol_Transmission eProtocol)
        {
            // A fresh dictionary each call. Dictionary.Add throws on a duplicate key, so each
            // control may appear only once.
            m_lstButtons = new Dictionary<Control, EManage>(30);

            EManage eEnable_Communiquant = bCommuniquant ? EManage.visible_on | EManage.enabled_on : EManage.visible_off;
            EManage eEnable_Forcage = bCommuniquant ? ((eProtocol != EProtocol_Transmission.aucun) ? EManage.visible_on | EManage.enabled_on : EManage.visible_on) : EManage.visible_off;
            EManage eEnable_MQTTAuto = (eProtocol == EProtocol_Transmission.mqtt_automatique) ? EManage.visible_on | EManage.enabled_on : EManage.visible_off;
            EManage eManageable = EManage.visible_on | EManage.enabled_on;

            m_lstButtons.Add(buttonLireParam1Enregistreur, eManageable);
            m_lstButtons.Add(buttonEcrireParam1Enregistreur, eManageable);
            m_lstButtons.Add(buttonLhAide, eManageable);
            m_lstButtons.Add(radioNiveau, eManageable);
            m_lstButtons.Add(radioRabattement, eManageable);
            m_lstButtons.Add(rbDistanceCable, eManageable);
            m_lstButtons.Add(rbTirantAir, eManageable);

            m_lstButtons.Add(buttonLireParam2Enregistreur, eEnable_Communiquant);
            m_lstButtons.Add(buttonEcrireParam2Enregistreur, eEnable_Communiquant);
            m_lstButtons.Add(buttonScanOperateurs, eEnable_Communiquant);
            m_lstButtons.Add(btnDernieresMesures_ForceTransmission, eEnable_Forcage);
            m_lstButtons.Add(buttonInfoMQTTAuto, eEnable_MQTTAuto);

            m_lstButtons.Add(buttonAlarmesLire, eEnable_Communiquant);
            m_lstButtons.Add(buttonAlarmesEcrire, eEnable_Communiquant);

            m_lstButtons.Add(btnDernieresMesures_MiseAHeure, eManageable);
            m_lstButtons.Add(btnDernieresMesures_MiseEchelle, eManageable);
            m_lstButtons.Add(btnDernieresMesures_ForceAcquisition, eManageable);

            m_lstButtons.Add(buttonMesuresHistoriques_ActualiserTableau, eManageable);
            m_lstButtons.Add(buttonMesuresHistoriques_Enregistrer_CSV, eManageable);
            m_lstButtons.Add(buttonMesuresHistoriques_Enregistrer_XML, eManageable);
            m_lstButtons.Add(buttonTracerGraphe, eManageable);

            m_lstButtons.Add(buttonJT_ActualiserTableau, eEnable_Communiquant);
            m_lstButtons.Add(buttonJT_CSV, eEnable_Communiquant);
            m_lstButtons.Add(buttonJT_XML, eEnable_Communiquant);

            m_lstButtons.Add(btnMajLogicielEnregisteur, eManageable);
            m_lstButtons.Add(btnMajLogicielCapteur, eManageable);
            m_lstButtons.Add(buttonSfpInfos, eManageable);
            m_lstButtons.Add(btnEffacerMesures, eManageable);
            m_lstButtons.Add(buttonConfigUsine, eManageable);
            m_lstButtons.Add(buttonEffacerJT, eEnable_Communiquant);
        }

        private void _initList_TextControls(bool bCommuniquant, EProtocol_Transmission eProtocol)
        {
            m_lstTextControls = new Dictionary<Control, EManage>(40);

            // clearable_on marks the fields whose text may be blanked. Enabled and Visible come
            // from the other two flags.
            EManage eMngt_Mesure = EManage.visible_on | EManage.enabled_on | EManage.clearable_on;
            EManage eEnable_Communiquant = bCommuniquant ? eMngt_Mesure : EManage.visible_off;
            // The APN, login and password fields are editable only for a communicating logger
            // whose protocol _isProtocol_withAPN accepts. For other protocols they are shown
            // disabled, and for a non-communicating logger they are hidden.
            EManage eEnable_APN = bCommuniquant ? (_isProtocol_withAPN(eProtocol) ? eMngt_Mesure : EManage.visible_on) : EManage.visible_off;

            m_lstTextControls.Add(txtBoxNomEnregistreur, eMngt_Mesure);
            m_lstTextControls.Add(txtBoxCodeHydro, eMngt_Mesure);
            m_lstTextControls.Add(txtBoxCodeClient, eMngt_Mesure);
            m_lstTextControls.Add(txtBoxPeriodeAcquisition, eMngt_Mesure);
            m_lstTextControls.Add(textBoxMasseVolumique, eMngt_Mesure);
            m_lstTextControls.Add(textBoxLongueurCable, eMngt_Mesure);

            m_lstTextControls.Add(textBoxAPN, eEnable_APN);
            m_lstTextControls.Add(textBoxLogin, eEnable_APN);
            m_lstTextControls.Add(textBoxMotDePasse, eEnable_APN);

            m_lstTextControls.Add(comboBoxProtocole, eEnable_Communiquant);
            m_lstTextControls.Add(numericUpDownPeriodeTransfert, eEnable_Communiquant);
            m_lstTextControls.Add(comboBoxPeriodeTransfert, eEnable_Communiquant);
            m_lstTextControls.Add(textBoxProfMaxTransfert, eEnable_Communiquant);
            m_lstTextControls.Add(comboBoxJour, eEnable_Communiquant);
            m_lstTextControls.Add(textBoxHeure, eEnable_Communiquant);
            m_lstTextControls.Add(textBoxMinute, eEnable_Communiquant);
            m_lstTextControls.Add(groupBoxContenuTransfert, eEnable_Communiquant);

            m_lstTextControls.Add(groupBoxAlarme1, eEnable_Communiquant);
            m_lstTextControls.Add(groupBoxAlarme2, eEnable_Communiquant);

            m_lstTextControls.Add(txtBoxDernieresMesures_DateHeure, eMngt_Mesure);
            m_lstTextControls.Add(txtBoxDernieresMesures_NiveauOuRattement, eMngt_Mesure);
            m_lstTextControls.Add(txtBoxDernieresMesures_TemperatureEau, eMngt_Mesure);
            m_lstTextControls.Add(txtBoxDernieresMesures_PressionEau, eMngt_Mesure);
            m_lstTextControls.Add(txtBoxDernieresMesures_PressionAthmo, eMngt_Mesure);
            m_lstTextControls.Add(textBoxDernieresMesures_TemperatureAir, eMngt_Mesure);
            m_lstTextControls.Add(textBoxDernieresMesures_TensionPiles, eMngt_Mesure);

            // The historic depth selectors are never hidden or cleared, while the journal ones
            // follow the communicating flag.
            m_lstTextControls.Add(numUpDownMesuresHistoriques_Profondeur, EManage.visible_on | EManage.enabled_on);
            m_lstTextControls.Add(cbBoxMesuresHistoriques_ProfondeurUnite, EManage.visible_on | EManage.enabled_on);
            m_lstTextControls.Add(numericUpDownJT_Profondeur, bCommuniquant ? EManage.visible_on | EManage.enabled_on : EManage.visible_off);
            m_lstTextControls.Add(comboBoxJT_ProfondeurUnite, bCommuniquant ? EManage.visible_on | EManage.enabled_on : EManage.visible_off);
        }

        /// <summary>
        /// Only the field group of the active protocol keeps visible_on. For example, with ftp the
        /// MQTT and SMS fields are visible_off, and with "aucun" all of them are.
        /// </summary>
        private void _initList_TextControls_Protocol(bool bCommuniquant, EProtocol_Transmission eProtocol)
        {
            m_lstTextControls_Protocol = new Dictionary<Control, EManage>(30);

            EManage eMngt = EManage.visible_on | EManage.enabled_on | EManage.clearable_on;
            EManage eEnable_FTP = (bCommuniquant && eProtocol == EProtocol_Transmission.ftp) ? eMngt : EManage.visible_off;
            EManage eEnable_MQTT = (bCommuniquant && eProtocol == EProtocol_Transmission.mqtt) ? eMngt : EManage.visible_off;
            EManage eEnable_SMS = (bCommuniquant && eProtocol == EProtocol_Transmission.sms) ? eMngt : EManage.visible_off;

            m_lstTextControls_Protocol.Add(textBoxFTP_IP, eEnable_FTP);
            m_lstTextControls_Protocol.Add(textBoxFTP_NoPort, eEnable_FTP);
            m_lstTextControls_Protocol.Add(textBoxFTP_Repertoire, eEnable_FTP);
            m_lstTextControls_Protocol.Add(textBoxFTP_NomFichier, eEnable_FTP);
            m_lstTextControls_Protocol.Add(textBoxFTP_Login, eEnable_FTP);
            m_lstTextControls_Protocol.Add(textBoxFTP_Pwd, eEnable_FTP);
            m_lstTextControls_Protocol.Add(comboBoxFTPFormat, eEnable_FTP);
            m_lstTextControls_Protocol.Add(checkBoxFTP_LZO, eEnable_FTP);
            m_lstTextControls_Protocol.Add(checkBoxFTPPassif, eEnable_FTP);

            m_lstTextControls_Protocol.Add(textBoxMQTT_IP, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_NoPort, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_Login, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_Pwd, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(checkBoxRetain, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(checkBoxJSON, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_PressionAthmo, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_TensionPiles, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_TemperatureAir, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_TemperatureEau, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_PressionEau, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_MesureNiveau, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_MesureRabattement, eEnable_MQTT);
            m_lstTextControls_Protocol.Add(textBoxMQTT_Cellule, eEnable_MQTT);

            m_lstTextControls_Protocol.Add(textBoxSMS_NoTelephone, eEnable_SMS);
        }

        /// <summary>
        /// The modem and transmission boxes follow the communicating flag, each protocol box needs
        /// both that flag and a matching protocol, and groupBoxParam2Buttons is always visible and
        /// enabled.
        /// </summary>
        private void _initList_GroupBoxes_Protocol(bool bCommuniquant, EProtocol_Transmission eProtocol)
        {
            m_lstGroupBoxes_Protocol = new Dictionary<Control, EManage>(6);

            EManage eManageable = EManage.visible_on | EManage.enabled_on;
            m_lstGroupBoxes_Protocol.Add(groupBoxModem, bCommuniquant ? eManageable : EManage.visible_off);
            m_lstGroupBoxes_Protocol.Add(groupboxTransmission, bCommuniquant ? eManageable : EManage.visible_off);
            m_lstGroupBoxes_Protocol.Add(groupBoxProtocolFTP, (bCommuniquant && eProtocol == EProtocol_Transmission.ftp) ? eManageable : EManage.visible_off);
            m_lstGroupBoxes_Protocol.Add(groupBoxProtocolMQTT, (bCommuniquant && eProtocol == EProtocol_Transmission.mqtt) ? eManageable : EManage.visible_off);
            m_lstGroupBoxes_Protocol.Add(groupBoxProtocolSMS, (bCommuniquant && eProtocol == EProtocol_Transmission.sms) ? eManageable : EManage.visible_off);
            m_lstGroupBoxes_Protocol.Add(groupBoxParam2Buttons, eManageable);
        }

        /// <summary>
        /// When called off the UI thread, the method posts itself with BeginInvoke and returns at
        /// once, so the pages change later on the UI thread.
        /// </summary>
        private void _enableTabPages(bool bEnable, EProtocol_Transmission eProtocol_Transmission)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_enableBoolProtocol(_enableTabPages), bEnable, eProtocol_Transmission);
                return;
            }
            tabParametrageMesure.Enabled = bEnable;
            tabParametrageTransmission.Enabled = bEnable && m_isLH_Communiquant;
            tabAlarmes.Enabled = bEnable && m_isLH_Communiquant;
            tabMesInstant.Enabled = bEnable;
            tabHistorique.Enabled = bEnable;
            tabJournalTransmission.Enabled = bEnable && m_isLH_Communiquant;
            tabInfo.Enabled = bEnable;
        }

        /// <summary>
        /// A control ends up enabled only when bEnabled is true and its flags contain enabled_on,
        /// so passing false disables every entry.
        /// </summary>
        private void _enableControls(bool bEnabled, Dictionary<Control, EManage> lstControl)
        {
            foreach (KeyValuePair<Control, EManage> pair in lstControl)
                pair.Key.Enabled = bEnabled && (0 != (pair.Value & EManage.enabled_on));
        }

        /// <summary>
        /// Visibility comes only from the flags, so calling this repeatedly gives the same result.
        /// </summary>
        private void _setVisibleControls(Dictionary<Control, EManage> lstControl)
        {
            foreach (KeyValuePair<Control, EManage> pair in lstControl)
                pair.Key.Visible = (0 != (pair.Value & EManage.visible_on));
        }

        private void _enableTexts(bool bEnabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_enableBool(_enableTexts), bEnabled);
                return;
            }
            // Enabling and visibility are applied together for the text controls, unlike the
            // protocol fields, whose visibility has its own method.
            _enableControls(bEnabled, m_lstTextControls);
            _setVisibleControls(m_lstTextControls);
        }

        private void _enableTexts_Protocol(bool bEnabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_enableBool(_enableTexts_Protocol), bEnabled);
                return;
            }
            _enableControls(bEnabled, m_lstTextControls_Protocol);

            // Both depth-unit combo boxes go back to their first entry on every call, even when
            // bEnabled is false.
            cbBoxMesuresHistoriques_ProfondeurUnite.SelectedIndex = 0;
            comboBoxJT_ProfondeurUnite.SelectedIndex = 0;
        }

        private void _enableTexts_Protocol_Visible()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_updateNoArgs(_enableTexts_Protocol_Visible));
                return;
            }
            _setVisibleControls(m_lstTextControls_Protocol);
        }

        private void _enableGroupBoxes_Protocol()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_updateNoArgs(_enableGroupBoxes_Protocol));
                return;
            }
            _enableControls(true, m_lstGroupBoxes_Protocol);
        }

        private void _enableGroupBoxes_Protocol_Visible()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_updateNoArgs(_enableGroupBoxes_Protocol_Visible));
                return;
            }
            _setVisibleControls(m_lstGroupBoxes_Protocol);
        }

        /// <summary>
        /// UpdateWorker_DoWork calls this from its worker thread. BeginInvoke makes that call
        /// asynchronous, so the buttons change state only once the UI thread processes it.
        /// </summary>
        public override void EnableButtons(bool bEnabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_enableBool(EnableButtons), bEnabled);
                return;
            }
            _enableControls(bEnabled, m_lstButtons);
            _setVisibleControls(m_lstButtons);
        }
        #endregion

        #region Onglet Informations

        /// <summary>
        /// Asks for confirmation, sends the factory-settings command, then re-reads the parameters
        /// and refills the tabs. A refusal or a command error returns without touching the fields.
        /// </summary>
        private void ButtonConfigUsine_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, L._T_("Etes-vous sûr de vouloir écrire les paramètres de configuration usine dans l'enregistreur ?"),
                L._T_("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            Command_Factory commandFactory = new Command_Factory(this, m_appliMultiCanal);
            if (commandFactory.ProcessCommand(true) != CommandDataLogger.ECommandError.Cmd_Ok)
                return;

            // A non-null result means the read succeeded and m_dataLoggerParameterBean is ready to
            // display.
            if (_parameters_Read() != null)
                _remplitOngletsParametres(m_dataLoggerParameterBean);
        }

        private void ButtonEffacerJT_Click(object sender, EventArgs e)
        {
            if (_effaceFichier(EType_Data.Journal_Transmissions))
                _clearJournalTransmission(true);
        }

        private void ButtonEffacerMesures_Click(object sender, EventArgs e)
        {
            if (_effaceFichier(EType_Data.Mesures))
                _clearMeasuresHistoric(true);
        }

        /// <summary>
        /// Returns true only when the user confirmed and the clean command succeeded. Callers clear
        /// their table only in that case, so a refusal keeps the displayed rows.
        /// </summary>
        private bool _effaceFichier(EType_Data eType_Fichier)
        {
            // The readable file name is used in both the confirmation and the success messages.
            string sFichier = SGetTypeFichier_string(eType_Fichier);

            if (MessageBox.Show(this, string.Format(L._T_("Etes-vous sûr de vouloir effacer le fichier {0} de l'enregistreur ?"), sFichier),
                L._T_("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;

            Command_Clean commandClean = new Command_Clean(this, m_appliMultiCanal, eType_Fichier);
            if (commandClean.ProcessCommand(false) != CommandDataLogger.ECommandError.Cmd_Ok)
                return false;

            MessageBox.Show(this, string.Format(L._T_("Le fichier {0} de l'enregistreur a été supprimé"), sFichier), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        private void ButtonMajLogicielEnregisteur_Click(object sender, EventArgs e)
        {
            _lanceMiseAJour(ESensor.Datalogger);
        }

        private void ButtonMajLogicielCapteur_Click(object sender, EventArgs e)
        {
            _lanceMiseAJour(ESensor.SFP);
        }

        /// <summary>
        /// Ignored while any worker is busy, which also avoids RunWorkerAsync throwing
        /// InvalidOperationException on an already running UpdateWorker.
        /// </summary>
        private void _lanceMiseAJour(ESensor eSensor)
        {
            if (_isBusy())
                return;
            // Both state labels are reset whatever the target component, so no stale result from
            // an earlier update stays visible.
            ResetLabelState((int)ESensor.Datalogger);
            ResetLabelState((int)ESensor.SFP);
            m_eSensor_Updated = eSensor;
            UpdateWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread, which is why the warning goes through the Invoke helper. The
        /// method refuses when m_bEnMarche is set, otherwise it disables the buttons, runs the
        /// update for m_eSensor_Updated, re-reads all parameters and re-enables the buttons.
        /// </summary>
        private void UpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker oWorker = sender as BackgroundWorker;

            // The refusal returns before EnableButtons(false), so the buttons are never left
            // disabled.
            if (m_bEnMarche)
            {
                Util_forms.Invoke_ShowMessageBox(this, L._T_("Arrêtez l'enregistreur avant d'installer la mise à jour"), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            EnableButtons(false);

            switch (m_eSensor_Updated)
            {
                case ESensor.Datalogger:
                    SoftUpdates.SoftUpdate.Update_AppliUpdate(this, oWorker, (int)m_eSensor_Updated);
                    break;

                case ESensor.SFP:
                    // Passed by reference to the SFP update, starting false on each run.
                    bool bStopRenssi = false;
                    SoftUpdates.SoftUpdate_Mod420.SUpdate_AppliMod420(this, (int)m_eSensor_Updated, oWorker, FormPrinc.EMulticanal_Appli.Secondary, CAppliSFP_Update.Instance, false, ref bStopRenssi);
                    break;
            }

            // The tabs are refilled only when the full parameter read succeeds; otherwise they
            // keep their old values.
            if (_parameters_Read_All())
                _remplitOngletsParametres(m_dataLoggerParameterBean);

            EnableButtons(true);
        }

        /// <summary>
        /// Sends the worker's percentage to the progress bar of the component being updated; for
        /// any other m_eSensor_Updated value, neither bar moves.
        /// </summary>
        private void UpdateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (m_eSensor_Updated)
            {
                case ESensor.Datalogger:
                    progressBarEnregistreur.Value = e.ProgressPercentage;
                    break;
                case ESensor.SFP:
                    progressBarCapteur.Value = e.ProgressPercentage;
                    break;
            }
        }
        #endregion
    }
}
