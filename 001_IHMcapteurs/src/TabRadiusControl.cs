/*
 * Hosts the Radius sensor screens as a user control whose tab pages cover parameters,
 * instantaneous measures, the height-to-flow table, echoes, history, overflows and radio frames.
 * Connect_actions picks the link from a string (USB or RADIO), shows or hides the matching tab
 * pages, recreates and starts the polling timers, and reads the device state. Over USB it also
 * reads the product info, the height-to-flow table and the echoes; over radio it starts a
 * reception thread and reads the radio base configuration. Device commands go through the main
 * form (m_formPrinc), and the mode stored in _iTypeConn decides which controls EnableButtons
 * leaves usable. Timer, worker and reception threads reach the UI through BeginInvoke and the
 * delegate types declared here.
 */
using IHM_capteurs.i18n;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using IHM_capteurs.Radius;
using System.Threading;
using IHM_capteurs.Utils;

using System.IO;
using IHM_capteurs.VALRIFEN;
using System.ComponentModel;
using System.Timers;
using System.Drawing.Printing;
using IHM_capteurs.SoftUpdates;
using System.Drawing;
using System.IO.Ports;

using Stopwatch = System.Diagnostics.Stopwatch;
using System.Runtime.CompilerServices;

namespace IHM_capteurs
{
    /// <summary>
    /// Control utilisateur affichant les onglets spécifiques au Radius
    /// </summary>
    public sealed partial class TabRadiusControl : TabControlPere, IFormLocalizable
    {
        /******************************* CONSTANTES ***********************************/
        public const double MIN_DISTANCE = 0.0;

        /// <summary>
        /// The same upper bound as MAX_DISTANCE, in millimetres (3.2 m × 1000 = 3200 mm); change
        /// both together.
        /// </summary>
        public const double MAX_DISTANCE_MM = 3200.0;

        /// <summary>
        /// The upper distance bound in metres; it must stay equal to MAX_DISTANCE_MM / 1000.
        /// </summary>
        public const double MAX_DISTANCE = 3.2;

        public const double MIN_PUISSANCE = 0.0;

        /// <summary>
        /// The power range runs from 0 to 255, the full range of an unsigned byte.
        /// </summary>
        public const double MAX_PUISSANCE = 255.0;

        /*** IDO / Boades ****/
        private const int DEBIT_NB_DECIMALES = 3;

        private const int VOLUME_NB_DECIMALES = 3;


        /// <summary>
        /// Item indexes in cbBoxUnitesVolume; _initialise selects the m3 entry by default, so the
        /// designer's item order must match these values.
        /// </summary>
        private const int UNITE_VOLUME_INDEX0_LITRE = 0;
        private const int UNITE_VOLUME_INDEX1_M3 = 1;

        /// <summary>
        /// Item indexes in cbBoxUnitesTemps, used as they stand; _initialise selects the hour entry
        /// (index 0) by default.
        /// </summary>
        private const int UNITE_TEMPS_INDEX0_HEURE = 0;
        private const int UNITE_TEMPS_INDEX1_MINUTE = 1;
        private const int UNITE_TEMPS_INDEX1_SECONDE = 2;

        /// <remarks> Table historique </remarks>
        private const int HISTORIQUE_GRID_COL_DATE = 0;
        /// <summary>
        /// Column indexes in the history grid; they must follow the designer's column order.
        /// </summary>
        private const int HISTORIQUE_GRID_COL_NIVEAU = 4;
        private const int HISTORIQUE_GRID_COL_DEBIT = 5;

        /// <summary>
        /// Series indexes in the history chart, kept separate from the grid column indexes above.
        /// </summary>
        private const int HISTORIQUE_GRAPH_INDEX_VOIE_PUISSANCE = 0;
        private const int HISTORIQUE_GRAPH_INDEX_VOIE_DEBIT = 4;

        /// <remarks> Table HD </remarks>
        private const int COL_HD_DEBIT = 1;
        /// <remarks> Table surverses </remarks>
        private const int COL_SURVERSE_VOLUME = 2;
        /// <remarks> Table Echos </remarks>
        private const int COL_ECHO_TIRANT_AIR = 0;
        /// <remarks> Colonnes de la table HD : hauteur, débit </remarks>
        private enum eHD_COL { Z = 0, Q = 1 }

        /// <summary>
        /// Delegate signatures for marshalling calls from timer, worker and reception threads onto
        /// the UI thread; EnableButtons re-enters itself through d_updateEnabled.
        /// </summary>
        private delegate void d_updateEnabled(bool bEnabled);
        private delegate void d_adaptVersionFormItems();
        private delegate void d_remplitOngletParam(string strRep);
        private delegate void d_updateDate(DateTime date);
        private delegate void d_updateText(string strText);
        private delegate void d_updateDecimal(double dValeur);
        private delegate void d_updateVolumes(double dVolume1, double dVolume2);
        private delegate void d_updateNum(int iValeur);
        private delegate void d_updateTable(Dictionary<int, int> dicoEchos);
        private delegate void d_SetLabelState(int id, string str, System.Drawing.Color color);
        private delegate void d_updateEnabledConnectionType(bool bEnabled, TYPE_CONNEX typeConnex);


