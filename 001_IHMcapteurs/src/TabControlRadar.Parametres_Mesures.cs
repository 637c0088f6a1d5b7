/*
 * Drives the radar tab: the constructor shows only the pages that fit the product id,
 * Connect_actions identifies the radar over JBUS (or detects that it stayed in its bootloader) and
 * reads its settings, and the settings pages check the form before writing it to the radar
 * register by register. Two families are handled through m_is420mA: 4-20 mA radars, whose
 * registers are read and written here, and RS485 radars, whose work goes to the _..._Cruzoe
 * methods. While the measures or echoes page is shown, a background thread reads the measure block
 * every second and posts the results to the controls with BeginInvoke. Any JBUS exchange that
 * could overlap that thread takes m_radarLocker; the thread only tries the lock, so it skips a
 * period rather than wait. The range, the 4/20 mA scale and the current distance are shared fields
 * used by the form checks, the file save, the modal graphic and the painted NRV scale.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using IHM_capteurs.Radars;
using IHM_capteurs.Graphs;

namespace IHM_capteurs
{
    /// <summary>
    /// Onglet des radars : construction, actions de TabControlPere, registres CR420 / NRV 4-20mA,
    /// mesures, veille, graphique et événements du concepteur
    /// </summary>
    public sealed partial class TabControlRadar
    {
        #region _Constantes

        /// <summary> Pleine échelle max. du Cruzoe (mm) </summary>
        private const int CRUZOE_TIRANT_AIR_MAX = 30000;
        /// <summary> Nombre de lignes gardées dans les tableaux de mesures (colonne moyenne) </summary>
        private const int CRUZOE_LIGNES_MOYENNES = 10;
        /// <summary> selection_echelle absente du fichier : mode par défaut </summary>
        private const string _SELECTION_DEFAULT = null;
        /// <summary> Nombre de points de la courbe d'écho dans le bloc des mesures </summary>
        private const int NB_POINTS_ECHOS = 7;
        /// <summary> Marge ajoutée à la distance de l'écho parasite (suppression auto), mm </summary>
        private const int SUPPR_ECHO_MARGE_MM = 200;
        /// <summary> Période de lecture des mesures (ms) </summary>
        private const int PERIODE_MESURES_MS = 1000;

        // Valeurs par défaut
        private const ushort DEFAUT_NUM_ESCLAVE = 1;
        /// <summary>
        /// Defaults are only copied into the 4-20 mA page by _setDefaultSettings_CR420; nothing
        /// reaches the radar until the settings are written.
        /// </summary>
        private const uint DEFAUT_TEMPO_420 = 10;           // s
        /// <summary>
        /// Equal to COURANT_420_MAX, so the default fault current passes the input check unchanged.
        /// </summary>
        private const uint DEFAUT_COURANT_420 = 22000;      // µA
        private const uint DEFAUT_LISSAGE_420 = 10;         // s
        /// <summary>
        /// Shared by the 4-20 mA and RS485 sensitivity trackbars; it is stored in the high byte of
        /// the register, so 4 is written as 4 &lt;&lt; 8 = 1024.
        /// </summary>
        private const uint DEFAUT_SENSIBILITE = 4;

        // Bornes de saisie
        private const int TEMPO_420_MAX = 600;
        /// <summary>
        /// Bounds used both on save and when leaving an NRV 420 field: fault current 3500 to 22000
        /// µA, smoothing depth 1 to 100 s, fault delay 0 to TEMPO_420_MAX s.
        /// </summary>
        private const int COURANT_420_MIN = 3500;
        private const int COURANT_420_MAX = 22000;
        private const int LISSAGE_420_MIN = 1;
        private const int LISSAGE_420_MAX = 100;

        #endregion _Constantes

        #region _Champs

        /// <summary>
        /// Owner form that gives the connection state, the JBUS commands, the translation loader
        /// and the product id checked against an update file.
        /// </summary>
        internal FormPrinc m_formPrinc;
        /// <summary>
        /// Set by InitInfosVersion when the identity read fails but the bootloader probe answers;
        /// Connect_actions then opens only the update group.
        /// </summary>
        internal bool m_bBootloader_AtInit;
        /// <summary>
        /// Set by the first _showGraphic and tested there, so later calls return at once.
        /// </summary>
        internal bool m_bGraphicDisplayed;

        /// <summary>
        /// Fixed at construction; it picks the parameter page, the text boxes read by the checks
        /// and the bean type of the saved file.
        /// </summary>
        private readonly int m_iProductId;
        /// <summary>
        /// True for CR420 and NRV70 CR 420; m_isNRV is true for NRV70 CR 420 and CNRV RS485, so the
        /// NRV 4-20 mA radar sets both flags.
        /// </summary>
        private readonly bool m_is420mA;
        private readonly bool m_isNRV;
        /// <summary>
        /// Slave addressed by every JBUS request; 4-20 mA radars are always addressed as slave 1.
        /// </summary>
        private ushort m_numEsclave = DEFAUT_NUM_ESCLAVE;

        /// <summary>
        /// Reflects the last JBUS read or write: set on success, cleared on failure; it gates the
        /// start of the measure thread and the measured line on the NRV scale.
        /// </summary>
        private bool m_bRadarActivated;
        /// <summary>
        /// Set by _read_PlageDeMesure from whether the range registers answer; it decides whether
        /// the range fields are enabled, checked and written.
        /// </summary>
        private bool m_bPlageDeMesuresSupportee;
        /// <summary>
        /// Set only at the end of a complete settings read and cleared on connect and disconnect.
        /// </summary>
        private bool m_bSettingsRead;
        /// <summary>
        /// Chooses the echoes page over the measures page, which also selects the longer register
        /// block and the echo controls.
        /// </summary>
        private bool m_displayingEchoes;
        private bool m_bNRV_GainMax;
        /// <summary>
        /// True only while the graphic dialog is open (ShowDialog blocks until it closes).
        /// </summary>
        private bool m_bGraphicModal;
        private ushort m_DistanceWhenNoEcho = (ushort)EDISTANCE.CRUZOE_DISTANCE_WITHOUT_ECHO_DEFAULT;

        // Paramètres NRV 4-20mA (page NRV 420) et CR420
        private uint m_uSensibilite_NRV;
        /// <summary>
        /// Mirror of the 4-20 mA settings: filled by a radar read, by the form checks or NRV leave
        /// handlers, or by the defaults, then written by _writeSettings_CR420 and saved in the
        /// file.
        /// </summary>
        private uint m_uTempo_defaut_radar_420;
        private uint m_uCourant_de_defaut_radar_420;
        private uint m_uProfondeur_lissage_radar_420;
        /// <summary>
        /// Air gaps at 4 mA and 20 mA, in mm; kept as int so they can be passed by ref to
        /// _leaveValue_NRV420. On the NRV page their order gives level or drawdown.
        /// </summary>
        private int m_uTirant_air_4ma_CR420;
        private int m_uTirant_air_20ma_CR420;
        /// <summary>
        /// Full scale of the NRV 4-20 mA page; this starting value is kept until InitInfosVersion
        /// reads a valid full scale or the user edits the PE field.
        /// </summary>
        private int m_iPleineEchelle_NRV420 = 12000;
        private EMode_CR420 m_eMode_CR420 = EMode_CR420.eDefaultMode;
        /// <summary>
        /// Raised while code itself changes the mode check boxes or radio buttons, so their changed
        /// handlers ignore those changes and don't re-enter.
        /// </summary>
        private bool m_bModeEnCours;

        // Mesures : lignes des tableaux (la plus récente en tête), tension, température
        private readonly List<object[]> m_lstLignesMesures = new List<object[]>();
        /// <summary>
        /// Replaced on each start and set to null by _stopMeasures before it waits for the old
        /// thread.
        /// </summary>
        private Thread m_threadMesures;
        /// <summary>
        /// Volatile so the measure loop sees the stop request set from the UI thread without taking
        /// a lock.
        /// </summary>
        private volatile bool m_bStopMesures;
        /// <summary>
        /// Serialises JBUS exchanges between the measure thread and the UI actions (graphic, sleep,
        /// refresh, auto suppression).
        /// </summary>
        private readonly object m_radarLocker = new object();

        #endregion _Champs

        #region Construction

        /// <summary>
        /// Builds the tab for one product id: sets the family flags, keeps only the pages that
        /// apply, hides controls that don't, then leaves the pages disabled until Connect_actions
        /// succeeds.
        /// </summary>
        public TabControlRadar(FormPrinc formPrinc, int iProductId)
        {
            m_formPrinc = formPrinc;
            m_iProductId = iProductId;
            // 4-20 mA family: CR420 and NRV70 CR 420; NRV family: NRV70 CR 420 and CNRV RS485.
            m_is420mA = (iProductId == (int)EID_de_RADAR_V2.RADAR_CR420_ID || iProductId == (int)EID_de_RADAR_V2.RADAR_NRV70_CR_420_ID);
            m_isNRV = (iProductId == (int)EID_de_RADAR_V2.RADAR_NRV70_CR_420_ID || iProductId == (int)EID_de_RADAR_V2.RADAR_CNRV_RS485_ID);

            // The designer controls must exist before the page collection and visibilities below
            // are changed.
            InitializeComponent();

            // Pages du produit : paramètres, mesures, infos, et échos seulement avec /echo
            tabsControlRadar.TabPages.Clear();
            // One parameter page per product: CR420, NRV 4-20 mA, or the RS485 page for every
            // other id; measures and infos follow for all.
            switch (m_iProductId)
            {
                case (int)EID_de_RADAR_V2.RADAR_CR420_ID:           tabsControlRadar.TabPages.Add(tabParamCR420); break;
                case (int)EID_de_RADAR_V2.RADAR_NRV70_CR_420_ID:    tabsControlRadar.TabPages.Add(tabPageNRV420); break;
                default:                                            tabsControlRadar.TabPages.Add(tabParamCruzoe); break;
            }
            tabsControlRadar.TabPages.Add(tabMesures);
            tabsControlRadar.TabPages.Add(tabInfos);
            // The echoes page is added only when the main form enables it.
            if (m_formPrinc.RadarsOngletEcho)
                tabsControlRadar.TabPages.Add(tabEchos);

            // Sensibilité NRV RS485 : seulement sur le NRV RS485 ; veille : radars RS485 ; gain max : NRV
            bool bNRV485 = (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CNRV_RS485_ID);
            // Sensitivity and auto tuning only on the NRV RS485, sleep and wake only on RS485
            // radars, forced gain only on NRV radars, supply voltage only on RS485 radars.
            labelNRV485_Sensibility.Visible = trackBarNRV485_Sensibility.Visible = labelNRV485_Sensibility_moins.Visible =
            labelNRV485_Sensibility_plus.Visible = buttonReglageAutoNRV485.Visible = label_echelleSensibilite485.Visible = bNRV485;
            buttonVeille.Visible = buttonReveille.Visible = !m_is420mA;
            buttonForceGainMax.Visible = m_isNRV;
            labelAlimentation.Visible = txtBoxAlimentation.Visible = labelV.Visible = !m_is420mA;
            labelAlimentation_Echo.Visible = textBoxAlim_Echo.Visible = labelV_Echo.Visible = !m_is420mA;

            // Translation runs after the layout so the label texts set right after it keep their
            // values.
            m_formPrinc.GetLangLoader().TranslateForm(this, true, null, true);

            // Reset the RS485 form, set the 4-20 mA scale labels for the current mode without
            // clearing values, and empty identity, version and status text.
            _resetFormItems_Cruzoe(true);
            _displaySettingsEchelle_Labels_CR420(false);
            label_IDENTIFIANT.Text = label_VERSION.Text = "";
            labelEtatAvancementMAJ.Text = "";
            // Pages stay disabled until a connection succeeds.
            _enableTabPages(false);
        }

        #endregion Construction

        #region TabControlPere

        /// <summary>
        /// The type and file arguments are not used by the radars; only bConnectProduct is passed
        /// on.
        /// </summary>
        public override bool Connect_actions(string type, string dataFilePath, string xmlFileMesures, bool bConnectProduct)
        {
            return Connect_actions(bConnectProduct);
        }

        /// <summary>
        /// Resets all radar state, then identifies the radar: bootloader radars open only the
        /// update group, a missing RS485 radar keeps the tab open so its number can be searched,
        /// and a responding radar has its settings read. Returns false only when not connected, or
        /// for a missing 4-20 mA radar.
        /// </summary>
        public override bool Connect_actions(bool bConnectProduct)
        {
            InitTabControlPereData();
            // The measure thread is stopped before the slave number and flags change, so it never
            // reads with a half-updated state.
            _stopMeasures();
            m_bRadarActivated = false;
            m_bSettingsRead = false;
            m_bBootloader_AtInit = false;
            m_bNRV_GainMax = false;
            _UpdateBtn_GainMax(false);
            ResetLabelState(0);

            // After the reset, a closed connection leaves the tab disabled.
            if (!m_formPrinc.IsConnect)
                return false;
            // Infos du boitier, contrôlées avant une mise à jour (BIX)
            m_formPrinc._multicanalClt.AppliManager.RefreshInfoProduit(2000);

            // Radars RS485 : numéro d'esclave saisi (1 par défaut) ; 4-20mA : liaison locale, esclave 1
            if (!m_is420mA)
            {
                // The typed slave number is used only if it parses and lies within the JBUS slave
                // bounds; text such as "abc" keeps the previous number.
                ushort uNumSaisi;
                if (ushort.TryParse(txtBoxNoEsclaveCruzoe.Text, out uNumSaisi) && uNumSaisi >= FonctionsJBUS.JBUS_SLAVE_MIN && uNumSaisi <= FonctionsJBUS.JBUS_SLAVE_MAX)
                    m_numEsclave = uNumSaisi;
                _readSlaveNumber_Cruzoe(m_numEsclave);
            }
            else
            {
                // A 4-20 mA radar on the local link is assumed active; InitInfosVersion below
                // confirms it or clears the flag.
                m_numEsclave = DEFAUT_NUM_ESCLAVE;
                m_bRadarActivated = true;
            }

            // Infos produit ; un radar qui ne répond pas peut être resté dans son bootloader
            if (!InitInfosVersion(bConnectProduct))
                m_bRadarActivated = false;

            // Only the update is possible here, so the normal pages stay disabled and the call
            // still counts as connected.
            if (m_bBootloader_AtInit)
            {   // Radar en mode bootloader : seule la mise à jour est possible (fichier du produit choisi)
                // A radar in its bootloader can't report its id, so the id given at construction
                // is the one checked against the update file.
                m_formPrinc.ProductIdUsed = m_iProductId;
                tabsControlRadar.SelectedTab = tabInfos;
                tabInfos.Enabled = true;
                groupBoxMiseAJour.Enabled = true;
                SetLabelState(0, L._T_("Radar en mode bootloader : mettre à jour le logiciel"), Color.Red);
                return true;
            }

            // Pages are enabled and measure tables cleared before knowing whether the radar
            // answers, so the RS485 search stays usable.
            _enableTabPages(true);
            _initTablesMeasures();
            // 4-20 mA radars have no slave number to search, so their absence is a failure; RS485
            // radars get a message and a usable page.
            if (!m_bRadarActivated)
            {   // Radar RS485 absent à ce numéro : l'utilisateur peut le rechercher (bouton Lire)
                if (m_is420mA)
                    return false;
                SetLabelState(0, L._T_("Radar non trouvé : saisir ou rechercher son numéro d'esclave"), Color.Red);
                return true;
            }
            // Settings are read only for a radar that answered its identity read.
            _readAndDisplayInitialSettings();
            return true;
        }

        /// <summary> Lecture de l'identifiant, de la version et de la pleine échelle du radar </summary>
        public override bool InitInfosVersion(bool bConnectProduct)
        {
            // Reads two consecutive registers from RADAR_IDENTIFIANT: product id, then version.
            ushort[] tabInfos = new ushort[2];
            ErrJBUS err = m_formPrinc.SendCommand_JBUS3(m_numEsclave, EJBUS_ADDRESS.RADAR_IDENTIFIANT, 2, tabInfos, false);
            if (err != ErrJBUS.Err_OK)
            {
                // Seul le bootloader répond à la lecture rapide de télé-programmation (JBUS 27) : radar resté en bootloader
                m_bBootloader_AtInit = (m_formPrinc.SendCommand_JBUS27(m_numEsclave) == ErrJBUS.Err_OK);
                // Labels are cleared on any failure, whether or not the bootloader answered.
                label_IDENTIFIANT.Text = label_VERSION.Text = "";
                return false;
            }
            string sPid = tabInfos[0].ToString();
            // The version word packs major in the high byte and minor in the low byte: 0x0203
            // gives "2.3".
            string sVersion = string.Format("{0}.{1}", tabInfos[1] >> 8, tabInfos[1] & 0xFF);
            _update_Infos(sPid, sVersion);
            // Identifiant contrôlé avec celui d'un fichier de mise à jour (BIX)
            m_formPrinc.ProductIdUsed = tabInfos[0];

            ushort uPleineEchelle;
            // The full scale is taken only when the read succeeds and 0 < value <=
            // CRUZOE_TIRANT_AIR_MAX; otherwise both full scales keep their previous values, and
            // this read never fails the method.
            if (m_formPrinc.SendCommand_JBUS3(m_numEsclave, EJBUS_ADDRESS.RADAR_PLEINE_ECHELLE, out uPleineEchelle, false) == ErrJBUS.Err_OK
                && uPleineEchelle > 0 && uPleineEchelle <= CRUZOE_TIRANT_AIR_MAX)
            {
                m_uPleineEchelleMax = uPleineEchelle;
                m_iPleineEchelle_NRV420 = uPleineEchelle;
            }
            // Radar qui répond (aussi après une mise à jour depuis son bootloader) : mesures possibles
            m_bRadarActivated = true;
            // Success depends only on the identity read.
            return true;
        }

        /// <summary>
        /// Uses Invoke rather than BeginInvoke, so the labels are set before the caller continues.
        /// </summary>
        private void _update_Infos(string sPid, string sVersion)
        {
            if (InvokeRequired)
            {
                d_update_Infos f = _update_Infos;
                Invoke(f, new object[] { sPid, sVersion });
                return;
            }
            label_IDENTIFIANT.Text = sPid;
            ReadVersion(0, sVersion);
        }

        /// <summary>
        /// Shows the version in label_VERSION through the shared version check.
        /// </summary>
        public override bool ReadVersion(int idSensor, string sVersionDevice)
        {
            return ReadVersion(idSensor, sVersionDevice, 1, label_VERSION);
        }

        /// <summary>
        /// Measures are stopped first so no read runs on a link being closed; always returns true.
        /// </summary>
        public override bool Deconnect_actions(bool bForce = false)
        {
            _stopMeasures();
            m_bRadarActivated = false;
            m_bSettingsRead = false;
            _enableTabPages(false);
            ResetLabelState(0);
            return true;
        }

        public override FormPrinc GetFormPrinc()
        {
            return m_formPrinc;
        }

        /// <summary>
        /// The file format follows the family: 4-20 mA bean or RS485 file.
        /// </summary>
        public override void SaveFile(string strFile)
        {
            if (m_is420mA)
                _saveFile_CR420(strFile);
            else
                _saveFile_Cruzoe(strFile);
        }

        public override void ChargeFile(string strFile)
        {
            if (m_is420mA)
                _chargeFile_CR420(strFile);
            else
                _chargeFile_Cruzoe(strFile);
        }

        /// <summary> Pas d'horloge dans les radars </summary>
        public override bool MiseAHeure_Click(DateTime newValeur)
        {
            // Reports that the action isn't available and returns false.
            NonImplemented_LoadFile();
            return false;
        }

        /// <summary> La mise à l'échelle se fait dans la page des paramètres </summary>
        public override bool MiseEchelle_Click(double newValeur, ContainerControl parentControl)
        {
            NonImplemented_LoadFile();
            return false;
        }

        /// <summary>
        /// The 4-20 mA path returns the write result; the RS485 path returns whether the radar
        /// still answers after its write.
        /// </summary>
        public override bool Enregistrer_Parametres(bool bMessageIfOk)
        {
            if (m_is420mA)
                return _writeSettings_CR420(bMessageIfOk);
            _writeSettings_Cruzoe();
            return m_bRadarActivated;
        }

        /// <summary>
        /// BeginInvoke posts the update and returns at once, so the measure thread can report a
        /// state without waiting for the UI thread.
        /// </summary>
        public override void SetLabelState(int id, string str, Color color)
        {
            if (labelEtatAvancementMAJ.InvokeRequired)
            {
                labelEtatAvancementMAJ.BeginInvoke(new d_SetLabelState(SetLabelState), id, str, color);
                return;
            }
            labelEtatAvancementMAJ.Text = str;
            labelEtatAvancementMAJ.ForeColor = color;
        }

        #endregion TabControlPere

        #region Outils

        /// <summary>
        /// Marshals to the UI thread, enables or disables every page, then lets the family method
        /// adjust its own buttons.
        /// </summary>
        private void _enableTabPages(bool bEnable)
        {
            if (InvokeRequired)
            {
                d_updateEnabled f = _enableTabPages;
                BeginInvoke(f, new object[] { bEnable });
                return;
            }
            // RS485 : le numéro d'esclave reste saisissable et le radar peut être cherché déconnecté
            foreach (TabPage page in tabsControlRadar.TabPages)
                page.Enabled = bEnable || page == tabParamCruzoe;
            if (m_is420mA)
                _enableTabParam_CR420(bEnable);
            else
                _enableTabs_Cruzoe(bEnable);
        }

        /// <summary>
        /// Setting Cursor.Current as well makes the wait cursor visible at once during JBUS calls
        /// that block the UI thread.
        /// </summary>
        private void _setCursor(Cursor cursor)
        {
            if (InvokeRequired)
            {
                d_setCursor f = _setCursor;
                BeginInvoke(f, new object[] { cursor });
                return;
            }
            Cursor = cursor;
            Cursor.Current = cursor;
        }

        /// <summary> Accès exclusif au radar (trames JBUS) : bTry pour la lecture périodique des mesures, qui passe son tour </summary>
        private bool _Access_Radar_Lock(bool bTry)
        {
            // The measure thread passes bTry = true and gets false at once if a UI action holds
            // the radar; UI actions block until the thread's current read ends. _Access_Radar_Free
            // must follow only a lock actually obtained, since Monitor.Exit throws on a lock not
            // held.
            if (bTry)
                return Monitor.TryEnter(m_radarLocker);
            Monitor.Enter(m_radarLocker);
            return true;
        }

        private void _Access_Radar_Free()
        {
            Monitor.Exit(m_radarLocker);
        }

        /// <summary>
        /// Lets the graphic form know whether it is being shown modally.
        /// </summary>
        internal bool IsformRadarsGraphique_Modal()
        {
            return m_bGraphicModal;
        }

        /// <summary>
        /// Marks every key other than a digit or a control key (backspace, delete) as handled, so
        /// the text box ignores it; returns whether the key was accepted.
        /// </summary>
        private static bool _isDigitKey(KeyPressEventArgs e)
        {
            // Chiffres et touches de contrôle (effacement) seulement
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            return !e.Handled;
        }

        /// <summary>
        /// A range bound of 0 means no bound and is shown as an empty field: 0 gives "", 1500 gives
        /// "1500".
        /// </summary>
        private string _plageToString(ushort uPlage)
        {
            // 0 : pas de plage => champ vide
            return (uPlage != 0) ? uPlage.ToString() : "";
        }

        /// <summary>
        /// Blank text gives 0; other text goes through Convert.ToInt32, which throws
        /// FormatException or OverflowException, so callers catch around it.
        /// </summary>
        private int _stringToPlage(string sPlage)
        {
            return (sPlage.Trim().Length != 0) ? Convert.ToInt32(sPlage.Trim()) : 0;
        }

        #endregion Outils

        #region Plage de mesure

        /// <summary> Lecture de la plage utile (radars qui la supportent) </summary>
        private bool _read_PlageDeMesure()
        {
            // Both bounds are read in one request; an answer means the radar supports a range, and
            // the cached bounds change only then.
            ushort[] tabPlage = new ushort[2];
            m_bPlageDeMesuresSupportee = (m_formPrinc.SendCommand_JBUS3(m_numEsclave, EJBUS_ADDRESS.CR420_TIRANT_AIR_PLAGE_MIN, 2, tabPlage, false) == ErrJBUS.Err_OK);
            if (m_bPlageDeMesuresSupportee)
            {
                m_uPlageMin = tabPlage[0];
                m_uPlageMax = tabPlage[1];
            }
            return m_bPlageDeMesuresSupportee;
        }

        /// <summary>
        /// Copies the cached bounds to the fields of the current family, with 0 as empty, and
        /// re-enables the range controls according to support.
        /// </summary>
        private void _displaySettings_PlageDeMesure()
        {
            if (m_is420mA)
            {
                textBox_PlageValMin_CR420.Text = textBox_sup_echo_min_NRV_420.Text = _plageToString((ushort)m_uPlageMin);
                textBox_PlageValMax_CR420.Text = textBox_sup_echo_max_NRV_420.Text = _plageToString((ushort)m_uPlageMax);
                _enableTabParam_CR420(true);
            }
            else
            {
                textBox_PlageValMin_Cruzoe.Text = _plageToString((ushort)m_uPlageMin);
                textBox_PlageValMax_Cruzoe.Text = _plageToString((ushort)m_uPlageMax);
                _enableTabParam_Plage_Cruzoe(true);
            }
        }

        /// <summary> Plage utile saisie (vide : 0 = pas de plage) et contrôlée : 0 &lt;= min &lt; max &lt;= pleine échelle </summary>
        private bool _getFormSettings_PlageDeMesure_AndCheck_CR420(out uint uPlageMin, out uint uPlageMax, bool bDisplayMsgBox)
        {
            // Outputs are zeroed first so every return leaves them defined.
            uPlageMin = uPlageMax = 0;
            // A radar without range support always passes with 0/0, and no range register is
            // written.
            if (!m_bPlageDeMesuresSupportee)
                return true;
            TextBox textBoxMin, textBoxMax;
            // Each product has its own pair of range boxes.
            switch (m_iProductId)
            {
                case (int)EID_de_RADAR_V2.RADAR_CR420_ID:
                    textBoxMin = textBox_PlageValMin_CR420; textBoxMax = textBox_PlageValMax_CR420; break;
                case (int)EID_de_RADAR_V2.RADAR_NRV70_CR_420_ID:
                    textBoxMin = textBox_sup_echo_min_NRV_420; textBoxMax = textBox_sup_echo_max_NRV_420; break;
                default:
                    textBoxMin = textBox_PlageValMin_Cruzoe; textBoxMax = textBox_PlageValMax_Cruzoe; break;
            }
            int iMin, iMax;
            try
            {
                iMin = _stringToPlage(textBoxMin.Text);
                iMax = _stringToPlage(textBoxMax.Text);
            }
            catch (Exception)
            {
                // Unparsable text is turned into uint.MaxValue and sent through the same range
                // check, which reports it on the min box.
                return _checkValueEntered(uint.MaxValue, 0, m_uPleineEchelleMax, L._T_("Plage utile de mesure"), textBoxMin, bDisplayMsgBox);
            }
            // Both fields empty or 0 mean no range and pass.
            if (iMin == 0 && iMax == 0)
                return true;    // pas de plage
            // Min must lie in [0, full scale - 1]; with full scale 12000, 12000 is refused for
            // min.
            if (iMin < 0 || !_checkValueEntered((uint)iMin, 0, m_uPleineEchelleMax - 1, L._T_("Plage utile de mesure (min)"), textBoxMin, bDisplayMsgBox))
                return false;
            // Max must lie in [min + 1, full scale]: with min 500, max 500 is refused and 11000
            // accepted; min 0 with max 3000 keeps only an upper bound.
            if (iMax < 0 || !_checkValueEntered((uint)iMax, iMin + 1, m_uPleineEchelleMax, L._T_("Plage utile de mesure (max)"), textBoxMax, bDisplayMsgBox))
                return false;
            uPlageMin = (uint)iMin;
            uPlageMax = (uint)iMax;
            return true;
        }

        #endregion Plage de mesure

        #region Paramètres CR420 / NRV 4-20mA

        /// <summary>
        /// The read buttons stay enabled even when the rest is off, so settings can always be read
        /// again; the range groups also need the radar's range support.
        /// </summary>
        private void _enableTabParam_CR420(bool bEnable)
        {
            if (InvokeRequired)
            {
                d_updateEnabled f = _enableTabParam_CR420;
                BeginInvoke(f, new object[] { bEnable });
                return;
            }
            groupBoxParam420.Enabled = groupBoxMiseEchelle420.Enabled = bEnable;
            buttonEcrireParam420.Enabled = buttonValDefaut420.Enabled = buttonGraphique_CR420.Enabled = bEnable;
            buttonLireParam420.Enabled = true;
            groupBox_PlageUtile_CR420.Enabled = bEnable && m_bPlageDeMesuresSupportee;
            groupBox_parametres.Enabled = panel2.Enabled = bEnable;
            panel1.Enabled = bEnable && m_bPlageDeMesuresSupportee;
            button_ecrire_param_NRV_420.Enabled = button_valeurs_par_defaut_NRV_420.Enabled = bEnable;
            button_lire_param_NRV_420.Enabled = true;
        }

        /// <summary>
        /// Dispatches the first settings read after connection to the family.
        /// </summary>
        private void _readAndDisplayInitialSettings()
        {
            if (m_is420mA)
                _readAndDisplay_Settings_CR420();
            else
                _readAndDisplayInitialSettings_Cruzoe();
        }

        /// <summary> Lecture des paramètres du CR420 / NRV 4-20mA </summary>
        private bool _readAndDisplay_Settings_CR420()
        {
            // The range is read first so m_bPlageDeMesuresSupportee is known when the fields are
            // filled and enabled.
            _read_PlageDeMesure();
            ushort[] tabParams = new ushort[6];
            // Six consecutive registers from CR420_TEMPO_DEFAUT; each value is found with
            // _getJBUSDataIdx relative to that base. A failed read deactivates the radar and
            // leaves the fields untouched.
            if (m_formPrinc.SendCommand_JBUS3(m_numEsclave, EJBUS_ADDRESS.CR420_TEMPO_DEFAUT, 6, tabParams, true) != ErrJBUS.Err_OK)
                return m_bRadarActivated = false;
            ushort uSensibilite;
            // Sensitivity is a separate register; it must also answer before any field is updated.
            if (m_formPrinc.SendCommand_JBUS3(m_numEsclave, EJBUS_ADDRESS.NRV_READ_SENSIBILITE, out uSensibilite, true) != ErrJBUS.Err_OK)
                return m_bRadarActivated = false;
            m_bRadarActivated = true;

            m_uTempo_defaut_radar_420       = tabParams[_getJBUSDataIdx(EJBUS_ADDRESS.CR420_TEMPO_DEFAUT, EJBUS_ADDRESS.CR420_TEMPO_DEFAUT)];
            m_uCourant_de_defaut_radar_420  = tabParams[_getJBUSDataIdx(EJBUS_ADDRESS.CR420_COURANT_DEFAUT, EJBUS_ADDRESS.CR420_TEMPO_DEFAUT)];
            m_uProfondeur_lissage_radar_420 = tabParams[_getJBUSDataIdx(EJBUS_ADDRESS.CR420_PROFONDEUR_LISSAGE, EJBUS_ADDRESS.CR420_TEMPO_DEFAUT)];
            m_eMode_CR420                   = (EMode_CR420)tabParams[_getJBUSDataIdx(EJBUS_ADDRESS.CR420_MODE, EJBUS_ADDRESS.CR420_TEMPO_DEFAUT)];
            m_uTirant_air_4ma_CR420         = tabParams[_getJBUSDataIdx(EJBUS_ADDRESS.CR420_ECHELLE_4MA, EJBUS_ADDRESS.CR420_TEMPO_DEFAUT)];
            m_uTirant_air_20ma_CR420        = tabParams[_getJBUSDataIdx(EJBUS_ADDRESS.CR420_ECHELLE_20MA, EJBUS_ADDRESS.CR420_TEMPO_DEFAUT)];
            // Sensitivity is in the high byte: 0x0400 gives 4.
            m_uSensibilite_NRV              = (uint)(uSensibilite >> 8);

            // The NRV page needs the current distance first so Maj_des_textBox can show the level
            // from it.
            if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_NRV70_CR_420_ID)
            {   // tirant d'air courant pour la mesure et l'échelle de la page
                _readAndDisplayMeasures_CR420(EDISPLAY_MEASURES.OnlyCalculate);
                Positionne_RadioButton();
                Maj_des_textBox();
                Maj_sliders();
            }
            else
            {
                txtBoxTempsDefaut420.Text   = m_uTempo_defaut_radar_420.ToString();
                txtBoxCourantDefaut420.Text = m_uCourant_de_defaut_radar_420.ToString();
                txtBoxProfondeur420.Text    = m_uProfondeur_lissage_radar_420.ToString();
                _displayMode_CR420(m_eMode_CR420);
                txtBoxTirantAir4mA420.Text  = m_uTirant_air_4ma_CR420.ToString();
                txtBoxTirantAir20mA420.Text = m_uTirant_air_20ma_CR420.ToString();
                // Clamped because TrackBar throws ArgumentOutOfRangeException for a value above
                // its Maximum.
                trackBarNRV420_Sensibility.Value = Math.Min((int)m_uSensibilite_NRV, trackBarNRV420_Sensibility.Maximum);
            }
            _displaySettings_PlageDeMesure();
            // Forced gain is read only for NRV radars, and the button changes only if that read
            // succeeds.
            if (m_isNRV && _Read_Command_GainMax(out m_bNRV_GainMax))
                _UpdateBtn_GainMax(m_bNRV_GainMax);
            // Reached only after every read above succeeded.
            m_bSettingsRead = true;
            return true;
        }

        /// <summary> Paramètres saisis (page CR420 ou NRV 420) dans les champs m_u..., contrôlés </summary>
        private bool _getFormSettings_CR420(bool bDisplayMsgBox)
        {
            // The NRV 4-20 mA page and the CR420 page have separate text boxes for the same
            // settings.
            TextBox tbTempo, tbCourant, tbLissage, tb4mA, tb20mA;
            if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_NRV70_CR_420_ID)
            {
                tbTempo = textBox_tempo_de_defaut_NRV_420; tbCourant = textBox_courant_de_defaut_NRV_420; tbLissage = textBox_profondeur_lissage_NRV_420;
                tb4mA = textBox_4mA_NRV_420; tb20mA = textBox_20mA_NRV_420;
            }
            else
            {
                tbTempo = txtBoxTempsDefaut420; tbCourant = txtBoxCourantDefaut420; tbLissage = txtBoxProfondeur420;
                tb4mA = txtBoxTirantAir4mA420; tb20mA = txtBoxTirantAir20mA420;
            }
            uint uTempo, uCourant, uLissage, u4mA, u20mA;
            // Unparsable text becomes uint.MaxValue so the range checks below refuse it.
            if (!uint.TryParse(tbTempo.Text, out uTempo)) uTempo = uint.MaxValue;
            if (!uint.TryParse(tbCourant.Text, out uCourant)) uCourant = uint.MaxValue;
            if (!uint.TryParse(tbLissage.Text, out uLissage)) uLissage = uint.MaxValue;
            if (!uint.TryParse(tb4mA.Text, out u4mA)) u4mA = uint.MaxValue;
            if (!uint.TryParse(tb20mA.Text, out u20mA)) u20mA = uint.MaxValue;
            // The checks stop at the first refused field, which is the one reported.
            if (!_checkValueEntered(uTempo, 0, TEMPO_420_MAX, L._T_("Temporisation de défaut"), tbTempo, bDisplayMsgBox)
                || !_checkValueEntered(uCourant, COURANT_420_MIN, COURANT_420_MAX, L._T_("Courant de défaut"), tbCourant, bDisplayMsgBox)
                || !_checkValueEntered(uLissage, LISSAGE_420_MIN, LISSAGE_420_MAX, L._T_("Profondeur de lissage"), tbLissage, bDisplayMsgBox)
                || !_checkValueEntered(u4mA, 0, m_uPleineEchelleMax, label_4mA.Text, tb4mA, bDisplayMsgBox)
                || !_checkValueEntered(u20mA, 0, m_uPleineEchelleMax, label_20mA.Text, tb20mA, bDisplayMsgBox))
                return false;
            // Equal values leave no span between 4 and 20 mA: 5000 and 5000 are refused, focus
            // goes to the 20 mA box.
            if (u4mA == u20mA)
            {
                string strMsg = L._T_("Les valeurs à 4 mA et à 20 mA doivent être différentes");
                if (bDisplayMsgBox)
                    MessageBox.Show(this, strMsg, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                tb20mA.Focus();
                return false;
            }
            // Fields change only after every check passed, so a refused form leaves the previous
            // values intact.
            m_uTempo_defaut_radar_420 = uTempo;
            m_uCourant_de_defaut_radar_420 = uCourant;
            m_uProfondeur_lissage_radar_420 = uLissage;
            m_uTirant_air_4ma_CR420 = (int)u4mA;
            m_uTirant_air_20ma_CR420 = (int)u20mA;
            // Sensitivity is taken from the trackbar of the page in use.
            if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CR420_ID)
                m_uSensibilite_NRV = (uint)trackBarNRV420_Sensibility.Value;
            else
                m_uSensibilite_NRV = (uint)trackBar_sensibilite_maximum_NRV_420.Value;
            return true;
        }

        /// <summary> Ecriture des paramètres du CR420 / NRV 4-20mA (registre par registre) </summary>
        private bool _writeSettings_CR420(bool bMessageIfOk)
        {
            uint uPlageMin, uPlageMax;
            // The whole form and the range are checked before anything is sent, so a refused entry
            // writes no register.
            if (!_getFormSettings_CR420(true) || !_getFormSettings_PlageDeMesure_AndCheck_CR420(out uPlageMin, out uPlageMax, true))
                return false;
            // Le NRV 4-20mA n'a pas de choix de mode : le sens 4/20 mA donne niveau ou rabattement
            EMode_CR420 eMode = (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CR420_ID) ? m_eMode_CR420 : EMode_CR420.eTirantAir;
            // Registers are written in this list order.
            var lstRegistres = new List<KeyValuePair<EJBUS_ADDRESS, ushort>>
            {
                new KeyValuePair<EJBUS_ADDRESS, ushort>(EJBUS_ADDRESS.CR420_TEMPO_DEFAUT, (ushort)m_uTempo_defaut_radar_420),
                new KeyValuePair<EJBUS_ADDRESS, ushort>(EJBUS_ADDRESS.CR420_COURANT_DEFAUT, (ushort)m_uCourant_de_defaut_radar_420),
                new KeyValuePair<EJBUS_ADDRESS, ushort>(EJBUS_ADDRESS.CR420_PROFONDEUR_LISSAGE, (ushort)m_uProfondeur_lissage_radar_420),
                new KeyValuePair<EJBUS_ADDRESS, ushort>(EJBUS_ADDRESS.CR420_MODE, (ushort)eMode),
                new KeyValuePair<EJBUS_ADDRESS, ushort>(EJBUS_ADDRESS.CR420_ECHELLE_4MA, (ushort)m_uTirant_air_4ma_CR420),
                new KeyValuePair<EJBUS_ADDRESS, ushort>(EJBUS_ADDRESS.CR420_ECHELLE_20MA, (ushort)m_uTirant_air_20ma_CR420),
                new KeyValuePair<EJBUS_ADDRESS, ushort>(EJBUS_ADDRESS.NRV_SENSIBILITE, (ushort)(m_uSensibilite_NRV << 8)),
            };
            // Range registers are written only for radars that answered the range read.
            if (m_bPlageDeMesuresSupportee)
            {
                lstRegistres.Add(new KeyValuePair<EJBUS_ADDRESS, ushort>(EJBUS_ADDRESS.CR420_TIRANT_AIR_PLAGE_MIN, (ushort)uPlageMin));
                lstRegistres.Add(new KeyValuePair<EJBUS_ADDRESS, ushort>(EJBUS_ADDRESS.CR420_TIRANT_AIR_PLAGE_MAX, (ushort)uPlageMax));
            }
            _setCursor(Cursors.WaitCursor);
            // One JBUS 6 write per register; the loop stops at the first failure, so registers
            // written before it keep their new values, and the cursor is restored on both paths.
            foreach (var registre in lstRegistres)
            {
                if (m_formPrinc.SendCommand_JBUS6(m_numEsclave, registre.Key, registre.Value, true) != ErrJBUS.Err_OK)
                {   // le message d'erreur a été affiché par la fiche principale
                    _setCursor(Cursors.Default);
                    return m_bRadarActivated = false;
                }
            }
            _setCursor(Cursors.Default);
            // The cached range changes only once every write succeeded.
            m_uPlageMin = (int)uPlageMin;
            m_uPlageMax = (int)uPlageMax;
            m_bRadarActivated = true;
            if (bMessageIfOk)
                _msgbox_SettingsRecorded();
            return true;
        }

        /// <summary> Valeurs par défaut dans la page (à écrire ensuite dans le radar) </summary>
        private void _setDefaultSettings_CR420()
        {
            // Fills the mirror and the page with defaults; nothing is sent to the radar here.
            m_uTempo_defaut_radar_420 = DEFAUT_TEMPO_420;
            m_uCourant_de_defaut_radar_420 = DEFAUT_COURANT_420;
            m_uProfondeur_lissage_radar_420 = DEFAUT_LISSAGE_420;
            m_uSensibilite_NRV = DEFAUT_SENSIBILITE;
            // Tirant d'air : 4 mA à la pleine échelle (vide), 20 mA au radar (plein)
            m_uTirant_air_4ma_CR420 = m_uPleineEchelleMax;
            // With full scale 12000 the defaults are 4 mA at 12000 and 20 mA at 0.
            m_uTirant_air_20ma_CR420 = 0;
            // Range 0/0 means no range.
            m_uPlageMin = m_uPlageMax = 0;
            // The NRV page is refreshed from the mirror; the CR420 page gets each value and the
            // default mode.
            if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_NRV70_CR_420_ID)
            {
                Positionne_RadioButton();
                Maj_des_textBox();
                Maj_sliders();
            }
            else
            {
                txtBoxTempsDefaut420.Text = m_uTempo_defaut_radar_420.ToString();
                txtBoxCourantDefaut420.Text = m_uCourant_de_defaut_radar_420.ToString();
                txtBoxProfondeur420.Text = m_uProfondeur_lissage_radar_420.ToString();
                _displayMode_CR420(EMode_CR420.eDefaultMode);
                txtBoxTirantAir4mA420.Text = m_uTirant_air_4ma_CR420.ToString();
                txtBoxTirantAir20mA420.Text = m_uTirant_air_20ma_CR420.ToString();
                // Not clamped here, unlike the read path.
                trackBarNRV420_Sensibility.Value = (int)m_uSensibilite_NRV;
            }
            _displaySettings_PlageDeMesure();
        }

        /// <summary> Mode du CR420 : une seule des trois cases cochée </summary>
        private void _displayMode_CR420(EMode_CR420 eMode)
        {
            // Marshals to the UI thread, stores the mode and checks exactly one of the three
            // boxes.
            if (InvokeRequired)
            {
                d_update_ModeCheckboxes f = _displayMode_CR420;
                BeginInvoke(f, new object[] { eMode });
                return;
            }
            m_eMode_CR420 = eMode;
            // The guard keeps _changeMode_CR420 from reacting to the box changes made just below.
            m_bModeEnCours = true;
            checkBox_TirantAir.Checked = (eMode == EMode_CR420.eTirantAir);
            checkBox_Niveau.Checked = (eMode == EMode_CR420.eNiveau);
            checkBox_Rabattement.Checked = (eMode == EMode_CR420.eRabattement);
            m_bModeEnCours = false;
            // Labels follow the mode but values are kept, since this also runs after a radar read.
            _displaySettingsEchelle_Labels_CR420(false);
        }

        /// <summary> Libellés de la mise à l'échelle selon le mode ; bResetValues vide les valeurs (changement de mode) </summary>
        private void _displaySettingsEchelle_Labels_CR420(bool bResetValues)
        {
            // Label texts follow m_eMode_CR420: air gap, level, or drawdown for any other mode.
            if (m_eMode_CR420 == EMode_CR420.eTirantAir)
            {
                labelTirantAir4mA420.Text = L._T_("Tirant d'air à 4 mA :");
                labelTirantAir20mA420.Text = L._T_("Tirant d'air à 20 mA :");
            }
            else if (m_eMode_CR420 == EMode_CR420.eNiveau)
            {
                labelTirantAir4mA420.Text = L._T_("Niveau à 4 mA :");
                labelTirantAir20mA420.Text = L._T_("Niveau à 20 mA :");
            }
            else
            {
                labelTirantAir4mA420.Text = L._T_("Rabattement à 4 mA :");
                labelTirantAir20mA420.Text = L._T_("Rabattement à 20 mA :");
            }
            // Values are cleared when the user changes mode, because a value entered for one mode
            // has another meaning in the next.
            if (bResetValues)
                txtBoxTirantAir4mA420.Text = txtBoxTirantAir20mA420.Text = "";
        }

        /// <summary>
        /// Keeps one box checked: with mode eNiveau, checking Rabattement switches to drawdown,
        /// unchecks the others and clears the scale values; unchecking Niveau itself checks it
        /// again.
        /// </summary>
        private void _changeMode_CR420(CheckBox checkBox, EMode_CR420 eMode)
        {
            if (m_bModeEnCours)
                return;
            if (checkBox.Checked)
            {
                bool bChange = (eMode != m_eMode_CR420);
                _displayMode_CR420(eMode);
                if (bChange)
                    _displaySettingsEchelle_Labels_CR420(true);
            }
            else if (eMode == m_eMode_CR420)
            {   // la case du mode courant reste cochée
                m_bModeEnCours = true;
                checkBox.Checked = true;
                m_bModeEnCours = false;
            }
        }

        /// <summary> NRV 4-20mA : niveau si le tirant d'air à 4 mA est le plus grand (4 mA = cuve vide), rabattement sinon </summary>
        private void Positionne_RadioButton()
        {
            // Equal values count as level; the guard stops RadioButton_niveau_CheckedChanged from
            // swapping the values.
            m_bModeEnCours = true;
            radioButton_niveau_NRV_420.Checked = (m_uTirant_air_4ma_CR420 >= m_uTirant_air_20ma_CR420);
            radioButton_rabattement_NRV_420.Checked = !radioButton_niveau_NRV_420.Checked;
            m_bModeEnCours = false;
        }

        /// <summary>
        /// Copies the whole mirror into the NRV page, range bounds with 0 shown as empty, then
        /// refreshes the displayed measure.
        /// </summary>
        private void Maj_des_textBox()
        {
            textBox_tempo_de_defaut_NRV_420.Text = m_uTempo_defaut_radar_420.ToString();
            textBox_courant_de_defaut_NRV_420.Text = m_uCourant_de_defaut_radar_420.ToString();
            textBox_profondeur_lissage_NRV_420.Text = m_uProfondeur_lissage_radar_420.ToString();
            textBox_4mA_NRV_420.Text = m_uTirant_air_4ma_CR420.ToString();
            textBox_20mA_NRV_420.Text = m_uTirant_air_20ma_CR420.ToString();
            textBox_PE_NRV_420.Text = m_iPleineEchelle_NRV420.ToString();
            textBox_sup_echo_min_NRV_420.Text = _plageToString((ushort)m_uPlageMin);
            textBox_sup_echo_max_NRV_420.Text = _plageToString((ushort)m_uPlageMax);
            _displayMesure_NRV420();
        }

        /// <summary>
        /// Clamped to the trackbar maximum, then the scale drawing is repainted.
        /// </summary>
        private void Maj_sliders()
        {
            trackBar_sensibilite_maximum_NRV_420.Value = Math.Min((int)m_uSensibilite_NRV, trackBar_sensibilite_maximum_NRV_420.Maximum);
            Box_graphe_radar_NRV_420.Invalidate();
        }

        /// <summary> Mesure affichée (NRV 4-20mA) : niveau = PE - tirant d'air, ou rabattement = tirant d'air </summary>
        private void _displayMesure_NRV420()
        {
            // An invalid distance (status code) clears the measure instead of showing a level.
            if (!IsMesureDistanceOk(m_uCurrentDistance))
            {
                textBox_mesure_NRV_420.Text = "";
                return;
            }
            // Level = full scale - distance, floored at 0: full scale 12000 and distance 2500 give
            // 9500; drawdown shows 2500.
            textBox_mesure_NRV_420.Text = radioButton_niveau_NRV_420.Checked ?
                Math.Max(0, m_iPleineEchelle_NRV420 - m_uCurrentDistance).ToString() : m_uCurrentDistance.ToString();
        }

        /// <summary> Valeur saisie dans une zone de la page NRV 420 : entier de [iMin, iMax], sinon la valeur précédente revient </summary>
        private bool _leaveValue_NRV420(TextBox textBox, int iMin, int iMax, ref int iValue, string sName)
        {
            // On a refused value the field gets back the previous value; for example a fault
            // current of 2000 is below 3500 and the old current returns.
            uint uValue;
            if (!uint.TryParse(textBox.Text, out uValue))
                uValue = uint.MaxValue;
            if (!_checkValueEntered(uValue, iMin, iMax, sName, null, true))
            {
                textBox.Text = iValue.ToString();
                return false;
            }
            // The caller's field, passed by ref, changes only on acceptance, and the scale drawing
            // is repainted.
            iValue = (int)uValue;
            Box_graphe_radar_NRV_420.Invalidate();
            return true;
        }

        /// <summary>
        /// Saves the 4-20 mA settings as XML through the product's bean; returns false with no file
        /// for other products or a refused form.
        /// </summary>
        private bool _saveFile_CR420(string strFile)
        {
            TextWriter textWriter = null;
            try
            {
                CRadar420_AbstractBean radarBean;
                System.Type type;
                switch (m_iProductId)
                {
                    case (int)EID_de_RADAR_V2.RADAR_CR420_ID:
                        radarBean = new CCR420Bean();
                        type = typeof(CCR420Bean);
                        break;
                    case (int)EID_de_RADAR_V2.RADAR_NRV70_CR_420_ID:
                        radarBean = new CNRV_420_Bean();
                        type = typeof(CNRV_420_Bean);
                        break;
                    default:
                        return false;
                }
                uint uPlageMin, uPlageMax;
                // The form is checked before the file is created, so a refused entry leaves any
                // existing file untouched.
                if (!_getFormSettings_CR420(true) || !_getFormSettings_PlageDeMesure_AndCheck_CR420(out uPlageMin, out uPlageMax, true))
                    return false;
                radarBean._Ident = label_IDENTIFIANT.Text;
                radarBean._Version = label_VERSION.Text;
                radarBean._uTempo_defaut = m_uTempo_defaut_radar_420;
                radarBean._uCourant_defaut = m_uCourant_de_defaut_radar_420;
                radarBean._uProfondeur_lissage = m_uProfondeur_lissage_radar_420;
                radarBean._iEchelle_1 = m_uTirant_air_4ma_CR420;
                radarBean._iEchelle_2 = m_uTirant_air_20ma_CR420;
                radarBean._Plage_Utile_min = (int)uPlageMin;
                radarBean._Plage_Utile_max = (int)uPlageMax;
                radarBean._SensibiliteNRV = m_uSensibilite_NRV;
                // Sélection de l'échelle : tirant d'air, ou pleine échelle en niveau / rabattement
                EMode_CR420 eMode = (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CR420_ID) ? m_eMode_CR420 :
                    (radioButton_niveau_NRV_420.Checked ? EMode_CR420.eNiveau : EMode_CR420.eRabattement);
                if (eMode == EMode_CR420.eTirantAir)
                {
                    radarBean._selection_echelle = EBean.SELECTION_TIRANT_AIR.ToString();
                }
                else
                {
                    radarBean._selection_echelle = EBean.SELECTION_PLEINE_ECHELLE.ToString();
                    radarBean._type_mesure = (eMode == EMode_CR420.eNiveau) ? EBean.TYPE_NIVEAU.ToString() : EBean.TYPE_RABATTEMENT.ToString();
                }
                // The serializer is built for the concrete bean type so its members are written.
                XmlSerializer serializer = new XmlSerializer(type);
                textWriter = new StreamWriter(strFile);
                serializer.Serialize(textWriter, radarBean);
                // Closed on success; the catch closes it too if it was opened before the failure.
                textWriter.Close();
                return true;
            }
            catch (Exception ex)
            {
                _msg_SaveFileError(ex);
                if (textWriter != null)
                {
                    textWriter.Close();
                }
                return false;
            }
        }

        #endregion Paramètres CR420 / NRV 4-20mA

        #region Mesures

        /// <summary>
        /// Clears the rolling list and both grids and empties the measure, temperature and voltage
        /// boxes of both pages.
        /// </summary>
        private void _initTablesMeasures()
        {
            m_lstLignesMesures.Clear();
            dataGridViewMesures.Rows.Clear();
            dataGridViewEchos.Rows.Clear();
            txtBoxMesureActuelle.Text = txtBoxTemperature.Text = txtBoxAlimentation.Text = "";
            txtBoxMesureActuelle_Echo.Text = txtBoxTemperature_Echo.Text = textBoxAlim_Echo.Text = "";
        }

        private bool _readAndDisplayMeasures_CR420(EDISPLAY_MEASURES eDisplayMeasures)
        {
            // The echoes page reads the longer 23-register block, the measures page 9 registers;
            // the table keeps CRUZOE_LIGNES_MOYENNES rows.
            byte nbRegistersAll = m_displayingEchoes ? (byte)23 : (byte)9;
            return _readAndDisplayMeasures(EJBUS_ADDRESS.REGISTRE_DE_MESURES, nbRegistersAll, CRUZOE_LIGNES_MOYENNES, eDisplayMeasures);
        }

        private bool _getMeasure_CR420_String(out string sMeasure)
        {
            if (!IsMesureDistanceOk(m_uCurrentDistance))
            {
                // The text is the status label of the code, or a generic message when the code has
                // none; returns false so callers know there is no usable distance.
                sMeasure = _getDistanceError((EDISTANCE)m_uCurrentDistance) ?? L._T_("Tirant d'air incorrect");
                return false;
            }
            sMeasure = m_uCurrentDistance.ToString() + " mm";
            return true;
        }

        /// <summary>
        /// Lecture du bloc des mesures (nbRegisters mots depuis address) et affichage selon eDisplayMeasures :
        /// tableau (nbLignes dernières mesures, colonne moyenne), mesure, température, tension, courbe d'écho.
        /// </summary>
        private bool _readAndDisplayMeasures(EJBUS_ADDRESS address, byte nbRegisters, int nbLignes, EDISPLAY_MEASURES eDisplayMeasures)
        {
            // Fixed-size buffer; each value is located with _getJBUSDataIdx relative to the block
            // start.
            ushort[] tabMesures = new ushort[SIZE_TABJBUS_MEASURES];
            // A failed read marks the radar inactive and leaves all displays as they were.
            if (m_formPrinc.SendCommand_JBUS3(m_numEsclave, address, nbRegisters, tabMesures, false) != ErrJBUS.Err_OK)
                return m_bRadarActivated = false;
            m_bRadarActivated = true;

            ushort uDistance = tabMesures[_getJBUSDataIdx(EJBUS_ADDRESS.MESURE_DISTANCE, address)];
            // The current distance is stored in every mode; the graphic, the NRV page and the auto
            // suppression read it.
            m_uCurrentDistance = uDistance;
            // OnlyCalculate only refreshes m_uCurrentDistance.
            if (eDisplayMeasures == EDISPLAY_MEASURES.OnlyCalculate)
                return true;

            // The echoes flag sends every value to the echoes page controls instead of the
            // measures page.
            bool bEchoes = (eDisplayMeasures & EDISPLAY_MEASURES._CRUZOE_Echoes) != 0;
            // Mesure : distance ou libellé du code d'état
            string sMesure = _getDistanceError((EDISTANCE)uDistance) ?? uDistance.ToString();
            if ((eDisplayMeasures & EDISPLAY_MEASURES._isCurrentMeasure) != 0)
                _displayText(sMesure, bEchoes ? EDISPLAY_MEASURES.Echoes_CurrentMeasure : EDISPLAY_MEASURES.Measures_CurrentMeasure);
            if ((eDisplayMeasures & EDISPLAY_MEASURES._isTemperature) != 0)
            {
                // Temperature is a signed word in tenths: 235 gives "23.5", 0xFFF6 reads as -10
                // and gives "-1.0".
                short sTemperature = (short)tabMesures[_getJBUSDataIdx(EJBUS_ADDRESS.MESURE_TEMPERATURE, address)];
                _displayText((sTemperature / 10.0).ToString("0.0"), bEchoes ? EDISPLAY_MEASURES.Echoes_Temperature : EDISPLAY_MEASURES.Measures_Temperature);
            }
            if ((eDisplayMeasures & EDISPLAY_MEASURES._isVoltage) != 0)
            {
                // Supply voltage in hundredths of a volt: 1205 gives "12.05".
                ushort uTension = tabMesures[_getJBUSDataIdx(EJBUS_ADDRESS.MESURE_ALIMENTATION, address)];
                _displayText((uTension / 100.0).ToString("0.00"), bEchoes ? EDISPLAY_MEASURES.Echoes_Voltage : EDISPLAY_MEASURES.Measures_Voltage);
            }
            if ((eDisplayMeasures & EDISPLAY_MEASURES._isMeasuresTable) != 0)
            {
                // One table row per reading; the average column is filled below.
                object[] ligne = new object[(int)ERADARS_COLONNES._MAX_NB_COLONNES];
                ligne[(int)ERADARS_COLONNES.COL_DISTANCE] = sMesure;
                ligne[(int)ERADARS_COLONNES.COL_AMPLITUDE] = tabMesures[_getJBUSDataIdx(EJBUS_ADDRESS.MESURE_AMPLITUDE, address)];
                ligne[(int)ERADARS_COLONNES.COL_NB_ECHOS_PARASITES_SUPPR] = tabMesures[_getJBUSDataIdx(EJBUS_ADDRESS.MESURE_NB_ECHOS_PARASITES_SUPPR, address)];
                ligne[(int)ERADARS_COLONNES.COL_NB_ECHOS] = tabMesures[_getJBUSDataIdx(EJBUS_ADDRESS.MESURE_NB_ECHOS, address)];
                ligne[(int)ERADARS_COLONNES.COL_BOOST] = tabMesures[_getJBUSDataIdx(EJBUS_ADDRESS.MESURE_BOOST, address)];
                List<object[]> rows;
                // The list is shared with UI-side clearing, so it is changed and copied under its
                // own lock.
                lock (m_lstLignesMesures)
                {
                    // The newest row goes first; beyond nbLignes the oldest rows are dropped, so
                    // with 10 lines the 11th reading removes the oldest.
                    m_lstLignesMesures.Insert(0, ligne);
                    if (m_lstLignesMesures.Count > nbLignes)
                        m_lstLignesMesures.RemoveRange(nbLignes, m_lstLignesMesures.Count - nbLignes);
                    // Moyenne des distances valides de la ligne et des suivantes (plus anciennes)
                    for (int i = m_lstLignesMesures.Count - 1; i >= 0; i--)
                    {
                        // Each row averages the valid distances from itself down to the oldest
                        // row: with distances 1200, a status text, 1000 (newest first), the rows
                        // get 1100, 1000 and 1000. The sum is long and the division truncates.
                        int iNb = 0;
                        long lSomme = 0;
                        for (int j = i; j < m_lstLignesMesures.Count; j++)
                        {
                            int iDist;
                            // Status labels don't parse as numbers and invalid distances are
                            // skipped, so they don't pull the average.
                            if (int.TryParse(m_lstLignesMesures[j][(int)ERADARS_COLONNES.COL_DISTANCE] as string, out iDist) && IsMesureDistanceOk(iDist))
                            {
                                lSomme += iDist;
                                iNb++;
                            }
                        }
                        // A row with no valid distance below it gets an empty average.
                        m_lstLignesMesures[i][(int)ERADARS_COLONNES.COL_MOYENNE] = (iNb > 0) ? (lSomme / iNb).ToString() : "";
                    }
                    // A copy taken inside the lock goes to the UI thread, so the grid never walks
                    // a list the next reading changes.
                    rows = new List<object[]>(m_lstLignesMesures);
                }
                _displayTable(rows, bEchoes ? EDISPLAY_MEASURES.Echoes_Table_And_Graph : EDISPLAY_MEASURES.Measures_Table);
            }
            if (bEchoes && nbRegisters >= (int)EJBUS_ADDRESS.MESURE_ECHOS + 2 * NB_POINTS_ECHOS)
            {   // Courbe d'écho : points (distance en m, amplitude)
                List<double[]> lstPts = new List<double[]>();
                for (int i = 0; i < NB_POINTS_ECHOS; i++)
                {
                    int idx = _getJBUSDataIdx(EJBUS_ADDRESS.MESURE_ECHOS, address) + 2 * i;
                    // Each point uses two registers: distance in mm turned into metres (3500 gives
                    // 3.5) and raw amplitude.
                    lstPts.Add(new double[] { tabMesures[idx] / 1000.0, tabMesures[idx + 1] });
                }
                _update_GraphEchoes(lstPts);
            }
            return true;
        }

        /// <summary>
        /// Marshals to the UI thread, then writes the text into the control that matches eField;
        /// other values change nothing.
        /// </summary>
        private void _displayText(string text, EDISPLAY_MEASURES eField)
        {
            if (InvokeRequired)
            {
                d_updateTexte f = _displayText;
                BeginInvoke(f, new object[] { text, eField });
                return;
            }
            switch (eField)
            {
                case EDISPLAY_MEASURES.Measures_CurrentMeasure: txtBoxMesureActuelle.Text = text; break;
                case EDISPLAY_MEASURES.Measures_Temperature:    txtBoxTemperature.Text = text; break;
                case EDISPLAY_MEASURES.Measures_Voltage:        txtBoxAlimentation.Text = text; break;
                case EDISPLAY_MEASURES.Echoes_CurrentMeasure:   txtBoxMesureActuelle_Echo.Text = text; break;
                case EDISPLAY_MEASURES.Echoes_Temperature:      txtBoxTemperature_Echo.Text = text; break;
                case EDISPLAY_MEASURES.Echoes_Voltage:          textBoxAlim_Echo.Text = text; break;
            }
        }

        /// <summary>
        /// Rebuilds the measures or echoes grid from the given snapshot; rows are added in list
        /// order, newest first.
        /// </summary>
        private void _displayTable(List<object[]> rows, EDISPLAY_MEASURES eTable)
        {
            if (InvokeRequired)
            {
                d_updateTable f = _displayTable;
                BeginInvoke(f, new object[] { rows, eTable });
                return;
            }
            DataGridView grid = (eTable == EDISPLAY_MEASURES.Echoes_Table_And_Graph) ? dataGridViewEchos : dataGridViewMesures;
            grid.Rows.Clear();
            foreach (object[] row in rows)
                grid.Rows.Add(row);
        }

        /// <summary> Lecture des mesures une fois puis périodiquement tant que la page des mesures ou des échos est affichée </summary>
        private void _startMeasures(bool bEchoes)
        {
            // Any running thread is stopped first, so at most one reads the radar; the page choice
            // is stored even when no thread starts.
            _stopMeasures();
            m_displayingEchoes = bEchoes;
            if (!m_formPrinc.IsConnect || !m_bRadarActivated)
                return;
            // Tables start empty for each new display.
            _initTablesMeasures();
            m_bStopMesures = false;
            // A background thread doesn't keep the process alive at exit.
            m_threadMesures = new Thread(_threadMeasures) { IsBackground = true, Name = "Mesures radar" };
            m_threadMesures.Start();
        }

        /// <summary>
        /// Asks the loop to end and waits up to three periods; the measure thread itself skips the
        /// wait, since a thread cannot wait for its own end.
        /// </summary>
        private void _stopMeasures()
        {
            m_bStopMesures = true;
            Thread thread = m_threadMesures;
            m_threadMesures = null;
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join(3 * PERIODE_MESURES_MS);
        }

        /// <summary>
        /// Runs until stopped: one reading per period, then a sleep that checks the stop flag every
        /// 100 ms.
        /// </summary>
        private void _threadMeasures()
        {
            while (!m_bStopMesures)
            {
                // When a UI action holds the radar, this period is skipped instead of queuing
                // behind it.
                if (_Access_Radar_Lock(true))
                {
                    try
                    {
                        EDISPLAY_MEASURES eDisplay;
                        // The display flags depend on both the family and the page shown.
                        if (m_is420mA)
                            eDisplay = m_displayingEchoes ? EDISPLAY_MEASURES._CR420_Echoes : EDISPLAY_MEASURES._CR420_Measures;
                        else
                            eDisplay = m_displayingEchoes ? EDISPLAY_MEASURES._CRUZOE_Echoes : EDISPLAY_MEASURES._CRUZOE_Measures;
                        if (m_is420mA)
                            _readAndDisplayMeasures_CR420(eDisplay);
                        else
                            _readAndDisplayMeasures_Cruzoe(eDisplay);
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and the loop goes on; the finally block always frees
                        // the lock taken above.
                        Util_log.LogDebugMessage("Exception lecture des mesures : " + ex, ELog_Level.Log_Error);
                    }
                    finally
                    {
                        _Access_Radar_Free();
                    }
                }
                // The 1000 ms period is slept as 10 steps of 100 ms, so a stop request is seen
                // within about 100 ms.
                for (int i = 0; i < PERIODE_MESURES_MS / 100 && !m_bStopMesures; i++)
                    Thread.Sleep(100);
            }
        }

        /// <summary> Veille / réveil des radars RS485 par le registre de commande </summary>
        private void _sendCommande_Veille(bool bVeille)
        {
            // The wake-up command is COMMAND_NORMAL; the sleep command depends on the product.
            ushort uCommande = FonctionsJBUS.COMMAND_NORMAL;
            if (bVeille)
                uCommande = (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CNRV_RS485_ID) ? FonctionsJBUS.COMMAND_VEILLE_NRV485 : FonctionsJBUS.COMMAND_VEILLE_CRUZOE;
            _setCursor(Cursors.WaitCursor);
            // Waits for any reading of the measure thread to end, so the command never interleaves
            // with a measure frame.
            _Access_Radar_Lock(false);
            ErrJBUS err = m_formPrinc.SendCommand_JBUS6(m_numEsclave, EJBUS_ADDRESS.RADARS_COMMAND, uCommande, true);
            _Access_Radar_Free();
            _setCursor(Cursors.Default);
            // The state label is updated only when the command was accepted.
            if (err == ErrJBUS.Err_OK)
                SetLabelState(0, bVeille ? L._T_("Radar en veille") : L._T_("Radar réveillé"), Color.Black);
        }

        #endregion Mesures

        #region Evénements

        /// <summary>
        /// The measures and echoes pages start periodic reading; any other page stops it.
        /// </summary>
        private void tabsControlRadar_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage page = tabsControlRadar.SelectedTab;
            if (page == tabMesures)
                _startMeasures(false);
            else if (page == tabEchos)
                _startMeasures(true);
            else
                _stopMeasures();
        }

        private void ButtonLireCruzoe_Click(object sender, EventArgs e)
        {
            // Numéro d'esclave vide : réinitialisation à 1 par diffusion
            if (txtBoxNoEsclaveCruzoe.Text.Trim().Length == 0)
            {
                if (_resetNumSlave_Cruzoe())
                    _readAndDisplay_Settings_Cruzoe();
                return;
            }
            // A search result of 0 means no radar answered.
            ushort uNumRadar = _findSlaveNumber_Cruzoe();
            if (uNumRadar == 0)
            {
                MessageBox.Show(this, L._T_("Aucun radar trouvé"), L._T_("Numéro d'esclave"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The radar found becomes the current slave; identity, then settings, are read again
            // from it.
            m_numEsclave = uNumRadar;
            txtBoxNoEsclaveCruzoe.Text = uNumRadar.ToString();
            ResetLabelState(0);
            if (InitInfosVersion(false))
                _readAndDisplay_Settings_Cruzoe();
        }

        private void ButtonLireParamCruzoe_Click(object sender, EventArgs e)
        {
            // Reads and shows the RS485 settings.
            _readAndDisplay_Settings_Cruzoe();
        }

        private void ButtonEcrireParamCruzoe_Click(object sender, EventArgs e)
        {
            _writeSettings_Cruzoe();
        }

        /// <summary>
        /// Resets only the form fields; nothing is written until the settings are saved.
        /// </summary>
        private void ButtonValDefautCruzoe_Click(object sender, EventArgs e)
        {
            txtBoxNoEsclaveCruzoe.Text = DEFAUT_NUM_ESCLAVE.ToString();
            _DistanceWhenNoEcho_ValueToGui((ushort)EDISTANCE.CRUZOE_DISTANCE_WITHOUT_ECHO_DEFAULT);
            textBox_PlageValMin_Cruzoe.Text = textBox_PlageValMax_Cruzoe.Text = "";
            if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CNRV_RS485_ID)
                trackBarNRV485_Sensibility.Value = (int)DEFAUT_SENSIBILITE;
        }

        /// <summary>
        /// Both pages run the same automatic NRV tuning.
        /// </summary>
        private void ButtonReglageAutoCruzoe_Click(object sender, EventArgs e)
        {
            _ReglageAutoRadarsNRV();
        }

        private void ButtonReglageAuto420_Click(object sender, EventArgs e)
        {
            _ReglageAutoRadarsNRV();
        }

        /// <summary>
        /// Re-reads the 4-20 mA settings with the wait cursor shown during the JBUS exchanges.
        /// </summary>
        private void ButtonLireParam420_Click(object sender, EventArgs e)
        {
            _setCursor(Cursors.WaitCursor);
            _readAndDisplay_Settings_CR420();
            _setCursor(Cursors.Default);
        }

        /// <summary>
        /// Writes the 4-20 mA settings and shows a message on success.
        /// </summary>
        private void ButtonEcrireParam420_Click(object sender, EventArgs e)
        {
            _writeSettings_CR420(true);
        }

        /// <summary>
        /// Fills the page with defaults, which are not yet written.
        /// </summary>
        private void ButtonValDefaut420_Click(object sender, EventArgs e)
        {
            _setDefaultSettings_CR420();
        }

        /// <summary>
        /// The three mode boxes share _changeMode_CR420, which keeps exactly one checked.
        /// </summary>
        private void CheckBox_TirantAir_CheckStateChanged(object sender, EventArgs e)
        {
            _changeMode_CR420(checkBox_TirantAir, EMode_CR420.eTirantAir);
        }

        private void CheckBox_Niveau_CheckStateChanged(object sender, EventArgs e)
        {
            _changeMode_CR420(checkBox_Niveau, EMode_CR420.eNiveau);
        }

        private void CheckBox_Rabattement_CheckStateChanged(object sender, EventArgs e)
        {
            _changeMode_CR420(checkBox_Rabattement, EMode_CR420.eRabattement);
        }

        private void ButtonVeille_Click(object sender, EventArgs e)
        {
            _sendCommande_Veille(true);
        }

        private void ButtonReveille_Click(object sender, EventArgs e)
        {
            _sendCommande_Veille(false);
        }

        private void ButtonGraphique_Cruzoe_Click(object sender, EventArgs e)
        {
            _showGraphic();
        }

        private void ButtonGraphique_CR420_Click(object sender, EventArgs e)
        {
            _showGraphic();
        }

        /// <summary> Représentation graphique des paramètres (fenêtre modale) avec la mesure courante </summary>
        private void _showGraphic()
        {
            // Returns at once once m_bGraphicDisplayed has been set.
            if (m_bGraphicDisplayed)
                return;
            _setCursor(Cursors.WaitCursor);
            // Takes the radar lock to read a fresh distance without meeting the measure thread.
            _Access_Radar_Lock(false);
            if (m_is420mA)
                _readAndDisplayMeasures_CR420(EDISPLAY_MEASURES.OnlyCalculate);
            else
                _readAndDisplayMeasures_Cruzoe(EDISPLAY_MEASURES.OnlyCalculate);
            _Access_Radar_Free();
            _setCursor(Cursors.Default);

            int iPlageMin = m_uPlageMin, iPlageMax = m_uPlageMax;
            // An invalid distance is passed to the graphic as 0.
            int iTirantAir = IsMesureDistanceOk(m_uCurrentDistance) ? m_uCurrentDistance : 0;
            int iTA4mA = m_uTirant_air_4ma_CR420, iTA20mA = m_uTirant_air_20ma_CR420;
            bool bRabattement = false;
            // CR420 uses the values typed on its page, saved or not; text that doesn't parse gives
            // 0.
            if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CR420_ID)
            {
                int.TryParse(txtBoxTirantAir4mA420.Text, out iTA4mA);
                int.TryParse(txtBoxTirantAir20mA420.Text, out iTA20mA);
                bRabattement = (m_eMode_CR420 == EMode_CR420.eRabattement);
            }
            try
            {
                // RS485 radars use the range typed on their page; text that doesn't parse keeps
                // the cached range.
                if (!m_is420mA)
                {
                    iPlageMin = _stringToPlage(textBox_PlageValMin_Cruzoe.Text);
                    iPlageMax = _stringToPlage(textBox_PlageValMax_Cruzoe.Text);
                }
            }
            catch (Exception) { }
            FormRadarsGraphic formGraphic = new FormRadarsGraphic(this);
            // 4-20 mA radars pass their 4/20 mA values and the distance; RS485 radars pass 0 and
            // the full scale, with their own measure.
            formGraphic.SetRadarSettings(m_is420mA, bRabattement,
                                         0, m_uPleineEchelleMax,
                                         m_uPleineEchelleMax,
                                         iTirantAir,
                                         m_is420mA ? iTA4mA : 0, m_is420mA ? iTA20mA : m_uPleineEchelleMax,
                                         m_is420mA ? iTirantAir : _getMeasure_Cruzoe(),
                                         iPlageMin, iPlageMax);
            m_bGraphicDisplayed = true;
            m_bGraphicModal = true;
            // Modal: m_bGraphicModal stays true until the dialog closes, then the form is
            // disposed.
            formGraphic.ShowDialog(this);
            m_bGraphicModal = false;
            formGraphic.Dispose();
        }

        // ---- Page NRV 4-20mA ----

        private void trackBar_sensibilite_maximum_NRV_420_changed(object sender, EventArgs e)
        {
            // Sensitivity follows the NRV 420 trackbar at once; it is written with the other
            // settings.
            m_uSensibilite_NRV = (uint)trackBar_sensibilite_maximum_NRV_420.Value;
        }

        /// <summary>
        /// Numeric fields of the NRV 420 page accept only digits and control keys.
        /// </summary>
        private void TextBox_tempo_de_defaut_NRV_420_key_press(object sender, KeyPressEventArgs e) { _isDigitKey(e); }
        private void TextBox_courant_de_defaut_NRV_420_key_press(object sender, KeyPressEventArgs e) { _isDigitKey(e); }
        private void TextBox_profondeur_lissage_NRV_420_key_press(object sender, KeyPressEventArgs e) { _isDigitKey(e); }
        private void TB_mesure_key_press(object sender, KeyPressEventArgs e) { _isDigitKey(e); }
        private void TB_PE_key_press(object sender, KeyPressEventArgs e) { _isDigitKey(e); }
        private void TB_4ma_key_press(object sender, KeyPressEventArgs e) { _isDigitKey(e); }
        private void TB_20mA_key_press(object sender, KeyPressEventArgs e) { _isDigitKey(e); }
        private void TB_sup_echos_min_key_press(object sender, KeyPressEventArgs e) { _isDigitKey(e); }
        private void TB_sup_echos_max_key_press(object sender, KeyPressEventArgs e) { _isDigitKey(e); }

        /// <summary>
        /// Each leave handler refuses a value outside its bounds, restoring the field, and stores
        /// it only when accepted.
        /// </summary>
        private void TextBox_tempo_de_defaut_NRV_420_leave(object sender, EventArgs e)
        {
            int iValue = (int)m_uTempo_defaut_radar_420;
            if (_leaveValue_NRV420(textBox_tempo_de_defaut_NRV_420, 0, TEMPO_420_MAX, ref iValue, L._T_("Temporisation de défaut")))
                m_uTempo_defaut_radar_420 = (uint)iValue;
        }

        private void TextBox_courant_de_defaut_NRV_420_leave(object sender, EventArgs e)
        {
            int iValue = (int)m_uCourant_de_defaut_radar_420;
            if (_leaveValue_NRV420(textBox_courant_de_defaut_NRV_420, COURANT_420_MIN, COURANT_420_MAX, ref iValue, L._T_("Courant de défaut")))
                m_uCourant_de_defaut_radar_420 = (uint)iValue;
        }

        private void TextBox_profondeur_lissage_NRV_420_leave(object sender, EventArgs e)
        {
            int iValue = (int)m_uProfondeur_lissage_radar_420;
            if (_leaveValue_NRV420(textBox_profondeur_lissage_NRV_420, LISSAGE_420_MIN, LISSAGE_420_MAX, ref iValue, L._T_("Profondeur de lissage")))
                m_uProfondeur_lissage_radar_420 = (uint)iValue;
        }

        /// <summary>
        /// A new 4 mA or 20 mA value may reverse their order, so the level or drawdown choice is
        /// recomputed.
        /// </summary>
        private void TB_4mA_leave(object sender, EventArgs e)
        {
            if (_leaveValue_NRV420(textBox_4mA_NRV_420, 0, m_uPleineEchelleMax, ref m_uTirant_air_4ma_CR420, label_4mA.Text))
                Positionne_RadioButton();
        }

        private void TB_20mA_leave(object sender, EventArgs e)
        {
            if (_leaveValue_NRV420(textBox_20mA_NRV_420, 0, m_uPleineEchelleMax, ref m_uTirant_air_20ma_CR420, label_20mA.Text))
                Positionne_RadioButton();
        }

        /// <summary> Pleine échelle (distance radar - fond) : en niveau, le niveau 0 (4 mA) est à la pleine échelle </summary>
        private void TB_PE_leave(object sender, EventArgs e)
        {
            // Full scale must lie in [1, radar full scale]; a refused value is restored and
            // nothing else changes.
            if (!_leaveValue_NRV420(textBox_PE_NRV_420, 1, m_uPleineEchelleMax, ref m_iPleineEchelle_NRV420, L._T_("Pleine échelle")))
                return;
            // In level mode 4 mA stays at the full scale: a full scale of 8000 sets the 4 mA value
            // to 8000.
            if (radioButton_niveau_NRV_420.Checked)
            {
                m_uTirant_air_4ma_CR420 = m_iPleineEchelle_NRV420;
                textBox_4mA_NRV_420.Text = m_uTirant_air_4ma_CR420.ToString();
                Positionne_RadioButton();
            }
            _displayMesure_NRV420();
        }

        /// <summary> Niveau actuel connu (niveau) : pleine échelle = tirant d'air mesuré + niveau </summary>
        private void TB_mesure_leave(object sender, EventArgs e)
        {
            int iMesure;
            // Only in level mode, with a valid distance and a numeric entry, is the full scale
            // derived; otherwise the field shows the computed measure again.
            if (!radioButton_niveau_NRV_420.Checked || !IsMesureDistanceOk(m_uCurrentDistance) || !int.TryParse(textBox_mesure_NRV_420.Text, out iMesure))
            {
                _displayMesure_NRV420();
                return;
            }
            // Full scale = measured air gap + known level: distance 2500 and level 1500 give 4000.
            int iPleineEchelle = m_uCurrentDistance + iMesure;
            // The derived full scale must fit within [1, radar full scale], or the entry is
            // dropped.
            if (!_checkValueEntered((uint)iPleineEchelle, 1, m_uPleineEchelleMax, L._T_("Pleine échelle"), textBox_mesure_NRV_420, true))
            {
                _displayMesure_NRV420();
                return;
            }
            textBox_PE_NRV_420.Text = iPleineEchelle.ToString();
            // Goes through the full scale handler so the 4 mA value and the display follow.
            TB_PE_leave(sender, e);
        }

        private void Button_raffraichir_mesure_Click(object sender, EventArgs e)
        {
            _setCursor(Cursors.WaitCursor);
            _Access_Radar_Lock(false);
            // The lock keeps this read from overlapping the measure thread.
            bool bOk = _readAndDisplayMeasures_CR420(EDISPLAY_MEASURES.OnlyCalculate);
            _Access_Radar_Free();
            _setCursor(Cursors.Default);
            string sMesure;
            // A read whose distance is a status code shows the code's text in the state label.
            if (bOk && !_getMeasure_CR420_String(out sMesure))
                SetLabelState(0, sMesure, Color.Red);
            _displayMesure_NRV420();
            Box_graphe_radar_NRV_420.Invalidate();
        }

        /// <summary> Niveau : 4 mA au plus grand tirant d'air ; rabattement : l'inverse. Le changement échange les deux valeurs </summary>
        private void RadioButton_niveau_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise this event on a change; only the newly checked one acts,
            // and code-made changes are ignored.
            if (m_bModeEnCours || !((RadioButton)sender).Checked)
                return;
            bool bNiveau = radioButton_niveau_NRV_420.Checked;
            // The values are swapped when their order disagrees with the mode: 4 mA 0 and 20 mA
            // 12000 in level mode become 12000 and 0.
            if (bNiveau != (m_uTirant_air_4ma_CR420 >= m_uTirant_air_20ma_CR420))
            {
                int iTemp = m_uTirant_air_4ma_CR420;
                m_uTirant_air_4ma_CR420 = m_uTirant_air_20ma_CR420;
                m_uTirant_air_20ma_CR420 = iTemp;
                textBox_4mA_NRV_420.Text = m_uTirant_air_4ma_CR420.ToString();
                textBox_20mA_NRV_420.Text = m_uTirant_air_20ma_CR420.ToString();
            }
            _displayMesure_NRV420();
            Box_graphe_radar_NRV_420.Invalidate();
        }

        private void TB_sup_echos_min_leave(object sender, EventArgs e)
        {
            // An empty field is treated as 0 (no bound) before the check, and the cached value is
            // shown again with 0 as empty.
            int iValue = m_uPlageMin;
            if (textBox_sup_echo_min_NRV_420.Text.Trim().Length == 0)
                textBox_sup_echo_min_NRV_420.Text = "0";
            if (_leaveValue_NRV420(textBox_sup_echo_min_NRV_420, 0, m_uPleineEchelleMax, ref iValue, label_sup_echo_min.Text))
                m_uPlageMin = iValue;
            textBox_sup_echo_min_NRV_420.Text = _plageToString((ushort)m_uPlageMin);
        }

        private void TB_sup_echos_max_leave(object sender, EventArgs e)
        {
            // Same rule for the upper bound of the range.
            int iValue = m_uPlageMax;
            if (textBox_sup_echo_max_NRV_420.Text.Trim().Length == 0)
                textBox_sup_echo_max_NRV_420.Text = "0";
            if (_leaveValue_NRV420(textBox_sup_echo_max_NRV_420, 0, m_uPleineEchelleMax, ref iValue, label_sup_echo_max.Text))
                m_uPlageMax = iValue;
            textBox_sup_echo_max_NRV_420.Text = _plageToString((ushort)m_uPlageMax);
        }

        /// <summary> Suppression auto : les échos jusqu'à l'écho courant (parasite) plus une marge sont supprimés </summary>
        private void Button_sup_echo_auto_Click(object sender, EventArgs e)
        {
            _setCursor(Cursors.WaitCursor);
            _Access_Radar_Lock(false);
            bool bOk = _readAndDisplayMeasures_CR420(EDISPLAY_MEASURES.OnlyCalculate);
            _Access_Radar_Free();
            _setCursor(Cursors.Default);
            string sMesure;
            if (!bOk || !_getMeasure_CR420_String(out sMesure))
            {
                MessageBox.Show(this, L._T_("Pas de mesure : suppression automatique impossible"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The bound is set past the echo now measured, as distance + 200 mm, capped just under
            // the full scale: distance 1500 gives 1700.
            m_uPlageMin = Math.Min(m_uCurrentDistance + SUPPR_ECHO_MARGE_MM, m_uPleineEchelleMax - 1);
            // An upper bound no longer above the new lower one, or none at all, becomes the full
            // scale: with full scale 30000 and max 1000, max becomes 30000.
            if (m_uPlageMax != 0 && m_uPlageMax <= m_uPlageMin)
                m_uPlageMax = m_uPleineEchelleMax;
            if (m_uPlageMax == 0)
                m_uPlageMax = m_uPleineEchelleMax;
            // Only the page and cache change; the range reaches the radar when the settings are
            // written.
            _displaySettings_PlageDeMesure();
            Box_graphe_radar_NRV_420.Invalidate();
        }

        private void Button_raz_sup_echo_Click(object sender, EventArgs e)
        {
            // Clearing both bounds removes the range; the radar keeps its own until the settings
            // are written.
            m_uPlageMin = m_uPlageMax = 0;
            _displaySettings_PlageDeMesure();
            Box_graphe_radar_NRV_420.Invalidate();
        }

        /// <summary> Echelle du NRV 4-20mA : radar en haut (0 m), pleine échelle en bas, 4/20 mA, zone d'échos supprimés, mesure </summary>
        private void Graphique_echo_radar_paint(object sender, PaintEventArgs e)
        {
            // Draws the NRV scale top-down: 0 mm (radar) at the top, the full scale at the bottom.
            Control box = (Control)sender;
            int iHaut = box.Height - 1;
            int iLarg = box.Width - 1;
            // The scale is at least 1 so the division can't be by zero.
            int iEchelle = Math.Max(1, m_iPleineEchelle_NRV420);
            // Distances are clamped to [0, scale] and multiplied as long so the product can't
            // overflow: height 199 and scale 12000 put 3000 mm at y = 49.
            Func<int, int> posY = (iDistance) => (int)((long)Math.Max(0, Math.Min(iDistance, iEchelle)) * iHaut / iEchelle);

            Graphics g = e.Graphics;
            g.DrawRectangle(Pens.Black, 0, 0, iLarg, iHaut);
            // Echos supprimés hors de la plage utile
            if (m_uPlageMin != 0 || m_uPlageMax != 0)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(96, Color.OrangeRed)))
                {
                    // The band from the radar to the lower bound is shaded; a lower bound of 0
                    // gives an empty band.
                    g.FillRectangle(brush, 1, 0, iLarg - 1, posY(m_uPlageMin));
                    // Beyond an upper bound, the band down to the bottom is shaded too.
                    if (m_uPlageMax != 0)
                        g.FillRectangle(brush, 1, posY(m_uPlageMax), iLarg - 1, iHaut - posY(m_uPlageMax));
                }
            }
            // 4 mA et 20 mA
            using (Pen pen = new Pen(Color.SandyBrown, 2))
            {
                // The 4 mA and 20 mA lines use the same clamped scale.
                g.DrawLine(pen, 0, posY(m_uTirant_air_4ma_CR420), iLarg, posY(m_uTirant_air_4ma_CR420));
                g.DrawLine(pen, 0, posY(m_uTirant_air_20ma_CR420), iLarg, posY(m_uTirant_air_20ma_CR420));
            }
            // Surface mesurée
            if (IsMesureDistanceOk(m_uCurrentDistance) && m_bRadarActivated)
            {
                // The measured surface is drawn only for a valid distance from a radar that
                // answered.
                using (Pen pen = new Pen(Color.Blue, 2))
                    g.DrawLine(pen, 0, posY(m_uCurrentDistance), iLarg, posY(m_uCurrentDistance));
            }
        }

        #endregion Evénements
    }
}