        /// <summary>
        /// True while tabHautDebit is in tabControlRadius. Connect_actions checks it so the page is
        /// inserted or removed only once. It starts true, so the first USB connection does not
        /// insert the page a second time.
        /// </summary>
        private bool _bTabPageHautDebitVisible = true;
        /// <summary>
        /// True while tabRadio is in tabControlRadius; it plays the same role for the radio trace
        /// page that the flag above plays for tabHautDebit.
        /// </summary>
        private bool _bTabPageTramesRadioVisible = true;

        /// <summary>
        /// -1 means no connection type has been chosen yet; EnableButtons treats that like radio
        /// and disables the device buttons.
        /// </summary>
        private int _iTypeConn = -1;//0-USB   1-RADIO
        /// <summary>
        /// Radio address sent with each Radius command; an empty string means not yet known, and
        /// getAdresseRadio fills it only in that case.
        /// </summary>
        private string _strAdRadio = "";

        private double _dTirantAirMemo = 0.0;

        /// <summary>
        /// Read by EnableButtons to colour the start/stop radio buttons as On or Off.
        /// </summary>
        private bool _bEnMarche = false;//pour affichage du btn markche puis arret quand on passe de l arret a la marche

        /// <summary>
        /// These System.Timers.Timer instances raise Elapsed on thread-pool threads, so their
        /// handlers must not touch controls directly. The first two are created by
        /// InitialiseMesInstant; _timerSeconde exists only during a radio connection.
        /// </summary>
        private System.Timers.Timer _timerMajMesInstant;
        private System.Timers.Timer _timerConnexion;
        private System.Timers.Timer _timerSeconde;
        private System.Drawing.Bitmap imgPanel;
        /// <summary>
        /// Receiver whose lanceReception method runs on the thread started by Connect_actions for a
        /// radio link.
        /// </summary>
        private ThreadReceptRadio myThreadRec;
        /// <summary>
        /// Owning main form; it sends commands, gives the connection state and translates the
        /// texts.
        /// </summary>
        private FormPrinc m_formPrinc;

        /// <summary>
        /// Serial number taken from the fifth field of the product-info reply; it is empty when the
        /// reply has fewer fields. InitInfosVersion appends it to the dated XML file name.
        /// </summary>
        private string _noSerie = "";
        /// <summary>
        /// Measurement holders for the instantaneous measures and the overflows, each created once
        /// with the control.
        /// </summary>
        private IHM_capteurs.Radius.CMesuresBean _MesuresRadius = new IHM_capteurs.Radius.CMesuresBean();
        private IHM_capteurs.Radius.CMesuresBean _SurversesRadius = new IHM_capteurs.Radius.CMesuresBean();

        /// <summary>
        /// Document printed through the PrintPage handler that _initialise attaches; the preview
        /// dialog is created alongside it.
        /// </summary>
        private System.Drawing.Printing.PrintDocument m_printdoc = new System.Drawing.Printing.PrintDocument();
        private PrintPreviewDialog m_previewDlg = new System.Windows.Forms.PrintPreviewDialog();

        /// <summary>
        /// _fileEnregMesXML_base keeps the path set at connection. _fileEnregMesXML is the same
        /// path until InitInfosVersion rewrites it with the date and serial number.
        /// </summary>
        private string _fileEnregMesXML_base = "";
        private string _fileEnregMesXML = "";

        private string _sCurrentVersion = "";

        /// <summary>
        /// Container for designer components; the controls declared below are created and laid out
        /// by InitializeComponent, which the constructor calls first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlRadius;
        private System.Windows.Forms.TabPage tabParametrage;
        private System.Windows.Forms.TabPage tabMesInstant;
        private System.Windows.Forms.TabPage tabInfo;
        private System.Windows.Forms.GroupBox gpBoxModeNormal;
        private System.Windows.Forms.NumericUpDown numUpDownFreqTrans_normal;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtBoxLimite_normal;
        private System.Windows.Forms.ComboBox cbBoxPAcq_normal;
        private System.Windows.Forms.NumericUpDown numUpDownPAcq_normal;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox gpBoxModeRapide;
        private System.Windows.Forms.NumericUpDown numUpDownFreqTrans_rapide;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtBoxLimite_rapide;
        private System.Windows.Forms.ComboBox cbBoxPAcq_rapide;
        private System.Windows.Forms.NumericUpDown numUpDownPAcq_rapide;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnConfigUsine;
        private System.Windows.Forms.Button btnChargePrm;
        private System.Windows.Forms.Button btnSavePrm;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelTension;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnMiseAHeure;
        private System.Windows.Forms.TextBox txtBoxTemperature;
        private System.Windows.Forms.TextBox txtBoxDebit;
        private System.Windows.Forms.TextBox txtBoxHauteur;
        private System.Windows.Forms.TextBox txtBoxDistance;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox gpBoxInfo;
        private System.Windows.Forms.Button btnMajLogiciel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabHautDebit;
        private System.Windows.Forms.DataGridView dataGridViewHD;
        private System.Windows.Forms.Button btnEcrireHD;
        private System.Windows.Forms.Button btnLireHD;
        private System.Windows.Forms.Button btnImprimer;
        private System.Windows.Forms.Button btnRazHD;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartHD;
        private System.Windows.Forms.Button btnMiseEchelle;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.TabPage tabEchos;
        private System.Windows.Forms.Button btnEcrire_Echo;
        private System.Windows.Forms.Button btnLire_Echo;
        private System.Windows.Forms.Button btnRAZ_Echo;
        private System.Windows.Forms.DataGridView dataGridViewEchos;
        private System.Windows.Forms.TabPage tabHistorique;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartHistorique;
        private System.Windows.Forms.DataGridView dataGridViewHisto;
        private System.Windows.Forms.ComboBox cbBoxProf;
        private System.Windows.Forms.NumericUpDown numUpDwnProf;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnLecture;
        private System.Windows.Forms.Button btnParcourir;
        private System.Windows.Forms.Label labelFicXML;
        private System.Windows.Forms.TextBox txtBoxNomFicHisto;
        private System.Windows.Forms.Panel panelEchos;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dataGridViewListeEchos;
        private System.Windows.Forms.Button btnAjoutEcho;
        private System.Windows.Forms.Button btnRelireEchos;
        private System.Windows.Forms.Label labelTitre_TableHD;
        private System.Windows.Forms.Label labelTransA;
        private System.Windows.Forms.Label labelTransN;
        private System.Windows.Forms.TrackBar trackBarN;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TrackBar trackBarA;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtBoxHeure;
        private System.Windows.Forms.TabPage tabSurverses;
        private System.Windows.Forms.ProgressBar progressBarPiles;
        private System.Windows.Forms.ComboBox comboVoieGraphe;
        private System.Windows.Forms.Label label6;
        private System.ComponentModel.BackgroundWorker ReadFileCsvWorker;
        private System.Windows.Forms.Button btnRafraichGraphe;
        private System.ComponentModel.BackgroundWorker ReadFileXmlWorker;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DateTimePicker dateTimePickerSurversesDu;
        private System.Windows.Forms.RadioButton radioBtnSurvTout;
        private System.Windows.Forms.RadioButton radioBtnSurvJour;
        private System.Windows.Forms.Button btnLireSurverses;
        private System.Windows.Forms.Button btnCSVsurverses;
        private System.Windows.Forms.DataGridView dataGridSurverses;
        private System.Windows.Forms.TextBox txtBoxDistDefaut;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnEffaceHisto;
        private System.Windows.Forms.Button btnEffaceSurv;
        private System.Windows.Forms.Button btnForceMesure;
        private System.ComponentModel.BackgroundWorker UpdateWorker;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.DateTimePicker dateTimePickerSurversesAu;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelNoSerie;
        private System.Windows.Forms.Label labelPID;
        private System.Windows.Forms.Button btnEffaceTab;
        private System.Windows.Forms.Label labelTotalSurv;
        private System.Windows.Forms.Label labelAdAntenne;
        private System.Windows.Forms.Label labelAntenne;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Button btnAjoutEchoManuel;
        private System.Windows.Forms.TabPage tabRadio;
        private System.Windows.Forms.RichTextBox tramesRadio;
        /// <summary>
        /// When checked, OnAfficheDateHeure writes the current time into the radio trace once per
        /// second.
        /// </summary>
        public System.Windows.Forms.CheckBox HEURE_COUR;
        public System.Windows.Forms.CheckBox FILT_ADRAD;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.GroupBox groupMarcheArret;
        private System.Windows.Forms.RadioButton radioArret;
        private System.Windows.Forms.RadioButton radioMarche;
        private System.Windows.Forms.Label labelSeuilEcho;
        private System.Windows.Forms.Label labelUniteTemps;
        private System.Windows.Forms.Label labelUnitVolumes;
        private System.Windows.Forms.Label labelPuissance;
        private System.Windows.Forms.ComboBox cbBoxUnitesTemps;
        private System.Windows.Forms.ComboBox cbBoxUnitesVolume;
        private System.Windows.Forms.Label labelUniteVolumeJourPrecedent;
        private System.Windows.Forms.TextBox txtBoxVolumeJourPrecedent;
        private System.Windows.Forms.Label labelVolumeJourPrecedent;
        private System.Windows.Forms.Label labelUniteVolumeJourCourant;
        private System.Windows.Forms.TextBox txtBoxVolumeJourCourant;
        private System.Windows.Forms.Label labelVolumeJourCourant;
        private System.Windows.Forms.Label labelUniteDebit;
        private System.Windows.Forms.Label labelTirantAirInstantane;
        private System.Windows.Forms.NumericUpDown numericSeuilEchos;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHauteur;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDebit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateHeure;
        private System.Windows.Forms.DataGridViewTextBoxColumn Puissance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Temperature;
        private System.Windows.Forms.DataGridViewTextBoxColumn Mesure;
        private System.Windows.Forms.DataGridViewTextBoxColumn Niveau;
        private System.Windows.Forms.DataGridViewTextBoxColumn Debit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tension;
        private System.Windows.Forms.Button btnImportCSV;

        #region "Init"

        /// <summary>
        /// Constructeur : initialise les onglets Maintenance, Etalons, Mesures
        /// </summary>
        /// <param name="fPrinc"></param>
        public TabRadiusControl(FormPrinc fPrinc) : base()
        {
            // Must come first: every later step, including translation, reads the controls it
            // creates.
            InitializeComponent();
            m_formPrinc = fPrinc;
            // Translation runs once the controls exist and before _initialise selects the default
            // combo entries.
            m_formPrinc.GetLangLoader().TranslateForm(this, true);

            // The identity labels start blank and are filled by InitInfosVersion and ReadVersion
            // once a product is connected.
            _initialise();
            labelPID.Text = "";
            labelVersion.Text = "";
            labelNoSerie.Text = "";
        }

        private void _initialise()
        {
            // Creates the two polling timers without starting them; Connect_actions starts them.
            InitialiseMesInstant();

            m_printdoc.PrintPage += new PrintPageEventHandler(printdoc_PrintPage);

            // Each selection is guarded because setting SelectedIndex on an empty ComboBox throws
            // ArgumentOutOfRangeException.
            if (cbBoxPAcq_normal.Items.Count > 0)
                cbBoxPAcq_normal.SelectedIndex = 0;

            if (cbBoxPAcq_rapide.Items.Count > 0)
                cbBoxPAcq_rapide.SelectedIndex = 0;

            if (cbBoxProf.Items.Count > 0)
                cbBoxProf.SelectedIndex = 0;

            if (cbBoxUnitesVolume.Items.Count > 0)
                cbBoxUnitesVolume.SelectedIndex = UNITE_VOLUME_INDEX1_M3;

            if (cbBoxUnitesTemps.Items.Count > 0)
                cbBoxUnitesTemps.SelectedIndex = UNITE_TEMPS_INDEX0_HEURE;
        }

        public string AdresseRadio
        {
            // Can be set from outside; a value set before connecting stops getAdresseRadio from
            // replacing it, since that method only fills an empty address.
            get { return _strAdRadio; }
            set { _strAdRadio = value; }
        }

        private void InitialiseMesInstant()
        {
            // Called from _initialise and again on every connection, so each call replaces the
            // previous timer objects with new, unstarted ones.
            _timerMajMesInstant = new System.Timers.Timer();
            // 100 ms period for OnTimedEvent_MesuresInstant, i.e. ten refreshes per second.
            _timerMajMesInstant.Interval = 100;
            _timerMajMesInstant.Elapsed += new ElapsedEventHandler(OnTimedEvent_MesuresInstant);

            _timerConnexion = new System.Timers.Timer();
            // One-second period for OnTimedEvent_Connexion.
            _timerConnexion.Interval = 1000;
            _timerConnexion.Elapsed += new ElapsedEventHandler(OnTimedEvent_Connexion);
        }

        private void _initialiseTramesRadio()
        {
            // Creates and starts a fresh one-second clock for the radio trace; Connect_actions
            // calls it on each radio connection.
            _timerSeconde = new System.Timers.Timer();
            _timerSeconde.Interval = 1000;
            _timerSeconde.Elapsed += new ElapsedEventHandler(OnAfficheDateHeure);
            _timerSeconde.Start();
        }

        private void _stopTramesRadio()
        {
            // The null check lets this run more than once; Close releases the timer, and setting
            // the field to null marks the clock as stopped.
            if (_timerSeconde != null)
            {
                _timerSeconde.Stop();
                _timerSeconde.Close();
                _timerSeconde = null;
            }
        }

        private void OnAfficheDateHeure(Object source, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread; updateTraceRadio receives the local time prefixed by a
            // carriage return.
            if (HEURE_COUR.Checked == true)
                updateTraceRadio("\r" + DateTime.Now.ToString());
        }


        /// <summary>
        /// Initialisation de la table HD : récupération des données dans la grille et création de la série du graphe correspondant
        /// </summary>
        private void InitTableHD()
        {
            // Rebuilds the height-to-flow chart from the grid. Rows where height or flow is null
            // or empty are skipped; for each other row both cells are read as doubles (fallback
            // -1) and plotted. The chart's series and titles are cleared first so that repeated
            // calls do not stack old series.
            chartHD.Series.Clear();
            chartHD.Titles.Clear();

            double dX, dY;

            Series graphSerie = new Series();
            graphSerie.ChartType = SeriesChartType.Line;
            graphSerie.XValueType = ChartValueType.Double;
            graphSerie.YValueType = ChartValueType.Double;

            for (int ligne = 0; ligne < dataGridViewHD.Rows.Count; ligne++)
            {
                if (dataGridViewHD.Rows[ligne].Cells[(int)eHD_COL.Z].Value != null
                        && dataGridViewHD.Rows[ligne].Cells[(int)eHD_COL.Q].Value != null
                        && dataGridViewHD.Rows[ligne].Cells[(int)eHD_COL.Z].Value.ToString().Length > 0
                        && dataGridViewHD.Rows[ligne].Cells[(int)eHD_COL.Q].Value.ToString().Length > 0)
                {
                    try
                    {
                        dX = Util.ReadDouble(dataGridViewHD.Rows[ligne].Cells[(int)eHD_COL.Z].Value.ToString(), -1);
                        dY = Util.ReadDouble(dataGridViewHD.Rows[ligne].Cells[(int)eHD_COL.Q].Value.ToString(), -1);
                        // AddXY returns the index of the new point; storing that DataPoint in the
                        // row's Tag links the row to its chart point. The later Sort reorders the
                        // collection, but the tags still hold the same DataPoint objects.
                        dataGridViewHD.Rows[ligne].Tag = graphSerie.Points[graphSerie.Points.AddXY(dX, dY)];
                    }
                    catch (Exception e)
                    {
                        // A row that fails to parse or plot is logged and left out; the other rows
                        // are still drawn.
                        Console.WriteLine("Echec tracage point sur graphe :" + e.Message);
                    }
                }
            }
            graphSerie.IsVisibleInLegend = false;

            chartHD.Titles.Add(L._T_("Conversion Hauteur-Débit"));
            chartHD.ChartAreas[0].AxisX.Title = L._T_("Hauteur (m)");
            // The Y-axis title follows the current flow-unit selection, and the axis is pinned at
            // 0 so flows are drawn from zero.
            chartHD.ChartAreas[0].AxisY.Title = _get_CurrentTitleUniteDebit();
            chartHD.ChartAreas[0].AxisY.Minimum = 0.0;

            // The series is added only when it has points, so an empty grid leaves the chart
            // without a series instead of an empty line. The points are reordered with
            // PointCompare before the series is added.
            if (graphSerie.Points.Count > 0)
            {
                graphSerie.Sort(new PointCompare());
                chartHD.Series.Add(graphSerie);
            }
        }


        #endregion //"Init"

        #region Actions

        public override FormPrinc GetFormPrinc()
        {
            return m_formPrinc;
        }

        public override bool InitInfosVersion(bool bConnectProduct)
        {
            bool bRet = false;
            // The reply is split on spaces: field 2 is the product ID, field 3 the version, field
            // 4 the serial number. For a reply "A B P V S\n" the labels get P and V, and _noSerie
            // becomes "S".
            string sCmdRet = m_formPrinc.getInfosProduit();
            if (sCmdRet.Length != 0)
            {
                string[] tabInfos = sCmdRet.Split(' ');
                if (tabInfos.Length >= 3)
                {
                    updateProdID(tabInfos[2]);
                }
                else
                {
                    Console.WriteLine("Reponse multicanal pour les infos produit :" + sCmdRet);
                }
                // Each field is checked on its own, so a short reply still fills the fields it has
                // and logs the ones it lacks.
                if (tabInfos.Length >= 4)
                {
                    updateVersion(tabInfos[3]);
                }
                else
                {
                    Console.WriteLine("Reponse multicanal pour les infos produit :" + sCmdRet + " nombre champs <4 :" + tabInfos.Length);
                }
                if (tabInfos.Length >= 5)
                {
                    // The newline is removed because the serial number is the last field and
                    // carries the reply's line ending.
                    _noSerie = tabInfos[4].Replace("\n", "");
                    updateNoSerie(_noSerie);
                    labelTitre_TableHD.Text = L._T_("Table de conversion hauteur/débit (32 points max) du Radius ") + _noSerie;
                    // Only paths longer than four characters are rewritten, so a bare extension
                    // such as ".xml" is left as it is.
                    if (_fileEnregMesXML_base.Length > 4)
                    {
                        // Calcul du fichier xml en rajoutant la date et le no de série
                        try
                        {
                            // The date and serial number are inserted before the last dot. For
                            // "dir/mes.xml" and serial S the result is "dir/mes_YYYYMMDD_S.xml",
                            // with month and day padded to two digits. A path with no dot, or
                            // whose only dot is its first character, keeps the base name
                            // unchanged.
                            int iIndexPoint = _fileEnregMesXML_base.LastIndexOf('.');
                            if (iIndexPoint > 0)
                            {
                                string sPathRadius = _fileEnregMesXML_base.Substring(0, iIndexPoint);
                                string sExtraPath = String.Format("_{0:D4}{1:D2}{2:D2}_{3}",
                                                                DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                                                _noSerie);
                                _fileEnregMesXML = sPathRadius + sExtraPath + ".xml";
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    Console.WriteLine("Reponse multicanal pour les infos produit :" + sCmdRet + " nombre champs <5 :" + tabInfos.Length);
                    // With no serial number, _fileEnregMesXML keeps its current value.
                    _noSerie = "";
                }
                // True means only that a non-empty reply came back, even if some fields were
                // missing.
                bRet = true;
            }
            return bRet;
        }

        public override bool ReadVersion(int idSensor, string sVersionDevice)
        {
            // Routes to the base-class overload, which writes its result to labelVersion.
            return ReadVersion(idSensor, sVersionDevice, 10, labelVersion);
        }

        #endregion //Actions

        #region Methodes_Events

        private void btnMajLogiciel_Click(object sender, EventArgs e)
        {
            // A click while an update is running is ignored, so only one update runs at a time.
            if (UpdateWorker.IsBusy)
            {
                return;
            }
            // Buttons stay disabled during the update; they are enabled again when DoWork ends by
            // calling _displayParameters, which calls EnableButtons(true).
            EnableButtons(false);
            UpdateWorker.RunWorkerAsync();
        }

        private void UpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the worker is passed on so the update can report progress
            // through ProgressChanged.
            var worker = sender as BackgroundWorker;
            int iSendCmd = 0;
            SoftUpdate.Update_AppliUpdate(this, worker, iSendCmd);
            // Re-reads the configuration after the update and re-enables the buttons;
            // EnableButtons marshals itself onto the UI thread from here.
            _displayParameters();
        }
        private void UpdateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Raised on the thread that started the worker, so the bar can be set directly; a
            // percentage outside the bar's Minimum–Maximum range would throw
            // ArgumentOutOfRangeException.
            progressBar.Value = e.ProgressPercentage;
        }
        #endregion //Methodes_Events

        #region connect_actions
        public override bool Connect_actions(string type, string dataFilePath, string xmlFileMesures, bool bConnectProduct)
        {
            // Clears the inherited data and every display before anything is read, so nothing from
            // a previous device stays on screen.
            InitTabControlPereData();
            labelPID.Text = "";
            labelVersion.Text = "";
            labelNoSerie.Text = "";
            _clearDisplayedMeasures();
            _clearDisplayedHD();
            _clearDisplayedEchos();
            _clearDisplayedSurverses();

            try
            {
                // If Path.Combine rejects the folder or the name, the bare file name is used
                // instead.
                _fileEnregMesXML_base = _fileEnregMesXML = Path.Combine(dataFilePath, xmlFileMesures);
            }
            catch (Exception)
            {
                _fileEnregMesXML_base = _fileEnregMesXML = xmlFileMesures;
            }
            // An empty name overrides whatever was combined above and falls back to the default
            // relative path.
            if (xmlFileMesures.Length == 0)
            {
                _fileEnregMesXML_base = _fileEnregMesXML = "param/capteur_mesures.xml";
            }

            Console.WriteLine("CONNEXION type=" + type);
            Utils.Util_log.LogDebugMessage("connect type=" + type + " fileMesuresXML=" + _fileEnregMesXML, ELog_Level.Log_Debug);
            // The type string is compared case-insensitively with the enum names, so "usb" and
            // "USB" are handled the same way.
            if (type.Equals(TYPE_CONNEX.RADIO.ToString(), StringComparison.OrdinalIgnoreCase) == true)
            {
                _iTypeConn = (int)TYPE_CONNEX.RADIO;

                if (_bTabPageTramesRadioVisible == false)
                {
                    // Radio mode shows the trace page (Controls.Add appends it at the end), starts
                    // its one-second clock and hides the height-to-flow page.
                    tabControlRadius.Controls.Add(tabRadio);
                    _bTabPageTramesRadioVisible = true;
                }

                _initialiseTramesRadio();

                if (_bTabPageHautDebitVisible == true)
                {
                    this.tabControlRadius.Controls.Remove(this.tabHautDebit);
                    _bTabPageHautDebitVisible = false;
                }
            }
            else if (type.Equals(TYPE_CONNEX.USB.ToString(), StringComparison.OrdinalIgnoreCase) == true)
            {
                _iTypeConn = (int)TYPE_CONNEX.USB;

                if (_bTabPageHautDebitVisible == false)
                {
                    // USB mode puts the height-to-flow page back at position 1, then stops the
                    // radio clock and removes the trace page.
                    this.tabControlRadius.TabPages.Insert(1, tabHautDebit);
                    _bTabPageHautDebitVisible = true;
                }

                if (_bTabPageTramesRadioVisible == true)
                {
                    _stopTramesRadio();
                    tabControlRadius.Controls.Remove(tabRadio);
                    _bTabPageTramesRadioVisible = false;
                }
            }
            else
            {
                // An unknown type returns before any state or timer is changed.
                MessageBox.Show(this, L._T_("Type de connexion non implémentée. Choisir un autre type de connexion"), L._T_("Information"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // When the main form reports no connection, the tab layout has already changed but the
            // polling timers are not started.
            if (m_formPrinc.IsConnect != true)
                return false;

            // Les timers fermés par Deconnect_actions sont recréés à chaque connexion.
            InitialiseMesInstant();
            _timerMajMesInstant.Start();
            _timerConnexion.Start();

            if (_iTypeConn == (int)TYPE_CONNEX.USB)
            {
                labelAdAntenne.Visible = true;
                labelAntenne.Visible = true;

                // Over USB, reading the product info also builds the dated XML file name from the
                // serial number.
                InitInfosVersion(bConnectProduct);
                btnLecture.Text = L._T_("Lire");
                labelFicXML.Visible = false;
                txtBoxNomFicHisto.Visible = false;
                btnEffaceHisto.Visible = true;
                btnParcourir.Visible = true;
            }
            else if (_iTypeConn == (int)TYPE_CONNEX.RADIO)
            {
                labelAdAntenne.Visible = false;
                labelAntenne.Visible = false;

                // Reception runs on its own named thread through lanceReception. The radio base's
                // address is then requested from this thread.
                myThreadRec = new ThreadReceptRadio(m_formPrinc, this);
                Thread traitementRecept = new Thread(new ThreadStart(myThreadRec.lanceReception));
                traitementRecept.Name = "Thread reception Radio";
                traitementRecept.Start();
                getAdresseRadio();

                // With radio, the history button opens the saved data instead of reading the
                // device, and the file-name field replaces the erase and browse buttons.
                btnLecture.Text = L._T_("Accès sauvegarde");
                labelFicXML.Visible = true;
                txtBoxNomFicHisto.Visible = true;
                btnEffaceHisto.Visible = false;
                btnParcourir.Visible = false;
            }
            // Runs for both links; _displayParameters fills the parameter fields only over USB.
            _displayParameters();
            if (_iTypeConn == (int)TYPE_CONNEX.USB)
            {
                // The height-to-flow table and both echo lists are read from the device only over
                // USB, matching the pages shown in that mode.
                lectureTableHD();
                _relireEchos();
                _lire_Echo_Parasites();
            }

            return true;
        }


        public override bool Connect_actions(bool bConnectProduct)
        {
            // This overload does no work and always reports success.
            return true;
        }

        public override bool Enregistrer_Parametres(bool bMessageIfOk)
        {
            // Always returns false; no parameters are saved by this method.
            return false;
        }
        #endregion

        #region params

        /// <summary>
        /// Remplissage des champs paramètres
        /// </summary>
        private void _displayParameters()
        {
            // Sends GETCONFIG built for the current link and radio address. Only a USB reply is
            // used to enable and fill the parameter fields; a radio reply is dropped. The buttons
            // are then enabled and the form adjusted to the product version, whatever the link.
            string reptDispPrm = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_GETCONFIG, _iTypeConn, _strAdRadio, ""), false);

            if (_iTypeConn == (int)TYPE_CONNEX.USB)
            {
                activeChpsParams(true, TYPE_CONNEX.USB);
                _remplitOngletParam(reptDispPrm);
            }

            EnableButtons(true);
            _adaptVersionFormItems();
        }

        /// <summary>
        /// Demande heure actuelle
        /// </summary>
        private void getDateHeureBaseRadio()
        {
            // A reply that ends with neither of the two accepted terminators is logged and
            // ignored.
            string reptDateHeure = m_formPrinc.sendCommand(CCommandBaseRadio.CMD_GETTIME, false);
            if (reptDateHeure.EndsWith(CCommandRadius.C_FIN_REPONSE) == false &&
                                reptDateHeure.EndsWith(CCommandRadius.C_FIN_REPONSE2) == false)
            {
                Console.WriteLine("Echec lecture heure base radio !\n" + reptDateHeure);
                return;
            }
            string[] strRecuTabAdRadio = reptDateHeure.Split('\n');
            if (strRecuTabAdRadio.Length > 1)
            {
                double dSeconde = 0;
                // The first line is read as a count of seconds after the Unix epoch; for example,
                // 86400 gives midnight one day after the epoch. Double.Parse follows the current
                // culture, and a parse error is logged without changing the displayed time.
                DateTime dheureAff = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                string heure = Util.getReponseCourte(strRecuTabAdRadio, 0, ":");
                try
                {
                    dSeconde = Double.Parse(heure);
                    dheureAff = dheureAff.AddSeconds(dSeconde);
                    updateDateTime(dheureAff);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception lecture heure formatage :" + heure + "\nExcept=" + e.Message);
                }
            }
        }

        /// <summary>
        /// Demande de l'adresse du Radius
        /// </summary>
        private void getAdresseRadio()
        {
            // Sends the radio base's configuration command and walks the reply line by line. Each
            // connection block contributes an entry "MAC(address)", entries being separated by
            // spaces, and the list goes to the main form's address combo. For example, a block
            // whose address line reads A and whose next line reads M gives "M(A)". A reply without
            // an accepted terminator is shown to the user and nothing is updated.
            string[] strTabRecu;
            int iTabLig = 0;
            string strAdLue = "";
            string strAdMAC = "";
            string reptAdRadio = m_formPrinc.sendCommand(CCommandBaseRadio.CMD_GET_CONFIG, false);
            if (reptAdRadio.EndsWith(CCommandRadius.C_FIN_REPONSE) == false &&
                    reptAdRadio.EndsWith(CCommandRadius.C_FIN_REPONSE2) == false)
            {
                MessageBox.Show(this,
                    String.Format(L._T_("Echec récupération configuration base radio !\n{0}"), reptAdRadio),
                    L._T_("Erreur"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Echec récupération configuration base radio !\n" + reptAdRadio);
                return;
            }

            strTabRecu = reptAdRadio.Split('\n');
            while (iTabLig < strTabRecu.Length)
            {
                if (strTabRecu[iTabLig].Length == 0)
                {
                    iTabLig++;
                    continue;
                }
                if (strTabRecu[iTabLig].Contains(CCommandBaseRadio.REP_CONNECTION))
                {
                    // A block whose next line holds the default address is passed over: the index
                    // moves four lines, from the connection line to past the three lines after it.
                    if (strTabRecu[iTabLig + 1].Contains(CCommandBaseRadio.ADRESSE_DEFAULT))
                    {
                        iTabLig += 4;
                        continue;
                    }

                    // Moves to the address line, skipping one blank line if there is one.
                    iTabLig++;
                    if (strTabRecu[iTabLig].Length == 0)
                        iTabLig++;

                    // Only the first address found becomes the command address; later blocks are
                    // only added to the list shown to the user.
                    if (_strAdRadio.Length == 0)
                    {
                        _strAdRadio = Util.getReponseCourte(strTabRecu, iTabLig, ":");
                        Console.WriteLine("Adresse RADIO de reception : " + _strAdRadio);
                    }

                    if (strAdLue.Length > 0)
                        strAdLue += " ";

                    try
                    {
                        // The MAC is read from the line after the address; if that read throws, it
                        // is left empty and the address is still listed.
                        strAdMAC = Util.getReponseCourte(strTabRecu, iTabLig + 1, ":");
                    }
                    catch
                    {
                        strAdMAC = "";
                    }
                    strAdLue += strAdMAC + "(" + Util.getReponseCourte(strTabRecu, iTabLig, ":") + ")";
                }
                iTabLig++;
            }
            if (m_formPrinc != null)
                m_formPrinc.updateComboAdrRadio(strAdLue);
        }

        public override void EnableButtons(bool bEnabled)
        {
            // Callable from any thread: off the UI thread the call is queued with BeginInvoke and
            // returns at once, so the change happens later on the UI thread.
            if (this.InvokeRequired == true)
            {
                d_updateEnabled dEnabled = EnableButtons;
                BeginInvoke(dEnabled, new Object[] { bEnabled });
            }
            else
            {
                // These three follow the flag in every mode, as do the echo buttons at the end.
                btnConfigUsine.Enabled = btnChargePrm.Enabled = btnSavePrm.Enabled = bEnabled;

                // Over USB every device button follows bEnabled, and the start/stop pair shows On
                // or Off from _bEnMarche.
                if (_iTypeConn == (int)TYPE_CONNEX.USB)
                {
                    btnMiseAHeure.Enabled = btnMiseEchelle.Enabled = bEnabled;

                    Util_forms.SetMarcheArretColors(_bEnMarche ? E3State.State_On : E3State.State_Off, radioMarche, radioArret);
                    radioMarche.Enabled = radioArret.Enabled = bEnabled;

                    btnEcrireHD.Enabled = bEnabled;
                    btnLireHD.Enabled = bEnabled;
                    btnImportCSV.Enabled = bEnabled;
                    btnParcourir.Enabled = bEnabled;
                    btnEffaceHisto.Enabled = bEnabled;
                    btnEffaceSurv.Enabled = bEnabled;
                    btnCSVsurverses.Enabled = bEnabled;
                    btnLireSurverses.Enabled = bEnabled;
                    btnForceMesure.Enabled = bEnabled;
                    btnMajLogiciel.Enabled = bEnabled;
                }
                else
                {
                    // Over radio or before any connection (-1), the device-only controls stay
                    // disabled even when bEnabled is true, and the start/stop pair is shown as
                    // unset.
                    btnMiseAHeure.Enabled = btnMiseEchelle.Enabled = false;

                    Util_forms.SetMarcheArretColors(E3State.NotSet, radioMarche, radioArret);

                    radioMarche.Enabled = radioArret.Enabled = false;

                    // The unit combos are only disabled here; the USB branch leaves them as they
                    // are.
                    cbBoxUnitesVolume.Enabled = cbBoxUnitesTemps.Enabled = false;

                    btnEcrireHD.Enabled = false;
                    btnLireHD.Enabled = false;
                    btnImportCSV.Enabled = false;
                    btnParcourir.Enabled = false;
                    btnEffaceHisto.Enabled = false;
                    btnEffaceSurv.Enabled = false;
                    btnCSVsurverses.Enabled = false;
                    btnLireSurverses.Enabled = false;
                    btnForceMesure.Enabled = false;
                    btnMajLogiciel.Enabled = false;
                }
                btnEcrire_Echo.Enabled = bEnabled;
                btnLire_Echo.Enabled = bEnabled;
                btnRelireEchos.Enabled = bEnabled;
            }
        }
        #endregion params

    }
}
