/*
 * Configures and monitors a radio base through the main form's command link. Connecting reads
 * product info and the stored configuration into two grids, then starts two polling timers and a
 * reception thread; the public update* methods marshal values from other threads onto the UI
 * thread. btnEcrireBase writes the grids back to the base, and SaveFile and ChargeFile store them
 * as XML. Background workers copy the stored history into the chart or a CSV file while the UI
 * thread holds a lock on CAppliFFS.Instance, and a third worker sends an update file.
 * Deconnect_actions stops the timers and the thread before clearing state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IHM_capteurs
{
    /// <summary>
    /// Every sensor structure in this class has three slots, matching the three group boxes
    /// gBoxCpt1 to gBoxCpt3 and the three sets of text boxes on the live-measure tab.
    /// </summary>
    public sealed class TabBaseRadioControl : TabControlPere, IFormLocalizable
    {
        /// <summary>
        /// Measure names in the order that device measure numbers map to: index 0 niveau, 1 tirant
        /// d'air, 2 débit, 3 température, 4 tension. InitTableaux, SaveFile, ChargeFile and
        /// btnEcrireBase convert between these indexes and device numbers, and they match grid
        /// cells against these exact strings, so renaming or reordering an entry changes what is
        /// read and written.
        /// </summary>
        IList<string> _lstTypesdMesures = new List<string>();
        /// <summary>
        /// Radio addresses of the filled connections, in the order InitTableaux reads them.
        /// Position 0, 1 or 2 decides which set of live text boxes updateHauteur and the other
        /// update methods fill. The field is set to null on disconnect, and those methods then drop
        /// any value that arrives late.
        /// </summary>
        IList<string> _adressesRadioConnues;
        /// <summary>
        /// Kept so that Deconnect_actions can call stopReception; the Thread object that runs it is
        /// not stored anywhere.
        /// </summary>
        VALRIFEN.ThreadRadioBase _myThreadRec;
        /// <summary>
        /// History decoded by ReadFileXmlWorker_DoWork, keyed by sensor number (the 1-based values
        /// held in _lstNumeroCaptConnus). It is passed by ref to the converter, so the converter
        /// may replace the instance.
        /// </summary>
        IDictionary<int, Radius.CMesuresBean> _mesures3capteurs = new Dictionary<int, Radius.CMesuresBean>();
        /// <summary>
        /// Sensor number for each entry of cbBoxCapteurs, read at the combo's selected index; -1
        /// marks an unused slot. It has three entries, one per sensor slot.
        /// </summary>
        int[] _lstNumeroCaptConnus = new int[3];
        /// <summary>
        /// Serial number taken from the product info and used to name the CSV file. It stays null
        /// until InitInfosVersion sees five fields, and null concatenates as empty, which gives the
        /// name mesures_.csv.
        /// </summary>
        string _noSerie;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI thread, so its
        /// handlers reach controls through the BeginInvoke-based update methods.
        /// </summary>
        System.Timers.Timer _timerDetectionConnexions;
        /// <summary>
        /// Link-health check. It fires every second once started and calls OnTimedEvent_Connexion.
        /// </summary>
        System.Timers.Timer _timerConnexion;

        /// <summary>
        /// The main form owns the command link (sendCommand, IsConnect, getInfosProduit) and the
        /// multichannel client that every command and file transfer in this class goes through.
        /// </summary>
        FormPrinc _frmPrinc;

        /// <summary>
        /// Builds and translates the designer controls, then fills the measure-name list in its
        /// fixed order. The product info labels start blank until a connection reads them.
        /// </summary>
        public TabBaseRadioControl(FormPrinc fPrinc)
        {
            _frmPrinc = fPrinc;

            InitializeComponent();
            fPrinc.GetLangLoader().TranslateForm(this, true, null, true);

            // The order of these five Add calls sets the index mapping described at the field; add
            // new names only at the end, and only together with the number conversions.
            _lstTypesdMesures.Add("niveau");
            _lstTypesdMesures.Add("tirant d'air");
            _lstTypesdMesures.Add("débit");
            _lstTypesdMesures.Add("température");
            _lstTypesdMesures.Add("tension");

            _resetFormItems();
        }

        /// <summary>
        /// Drops the references left after Deconnect_actions has stopped and closed both timers and
        /// asked the reception thread to stop. This method stops nothing itself, so it must stay
        /// the last step of teardown.
        /// </summary>
        void _Clear_TabBaseRadioControl()
        {
            _myThreadRec = null;
            if (_adressesRadioConnues != null)
            {
                _adressesRadioConnues.Clear();
                _adressesRadioConnues = null;
            }
            if (_timerDetectionConnexions != null)
            {
                _timerDetectionConnexions = null;
            }
            if (_timerConnexion != null)
            {
                _timerConnexion = null;
            }
            // The dictionary object is kept and only emptied, so the field is never null for the
            // next connection or for btnLire_Click.
            if (_mesures3capteurs != null)
                _mesures3capteurs.Clear();
        }
        /// <summary>
        /// Blanks the three product info labels. Both the constructor and Connect_actions call it,
        /// so stale values from an earlier product never stay on screen.
        /// </summary>
        void _resetFormItems()
        {
            labelPID.Text = "";
            labelVersion.Text = "";
            labelNoSerie.Text = "";
        }

        /// <summary>
        /// Removes every chart series, including the designer's Series1, so afficheMesuresHisto
        /// adds a fresh series and btnRafraich_Click creates one when none is left.
        /// </summary>
        void _clearDisplayedMeasures()
        {
            chartHisto.Series.Clear();
            dataGridViewHisto.Rows.Clear();
        }
        /// <summary>
        /// The type, data file and XML arguments are ignored; only the connect flag is passed on.
        /// </summary>
        public override bool Connect_actions(string type, string dataFilePath, string xmlFileMesures, bool bConnectProduct)
        {
            return Connect_actions(bConnectProduct);
        }

        /// <summary>
        /// The order matters. Product info is read first, and a false result tears the tab down.
        /// The stored configuration is read by InitTableaux before either timer starts, so the
        /// first detection tick and the reception thread find a filled address list. A failure to
        /// set connection mode 0 only warns, and the method still returns true.
        /// </summary>
        public override bool Connect_actions(bool bConnectProduct)
        {
            InitTabControlPereData();

            _resetFormItems();
            _clearDisplayedMeasures();

            // Nothing is created when the main form has no link, so the timers and the thread stay
            // null and Deconnect_actions skips them.
            if (!_frmPrinc.IsConnect)
                return false;

            // On failure the tab is torn down through Deconnect_actions. That also sends mode 1 to
            // the base while the link is up.
            if (InitInfosVersion(bConnectProduct) == false)
            {
                Deconnect_actions(true);
                return false;
            }

            _timerDetectionConnexions = new System.Timers.Timer();
            // The first detection tick fires 100 ms after start; OnTimedEvent_Detection then
            // raises the interval to 10 s for every later tick.
            _timerDetectionConnexions.Interval = 100;
            // Hook up the Elapsed event for the timer. 
            _timerDetectionConnexions.Elapsed += OnTimedEvent_Detection;

            _timerConnexion = new System.Timers.Timer();
            // Set the Interval in milliseconds : 1000ms = 1sec
            _timerConnexion.Interval = 1000;
            // Hook up the Elapsed event for the timer. 
            _timerConnexion.Elapsed += OnTimedEvent_Connexion;

            InitTableaux();

            // The error text describes mode 0 as allowing every request, and Deconnect_actions
            // sets mode 1 again. A reply counts as success only when it ends with C_FIN_REPONSE or
            // C_FIN_REPONSE2, the test used after every command in this class.
            string strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_SET_CONNECT_MODE + " 0", false);
            if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
            {
                string strInfosCom = String.Format(i18n.L._T_("Impossible d'activer le mode de connexion '0' (Toutes demandes autorisées).\n{0}"), strRetour);
                System.Windows.Forms.MessageBox.Show(this, strInfosCom, i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                Console.WriteLine(strInfosCom);
            }
            // The timers start only after the configuration and mode commands have had their
            // replies, so those commands are done before any timer sends its own.
            _timerDetectionConnexions.Start();
            _timerConnexion.Start();

            // The reception object gets the main form and this control. The Thread itself is not
            // kept, so stopping goes only through _myThreadRec.stopReception.
            _myThreadRec = new VALRIFEN.ThreadRadioBase(_frmPrinc, this);
            System.Threading.Thread readingThread = new System.Threading.Thread(_myThreadRec.lanceReception);
            readingThread.Name = "Thread reception Radio";
            readingThread.Start();

            EnableButtons(true);
            return true;
        }

        /// <summary>
        /// Runs once a second on a pool thread. It does nothing while any of the three workers is
        /// busy, so a long history read or update transfer is never treated as a lost link. When
        /// RefreshInfoProduit(500) returns false, the main form disconnects the box and this tab is
        /// torn down.
        /// </summary>
        void OnTimedEvent_Connexion(Object source, System.Timers.ElapsedEventArgs e)
        {
            if(ReadFileCsvWorker.IsBusy || ReadFileXmlWorker.IsBusy || UpdateWorker.IsBusy)
                return;
            // Deconnect_actions runs here on the timer's thread, so it can close the very timer
            // whose handler is running.
            if (_frmPrinc._multicanalClt.AppliManager.RefreshInfoProduit(500) == false)
            {
                _frmPrinc.deconnexionBoitier();
                Deconnect_actions(true);
            }
        }

        /// <summary>
        /// Parses the space-separated product info reply. Field 2 is the product id, shown without
        /// "0x"; field 3 is the version, passed to ReadVersion; field 4 is the serial number. For
        /// example "a b 0x1A2B 2.1 1234" shows 1A2B, reads version 2.1 and sets serial 1234.
        /// Missing fields are only logged. Every path returns true, including a failed clock read.
        /// </summary>
        public override bool InitInfosVersion(bool bConnectProduct)
        {
            string strRetour = _frmPrinc.getInfosProduit();
            if (strRetour.Length != 0)
            {
                string[] tabRetours = strRetour.Split(' ');
                if (tabRetours.Length >= 3)
                {
                    labelPID.Text = tabRetours[2].Replace("0x", "");
                    Console.WriteLine("Set Id Prod " + tabRetours[2]);
                }
                else
                    Console.WriteLine("Reponse multicanal pour les infos produit :" + strRetour);
                if (tabRetours.Length >= 4)
                    ReadVersion(0, tabRetours[3]);
                else
                    Console.WriteLine("Reponse multicanal pour les infos produit :" + strRetour + " nombre champs <4 :" + tabRetours.Length);
                if (tabRetours.Length >= 5)
                {
                    labelNoSerie.Text = tabRetours[4];
                    Console.WriteLine("Set no serie : " + tabRetours[4]);
                    _noSerie = tabRetours[4];
                }
                else
                    Console.WriteLine("Reponse multicanal pour les infos produit :" + strRetour + " nombre champs <3 :" + tabRetours.Length);
            }

            // The clock and the antenna address are read only when connecting to the product. A
            // failed clock reply shows a warning and returns before the antenna is read.
            if (bConnectProduct)
            {
                strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_GETTIME, false);
                if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                {
                    string strInfosCom = String.Format(i18n.L._T_("Impossible de lire l'heure de la base radio !\n{0}"), strRetour);
                    System.Windows.Forms.MessageBox.Show(this, strInfosCom, i18n.L._T_("Avertissement"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    Console.WriteLine(strInfosCom);
                    return true;
                }

                string[] tabRetours = strRetour.Split('\n');
                if (tabRetours.Length > 1)
                {
                    double dTemp = 0;
                    DateTime dtBase = new DateTime(1970, 1, 1, 0, 0, 0, 0);

                    string strTemp = Utils.Util.getReponseCourte(tabRetours, 0, ":");
                    try
                    {
                        dTemp = Double.Parse(strTemp);
                        dtBase = dtBase.AddSeconds(dTemp);
                        updateDateTime(dtBase);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception lecture heure formatage :" + strTemp + "\nExcept=" + ex.Message);
                    }
                }

                strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_AD_ANTENNE, false);
                // A reply ending in "erreur" blanks the antenna label. Otherwise the antenna
                // command text and all newlines are stripped from the reply, and the rest is
                // shown.
                if (strRetour.EndsWith("erreur"))
                {
                    updateLabelAntenne("");
                }
                else
                {
                    updateLabelAntenne(strRetour.Replace(Radius.CCommandRadius.CMD_AD_ANTENNE, "").Replace("\n", ""));
                }
            }
            return true;
        }

        /// <summary>
        /// Passes the sensor id through to the base-class overload, together with 10 and
        /// labelVersion.
        /// </summary>
        public override bool ReadVersion(int idSensor, string sVersionDevice)
        {
            return ReadVersion(idSensor, sVersionDevice, 10, labelVersion);
        }

        public override FormPrinc GetFormPrinc()
        {
            return _frmPrinc;
        }

        /// <summary>
        /// Reads the stored configuration with CMD_GET_CONFIG and walks the reply line by line,
        /// with iStart as the cursor. Lines that contain REP_NO_ESCLAVE or REP_VITESSE_ESCL set the
        /// base's slave number and speed. A REP_CONNECTION line opens a five-value block (index,
        /// address, name, slave number, timeout) that fills one sensor row. A REP_MODULE line opens
        /// a six-value block that fills one module row. Any other line is skipped.
        /// </summary>
        void InitTableaux()
        {
            int iStart = 0;
            int iModule = 0;
            int iConnect = 0;
            int iSortie = 0;

            dataGridViewModules.Rows.Clear();
            dataGridViewCapteurs.Rows.Clear();
            if (dataGridViewCapteurs.Rows.Count < 3)
                dataGridViewCapteurs.Rows.Add(3 - dataGridViewCapteurs.Rows.Count);

            // On a failed reply both grids stay cleared, while _adressesRadioConnues and
            // _lstNumeroCaptConnus keep their values from the previous read.
            string strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_GET_CONFIG, false);
            if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
            {
                String strInfosCom = String.Format(i18n.L._T_("Echec récupération de la configuration de la base radio !\n{0}"), strRetour);
                System.Windows.Forms.MessageBox.Show(this, strInfosCom, i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                Console.WriteLine(strInfosCom);
                return;
            }

            // The known addresses and the sensor numbers are rebuilt from scratch, so that they
            // match this reply; all three number slots return to -1 until a block fills them.
            if (_adressesRadioConnues == null)
                _adressesRadioConnues = new List<string>();
            else
                _adressesRadioConnues.Clear();
            for (int iTemp = 0; iTemp < _lstNumeroCaptConnus.Length; ++iTemp)
            {
                _lstNumeroCaptConnus[iTemp] = -1;
            }
            dataGridViewCapteurs.Rows.Clear();
            cbBoxCapteurs.Items.Clear();
            string[] tabReponses = strRetour.Split('\n');

            // Inside a block, each value line may be preceded by a single blank line, which is
            // skipped. Every cursor step is checked against the array length, and a reply that
            // ends inside a block leaves the whole loop with the row partly filled.
            while (iStart < tabReponses.Length)
            {
                if (tabReponses[iStart].Length == 0)
                    ++iStart;
                else if (tabReponses[iStart].Contains(VALRIFEN.CCommandBaseRadio.REP_NO_ESCLAVE))
                {
                    try
                    {
                        // An unparsable slave number falls back to 1, the control's minimum. A
                        // parsed value outside the control's range of 1 to 255 makes the Value
                        // setter throw, so it also ends at 1.
                        int iConf = Int32.Parse(Utils.Util.getReponseCourte(tabReponses, iStart, ":"));
                        numUpDownNoEsclave.Value = iConf;
                    }
                    catch
                    {
                        numUpDownNoEsclave.Value = 1;
                    }
                    // Reaching the last line leaves the loop; otherwise the next line is examined.
                    ++iStart;
                    if (tabReponses.Length > iStart)
                        continue;
                    break;
                }
                else if (tabReponses[iStart].Contains(VALRIFEN.CCommandBaseRadio.REP_VITESSE_ESCL))
                {
                    try
                    {
                        // The number is used directly as a combo index. A number at or beyond the
                        // item count (eight items in the designer) clears the selection. A parse
                        // failure, or a negative index that the setter rejects, selects index 3
                        // when that item exists.
                        int iConf = Int32.Parse(Utils.Util.getReponseCourte(tabReponses, iStart, ":"));
                        if (iConf < comboVitesse.Items.Count)
                            comboVitesse.SelectedIndex = iConf;
                        else
                            comboVitesse.SelectedIndex = -1;
                    }
                    catch
                    {
                        if (comboVitesse.Items.Count > 3)
                            comboVitesse.SelectedIndex = 3;
                    }
                    ++iStart;
                    if (tabReponses.Length > iStart)
                        continue;
                    break;
                }
                else if (tabReponses[iStart].Contains(VALRIFEN.CCommandBaseRadio.REP_CONNECTION))
                {
                    // The line after the header holds the address. When it contains
                    // ADRESSE_DEFAULT the slot is empty: the cursor jumps four lines and no row is
                    // used, so iConnect counts only the filled slots.
                    if (tabReponses[iStart + 1].Contains(VALRIFEN.CCommandBaseRadio.ADRESSE_DEFAULT))
                    {//Adresse XBee par défaut  : pas de connexion deja configuree
                        iStart += 4;
                    }
                    else
                    {
                        // Rows are added on demand, so the grid ends with one row per filled slot.
                        if (iConnect >= dataGridViewCapteurs.Rows.Count)
                            dataGridViewCapteurs.Rows.Add(1);
                        try
                        {
                            // The header carries a 0-based index, and rows show it 1-based, so a
                            // header with index 0 shows sensor 1.
                            int iInc = Int32.Parse(tabReponses[iStart].Replace(":", "").Replace(VALRIFEN.CCommandBaseRadio.REP_CONNECTION, "").Trim());
                            dataGridViewCapteurs.Rows[iConnect].Cells[0].Value = (iInc + 1).ToString();

                            ++iStart;
                            if (tabReponses.Length <= iStart)
                                break;
                            if (tabReponses[iStart].Length == 0)
                                ++iStart;
                            if (tabReponses.Length <= iStart)
                                break;
                            // The address goes both to the grid and to _adressesRadioConnues, in
                            // reading order. That order later routes live values to boxes 1, 2 and
                            // 3.
                            dataGridViewCapteurs.Rows[iConnect].Cells[1].Value = Utils.Util.getReponseCourte(tabReponses, iStart, ":");
                            _adressesRadioConnues.Add(Utils.Util.getReponseCourte(tabReponses, iStart, ":"));

                            ++iStart;
                            if (tabReponses.Length <= iStart)
                                break;
                            if (tabReponses[iStart].Length == 0)
                                ++iStart;
                            if (tabReponses.Length <= iStart)
                                break;
                            // Names are stored on the device with '~' in place of spaces;
                            // btnEcrireBase makes the reverse replacement before sending.
                            string strNom = Utils.Util.getReponseCourte(tabReponses, iStart, ":");
                            strNom = strNom.Replace("~", " ");
                            dataGridViewCapteurs.Rows[iConnect].Cells[2].Value = strNom;
                            // Records the 1-based sensor number for this row position;
                            // afficheMesuresHisto and btnRafraich_Click use it as the key into
                            // _mesures3capteurs.
                            _lstNumeroCaptConnus[iConnect] = (iInc + 1);
                            if (dataGridViewCapteurs.Rows[iConnect].Cells[1].Value.ToString() != VALRIFEN.CCommandBaseRadio.ADRESSE_DEFAULT)
                            {
                                cbBoxCapteurs.Items.Add(strNom);
                                Console.WriteLine("Ajout capteur '" + strNom + "' adresse=" + dataGridViewCapteurs.Rows[iConnect].Cells[1].Value.ToString());
                            }


                            // The title of a group box is chosen by the device index, not by the
                            // row position, and gets " : name" only when a name is set. With the
                            // untranslated text, index 1 named Pont gives "Capteur 2 : Pont".
                            string sTextGB = String.Format(i18n.L._T_("Capteur {0}"), iInc + 1);
                            if (iInc == 0)
                            {
                                gBoxCpt1.Text = sTextGB;
                                if(strNom.Length!=0)
                                    gBoxCpt1.Text += " : " + strNom;
                            }
                            else if (iInc == 1)
                            {
                                gBoxCpt2.Text = sTextGB;
                                if (strNom.Length != 0)
                                    gBoxCpt2.Text += " : " + strNom;
                            }
                            else if (iInc == 2)
                            {
                                gBoxCpt3.Text = sTextGB;
                                if (strNom.Length != 0)
                                    gBoxCpt3.Text += " : " + strNom;
                            }

                            ++iStart;
                            if (tabReponses.Length <= iStart)
                                break;
                            if (tabReponses[iStart].Length == 0)
                                ++iStart;
                            if (tabReponses.Length <= iStart)
                                break;
                            dataGridViewCapteurs.Rows[iConnect].Cells[3].Value = Utils.Util.getReponseCourte(tabReponses, iStart, ":");

                            ++iStart;
                            if (tabReponses.Length <= iStart)
                                break;
                            if (tabReponses[iStart].Length == 0)
                                ++iStart;
                            if (tabReponses.Length <= iStart)
                                break;
                            // The timeout arrives in seconds and is shown in whole minutes by
                            // integer division, so 650 becomes 10. btnEcrireBase multiplies by 60
                            // on write, so a base that held 650 gets 600 back.
                            long lTemp = Int64.Parse(Utils.Util.getReponseCourte(tabReponses, iStart, ":"));
                            dataGridViewCapteurs.Rows[iConnect].Cells[4].Value = lTemp / 60;

                        }
                        catch (Exception e)
                        {
                            // A parse failure anywhere in the block leaves the row partly filled,
                            // and the cursor stays on the line that failed.
                            Console.WriteLine("Echec lecture capteur enregistre :" + e.Message);
                        }

                        // iConnect advances even after a failure, so the next block fills a new
                        // row.
                        ++iConnect;
                    }

                }
                else if (tabReponses[iStart].Contains(VALRIFEN.CCommandBaseRadio.REP_MODULE))
                {
                    // The module number in the header is parsed and logged only; a bad value
                    // becomes 0. Rows are added in reading order.
                    string sTemp = tabReponses[iStart].Replace(VALRIFEN.CCommandBaseRadio.REP_MODULE, "");
                    sTemp = sTemp.Replace(":", "");
                    sTemp = sTemp.Trim();
                    int iNoModule = 0;
                    try
                    {
                        iNoModule = Int32.Parse(sTemp);
                    }
                    catch
                    {
                        iNoModule = 0;
                    }
                    Console.WriteLine("iNoModule=" + iNoModule);
                    try
                    {
                        ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        if (tabReponses[iStart].Length == 0)
                            ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        string strModAdr = Utils.Util.getReponseCourte(tabReponses, iStart, ":");
                        ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        if (tabReponses[iStart].Length == 0)
                            ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        string strModSortie;
                        // Output code "28" shows as output "1", and any other code shows as "2".
                        // SaveFile and btnEcrireBase map "1" back to 28 and anything else to 29.
                        if (Utils.Util.getReponseCourte(tabReponses, iStart, ":") == "28")
                            strModSortie = "1";
                        else
                            strModSortie = "2";
                        ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        if (tabReponses[iStart].Length == 0)
                            ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        // The sensor index is 0-based on the device and shown 1-based; a bad value
                        // shows sensor 1.
                        string sTemp2 = Utils.Util.getReponseCourte(tabReponses, iStart, ":");
                        try
                        {
                            iSortie = Int32.Parse(sTemp2);
                            ++iSortie;
                        }
                        catch
                        {
                            iSortie = 1;
                        }
                        string strModCapteur = iSortie.ToString();
                        ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        if (tabReponses[iStart].Length == 0)
                            ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        Console.WriteLine("tabReponses[iParc]=" + tabReponses[iStart] + " pour iParc=" + iStart);
                        string strModMesure = Utils.Util.getReponseCourte(tabReponses, iStart, ":");
                        int imod=0;
                        try
                        {
                            imod = Int32.Parse(strModMesure);
                            imod--;
                        }
                        catch
                        {
                            imod = 0;
                        }
                        Console.WriteLine("NoMesure= " + imod);
                        ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        if (tabReponses[iStart].Length == 0)
                            ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        // The 4 mA and 20 mA values come in thousandths. They are shown divided by
                        // 1000 and rounded to five decimals, so "1500" gives 1.5. They are parsed
                        // with en-US rules but formatted with the current culture, so a culture
                        // that uses a decimal comma shows "1,5"; SaveFile and btnEcrireBase turn
                        // ',' back into '.'. An unparsable value is shown as received.
                        string strMod420 = Utils.Util.getReponseCourte(tabReponses, iStart, ":");
                        try
                        {
                            double dModification = double.Parse(strMod420.Trim(), System.Globalization.CultureInfo.GetCultureInfo("en-US")) / 1000;
                            dModification = Math.Round(dModification, 5);
                            strMod420 = dModification.ToString();
                        }
                        catch
                        {
                            Console.WriteLine("Echec recup valeur pour 4 mA :" + strMod420);
                        }
                        ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        if (tabReponses[iStart].Length == 0)
                            ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                        string strMod20 = Utils.Util.getReponseCourte(tabReponses, iStart, ":");
                        try
                        {
                            double dModification = double.Parse(strMod20.Trim(), System.Globalization.CultureInfo.GetCultureInfo("en-US")) / 1000;
                            dModification = Math.Round(dModification, 5);
                            strMod20 = dModification.ToString();
                        }
                        catch
                        {
                            Console.WriteLine("Echec recup valeur pour 4 mA :" + strMod420);
                        }
                        // After the decrement, indexes 0 to 2 pick the list entry directly, 3 to 5
                        // pick the entry one lower, and 6 or more pick niveau. So device numbers 1
                        // to 6 give niveau, tirant d'air, débit, débit, température, tension. A
                        // parse failure gives niveau. A stored 0 gives index -1, which throws; the
                        // catch below handles it and no row is added.
                        if (imod < 3)
                            dataGridViewModules.Rows.Add(strModAdr, strModSortie, strModCapteur, _lstTypesdMesures[imod], strMod420, strMod20);
                        else if (imod < 6)
                            dataGridViewModules.Rows.Add(strModAdr, strModSortie, strModCapteur, _lstTypesdMesures[imod - 1], strMod420, strMod20);
                        else
                            dataGridViewModules.Rows.Add(strModAdr, strModSortie, strModCapteur, _lstTypesdMesures[0], strMod420, strMod20);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Echec lecture module enregistre :" + e.Message);
                        // After a failure the cursor moves one line on and the outer loop resumes,
                        // skipping lines until it finds the next keyword.
                        ++iStart;
                        if (tabReponses.Length <= iStart)
                            break;
                    }
                    ++iModule;
                }
                else
                    ++iStart;
            }
            // Selects the first sensor so the history buttons have a target.
            if (cbBoxCapteurs.Items.Count > 0)
                cbBoxCapteurs.SelectedIndex = 0;
        }

        /// <summary>
        /// Teardown in order: ask the three workers to cancel, stop and close both timers, ask the
        /// reception thread to stop and wait, put the base back in connection mode 1 while the link
        /// is up, then disable the buttons and clear state. bForce is not read, and the result is
        /// always true. CancelAsync only sets a request flag, which the workers read in their
        /// loops.
        /// </summary>
        public override bool Deconnect_actions(bool bForce)
        {
            if (UpdateWorker.IsBusy)
            {
                UpdateWorker.CancelAsync();
            }

            if (ReadFileCsvWorker.IsBusy)
            {
                ReadFileCsvWorker.CancelAsync();
            }
            if (ReadFileXmlWorker.IsBusy)
            {
                ReadFileXmlWorker.CancelAsync();
            }
            if (_timerDetectionConnexions != null)
            {
                _timerDetectionConnexions.Stop();
                _timerDetectionConnexions.Close();
            }
            if (_timerConnexion != null)
            {
                _timerConnexion.Stop();
                _timerConnexion.Close();
            }
            if (_myThreadRec != null)
            {
                _myThreadRec.stopReception();
                // A fixed 1.5 s pause stands in for a join, since the Thread object is not kept;
                // mode 1 is sent only after it.
                System.Threading.Thread.Sleep(1500);
            }
            if (_frmPrinc != null && _frmPrinc.IsConnect)
            {
                // The reply is not checked; teardown continues whatever the base answers.
                string strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_SET_CONNECT_MODE + " 1", false);
            }
            EnableButtons(false);
            labelAdAntenne.Text = i18n.L._T_("aucune antenne");
            ResetLabelState(0);
            _Clear_TabBaseRadioControl();
            return true;
        }

        void OnTimedEvent_Detection(Object source, System.Timers.ElapsedEventArgs e)
        {
            String[] tabReponses;
            string sVal;
            int idxTemp;

            List<string> lstConnexions = new List<string>();

            if (UpdateWorker.IsBusy == true || ReadFileXmlWorker.IsBusy == true
                || ReadFileCsvWorker.IsBusy == true)
                return;

            // Set before the command, so a tick that fails or throws still waits 10 s before the
            // next one.
            _timerDetectionConnexions.Interval = 10000;

            try
            {
                string strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_GET_CONNEXIONS, false);
                if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                {
                    string strInfosCom = String.Format(i18n.L._T_("Aucun capteur détecté par la base radio !\n{0}"), strRetour);
                    System.Windows.Forms.MessageBox.Show(this, strInfosCom, i18n.L._T_("Avertissement"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    Console.WriteLine(strInfosCom);
                    btnAjoutCapteur.Enabled = false;
                    return;
                }
                // Lines are split on '\n' only, so the addresses compared with ADRESSE_DEFAULT are
                // the raw line texts.
                tabReponses = strRetour.Split('\n');
                if (tabReponses.Length >= 15)
                {
                    if (tabReponses[0] != VALRIFEN.CCommandBaseRadio.ADRESSE_DEFAULT)
                    {
                        sVal = Utils.Util.getReponseCourte(tabReponses, 3, ":");
                        try
                        {
                            idxTemp = Int32.Parse(sVal);
                        }
                        catch
                        {
                            idxTemp = 0;
                        }
                        // Type 12293 gets a fixed label in parentheses. In the first and third
                        // blocks any other type text is shown raw, so "17" gives "(17)", and an
                        // unparsable text is shown as is.
                        if (idxTemp == 12293)
                            lstConnexions.Add(tabReponses[0] + " (Radius)");
                        else
                            lstConnexions.Add(tabReponses[0] + " (" + sVal + ")");
                    }

                    if (tabReponses[5] != VALRIFEN.CCommandBaseRadio.ADRESSE_DEFAULT)
                    {
                        sVal = Utils.Util.getReponseCourte(tabReponses, 8, ":");
                        try
                        {
                            idxTemp = Int32.Parse(sVal);
                        }
                        catch
                        {
                            idxTemp = 0;
                        }
                        // The second block formats differently. Type 0, which also covers an
                        // unparsable type, shows the bare address; other numbers show as at least
                        // two hex digits, so 48 gives "(0x30)".
                        if (idxTemp == 12293)
                            lstConnexions.Add(tabReponses[5] + " (Radius)");
                        else if (idxTemp == 0)
                            lstConnexions.Add(tabReponses[5]);
                        else
                            lstConnexions.Add(tabReponses[5] + " (0x" + idxTemp.ToString("X2") + ")");
                    }

                    if (tabReponses[10] != VALRIFEN.CCommandBaseRadio.ADRESSE_DEFAULT)
                    {
                        sVal = Utils.Util.getReponseCourte(tabReponses, 13, ":");
                        try
                        {
                            idxTemp = Int32.Parse(sVal);
                        }
                        catch
                        {
                            idxTemp = 0;
                        }
                        if (idxTemp == 12293)
                            lstConnexions.Add(tabReponses[10] + " (Radius)");
                        else
                            lstConnexions.Add(tabReponses[10] + " (" + sVal + ")");
                    }

                    // The three calls are queued in order with BeginInvoke, so the add button is
                    // off while the list is rebuilt and on again afterwards, all on the UI thread.
                    updateBtnAjoutDetect(false);
                    updateListDetections(lstConnexions);
                    updateBtnAjoutDetect(true);

                    // The clock is refreshed on every successful tick and parsed as in
                    // InitInfosVersion; a failed reply is only logged.
                    strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_GETTIME, false);
                    if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                    {
                        Console.WriteLine("Echec lecture heure base radio ! \n" + strRetour);
                        return;
                    }
                    tabReponses = strRetour.Split('\n');
                    if (tabReponses.Length > 1)
                    {
                        double dTemp = 0;
                        DateTime dtBase = new DateTime(1970, 1, 1, 0, 0, 0, 0);

                        string strTemp = Utils.Util.getReponseCourte(tabReponses, 0, ":");
                        try
                        {
                            dTemp = Double.Parse(strTemp);
                            dtBase = dtBase.AddSeconds(dTemp);
                            updateDateTime(dtBase);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception lecture heure formatage :" + strTemp + "\nExcept=" + ex.Message);
                        }
                    }
                }
                else
                {
                    // A reply shorter than 15 lines shows a warning and disables the add button;
                    // the list of detected sensors keeps its previous content.
                    System.Windows.Forms.MessageBox.Show(this, string.Format(i18n.L._T_("Erreur réponse : Aucun capteur détecté par la base radio !\n{0}"), strRetour), i18n.L._T_("Avertissement"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    Console.WriteLine("Problème décryptage réponse, éléments manquants (il doit y avoir au moins 15 lignes) :\n"+strRetour);
                    updateBtnAjoutDetect(false);
                }
            }
            catch 
            {
                return;
            }
        }

        /// <summary>
        /// Opens the time dialog, filled in with the PC's current time and given this control.
        /// </summary>
        void btnMAHeure_Click(object sender, EventArgs e)
        {
            Formes.FormSaisieHeure dialogue = new Formes.FormSaisieHeure(this, System.DateTime.Now);
            dialogue.ShowDialog();
        }

        /// <summary>
        /// Builds a CBaseRadioBean from what the controls show and serializes it with
        /// XmlSerializer. It always writes three connections: a row with an address keeps its name,
        /// slave number and timeout, and empty or unparsable values become NO_ESCLAVE_DEFAULT plus
        /// the slot, or TIMEOUT_DEFAULT. A missing row gets all defaults. Only module rows with
        /// values in cells 0, 4 and 5 are written. Errors are logged, and the writer is closed on
        /// both paths.
        /// </summary>
        public override void SaveFile(string strFile)
        {
            VALRIFEN.CBaseRadioBean boitierHart = new VALRIFEN.CBaseRadioBean();
            // The file is opened, and an existing file overwritten, before any data is gathered,
            // so a failure later leaves an empty or partial file.
            System.IO.TextWriter w = new System.IO.StreamWriter(strFile);
            int iModule = 0;

            try
            {
                boitierHart.Ident = labelPID.Text;
                boitierHart.Version = labelVersion.Text;
                boitierHart.NoEsclave = (int)numUpDownNoEsclave.Value;
                try
                {
                    // SelectedIndex is -1 when nothing is selected, and -1 is stored as is.
                    boitierHart.VitesseEscl = comboVitesse.SelectedIndex;
                }
                catch
                {
                    boitierHart.VitesseEscl = 0;
                }
                // Three entries are created no matter how many rows the grid has; ChargeFile pads
                // its grid to three rows to match.
                boitierHart.ListeConnexions = new List<VALRIFEN.CConnexion>(3);
                for (int iTemp = 0; iTemp < 3; ++iTemp)
                {
                    if (boitierHart.ListeConnexions.Count <= iTemp)
                        boitierHart.ListeConnexions.Add(new VALRIFEN.CConnexion());

                    if (dataGridViewCapteurs.Rows.Count > iTemp
                    && dataGridViewCapteurs.Rows[iTemp].Cells[1] != null
                    && dataGridViewCapteurs.Rows[iTemp].Cells[1].Value.ToString().Length != 0)
                    {
                        // Values are stored exactly as shown, so the timeout is in minutes, the
                        // unit InitTableaux displays.
                        boitierHart.ListeConnexions[iTemp].IdRadio = dataGridViewCapteurs.Rows[iTemp].Cells[1].Value.ToString();
                        boitierHart.ListeConnexions[iTemp].Nom = dataGridViewCapteurs.Rows[iTemp].Cells[2].Value.ToString();
                        try
                        {
                            if (dataGridViewCapteurs.Rows[iTemp].Cells[3].Value.ToString().Length != 0)
                                boitierHart.ListeConnexions[iTemp].AdrJbusSlave = Int32.Parse(dataGridViewCapteurs.Rows[iTemp].Cells[3].Value.ToString());
                            else
                                boitierHart.ListeConnexions[iTemp].AdrJbusSlave = VALRIFEN.CCommandBaseRadio.NO_ESCLAVE_DEFAULT + iTemp;
                        }
                        catch
                        {
                            boitierHart.ListeConnexions[iTemp].AdrJbusSlave = VALRIFEN.CCommandBaseRadio.NO_ESCLAVE_DEFAULT + iTemp;
                        }
                        try
                        {
                            if (dataGridViewCapteurs.Rows[iTemp].Cells[4].Value.ToString().Length != 0)
                                boitierHart.ListeConnexions[iTemp].Timeout = Int64.Parse(dataGridViewCapteurs.Rows[iTemp].Cells[4].Value.ToString());
                            else
                                boitierHart.ListeConnexions[iTemp].Timeout = VALRIFEN.CCommandBaseRadio.TIMEOUT_DEFAULT;
                        }
                        catch
                        {
                            boitierHart.ListeConnexions[iTemp].Timeout = VALRIFEN.CCommandBaseRadio.TIMEOUT_DEFAULT;
                        }
                    }
                    else
                    {
                        // Rows without an address store ADRESSE_DEFAULT, the marker that
                        // InitTableaux and btnEcrireBase treat as an empty slot.
                        boitierHart.ListeConnexions[iTemp].IdRadio = VALRIFEN.CCommandBaseRadio.ADRESSE_DEFAULT;
                        boitierHart.ListeConnexions[iTemp].Nom = "";
                        boitierHart.ListeConnexions[iTemp].AdrJbusSlave = VALRIFEN.CCommandBaseRadio.NO_ESCLAVE_DEFAULT + iTemp;
                        boitierHart.ListeConnexions[iTemp].Timeout = VALRIFEN.CCommandBaseRadio.TIMEOUT_DEFAULT;
                    }
                }
                boitierHart.ListeModules = new List<VALRIFEN.CModule>(dataGridViewModules.Rows.Count);
                for (int iTemp = 0; iTemp < dataGridViewModules.Rows.Count; ++iTemp)
                {
                    // The module grid keeps its new-row placeholder, whose cells are null; this
                    // check skips it along with half-filled rows.
                    if (dataGridViewModules.Rows[iTemp].Cells[0] != null
                        && dataGridViewModules.Rows[iTemp].Cells[0].Value != null
                        && dataGridViewModules.Rows[iTemp].Cells[1] != null
                        && dataGridViewModules.Rows[iTemp].Cells[2] != null
                        && dataGridViewModules.Rows[iTemp].Cells[3] != null
                        && dataGridViewModules.Rows[iTemp].Cells[4] != null
                        && dataGridViewModules.Rows[iTemp].Cells[4].Value != null
                        && dataGridViewModules.Rows[iTemp].Cells[5] != null
                        && dataGridViewModules.Rows[iTemp].Cells[5].Value != null)
                    {
                        // An entry is added before parsing and iModule only advances on success,
                        // so a row that fails to parse leaves its entry to be overwritten by the
                        // next good row.
                        if (boitierHart.ListeModules.Count <= iModule)
                            boitierHart.ListeModules.Add(new VALRIFEN.CModule());
                        try
                        {
                            boitierHart.ListeModules[iModule].NoSlave = Int32.Parse(dataGridViewModules.Rows[iTemp].Cells[0].Value.ToString());
                            if (dataGridViewModules.Rows[iTemp].Cells[1].Value.ToString() == "1")
                                boitierHart.ListeModules[iModule].NoSortie = 28;
                            else
                                boitierHart.ListeModules[iModule].NoSortie = 29;
                            // The sensor number goes back to 0-based, so sensor "2" is stored as
                            // 1.
                            boitierHart.ListeModules[iModule].NoCapteur = Int32.Parse(dataGridViewModules.Rows[iTemp].Cells[2].Value.ToString()) - 1;
                            // The measure text is matched against _lstTypesdMesures. Entries 0 to
                            // 2 are written as 1 to 3 and entries 3 to 4 as 5 to 6, so température
                            // gives 5 and tension gives 6. Text that matches nothing keeps 1.
                            int imod = 1;
                            for (int jTemp = 0; jTemp < _lstTypesdMesures.Count; ++jTemp)
                            {
                                if (dataGridViewModules.Rows[iTemp].Cells[3].Value.ToString() == _lstTypesdMesures[jTemp])
                                {
                                    if (jTemp < 3)
                                        imod = jTemp;
                                    else
                                        imod = jTemp + 1;
                                    ++imod;
                                    break;
                                }
                            }
                            boitierHart.ListeModules[iModule].NoMesure = imod;
                            // Commas become dots before an en-US parse, so "1,5" and "1.5" both
                            // give 1.5. Values stay in the displayed unit, not in the thousandths
                            // sent to the base.
                            string sTemp = dataGridViewModules.Rows[iTemp].Cells[4].Value.ToString();
                            sTemp = sTemp.Replace(",", ".");
                            boitierHart.ListeModules[iModule].Val4mA = double.Parse(sTemp, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                            sTemp = dataGridViewModules.Rows[iTemp].Cells[5].Value.ToString();
                            sTemp = sTemp.Replace(",", ".");
                            boitierHart.ListeModules[iModule].Val20mA = double.Parse(sTemp, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                            ++iModule;
                        }
                        catch
                        {

                        }
                    }
                }
                // The serialized form follows CBaseRadioBean's public members; ChargeFile reads it
                // back with the same type.
                System.Xml.Serialization.XmlSerializer serial = new System.Xml.Serialization.XmlSerializer(typeof(VALRIFEN.CBaseRadioBean));
                serial.Serialize(w, boitierHart);
                w.Close();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Echec enregistrement parametrage fichier :" + e.Message);
                w.Close();
            }
        }

        /// <summary>
        /// Reads a CBaseRadioBean from XML and fills the controls; nothing is sent to the base
        /// until btnEcrireBase_Click. Any exception, such as a slave number outside 1 to 255 or a
        /// speed index outside the combo, is logged and leaves the controls partly filled.
        /// </summary>
        public override void ChargeFile(string strFile)
        {
            try
            {
                System.Xml.Serialization.XmlSerializer serial = System.Xml.Serialization.XmlSerializer.FromTypes(new[] { typeof(VALRIFEN.CBaseRadioBean) })[0];
                System.IO.TextReader w = new System.IO.StreamReader(strFile);
                VALRIFEN.CBaseRadioBean boitierHart = (VALRIFEN.CBaseRadioBean)serial.Deserialize(w);
                w.Close();
                labelPID.Text = boitierHart.Ident;
                labelVersion.Text = boitierHart.Version;
                numUpDownNoEsclave.Value = boitierHart.NoEsclave;
                // A stored -1 clears the selection; any other index the combo does not have
                // throws, which ends the load here.
                comboVitesse.SelectedIndex = boitierHart.VitesseEscl;
                dataGridViewCapteurs.Rows.Clear();
                if (boitierHart.ListeConnexions != null && boitierHart.ListeConnexions.Count > 0)
                {
                    // The sensor grid is padded to three rows, and connection i fills row i with
                    // number i + 1.
                    while (dataGridViewCapteurs.Rows.Count < 3)
                    {
                        dataGridViewCapteurs.Rows.Add();
                    }
                    for (int iTemp = 0; iTemp < boitierHart.ListeConnexions.Count; ++iTemp)
                    {
                        dataGridViewCapteurs.Rows[iTemp].Cells[0].Value = iTemp + 1;
                        // An IdRadio is kept only when its length equals that of ADRESSE_DEFAULT;
                        // any other length is replaced by ADRESSE_DEFAULT.
                        if (boitierHart.ListeConnexions[iTemp].IdRadio.Length == VALRIFEN.CCommandBaseRadio.ADRESSE_DEFAULT.Length) 
                        {
                            dataGridViewCapteurs.Rows[iTemp].Cells[1].Value = boitierHart.ListeConnexions[iTemp].IdRadio;
                        }
                        else
                        {
                            dataGridViewCapteurs.Rows[iTemp].Cells[1].Value = VALRIFEN.CCommandBaseRadio.ADRESSE_DEFAULT;
                        }
                        dataGridViewCapteurs.Rows[iTemp].Cells[2].Value = boitierHart.ListeConnexions[iTemp].Nom;
                        dataGridViewCapteurs.Rows[iTemp].Cells[3].Value = boitierHart.ListeConnexions[iTemp].AdrJbusSlave;
                        dataGridViewCapteurs.Rows[iTemp].Cells[4].Value = boitierHart.ListeConnexions[iTemp].Timeout;
                    }
                }
                // Module rows follow entry positions: entry i fills row i, and rows are added so
                // that the count stays at least i + 2, leaving a spare row after the last entry
                // filled.
                dataGridViewModules.Rows.Clear();
                dataGridViewModules.Rows.Add();
                if (boitierHart.ListeModules != null && boitierHart.ListeModules.Count > 0)
                {
                    for (int iTemp = 0; iTemp < boitierHart.ListeModules.Count; ++iTemp)
                    {
                        // An entry with slave 0 and output 0 counts as undefined; its row position
                        // is still used but left empty.
                        if (boitierHart.ListeModules[iTemp].NoSlave == 0 && boitierHart.ListeModules[iTemp].NoSortie == 0)
                        {//pas de definition
                        }
                        else
                        {
                            if (dataGridViewModules.Rows.Count < iTemp + 2)
                                dataGridViewModules.Rows.Add();
                            dataGridViewModules.Rows[iTemp].Cells[0].Value = boitierHart.ListeModules[iTemp].NoSlave;
                            if (boitierHart.ListeModules[iTemp].NoSortie == 28)
                                dataGridViewModules.Rows[iTemp].Cells[1].Value = "1";
                            else
                                dataGridViewModules.Rows[iTemp].Cells[1].Value = "2";
                            dataGridViewModules.Rows[iTemp].Cells[2].Value = (boitierHart.ListeModules[iTemp].NoCapteur + 1).ToString();
                            // Loads a measure number from the file. Numbers 1–3 select list
                            // indexes 0–2, and higher numbers select number - 2, so 5 gives
                            // "température" and 6 "tension". Zero or numbers beyond 6 fall back to
                            // "niveau".
                            if (boitierHart.ListeModules[iTemp].NoMesure != 0 && boitierHart.ListeModules[iTemp].NoMesure <= _lstTypesdMesures.Count + 1)
                            {
                                if (boitierHart.ListeModules[iTemp].NoMesure < 4)
                                    dataGridViewModules.Rows[iTemp].Cells[3].Value = _lstTypesdMesures[boitierHart.ListeModules[iTemp].NoMesure - 1];
                                else
                                    dataGridViewModules.Rows[iTemp].Cells[3].Value = _lstTypesdMesures[boitierHart.ListeModules[iTemp].NoMesure - 2];
                            }
                            else
                            {
                                dataGridViewModules.Rows[iTemp].Cells[3].Value = _lstTypesdMesures[0];
                            }
                            dataGridViewModules.Rows[iTemp].Cells[4].Value = boitierHart.ListeModules[iTemp].Val4mA;
                            dataGridViewModules.Rows[iTemp].Cells[5].Value = boitierHart.ListeModules[iTemp].Val20mA;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception chargement fichier xml de parametrages :" + e.Message);
            }
        }

        /// <summary>
        /// Copies the selected detected entries into free sensor slots, with at most three
        /// selected. For each entry it looks for the lowest sensor number from 1 to 3 not already
        /// shown in column 0 and turns it into the row index i. If none is free it warns and stops,
        /// keeping the entries already added. Any exception, such as a number cell holding null, is
        /// logged and ends the loop.
        /// </summary>
        void btnAjoutCapteur_Click(object sender, EventArgs e)
        {
            if (lstBoxConnexions.SelectedItems == null || lstBoxConnexions.SelectedItems.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(this, i18n.L._T_("Aucun capteur sélectionné pour l'ajout !"), i18n.L._T_("Avertissement"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }
            if (lstBoxConnexions.SelectedItems.Count > 3)
            {
                System.Windows.Forms.MessageBox.Show(this, i18n.L._T_("On ne peut ajouter que 3 capteurs au maximum dans la base !"), i18n.L._T_("Avertissement"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            try
            {
                bool bOk;
                String strVal;
                int i, j, tabVal;
                for (j = 0; j < lstBoxConnexions.SelectedItems.Count; ++j)
                {
                    bOk = true;
                    // i is 1-based during the search and becomes 0-based after the decrement
                    // below; when no number is free, bOk is still false after the loop.
                    for (i = 1; i <= 3; ++i)
                    {
                        bOk = true;
                        for (int k = 0; k < dataGridViewCapteurs.Rows.Count; ++k)
                        {
                            if ((dataGridViewCapteurs.Rows[k].Cells[0] != null && dataGridViewCapteurs.Rows[k].Cells[0].Value.ToString().Length != 0)
                                   && Convert.ToInt32(dataGridViewCapteurs.Rows[k].Cells[0].Value) == i)
                            {
                                bOk = false;
                                break;
                            }
                        }
                        if (bOk)
                        {
                            --i;
                            break;
                        }
                    }
                    if (!bOk)
                    {
                        System.Windows.Forms.MessageBox.Show(this, i18n.L._T_("On ne peut ajouter que 3 capteurs au maximum dans la base !"), i18n.L._T_("Avertissement"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        return;
                    }
                    strVal = lstBoxConnexions.SelectedItems[j].ToString();
                    if (strVal.Length != 0)
                    {
                        tabVal = strVal.IndexOf("(");
                        string sNom = "";
                        string sAdr = "";
                        if (tabVal >= 0)
                        {
                            sAdr = strVal.Substring(0, tabVal).Trim();
                            // Splits a detected entry "ADDR (TYPE)" into the address before "("
                            // and the text between "(" and the last character. This assumes the
                            // entry ends with ")". An entry without "(" is the bare address.
                            sNom = strVal.Substring(tabVal+1, strVal.Length-2-tabVal).Trim();
                        }
                        else
                        {
                            sAdr = strVal.Trim();
                            sNom = "";
                        }
                        // Below three rows, a new row is inserted at index i, so existing rows
                        // shift and the numbers stay in order: with rows "1" and "3", sensor 2 is
                        // inserted between them. With three rows present, row i is reused.
                        if (dataGridViewCapteurs.Rows.Count < 3)
                        {
                            if (dataGridViewCapteurs.Rows.Count == 0)
                                dataGridViewCapteurs.Rows.Add(1);
                            else
                                dataGridViewCapteurs.Rows.Insert(i);
                        }
                        dataGridViewCapteurs.Rows[i].Cells[0].Value = (i + 1).ToString();
                        dataGridViewCapteurs.Rows[i].Cells[1].Value = sAdr;
                        dataGridViewCapteurs.Rows[i].Cells[2].Value = sNom;
                        // Defaults are NO_ESCLAVE_DEFAULT plus the row index for the slave number,
                        // and TIMEOUT_DEFAULT in the grid's unit, minutes. Nothing is sent to the
                        // base until btnEcrireBase_Click.
                        dataGridViewCapteurs.Rows[i].Cells[3].Value = (VALRIFEN.CCommandBaseRadio.NO_ESCLAVE_DEFAULT + i).ToString();
                        dataGridViewCapteurs.Rows[i].Cells[4].Value = VALRIFEN.CCommandBaseRadio.TIMEOUT_DEFAULT;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception ajout capteur :" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// After confirmation, sends slave number 10 and speed index 3, then clears the stored
        /// connections and modules, in that order; the first failed reply shows an error and stops
        /// the remaining steps. Each control is updated only after its own command succeeds, but
        /// both grids are cleared before the two reset commands are sent.
        /// </summary>
        void btnConfigUsine_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(i18n.L._T_("Etes-vous sûr de vouloir écrire les paramètres de configuration usine dans la base radio ?"), i18n.L._T_("Confirmation"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                return;
            string strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_CONFIG_JBUSBASE + " 10", false);
            if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
            {
                _msg_error_factory_settings(strRetour, "No esclave");
                return;
            }
            numUpDownNoEsclave.Value = 10;

            strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_VITESSE_ESCL + " 3", false);
            if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
            {
                _msg_error_factory_settings(strRetour, "vitesse");
                return;
            }
            comboVitesse.SelectedIndex = 3;

            // Only the grids are cleared here; _adressesRadioConnues, _lstNumeroCaptConnus and the
            // sensor combo keep their values until the next InitTableaux.
            if (dataGridViewCapteurs.Rows != null && dataGridViewCapteurs.Rows.Count > 0)
                dataGridViewCapteurs.Rows.Clear();

            if (dataGridViewModules.Rows != null && dataGridViewModules.Rows.Count > 0)
                dataGridViewModules.Rows.Clear();

            strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_RESET_CONNEX, false);
            if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
            {
                _msg_error_factory_settings(strRetour, "reset connexions");
                return;
            }
            strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_RESET_MOD, false);
            if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
            {
                _msg_error_factory_settings(strRetour, "reset modules");
                return;
            }
        }

        /// <summary>
        /// Shows one error box with the base's reply, and logs the name of the failed step next to
        /// the same reply.
        /// </summary>
        private void _msg_error_factory_settings(string strRetour, string sDetailsForLog)
        {
            string strInfo = String.Format(i18n.L._T_("Echec écriture des paramètres usine\n{0}"), strRetour);
            System.Windows.Forms.MessageBox.Show(this, strInfo, i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            System.Console.WriteLine("Echec écriture des paramètres usine (" + sDetailsForLog + ") *** reponse : " + strRetour);
        }

        private void dataGridViewCapteurs_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Runs after a module row is validated. Above 10 rows it only warns; btnEcrireBase maps
        /// row numbers to slots modulo 10, so row 10 would reuse slot 0. Otherwise it presets the
        /// last row, the grid's entry row because user row adding is left on, to output "1" and the
        /// first sensor choice.
        /// </summary>
        private void dataGridViewModules_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridViewModules.Rows.Count > 10)
                {
                    System.Windows.Forms.MessageBox.Show(this, i18n.L._T_("Attention 10 modules maximum possibles !\nLes suivants ne seront pas enregistrés."), i18n.L._T_("Avertissement"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
                // Rows.Count includes the entry row, so the last index always points at it,
                // whichever row was just validated.
                dataGridViewModules.Rows[dataGridViewModules.Rows.Count - 1].Cells[1].Value = "1";
                dataGridViewModules.Rows[dataGridViewModules.Rows.Count - 1].Cells[2].Value = ((DataGridViewComboBoxCell)dataGridViewModules.Rows[dataGridViewModules.Rows.Count - 1].Cells[2]).Items[0];
            }
            catch (Exception ex)
            {
                Console.WriteLine("Echec validation ligne :" + e.RowIndex + " : " + ex.Message);
            }
        }

        /// <summary>
        /// Discards grid edits by reading the stored configuration from the base again.
        /// </summary>
        private void btnLireBase_Click(object sender, EventArgs e)
        {
            InitTableaux();
        }

        /// <summary>
        /// Writes everything shown to the base in a fixed order: slave number, speed index, then
        /// clear and re-add each sensor connection (address, name, slave number, timeout), then
        /// clear and re-add each module (output, measure, 4 and 20 mA values). A failed reply for
        /// the first two steps or for a connection address shows an error and stops; other failed
        /// replies are only logged. A bad 4 or 20 mA value stops before the final information box.
        /// </summary>
        private void btnEcrireBase_Click(object sender, EventArgs e)
        {
            string strRetour;
            int iAdresse = 0;
            string sNoEsclave = "";
            string sTimeout;
            try
            {
                // Exceptions in the first two steps are logged, and writing goes on.
                int iVal = (int)numUpDownNoEsclave.Value;
                strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_CONFIG_JBUSBASE + " " + iVal, false);
                if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                {
                    string strInfo = String.Format(i18n.L._T_("Echec modification du No d'esclave de la base\n{0}"), strRetour);
                    System.Windows.Forms.MessageBox.Show(this, strInfo, i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    System.Console.WriteLine(strInfo);
                    return;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Echec modif no esclave jbus :" + ex.Message);
            }
            try
            {
                int iVal = comboVitesse.SelectedIndex;
                strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_VITESSE_ESCL + " " + iVal, false);
                if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                {
                    string strInfo = String.Format(i18n.L._T_("Echec modification de la vitesse JBUS esclave de la base\n{0}"), strRetour);
                    System.Windows.Forms.MessageBox.Show(this, strInfo, i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    System.Console.WriteLine(strInfo);
                    return;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Echec modif vitesse esclave jbus :" + ex.Message);
            }
            // The combo and the number map are rebuilt from the rows actually sent, so history
            // reads use the new numbering.
            cbBoxCapteurs.Items.Clear();
            for (int iTemp = 0; iTemp < _lstNumeroCaptConnus.Length; ++iTemp)
            {
                _lstNumeroCaptConnus[iTemp] = -1;
            }
            try
            {
                // CMD_RESET_CONNEX clears the stored connections before they are added again; a
                // failed clear is only logged and the adds still run.
                strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_RESET_CONNEX, false);
                if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                {
                    Console.WriteLine("Erreur suppr connexions enregistrees : *** reponse : " + strRetour);
                }
                for (int i = 0; i < 3; ++i)
                {
                    if (dataGridViewCapteurs.Rows.Count > i
                        && dataGridViewCapteurs.Rows[i].Cells[1] != null
                        && dataGridViewCapteurs.Rows[i].Cells[1].Value.ToString().Length != 0)
                    {
                        // The device slot is the shown sensor number minus one. A value outside 0
                        // to 3 falls back to the row index; an empty cell converts to 0, gives -1
                        // and so uses the row index.
                        iAdresse = Convert.ToInt32(dataGridViewCapteurs.Rows[i].Cells[0].Value);

                        --iAdresse;
                        if (iAdresse < 0 || iAdresse > 3)
                            iAdresse = i;

                        /**** Modification index ****/
                        strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_CONF_AD + " " + iAdresse + " " + dataGridViewCapteurs.Rows[i].Cells[1].Value, false);
                        if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                        {
                            string strInfo = String.Format(i18n.L._T_("Echec ajout nouvelle connexion dans la base radio pour l'adresse : {0}\n{1}"), dataGridViewCapteurs.Rows[i].Cells[1].Value, strRetour);
                            System.Windows.Forms.MessageBox.Show(this, strInfo, i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            System.Console.WriteLine(strInfo + " . Index=" + iAdresse);
                            return;
                        }
                        // Only real addresses get a combo entry, and the map entry is written at
                        // the same position, so position k in the combo and in
                        // _lstNumeroCaptConnus refer to the same sensor.
                        if (dataGridViewCapteurs.Rows[i].Cells[1].Value.ToString() != VALRIFEN.CCommandBaseRadio.ADRESSE_DEFAULT)
                        {
                            cbBoxCapteurs.Items.Add(dataGridViewCapteurs.Rows[i].Cells[2].Value);
                            _lstNumeroCaptConnus[cbBoxCapteurs.Items.Count - 1] = (iAdresse + 1);
                        }

                        /**** Modification texte GroupBox capteur ******/
                        string str = dataGridViewCapteurs.Rows[i].Cells[2].Value.ToString();
                        // The group box title uses the row position, unlike InitTableaux, which
                        // uses the device index.
                        string sTextGB = String.Format(i18n.L._T_("Capteur {0}"), i + 1);
                        if (i == 0)
                        {
                            gBoxCpt1.Text = sTextGB;
                            if (str.Length != 0)
                                gBoxCpt1.Text += " : " + str;
                        }
                        else if (i == 1)
                        {
                            gBoxCpt2.Text = sTextGB;
                            if (str.Length != 0)
                                gBoxCpt2.Text += " : " + str;
                        }
                        else if (i == 2)
                        {
                            gBoxCpt3.Text = sTextGB;
                            if (str.Length != 0)
                                gBoxCpt3.Text += " : " + str;
                        }

                        /**** Modifitcation escape character (' ') for nom  ******/
                        str = str.Replace(" ", "~");
                        // The name is sent in the space-separated command line with '~' in place
                        // of spaces; InitTableaux turns '~' back into spaces.
                        strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_CONF_NAME + " " + iAdresse + " " + str, false);
                        if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                        {
                            Console.WriteLine("Erreur ajout nouvelle connexion dans la base radio pour nom :" + dataGridViewCapteurs.Rows[i].Cells[2].Value + " et index " + iAdresse + " *** reponse : " + strRetour);
                        }

                        /**** Modifitcation no esclave ****/
                        if (dataGridViewCapteurs.Rows[i].Cells[3].Value.ToString().Length != 0)
                            sNoEsclave = dataGridViewCapteurs.Rows[i].Cells[3].Value.ToString();
                        else
                            sNoEsclave = (VALRIFEN.CCommandBaseRadio.NO_ESCLAVE_DEFAULT + iAdresse).ToString();
                        // An empty slave cell sends NO_ESCLAVE_DEFAULT plus the slot.
                        strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_CONF_JBUSS + " " + iAdresse + " " + sNoEsclave, false);
                        if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                        {
                            Console.WriteLine("Erreur ajout nouvelle connexion dans la base radio pour no esclave :" + sNoEsclave + " et index " + iAdresse + " *** reponse : " + strRetour);
                        }

                        /**** Modifitcation timeout ****/
                        if (dataGridViewCapteurs.Rows[i].Cells[4].Value.ToString().Length != 0)
                            sTimeout = (Int32.Parse(dataGridViewCapteurs.Rows[i].Cells[4].Value.ToString()) * 60).ToString();
                        else
                            sTimeout = (VALRIFEN.CCommandBaseRadio.TIMEOUT_DEFAULT*60).ToString();
                        // The timeout cell holds minutes and the base gets seconds, so "10" sends
                        // 600. A cell that is not an integer throws before this send; the catch
                        // below handles it, and later rows are skipped.
                        strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_CONF_TIMEOUT + " " + iAdresse + " " + sTimeout, false);
                        if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                        {
                            Console.WriteLine("Erreur ajout nouvelle connexion dans la base radio pour timeout :" + sTimeout + " et index " + iAdresse + " *** reponse : " + strRetour);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Echec ajout capteur :" + ex.Message);
            }
            // Selects the first sensor so the history buttons have a target after a rewrite.
            if (cbBoxCapteurs.SelectedIndex == -1 && cbBoxCapteurs.Items.Count > 0)
                cbBoxCapteurs.SelectedIndex = 0;
            try
            {
                // CMD_RESET_MOD clears the stored modules first; a failed clear is only logged and
                // the modules are still sent.
                strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_RESET_MOD, false);
                if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                {
                    Console.WriteLine("Erreur suppr modules enregistres : *** reponse : " + strRetour);
                }
                for (int iTemp = 0; iTemp < dataGridViewModules.Rows.Count; ++iTemp)
                {
                    // Rows need values in cells 0, 4 and 5; the entry row and half-filled rows are
                    // skipped.
                    if (dataGridViewModules.Rows[iTemp].Cells[0] != null
                        && dataGridViewModules.Rows[iTemp].Cells[0].Value != null
                        && dataGridViewModules.Rows[iTemp].Cells[1] != null
                        && dataGridViewModules.Rows[iTemp].Cells[2] != null
                        && dataGridViewModules.Rows[iTemp].Cells[3] != null
                        && dataGridViewModules.Rows[iTemp].Cells[4] != null
                        && dataGridViewModules.Rows[iTemp].Cells[4].Value != null
                        && dataGridViewModules.Rows[iTemp].Cells[5] != null
                        && dataGridViewModules.Rows[iTemp].Cells[5].Value != null)
                    {

                        // The slot is the row position modulo 10, so row 12 uses slot 2.
                        string sSlot = iTemp.ToString();
                        int iSlot = 0;
                        try
                        {
                            iSlot = Int32.Parse(sSlot);
                            if (iSlot > 9)
                                iSlot %= 10;
                        }
                        catch
                        {
                            iSlot = iTemp % 10;
                        }

                        int iAdrEsclave;
                        try
                        {
                            // Module slave numbers must be in 0 to 255; a bad one shows a box and
                            // skips only this row.
                            iAdrEsclave = Int32.Parse(dataGridViewModules.Rows[iTemp].Cells[0].Value.ToString());
                            if (iAdrEsclave < 0 || iAdrEsclave > 255)
                            {
                                System.Windows.Forms.MessageBox.Show(this, i18n.L._T_("Attention le N° d'esclave du module doit être un entier compris entre 0 et 255 !") + "\n" + i18n.L._T_(i18n.L._T_("Les modifications ne seront pas enregistrées")), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                                continue;
                            }
                        }
                        catch(Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(this, i18n.L._T_("Attention le N° d'esclave du module doit être un entier compris entre 0 et 255 !") + string.Format("\n{0}", ex.Message), i18n.L._T_("Echec enregistrement des modifications"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            continue;
                        }

                        string sNoSortie;
                        sNoSortie=dataGridViewModules.Rows[iTemp].Cells[1].Value.ToString();
                        if(sNoSortie=="1")
                            sNoSortie="28";
                        else
                            sNoSortie="29";

                        strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_CONF_MODULE + " " + iSlot + " " + iAdrEsclave + " " + sNoSortie, false);
                        if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                        {
                            Console.WriteLine("Erreur ajout module :" + iTemp + " - no escl=" + iAdrEsclave + "- no sortie=" + sNoSortie + " *** reponse : " + strRetour);
                        }
                        else
                        {
                            // The measure is configured only after CMD_CONF_MODULE has succeeded
                            // for this slot. The sensor is sent 0-based, and the measure number is
                            // computed as in SaveFile. If the sensor cell does not parse, both
                            // values stay 0 and 0 is sent.
                            string sIdxCapteur=dataGridViewModules.Rows[iTemp].Cells[2].Value.ToString();
                            int iIdxCapteur=0;
                            int iNoMesure=0;
                            try
                            {
                                iIdxCapteur=Int32.Parse(sIdxCapteur);
                                iIdxCapteur--;

                                // A measure text that matches no list entry keeps 1.
                                iNoMesure=1;
                                for (int iMesure = 0; iMesure < _lstTypesdMesures.Count; ++iMesure)
                                {
                                    if (dataGridViewModules.Rows[iTemp].Cells[3].Value.ToString() == _lstTypesdMesures[iMesure])
                                    {
                                        if (iMesure < 3)
                                            iNoMesure = iMesure;
                                        else
                                            iNoMesure = iMesure + 1;
                                        ++iNoMesure;
                                        Console.WriteLine("NoMesure= " + iNoMesure);
                                        break;
                                    }
                                }
                            }
                            catch(Exception ex)
                            {//Valeurs par defaut
                                Console.WriteLine("Exception lecture idx capteur et no mesure :" + ex.Message);
                            }
                            strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_CONF_MES + " " + iSlot + " " 
                                + iIdxCapteur + " " +iNoMesure, false);
                            if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                            {
                                Console.WriteLine("Erreur ajout module :" + iTemp + " - capteur=" + iIdxCapteur + "- no mesure=" + iNoMesure + " *** reponse : " + strRetour);
                            }
                            // The 4 mA and 20 mA values are sent multiplied by 1000, so "1,5" or
                            // "1.5" sends 1500. A value that does not parse stops the whole method
                            // with a message, leaving later modules unsent.
                            string sVal4=dataGridViewModules.Rows[iTemp].Cells[4].Value.ToString();
                            string sVal20 = dataGridViewModules.Rows[iTemp].Cells[5].Value.ToString();
                            try
                            {
                                sVal4=sVal4.Replace(",", ".");
                                double dModification = double.Parse(sVal4, System.Globalization.CultureInfo.GetCultureInfo("en-US"))*1000;
                                sVal4 = dModification.ToString();
                            }
                            catch(Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(this, String.Format(i18n.L._T_("Attention la valeur de la mesure pour {0}mA doit être un décimal !\n{1}"), 4, ex.Message), i18n.L._T_("Echec enregistrement des modifications"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                                return;
                            }
                            try
                            {
                                sVal20 = sVal20.Replace(",", ".");
                                double dModification = double.Parse(sVal20, System.Globalization.CultureInfo.GetCultureInfo("en-US"))*1000;
                                sVal20 = dModification.ToString();
                            }
                            catch(Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(this, String.Format(i18n.L._T_("Attention la valeur de la mesure pour {0}mA doit être un décimal !\n{1}"), 20, ex.Message), i18n.L._T_("Echec enregistrement des modifications"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                                return;
                            }
                            // The products are formatted with the current culture, so commas are
                            // replaced again to keep the decimal point in the command.
                            strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_CONF_420 + " " + iSlot + " " +
                                   sVal4.Replace(",", ".") + " " + sVal20.Replace(",", "."), false);
                            if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                            {
                                Console.WriteLine("Erreur ajout valeurs poru 4 et 20 mA module :" + iTemp + " - val pour 4 =" + sVal4 + "- val pour 20=" + sVal20 + " *** reponse : " + strRetour);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Echec ajout capteur :" + ex.Message);
                return;
            }
            // Reached only when no step returned early or threw.
            System.Windows.Forms.MessageBox.Show(this, CParaErrModIHM.GetErrorName(-65499, null, null), i18n.L._T_("Information"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Sends the time as whole seconds since 1970-01-01, the scale InitInfosVersion reads back.
        /// The DateTime is used as given, with no time-zone conversion, and fractions are dropped:
        /// 1970-01-02 00:00:30.9 sends 86430. The shown time is updated only on success.
        /// </summary>
        public override bool MiseAHeure_Click(DateTime newValeur)
        {
            TimeSpan t = (newValeur) - (new DateTime(1970, 1, 1));
            string strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_SETTIME + " " + ((long)t.TotalSeconds).ToString(), false);
            if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
            {
                Console.WriteLine("Echec mise a l heure :" + strRetour);
                return false;
            }
            updateDateTime(newValeur);
            return true;
        }

        /// <summary>
        /// Returns false without doing anything.
        /// </summary>
        public override bool MiseEchelle_Click(double newValeur, ContainerControl parentControl)
        {
            return false;
        }

        /// <summary>
        /// Returns false without saving anything.
        /// </summary>
        public override bool Enregistrer_Parametres(bool bMessageIfOk)
        {
            return false;
        }

        /// <summary>
        /// Ignored while an update runs. The buttons are disabled here, and UpdateWorker_DoWork
        /// enables them again on each of its return paths.
        /// </summary>
        private void btnMajLogiciel_Click(object sender, EventArgs e)
        {
            if (UpdateWorker.IsBusy)
                return;
            EnableButtons(false);
            UpdateWorker.RunWorkerAsync();            
        }

        #region Delegate functions & methods on controls
        /// <summary>
        /// Lets the workers show a file dialog on the UI thread through Invoke and get its result
        /// back.
        /// </summary>
        private delegate System.Windows.Forms.DialogResult d_ShowDialog();
        /// <summary>
        /// Can be called from any thread: off the UI thread it queues itself with BeginInvoke and
        /// returns at once. The time is shown as short date and short time in the current culture.
        /// </summary>
        public void updateDateTime(DateTime dt)
        {
            if (this.InvokeRequired)
            {
                d_updateDate d = new d_updateDate(updateDateTime);
                this.BeginInvoke(d, new object[] { dt });
            }
            else
            {
                txtBoxHeure.Text = dt.ToShortDateString() + " " + dt.ToShortTimeString();
            }
        }

        /// <summary>
        /// Same thread handling as updateDateTime, for the antenna label.
        /// </summary>
        public void updateLabelAntenne(string strText)
        {
            if (this.InvokeRequired)
            {
                d_updateText d = new d_updateText(updateLabelAntenne);
                this.BeginInvoke(d, new object[] { strText });
            }
            else
            {
                this.labelAdAntenne.Text = strText;
            }
        }

        /// <summary>
        /// Routes a value by radio address: the first known address fills box 1, the second box 2,
        /// the third box 3. An unknown address, or any value that arrives after disconnect has
        /// cleared the list, is dropped.
        /// </summary>
        public void updateHauteur(string address, string val)
        {
            if (this.InvokeRequired)
            {
                d_updateTextBox d = new d_updateTextBox(updateHauteur);
                this.BeginInvoke(d, new object[] { address, val });
            }
            else
            {
                if (_adressesRadioConnues != null && _adressesRadioConnues.Count > 0)
                {
                    if (address == _adressesRadioConnues[0])
                        this.txtBoxHaut1.Text = val;
                    else if (_adressesRadioConnues.Count > 1 && address == _adressesRadioConnues[1])
                        this.txtBoxHaut2.Text = val;
                    else if (_adressesRadioConnues.Count > 2 && address == _adressesRadioConnues[2])
                        this.txtBoxHaut3.Text = val;
                }
            }
        }

        /// <summary>
        /// Same routing as updateHauteur, for the tirant d'air boxes.
        /// </summary>
        public void updateDistance(string address, string val)
        {
            if (this.InvokeRequired)
            {
                d_updateTextBox d = new d_updateTextBox(updateDistance);
                this.BeginInvoke(d, new object[] { address, val });
            }
            else
            {
                if (_adressesRadioConnues != null && _adressesRadioConnues.Count > 0)
                {
                    if (address == _adressesRadioConnues[0])
                        this.txtBoxTirant1.Text = val;
                    else if (_adressesRadioConnues.Count > 1 && address == _adressesRadioConnues[1])
                        this.txtBoxTirant2.Text = val;
                    else if (_adressesRadioConnues.Count > 2 && address == _adressesRadioConnues[2])
                        this.txtBoxTirant3.Text = val;
                }
            }
        }

        /// <summary>
        /// Same routing as updateHauteur, for the débit boxes.
        /// </summary>
        public void updateDebit(string address, string val)
        {
            if (this.InvokeRequired)
            {
                d_updateTextBox d = new d_updateTextBox(updateDebit);
                this.BeginInvoke(d, new object[] { address, val });
            }
            else
            {
                if (_adressesRadioConnues != null && _adressesRadioConnues.Count > 0)
                {
                    if (address == _adressesRadioConnues[0])
                        this.txtBoxDebit1.Text = val;
                    else if (_adressesRadioConnues.Count > 1 && address == _adressesRadioConnues[1])
                        this.txtBoxDebit2.Text = val;
                    else if (_adressesRadioConnues.Count > 2 && address == _adressesRadioConnues[2])
                        this.txtBoxDebit3.Text = val;
                }
            }
        }

        /// <summary>
        /// Same routing as updateHauteur, for the temperature boxes.
        /// </summary>
        public void updateTemperature(string address, string val)
        {
            if (this.InvokeRequired)
            {
                d_updateTextBox d = new d_updateTextBox(updateTemperature);
                this.BeginInvoke(d, new object[] { address, val });
            }
            else
            {
                if (_adressesRadioConnues != null && _adressesRadioConnues.Count > 0)
                {
                    if (address == _adressesRadioConnues[0])
                        this.txtBoxTemp1.Text = val;
                    else if (_adressesRadioConnues.Count > 1 && address == _adressesRadioConnues[1])
                        this.txtBoxTemp2.Text = val;
                    else if (_adressesRadioConnues.Count > 2 && address == _adressesRadioConnues[2])
                        this.txtBoxTemp3.Text = val;
                }
            }
        }

        /// <summary>
        /// Rebuilds the detected list while keeping the user's selection: selected texts are saved,
        /// the items replaced, and items with the same text selected again, so an entry whose label
        /// does not change stays selected across the 10 s refreshes. An empty or null list clears
        /// items and selection. Failures are logged.
        /// </summary>
        public void updateListDetections(List<string> lstTxt)
        {
            if (this.InvokeRequired)
            {
                d_addItemList d = new d_addItemList(updateListDetections);
                this.BeginInvoke(d, new object[] { lstTxt });
            }
            else
            {
                try
                {
                    if (lstTxt == null || lstTxt.Count == 0)
                    {
                        if (lstBoxConnexions.Items.Count > 0)
                        {
                            lstBoxConnexions.SelectedIndex = -1;
                            lstBoxConnexions.Items.Clear();
                        }
                    }
                    else
                    {
                        List<string> lstSelection = new List<string>();
                        for (int iTemp = 0; iTemp < lstBoxConnexions.SelectedItems.Count; ++iTemp)
                        {
                            lstSelection.Add(lstBoxConnexions.SelectedItems[iTemp].ToString());
                        }

                        lstBoxConnexions.Items.Clear();
                        for (int iTemp = 0; iTemp < lstTxt.Count; ++iTemp)
                            lstBoxConnexions.Items.Add(lstTxt[iTemp]);
                        for (int iTemp = 0; iTemp < lstBoxConnexions.Items.Count; ++iTemp)
                        {
                            if (lstSelection.Contains(lstBoxConnexions.Items[iTemp].ToString()))
                                lstBoxConnexions.SelectedItems.Add(lstBoxConnexions.Items[iTemp]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Echec selection connexions detectees :" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Same thread handling as updateDateTime; the detection tick uses it to turn the add
        /// button off and on.
        /// </summary>
        public void updateBtnAjoutDetect(bool bEnabled)
        {
            if (this.InvokeRequired)
            {
                d_enabledBtn d = new d_enabledBtn(updateBtnAjoutDetect);
                this.BeginInvoke(d, new object[] { bEnabled });
            }
            else
            {
                btnAjoutCapteur.Enabled = bEnabled;
            }
        }
        /// <summary>
        /// Toggles all ten action buttons at once; btnAjoutCapteur is also switched by the
        /// detection tick, so the two can override each other.
        /// </summary>
        public override void EnableButtons(Boolean bEnabled)
        {
            if (this.InvokeRequired)
            {
                d_enabledBtn d = new d_enabledBtn(EnableButtons);
                this.BeginInvoke(d, new object[] { bEnabled });
            }
            else
            {
                btnAjoutCapteur.Enabled = bEnabled;
                btnCSV.Enabled = bEnabled;
                btnEcrireBase.Enabled = bEnabled;
                btnConfigUsine.Enabled = bEnabled;
                btnEffaceHisto.Enabled = bEnabled;
                btnLire.Enabled = bEnabled;
                btnLireBase.Enabled = bEnabled;
                btnMAHeure.Enabled = bEnabled;
                btnMajLogiciel.Enabled = bEnabled;
                btnRafraich.Enabled = bEnabled;
            }
        }

        /// <summary>
        /// Shows a five-step bar out of the designer maximum of 50: below 6.3 V gives 10, below 6.7
        /// gives 20, below 7 gives 30, exactly 7 gives 40, above 7 gives 50. So 6.5 shows 20 and
        /// 7.2 shows 50; NaN fails every comparison and also shows 50. Routing by address is as in
        /// updateHauteur.
        /// </summary>
        public void updateTension(string address, double val)
        {
            if (this.InvokeRequired)
            {
                d_updateDecimal d = new d_updateDecimal(updateTension);
                this.BeginInvoke(d, new object[] { address, val });
            }
            else
            {
                if (_adressesRadioConnues != null && _adressesRadioConnues.Count > 0)
                {
                    if (address == _adressesRadioConnues[0])
                    {
                        if (val < 6.3)
                            this.progressBarTens1.Value = 10;
                        else if (val < 6.7)
                            this.progressBarTens1.Value = 20;
                        else if (val < 7)
                            this.progressBarTens1.Value = 30;
                        else if (val == 7)
                            this.progressBarTens1.Value = 40;
                        else
                            this.progressBarTens1.Value = 50;
                        this.labelTension1.Text = _GetVoltageString(val);
                    }
                    else if (_adressesRadioConnues.Count > 1 && address == _adressesRadioConnues[1])
                    {
                        if (val < 6.3)
                            this.progressBarTens2.Value = 10;
                        else if (val < 6.7)
                            this.progressBarTens2.Value = 20;
                        else if (val < 7)
                            this.progressBarTens2.Value = 30;
                        else if (val == 7)
                            this.progressBarTens2.Value = 40;
                        else
                            this.progressBarTens2.Value = 50;
                        this.labelTension2.Text = _GetVoltageString(val);
                    }
                    else if (_adressesRadioConnues.Count > 2 && address == _adressesRadioConnues[2])
                    {
                        if (val < 6.3)
                            this.progressBarTens3.Value = 10;
                        else if (val < 6.7)
                            this.progressBarTens3.Value = 20;
                        else if (val < 7)
                            this.progressBarTens3.Value = 30;
                        else if (val == 7)
                            this.progressBarTens3.Value = 40;
                        else
                            this.progressBarTens3.Value = 50;
                        this.labelTension3.Text = _GetVoltageString(val);
                    }
                }
            }
        }

        /// <summary>
        /// Formats with the current culture, so a culture that uses a decimal comma shows "( 6,5 V
        /// )".
        /// </summary>
        private string _GetVoltageString(double val)
        {
            return "( " + val.ToString() + " V )";
        }

        /// <summary>
        /// Toggles only the three history buttons; the history workers turn them off while they
        /// run, and their RunWorkerCompleted handlers turn them on again.
        /// </summary>
        public void updateBtnChargeHisto(bool bEnabled)
        {
            if (this.InvokeRequired)
            {
                d_updateEnabled d = new d_updateEnabled(updateBtnChargeHisto);
                this.BeginInvoke(d, new object[] { bEnabled });
            }
            else
            {
                btnLire.Enabled = bEnabled;
                btnCSV.Enabled = bEnabled;
                btnRafraich.Enabled = bEnabled;
            }
        }
        #endregion

        /// <summary>
        /// Clears the live values of sensor 1 and empties its voltage bar; the next incoming value
        /// fills them again. btnRaz2_Click and btnRaz3_Click do the same for sensors 2 and 3.
        /// </summary>
        private void btnRaz1_Click(object sender, EventArgs e)
        {
            this.txtBoxHaut1.Text = "";
            this.txtBoxTirant1.Text = "";
            this.txtBoxDebit1.Text = "";
            this.txtBoxTemp1.Text = "";
            labelTension1.Text = "(Volts)";
            this.progressBarTens1.Value = 0;
        }

        private void btnRaz2_Click(object sender, EventArgs e)
        {
            this.txtBoxHaut2.Text = "";
            this.txtBoxTirant2.Text = "";
            this.txtBoxDebit2.Text = "";
            this.txtBoxTemp2.Text = "";
            labelTension2.Text = "(Volts)";
            this.progressBarTens2.Value = 0;
        }

        private void btnRaz3_Click(object sender, EventArgs e)
        {
            this.txtBoxHaut3.Text = "";
            this.txtBoxTirant3.Text = "";
            this.txtBoxDebit3.Text = "";
            this.txtBoxTemp3.Text = "";
            labelTension3.Text = "(Volts)";
            this.progressBarTens3.Value = 0;
        }

        /// <summary>
        /// The id argument is ignored. Off the UI thread the call is queued through labelState;
        /// UpdateWorker_DoWork reports its status here.
        /// </summary>
        public override void SetLabelState(int id, string str, System.Drawing.Color color)
        {
            if (labelState.InvokeRequired)
            {
                labelState.BeginInvoke(new d_SetLabelState(SetLabelState), id, str, color);
            }
            else
            {
                this.labelState.Text = str;
                this.labelState.ForeColor = color;
            }
        }

        /// <summary>
        /// Delegate types for the BeginInvoke and Invoke calls above; each matches the method that
        /// queues itself.
        /// </summary>
        private delegate void d_SetLabelState(int id, string str, System.Drawing.Color color);
        private delegate void d_updateDate(DateTime dtCapteur);
        private delegate void d_updateText(string strTxt);
        private delegate void d_updateEnabled(bool bEnabled);
        private delegate void d_updateTextBox(string strAdresseCapt, string strTxt);
        private delegate void d_updateDecimal(string strAdresseCapt, double val);
        private delegate void d_addItemList(List<string> lstTxt);
        private delegate void d_enabledBtn(bool bEnabled);

        #region EVENT TAB
        /// <summary>
        /// Clears only the display: the first series is kept for btnRafraich_Click to refill, and
        /// the data in _mesures3capteurs and on the base stays.
        /// </summary>
        private void btnEffaceTab_Click(object sender, EventArgs e)
        {
            if (chartHisto.Series.Count > 0)
            {
                chartHisto.Series[0].Points.Clear();
            }
            if (dataGridViewHisto.Rows.Count > 0)
                dataGridViewHisto.Rows.Clear();
        }

        /// <summary>
        /// After confirmation, CMD_DELFILES deletes the history stored on the base; the decoded
        /// copy in _mesures3capteurs is not touched.
        /// </summary>
        private void btnEffaceHisto_Click(object sender, EventArgs e)
        {
            if (!_frmPrinc.IsConnect)
                return;
            if (System.Windows.Forms.MessageBox.Show(this, i18n.L._T_("Etes-vous sûr de vouloir effacer l'historique des mesures de la base radio ?"), i18n.L._T_("Confirmation"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                string strRetour = _frmPrinc.sendCommand(VALRIFEN.CCommandBaseRadio.CMD_DELFILES, false);
                if (!strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE) && !strRetour.EndsWith(VALRIFEN.CCommandBaseRadio.C_FIN_REPONSE2))
                {
                    System.Windows.Forms.MessageBox.Show(this, String.Format(i18n.L._T_("Echec effacement du fichier historique des mesures !\n{0}"), strRetour), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    Console.WriteLine("Impossible d'effacer le fichier historique des mesures ! \n" + strRetour);
                }
                else
                    System.Windows.Forms.MessageBox.Show(this, i18n.L._T_("Le fichier historique des mesures de la base radio a été supprimé."), i18n.L._T_("Information"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reads the history for the selected sensor. The UI thread takes the lock, starts
        /// ReadFileXmlWorker with the wait form as its argument and shows that form modally; the
        /// worker closes it by setting DialogResult. On Cancel the worker is asked to stop, the
        /// form is shown non-modally with a message, and AutoReset.WaitOne blocks until the worker
        /// signals that it has finished. Only then is the lock released.
        /// </summary>
        private void btnLire_Click(object sender, EventArgs e)
        {
            bool bAnnuler = false;
            // The view is cleared before the checks, so even an early return leaves it empty.
            _clearDisplayedMeasures();
            if (!_frmPrinc.IsConnect)
                return;
            if (ReadFileXmlWorker.IsBusy)
                return;
            if (cbBoxCapteurs.SelectedIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show(this, i18n.L._T_("Aucun capteur sélectionné !"), i18n.L._T_("Attention"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            IHM_capteurs.Formes.WaitForm frmWait = new Formes.WaitForm(this, true);
            frmWait.Text = i18n.L._T_("Lecture des mesures");
            frmWait.LabelWait.Text = i18n.L._T_("Lecture des mesures de la base radio ...");

            // The lock on CAppliFFS.Instance is taken on the UI thread and released only after the
            // read has finished or the cancel wait has ended; btnCSV_Click holds it the same way.
            System.Threading.Monitor.Enter(Appli.CAppliFFS.Instance);
            ReadFileXmlWorker.RunWorkerAsync(frmWait);
            if (frmWait.ShowDialog() == DialogResult.Cancel)
            {
                ReadFileXmlWorker.CancelAsync();
                frmWait.LabelWait.Text = i18n.L._T_("Lecture annulée...");
                frmWait.ButtonCancel.Hide();
                frmWait.Show();
                frmWait.Update();
                frmWait.AutoReset.WaitOne();
                bAnnuler = true;
            }
            System.Threading.Monitor.Exit(Appli.CAppliFFS.Instance);

            if (!bAnnuler && (_mesures3capteurs!=null && _mesures3capteurs.Count>0))
            {
                afficheMesuresHisto();
            }

            frmWait.Close();
            frmWait.Dispose();
        }

        /// <summary>
        /// Fills the history table and a new line series from the records stored for the selected
        /// sensor. Records with no channels, or older than now minus the depth, are skipped. A
        /// record that throws shows an error, and the loop goes on with the next. The table is
        /// sorted newest first and the axes are set from the depth unit.
        /// </summary>
        private void afficheMesuresHisto()
        {
            int iProfondeurMaxi;
            DateTime dtDernier = DateTime.Now, dtPremier = DateTime.Now;
            try
            {
                System.Windows.Forms.DataVisualization.Charting.Series dchseries = new System.Windows.Forms.DataVisualization.Charting.Series();
                dchseries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                dchseries.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                dchseries.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

                // The sensor number comes from _lstNumeroCaptConnus at the combo position; a -1
                // slot is never a key, so nothing is shown.
                int iIdxCapt = _lstNumeroCaptConnus[cbBoxCapteurs.SelectedIndex];
                Console.WriteLine("capt select :" + iIdxCapt);
                if (_mesures3capteurs.ContainsKey(iIdxCapt) == false ||
                   _mesures3capteurs[iIdxCapt].getNbMes() == 0)
                {
                    Console.WriteLine("Pas de mesures pour le capteur no " + iIdxCapt);
                    return;
                }

                // The depth is converted to hours: unit 0 is hours, 1 days (×24), 2 months
                // (×24×31). So 2 days gives 48 h and 1 month 744 h; 0 shows every record.
                iProfondeurMaxi = decimal.ToInt32(numUpDwnProf.Value);
                if (cbBoxProf.SelectedIndex == 1)//jours
                    iProfondeurMaxi *= 24;
                if (cbBoxProf.SelectedIndex == 2)//mois
                    iProfondeurMaxi = iProfondeurMaxi * 24 * 31;

                Radius.CMesuresBean mesuresRadio = _mesures3capteurs[iIdxCapt];
                cbBoxTypeMesure.Items.Clear();

                int iNbMes = mesuresRadio.getNbMes();
                if (iNbMes == 0)
                {
                    System.Windows.Forms.MessageBox.Show(this, i18n.L._T_("La base radio ne contient pas de mesures"), i18n.L._T_("Fin traitement"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    Console.WriteLine("Pas de voies de mesures dans la base radio ");
                    return;
                }
                DateTime dtBase = DateTime.Now;
                if (iProfondeurMaxi > 0)
                    dtBase = dtBase.AddHours(-iProfondeurMaxi);
                for (int iTemp = 0; iTemp < iNbMes; ++iTemp)
                {
                    try
                    {
                        Radius.Mesure sTempDate = mesuresRadio.getMes(iTemp);

                        int iTotalVoies = sTempDate.getNbVoies();
                        if (iTotalVoies == 0)
                        {
                            continue;
                        }
                        DateTime dtTempDate = sTempDate._dateMesure;
                        if (iProfondeurMaxi > 0 && dtTempDate < dtBase)
                        {
                            continue;
                        }

                        // Column 0 holds the date text and column 1 the first channel. Further
                        // channels go to columns 2 onward until the grid's six columns are used,
                        // so at most five channels show.
                        int iDernRow = dataGridViewHisto.Rows.Add(String.Format("{0:dd/MM/yyyy HH:mm}", dtTempDate), sTempDate.getVoieValeur(0));
                        // The channel list and the first date come from the first record shown,
                        // the first one within the depth.
                        if (iDernRow == 0)
                        {
                            cbBoxTypeMesure.Items.Add(i18n.Util_i18n.GetVoieTypeI18N(sTempDate.getVoieType(0)));
                            dtPremier = sTempDate._dateMesure;
                        }
                        else if (iTemp == iNbMes - 1)
                        {
                            // dtDernier changes only when the very last stored record is shown;
                            // otherwise it keeps the time at which the method started.
                            dtDernier = sTempDate._dateMesure;
                        }
                        if (iTotalVoies > 1)
                        {
                            for (int jTemp = 1; jTemp < iTotalVoies; jTemp++)
                            {
                                if (iDernRow == 0)
                                {
                                    cbBoxTypeMesure.Items.Add(i18n.Util_i18n.GetVoieTypeI18N(sTempDate.getVoieType(jTemp)));
                                }

                                if (dataGridViewHisto.ColumnCount - 1 <= jTemp)
                                    break;
                                dataGridViewHisto.Rows[iDernRow].Cells[jTemp + 1].Value = sTempDate.getVoieValeur(jTemp);
                            }
                        }
                        dchseries.Points.AddXY(dtTempDate, sTempDate.getVoieValeur(0));
                    }
                    catch (Exception ex)
                    {
                        string sTemp = String.Format(i18n.L._T_("ligne {0}\n{1}"), iTemp, ex.Message);
                        System.Windows.Forms.MessageBox.Show(this, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_FORMAT, sTemp, null), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }

                // Newest rows first. Column 0 holds formatted text, so
                // Util_mesures.compareDates compares it as dates.
                Utils.Util_mesures.TrierDates_Decroissant(dataGridViewHisto, Utils.Util_mesures.compareDates);
                if (dchseries.Points.Count > 0)
                    chartHisto.Series.Add(dchseries);
                if (chartHisto.Titles.Count == 0)
                    chartHisto.Titles.Add(i18n.L._T_("Mesures historiques") + " " + cbBoxCapteurs.SelectedItem.ToString());
                else
                    chartHisto.Titles[0].Text = i18n.L._T_("Mesures historiques") + " " + cbBoxCapteurs.SelectedItem.ToString();
                dchseries.IsVisibleInLegend = false;
                if (chartHisto.ChartAreas.Count > 0)
                {
                    chartHisto.ChartAreas[0].AxisX.Title = i18n.L._T_("Date et Heure");
                    chartHisto.ChartAreas[0].AxisX.LabelStyle.Format = "dd/MM/yyyy HH:mm";
                    // Axis ticks: an hours depth ticks every hour, a days depth every day, a
                    // months depth every two days. With no depth, the span between the first and
                    // last dates picks days when it is at least one day, hours when it is at least
                    // one hour, and automatic ticks otherwise.
                    if (iProfondeurMaxi != 0 && (cbBoxProf.SelectedIndex == 0 || cbBoxProf.SelectedIndex == 1))
                    {//heures / jours
                        chartHisto.ChartAreas[0].AxisX.Interval = 1;
                        if (cbBoxProf.SelectedIndex == 0)
                            chartHisto.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Hours;
                        else
                            chartHisto.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
                    }
                    else if (iProfondeurMaxi != 0)
                    {
                        chartHisto.ChartAreas[0].AxisX.Interval = 2;
                        chartHisto.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
                    }
                    else
                    {
                        System.TimeSpan ts = dtDernier - dtPremier;
                        if (ts.Days > 0)
                        {
                            chartHisto.ChartAreas[0].AxisX.Interval = 1;
                            chartHisto.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
                        }
                        else if (ts.Hours > 0)
                        {

                            chartHisto.ChartAreas[0].AxisX.Interval = 1;
                            chartHisto.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Hours;
                        }
                        else
                            chartHisto.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
                    }
                }
                if (chartHisto.ChartAreas.Count > 0)
                    chartHisto.ChartAreas[0].AxisY.Title = mesuresRadio.getVoieLibelle(0);

                if (cbBoxTypeMesure.Items.Count > 0)
                    cbBoxTypeMesure.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Echec chargement fichier historique mesures :" + ex.Message);
                System.Windows.Forms.MessageBox.Show(this, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_FORMAT, ex.Message, null), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same lock and wait-form sequence as btnLire_Click, with ReadFileCsvWorker; nothing is
        /// displayed afterwards.
        /// </summary>
        private void btnCSV_Click(object sender, EventArgs e)
        {
            if (!_frmPrinc.IsConnect)
                return;
            if (ReadFileCsvWorker.IsBusy)
                return;
            string sCaption = i18n.L._T_("Enregistrement des mesures");
            IHM_capteurs.Formes.WaitForm frmWait = new Formes.WaitForm(this, true);
            frmWait.Text = sCaption;
            frmWait.LabelWait.Text = sCaption + " ...";
            System.Threading.Monitor.Enter(Appli.CAppliFFS.Instance);

            ReadFileCsvWorker.RunWorkerAsync(frmWait);
            if (frmWait.ShowDialog() == DialogResult.Cancel)
            {
                ReadFileCsvWorker.CancelAsync();
                frmWait.LabelWait.Text = i18n.L._T_("Enregistrement annulé...");
                frmWait.ButtonCancel.Hide();
                frmWait.Show();
                frmWait.Update();
                frmWait.AutoReset.WaitOne();
            }
            System.Threading.Monitor.Exit(Appli.CAppliFFS.Instance);

            frmWait.Close();
            frmWait.Dispose();
        }

        /// <summary>
        /// Replots one channel, the index chosen in cbBoxTypeMesure, with the same depth rule as
        /// afficheMesuresHisto. It refills the first series when one exists, or adds one; the table
        /// is left as it is.
        /// </summary>
        private void btnRafraich_Click(object sender, EventArgs e)
        {
            int iIdxCapt;
            if (!_frmPrinc.IsConnect || cbBoxCapteurs.SelectedIndex == -1)
                return;
            iIdxCapt = _lstNumeroCaptConnus[cbBoxCapteurs.SelectedIndex];
            Console.WriteLine("capt select :" + iIdxCapt);
            if (_mesures3capteurs.ContainsKey(iIdxCapt) == false ||
               _mesures3capteurs[iIdxCapt].getNbMes() == 0)
            {
                Console.WriteLine("Pas de mesures pour le capteur no " + iIdxCapt);
                return;
            }
            if (cbBoxTypeMesure.SelectedIndex >= 0)
            {
                int iNoMesure, iProfondeurMaxi;
                System.Windows.Forms.DataVisualization.Charting.Series dchseries;
                Radius.CMesuresBean mesuresRadio = _mesures3capteurs[iIdxCapt];
                iNoMesure = cbBoxTypeMesure.SelectedIndex;

                iProfondeurMaxi = decimal.ToInt32(numUpDwnProf.Value);
                if (cbBoxProf.SelectedIndex == 1)//jours
                    iProfondeurMaxi*=24;
                if (cbBoxProf.SelectedIndex == 2)//mois
                    iProfondeurMaxi= iProfondeurMaxi*24*31;
                DateTime dtBase = DateTime.Now;
                if (iProfondeurMaxi > 0)
                    dtBase = dtBase.AddHours(-iProfondeurMaxi);
                if (chartHisto.Series.Count > 0)
                {
                    dchseries = chartHisto.Series[0];
                    dchseries.Points.Clear();
                }
                else
                {
                    dchseries = new System.Windows.Forms.DataVisualization.Charting.Series();
                    chartHisto.Series.Add(dchseries);
                }

                int iMaxMesures = mesuresRadio.getNbMes();
                // The first record sets the channel count checked below and gives the Y axis
                // title.
                Radius.Mesure mesureTemp = mesuresRadio.getMes(0);

                for (int iTemp = 0; iTemp < iMaxMesures; ++iTemp)
                {
                    Radius.Mesure originalMesure = mesuresRadio.getMes(iTemp);
                    if (originalMesure.getNbVoies() == 0)
                    {
                        continue;
                    }
                    DateTime dtTempDate = originalMesure._dateMesure;
                    if (iProfondeurMaxi > 0 && dtTempDate < dtBase)
                    {
                        continue;
                    }
                    // Records are plotted only when the chosen index is below the first record's
                    // channel count.
                    if (iNoMesure < mesureTemp.getNbVoies())
                        dchseries.Points.AddXY(dtTempDate, originalMesure.getVoieValeur(iNoMesure));
                }
                chartHisto.ChartAreas[0].AxisY.Title = mesureTemp.getVoieLibelle(iNoMesure);
            }
        }
        #endregion

        /// <summary>
        /// Runs on a worker thread while the UI thread holds the lock and waits on the form. It
        /// starts CAppliFFS.Instance, opens and rewinds the history file, reads it whole, then
        /// decodes it into _mesures3capteurs according to file.RecType. Every exit sets AutoReset
        /// and the form's DialogResult, which ends btnLire_Click's modal wait or its cancel wait.
        /// </summary>
        void ReadFileXmlWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            IHM_capteurs.Formes.WaitForm frmWait = e.Argument as IHM_capteurs.Formes.WaitForm;

            // The application is added and started on each read; a start failure shows an error
            // and ends the read.
            _frmPrinc._multicanalClt.AddAppli(Appli.CAppliFFS.Instance);
            if (!Appli.CAppliFFS.Instance.Run(1000))
            {
                System.Windows.Forms.MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_RUN_MULTI_CANAL, null, null));
                Console.WriteLine("Erreur lancement appli " + Appli.CAppliFFS.Instance.Name);
                frmWait.AutoReset.Set();
                frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }
            Console.WriteLine("Appli " + Appli.CAppliFFS.Instance.Name + " lancée");

            Appli.CAppliFFS.CFile file;
            if (!OpenProductFile(out file))
            {
                frmWait.AutoReset.Set();
                frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }
            // The history buttons are disabled only after the file has opened;
            // ReadFileXmlWorker_RunWorkerCompleted enables them again on every exit.
            updateBtnChargeHisto(false);
            if (!Appli.CAppliFFS.Instance.Rewind())
            {
                System.Windows.Forms.MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ, null, null), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                frmWait.AutoReset.Set();
                frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }

            // The buffer holds the whole file, NbSectorMax × 4 × 1024 bytes, so 16 gives 65,536
            // bytes. Each Read asks for up to 512000 bytes at the running offset. The loop ends on
            // a zero-byte read, a failed read or a cancel request.
            byte[] tabValues = new byte[file.NbSectorMax*4*1024];
            int iTotalRead = 0;
            while (!worker.CancellationPending)
            {
                int iNbReadByte;
                if (!Appli.CAppliFFS.Instance.Read(tabValues, iTotalRead, 512000, out iNbReadByte))
                {
                    System.Windows.Forms.MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ, null, null), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                }
                iTotalRead += iNbReadByte;
                if (iNbReadByte == 0)
                    break;
            }
            if (!worker.CancellationPending)
            {
                // The buffer is trimmed to the bytes read before decoding. A cancelled read
                // decodes nothing but still closes the file.
                Array.Resize<byte>(ref tabValues, iTotalRead);
                if (!ConvertRecBinRadius.ToXmlAuto_BaseRadio(tabValues, ref _mesures3capteurs, file.RecType))
                {
                    System.Windows.Forms.MessageBox.Show(i18n.L._T_("Erreur du chargement XML des mesures"), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            Appli.CAppliFFS.Instance.Close();
            frmWait.AutoReset.Set();
            frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
            return;
        }

        void ReadFileXmlWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            updateBtnChargeHisto(true);
        }

        /// <summary>
        /// Runs on a worker thread. It asks for a file on the UI thread, suggesting mesures_ plus
        /// the serial number, and creates that file or, after confirmation, appends to an existing
        /// one. It then opens and reads the history file as the XML worker does and converts it
        /// straight into the text writer. Every exit sets AutoReset and DialogResult as in
        /// ReadFileXmlWorker_DoWork.
        /// </summary>
        void ReadFileCsvWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            IHM_capteurs.Formes.WaitForm frmWait = e.Argument as IHM_capteurs.Formes.WaitForm;

            string strPrinc = string.Format(i18n.L._T_("Date et Heure{0}N° capteur{0}Niveau(m){0}Tirant d'air(m){0}Débit{0}Puissance écho{0}Température(°C){0}Tension(V){0}Surverse"), "\t");

            System.Windows.Forms.SaveFileDialog saveFileDialogTrame1 = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogTrame1.Filter = "(*.csv)|*.csv";
            saveFileDialogTrame1.FileName = "mesures_"+_noSerie+".csv";
            saveFileDialogTrame1.CheckFileExists = false;
            saveFileDialogTrame1.OverwritePrompt = false;
            saveFileDialogTrame1.InitialDirectory = Utils.Util_Registry.GetWorkingFolderInRegistry();
            saveFileDialogTrame1.Title = i18n.L._T_("Choix du fichier pour enregistrer les mesures du Radius");

            // File dialogs have to run on the UI thread, so this goes through Invoke, and the
            // worker blocks until the user answers.
            System.Windows.Forms.DialogResult result1 = (System.Windows.Forms.DialogResult)this.Invoke(new d_ShowDialog(saveFileDialogTrame1.ShowDialog));

            if (result1 != System.Windows.Forms.DialogResult.OK)
            {
                frmWait.AutoReset.Set();
                frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }

            Utils.Util_Registry.WriteWorkingFolderInRegistry(saveFileDialogTrame1.FileName);

            string strFile = string.Copy(saveFileDialogTrame1.FileName);
            saveFileDialogTrame1.Dispose();

            updateBtnChargeHisto(false);
            System.IO.StreamWriter fileWriter;
            bool bAppend=false;
            try
            {
                // Text is written as UTF-16 (Encoding.Unicode). For an existing file the user
                // confirms appending first; No ends without writing.
                if (System.IO.File.Exists(strFile) == false)
                    fileWriter = new System.IO.StreamWriter(System.IO.File.Open(strFile, System.IO.FileMode.Create), System.Text.Encoding.Unicode);
                else if(Utils.Util_forms.Invoke_ShowMessageBox(frmWait, String.Format(CParaErrModIHM.GetErrorName(CParaErrModIHM.WARN_FILE_EXISTS, null, null), saveFileDialogTrame1.FileName), i18n.L._T_("Confirmation"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    fileWriter = new System.IO.StreamWriter(System.IO.File.Open(strFile, System.IO.FileMode.Append), System.Text.Encoding.Unicode);
                    bAppend = true;
                }
                else
                {
                    frmWait.AutoReset.Set();
                    frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
                    return;
                }
            }
            catch (Exception ex)
            {
                Utils.Util_forms.Invoke_ShowMessageBox(frmWait, ex.Message, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_OPEN, null, null) + " CSV", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                frmWait.AutoReset.Set();
                frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }

            _frmPrinc._multicanalClt.AddAppli(Appli.CAppliFFS.Instance);
            
            if (!Appli.CAppliFFS.Instance.Run(1000))
            {
                Utils.Util_forms.Invoke_ShowMessageBox(frmWait, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_RUN_MULTI_CANAL, null, null), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                Console.WriteLine("Erreur lancement appli " + Appli.CAppliFFS.Instance.Name);
                frmWait.AutoReset.Set();
                frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }
            Console.WriteLine("Appli " + Appli.CAppliFFS.Instance.Name + " lancée");

            Appli.CAppliFFS.CFile file;
            if (!OpenProductFile(out file))
            {
                frmWait.AutoReset.Set();
                frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }
            if (!Appli.CAppliFFS.Instance.Rewind())
            {
                Utils.Util_forms.Invoke_ShowMessageBox(frmWait, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ, null, null), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                fileWriter.Close();
                frmWait.AutoReset.Set();
                frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }

            // The tab-separated header row is written only to a new file, so appended data gets no
            // second header.
            if(!bAppend)
                fileWriter.WriteLine(strPrinc);

            byte[] tabValues = new byte[file.NbSectorMax*4*1024];
            int iTotalRead = 0;
            while (!worker.CancellationPending)
            {
                int iNbReadByte;
                if (!Appli.CAppliFFS.Instance.Read(tabValues, iTotalRead, 512000, out iNbReadByte))
                {
                    Utils.Util_forms.Invoke_ShowMessageBox(frmWait, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ, null, null), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                }
                iTotalRead += iNbReadByte;
                if (iNbReadByte == 0)
                    break;
            }
            if (worker.CancellationPending==false)
            {
                Array.Resize<byte>(ref tabValues, iTotalRead);
                // The converter writes rows straight to fileWriter, which is closed after
                // CAppliFFS.Instance is closed.
                if (!ConvertRecBinRadius.ToCsvAuto_BaseRadio(tabValues, fileWriter, file.RecType))
                {
                    Utils.Util_forms.Invoke_ShowMessageBox(frmWait, i18n.L._T_("Erreur lors de la conversion du fichier"), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            Appli.CAppliFFS.Instance.Close();
            
            fileWriter.Close();
            frmWait.AutoReset.Set();
            frmWait.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        void ReadFileCsvWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            updateBtnChargeHisto(true);
        }

        /// <summary>
        /// Sends an update file to the product. It asks for a .bix file on the UI thread, starts
        /// CAppliUpdate.Instance, reads the file, and refuses it when no product info is known or
        /// its ProductId differs from the connected product's. After confirmation it sends the data
        /// in 512-byte chunks while computing a CRC16, validates the length and CRC, reboots the
        /// product and waits before trying to reconnect. Negative ret values are error codes, shown
        /// in red.
        /// </summary>
        void UpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            System.Windows.Forms.OpenFileDialog openFileDialogBix = new System.Windows.Forms.OpenFileDialog();
            openFileDialogBix.Filter = "(*.bix)|*.bix";
            openFileDialogBix.CheckFileExists = false;

            // The dialog is shown through Invoke on the UI thread, and its result comes back to
            // this worker.
            System.Windows.Forms.DialogResult result = (System.Windows.Forms.DialogResult)this.Invoke(new d_ShowDialog(openFileDialogBix.ShowDialog));

            if (result != System.Windows.Forms.DialogResult.OK)
            {
                EnableButtons(true);
                return ;
            }
            _frmPrinc._multicanalClt.AddAppli(Appli.CAppliUpdate.Instance);
            if (!Appli.CAppliUpdate.Instance.Run(1000))
            {
                System.Windows.Forms.MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_RUN_MULTI_CANAL_UPDATE, null, null));
                Console.WriteLine("Erreur lancement appli " + Appli.CAppliUpdate.Instance.Name);
                EnableButtons(true);
                return;
            }
            Console.WriteLine("Appli " + Appli.CAppliUpdate.Instance.Name + " lancée");

            IHM_capteurs.SoftUpdates.UpdateFile updateFile = new IHM_capteurs.SoftUpdates.UpdateFile();
            int ret = updateFile.Read(openFileDialogBix.FileName, true);
            if (ret != 0)
            {
                EnableButtons(true);
                string msg = CParaErrModIHM.GetErrorName(ret, null, null);
                if (updateFile.LastErr != null)
                    msg += "\n" + updateFile.LastErr;
                System.Windows.Forms.MessageBox.Show(msg, i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                Appli.CAppliUpdate.Instance.Stop(1000);
                return;
            }
            string info = updateFile.GetBIX_Informations();
            MulticanalClient.CMulticanalClientCsharp multiCanal = _frmPrinc._multicanalClt;
            // The lock on the multichannel client is held for the whole check, transfer,
            // validation and reboot wait; any other code locking the same client waits until it is
            // released.
            lock (multiCanal)
            {
                // The ProductId check runs before the confirmation box, so an incompatible file is
                // never sent.
                if (multiCanal.AppliManager.InfoProduct == null || updateFile.ProductId != multiCanal.AppliManager.InfoProduct.ProductId)
                {
                    info += "\n\n- " + CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_UPDATE_FILE_INCOMPATIBLE, null, null);
                    System.Windows.Forms.MessageBox.Show(info, i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    EnableButtons(true);
                    return;
                }
                if (!Utils.Util_forms.ConfirmBIX_Infos(this, info, false))
                {
                    EnableButtons(true);
                    return;
                }

                SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RAZ_FILE, null, null), Color.Black);

                // A failed rewind sets ret to a negative code, so the send loop exits at once and
                // the error is shown at the end.
                if (!Appli.CAppliUpdate.Instance.Rewind())
                {
                    ret = CParaErrModIHM.ERR_UPDATE_COM_APPLI;
                }
                int wCrc = 0;
                int iTotalLu = 0;
                worker.ReportProgress(0);
                // Chunk sizes: a 1300-byte file goes as 512, 512 and 276 bytes. The CRC starts
                // from 0 and is chained across chunks, each chunk added before it is written.
                // Progress is the share already sent, so 1024 of 4096 gives 25. A failed Write
                // only sets ret, and the loop stops at its next check; a non-null LastWriteError
                // stops it at once.
                while (iTotalLu < updateFile.Trame.Length)
                {
                    if (ret < 0)
                        break;
                    int iTotalToRead = updateFile.Trame.Length - iTotalLu;
                    if (iTotalToRead > 512)
                        iTotalToRead = 512;
                    wCrc = Utils.Util.CalculCrc16(updateFile.Trame, (int)iTotalLu, iTotalToRead, wCrc);
                    worker.ReportProgress(iTotalLu * 100 / updateFile.Trame.Length);
                    SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_SENDING, iTotalLu / 1024, updateFile.Trame.Length / 1024), Color.Black);

                    if (!Appli.CAppliUpdate.Instance.Write(updateFile.Trame, (int)iTotalLu, iTotalToRead))
                    {
                        ret = CParaErrModIHM.ERR_UPDATE_COM_APPLI;
                    }
                    if (Appli.CAppliUpdate.Instance.LastWriteError != null)
                    {
                        break;
                    }
                    iTotalLu += iTotalToRead;
                }
                // A cancel request is read only here, after the loop, and turns into the abort
                // code.
                if (worker.CancellationPending)
                    ret = CParaErrModIHM.ERR_UPDATE_ABORT;

                if (ret >= 0)
                {
                    if (Appli.CAppliUpdate.Instance.LastWriteError == null)
                    {
                        SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_VALIDATING, null, null), Color.Black);
                        // Validation gets the total length and the final chained CRC.
                        if (!Appli.CAppliUpdate.Instance.Valid(updateFile.Trame.Length, wCrc))
                            ret = CParaErrModIHM.ERR_UPDATE_COM_APPLI;

                        if (ret >= 0)
                        {
                            if (Appli.CAppliUpdate.Instance.LastValidError == null)
                            {
                                SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART, null, null), Color.Black);
                                if (!_frmPrinc._multicanalClt.AppliManager.Reboot(12000))
                                {
                                    ret = CParaErrModIHM.ERR_REBOOT;
                                }
                                else
                                {
                                    DateTime start = DateTime.Now;
                                    SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART_WAIT, null, null), Color.Black);
                                    // Waits for a time that grows with file size: whole KiB × 15 /
                                    // 100 seconds in integer arithmetic. A 200 KiB file waits a
                                    // little over 30 s; a file under 7 KiB hardly waits. The loop
                                    // spins without sleeping.
                                    do { } while ((updateFile.Trame.Length / 1024) * 15 / 100 >= (DateTime.Now - start).TotalSeconds);
                                    // The time-out text is shown in red first and replaced by the
                                    // success text only when the update application starts again.
                                    SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_UPDATE_RESTART_TIME_OUT, null, null), Color.Red);
                                    if (Appli.CAppliUpdate.Instance.Run(1000))
                                    {
                                        SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART_SUCCESS, null, null), Color.Green);
                                    }
                                }
                            }
                        }
                    }
                }
                // Final status: an error code first, else a write error, else a validation error;
                // on success the last message set above stays.
                if (ret < 0)
                {
                    SetLabelState(0, CParaErrModIHM.GetErrorNameWithNum(ret), Color.Red);
                }
                else if (Appli.CAppliUpdate.Instance.LastWriteError != null)
                {
                    SetLabelState(0, Appli.CAppliUpdate.Instance.LastWriteError, Color.Red);
                }
                else if (Appli.CAppliUpdate.Instance.LastValidError != null)
                {
                    SetLabelState(0, Appli.CAppliUpdate.Instance.LastValidError, Color.Red);
                }
            }
            worker.ReportProgress(0);
            EnableButtons(true);
            Appli.CAppliUpdate.Instance.Stop(1000);
            // Re-reads the version and clock after the update, so the labels show the new
            // firmware; on the UI thread, which owns the labels.
            Invoke(new Func<bool, bool>(InitInfosVersion), true);
        }

        /// <summary>
        /// BackgroundWorker raises ProgressChanged on the UI thread that started it, so the bar is
        /// set directly; the values reported are 0 to 100.
        /// </summary>
        void UpdateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Refreshes the directory named by FILE_HISTO_NOVOL, takes the first listed name that
        /// contains FILE_HISTO_MESURES and opens it, then looks the file entry up by the text
        /// before the first space of that name. Each failure shows a message and returns false; on
        /// success, file holds the entry whose NbSectorMax and RecType the workers use.
        /// </summary>
        bool OpenProductFile(out Appli.CAppliFFS.CFile file)
        {
            string sDateFile="";
            file = null;
            string sExtFile = VALRIFEN.CCommandBaseRadio.FILE_HISTO_MESURES;
            if (!Appli.CAppliFFS.Instance.RefreshDir(VALRIFEN.CCommandBaseRadio.FILE_HISTO_NOVOL))
            {
                return false;
            }            
            
            // Only the first matching name is used, even when several files match.
            foreach (IHM_capteurs.Appli.CAppliFFS.CFile fileTmp in Appli.CAppliFFS.Instance.ListFile)
            {
                if (fileTmp.Filename.Contains(sExtFile))
                {
                    sDateFile=fileTmp.Filename;
                    break;
                }
            }
            if (sDateFile.Length==0 || !Appli.CAppliFFS.Instance.OpenFile(VALRIFEN.CCommandBaseRadio.FILE_HISTO_NOVOL, sDateFile))
            {
                System.Windows.Forms.MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_OPEN, null, null), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
            if (Appli.CAppliFFS.Instance.KeyOpenFile.LastError != null)
            {
                System.Windows.Forms.MessageBox.Show(Appli.CAppliFFS.Instance.KeyOpenFile.LastError, i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
            // The lookup uses only the text before the first space of the listed name.
            file = Appli.CAppliFFS.Instance.GetFile(VALRIFEN.CCommandBaseRadio.FILE_HISTO_NOVOL, sDateFile.Split(' ')[0]);
            if (file == null)
            {
                System.Windows.Forms.MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_PRODUCT_READ, null, null), i18n.L._T_("Erreur"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only column 0, the date text, gets the custom comparison, and only while a sort order is
        /// set; other columns use the grid's own. Exceptions are swallowed, so one bad cell does
        /// not stop the sort.
        /// </summary>
        private void dataGridViewHisto_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                if (e.Column.Index == 0 && dataGridViewHisto.SortOrder != System.Windows.Forms.SortOrder.None)
                {
                    Utils.Util_mesures.compareDates(e);
                }
            }
            catch(Exception )
            { 
            }
        }

        /// <summary>
        /// Texts are translated once in the constructor; a later language change leaves this tab
        /// unchanged.
        /// </summary>
        void IFormLocalizable.OnLangChanged()
        {
            
        }

        #region installation composants
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components only; timers and the reception thread are handled by
        /// Deconnect_actions.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.TabControl tabBaseRadio;
        private System.Windows.Forms.TabPage tabParam;
        private System.Windows.Forms.TabPage tabInfo;
        private System.Windows.Forms.ListBox lstBoxConnexions;
        private System.Windows.Forms.Button btnAjoutCapteur;
        /// <summary>
        /// Sensor grid columns by cell index: 0 sensor number (read-only), 1 address (read-only, 12
        /// characters), 2 name (20), 3 slave number (3), 4 timeout in minutes (5). User row adding
        /// is off, so Rows.Count counts only real rows.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewCapteurs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gpBoxInfo;
        private System.Windows.Forms.Button btnMajLogiciel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Module grid columns: 0 slave number, 1 output "1" or "2", 2 sensor "1" to "3", 3 measure
        /// name, 4 and 5 the values at 4 mA and 20 mA. Row adding stays on, so the last row is the
        /// entry row.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewModules;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tabHistorique;
        private System.Windows.Forms.Button btnEcrireBase;
        private System.Windows.Forms.Button btnLireBase;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numUpDownNoEsclave;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tabMesInstant;
        private System.Windows.Forms.GroupBox gBoxCpt3;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox gBoxCpt2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox gBoxCpt1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBoxHaut3;
        private System.Windows.Forms.TextBox txtBoxTirant3;
        private System.Windows.Forms.TextBox txtBoxHaut2;
        private System.Windows.Forms.TextBox txtBoxTirant2;
        private System.Windows.Forms.TextBox txtBoxHaut1;
        private System.Windows.Forms.TextBox txtBoxTirant1;
        private System.Windows.Forms.TextBox txtBoxTemp3;
        private System.Windows.Forms.TextBox txtBoxDebit3;
        private System.Windows.Forms.TextBox txtBoxTemp2;
        private System.Windows.Forms.TextBox txtBoxDebit2;
        private System.Windows.Forms.TextBox txtBoxTemp1;
        private System.Windows.Forms.TextBox txtBoxDebit1;
        private System.Windows.Forms.Label labelTension3;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label labelTension2;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelTension1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnRaz1;
        private System.Windows.Forms.Button btnRaz3;
        private System.Windows.Forms.Button btnRaz2;
        /// <summary>
        /// Eight speed entries from resources; only the selected index is sent to the base and
        /// stored in the XML file.
        /// </summary>
        private System.Windows.Forms.ComboBox comboVitesse;
        private System.Windows.Forms.ProgressBar progressBarTens3;
        private System.Windows.Forms.ProgressBar progressBarTens2;
        private System.Windows.Forms.ProgressBar progressBarTens1;
        private System.Windows.Forms.ComboBox cbBoxCapteurs;
        /// <summary>
        /// A date column plus five value columns, all read-only; this caps the channels
        /// afficheMesuresHisto can show.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewHisto;
        private System.Windows.Forms.Button btnCSV;
        private System.Windows.Forms.Button btnLire;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartHisto;
        private System.Windows.Forms.Button btnRafraich;
        private System.Windows.Forms.ComboBox cbBoxTypeMesure;
        private System.Windows.Forms.Label label33;
        /// <summary>
        /// Both history workers support cancellation but report no progress; only UpdateWorker
        /// reports progress.
        /// </summary>
        private System.ComponentModel.BackgroundWorker ReadFileCsvWorker;
        private System.ComponentModel.BackgroundWorker ReadFileXmlWorker;
        private System.Windows.Forms.Label label34;
        /// <summary>
        /// afficheMesuresHisto and btnRafraich_Click treat indexes 0, 1 and 2 as hours, days and
        /// months.
        /// </summary>
        private System.Windows.Forms.ComboBox cbBoxProf;
        private System.Windows.Forms.NumericUpDown numUpDwnProf;
        private System.Windows.Forms.Button btnEffaceHisto;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelState;
        private System.ComponentModel.BackgroundWorker UpdateWorker;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button btnMAHeure;
        private System.Windows.Forms.TextBox txtBoxHeure;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelPID;
        private System.Windows.Forms.Label labelNoSerie;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnConfigUsine;
        private System.Windows.Forms.Button btnEffaceTab;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label labelAdAntenne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDRadio;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nom;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoEsclave;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoEsclaveModule420;
        private System.Windows.Forms.DataGridViewComboBoxColumn NoSortie;
        private System.Windows.Forms.DataGridViewComboBoxColumn ChoixCapteur;
        /// <summary>
        /// Its items are listed in a different order from _lstTypesdMesures; measure numbers come
        /// from matching the text, so the order here does not change what is sent.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn ChoixMesure;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valeur4mA;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valeur20mA;
        /// <summary>
        /// Designer layout. It also wires the worker, button and grid handlers and sets the voltage
        /// bars' maximum to 50, the scale updateTension uses.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabBaseRadioControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.ReadFileCsvWorker = new System.ComponentModel.BackgroundWorker();
            this.ReadFileXmlWorker = new System.ComponentModel.BackgroundWorker();
            this.UpdateWorker = new System.ComponentModel.BackgroundWorker();
            this.tabBaseRadio = new System.Windows.Forms.TabControl();
            this.tabParam = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnConfigUsine = new System.Windows.Forms.Button();
            this.comboVitesse = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numUpDownNoEsclave = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridViewCapteurs = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDRadio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoEsclave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEcrireBase = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btnLireBase = new System.Windows.Forms.Button();
            this.dataGridViewModules = new System.Windows.Forms.DataGridView();
            this.NoEsclaveModule420 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoSortie = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ChoixCapteur = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ChoixMesure = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Valeur4mA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valeur20mA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAjoutCapteur = new System.Windows.Forms.Button();
            this.lstBoxConnexions = new System.Windows.Forms.ListBox();
            this.tabMesInstant = new System.Windows.Forms.TabPage();
            this.btnMAHeure = new System.Windows.Forms.Button();
            this.txtBoxHeure = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.gBoxCpt3 = new System.Windows.Forms.GroupBox();
            this.progressBarTens3 = new System.Windows.Forms.ProgressBar();
            this.btnRaz3 = new System.Windows.Forms.Button();
            this.labelTension3 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtBoxTemp3 = new System.Windows.Forms.TextBox();
            this.txtBoxDebit3 = new System.Windows.Forms.TextBox();
            this.txtBoxHaut3 = new System.Windows.Forms.TextBox();
            this.txtBoxTirant3 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.gBoxCpt2 = new System.Windows.Forms.GroupBox();
            this.progressBarTens2 = new System.Windows.Forms.ProgressBar();
            this.btnRaz2 = new System.Windows.Forms.Button();
            this.labelTension2 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtBoxTemp2 = new System.Windows.Forms.TextBox();
            this.txtBoxDebit2 = new System.Windows.Forms.TextBox();
            this.txtBoxHaut2 = new System.Windows.Forms.TextBox();
            this.txtBoxTirant2 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.gBoxCpt1 = new System.Windows.Forms.GroupBox();
            this.progressBarTens1 = new System.Windows.Forms.ProgressBar();
            this.btnRaz1 = new System.Windows.Forms.Button();
            this.labelTension1 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtBoxTemp1 = new System.Windows.Forms.TextBox();
            this.txtBoxDebit1 = new System.Windows.Forms.TextBox();
            this.txtBoxHaut1 = new System.Windows.Forms.TextBox();
            this.txtBoxTirant1 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.tabHistorique = new System.Windows.Forms.TabPage();
            this.btnEffaceTab = new System.Windows.Forms.Button();
            this.btnEffaceHisto = new System.Windows.Forms.Button();
            this.numUpDwnProf = new System.Windows.Forms.NumericUpDown();
            this.label34 = new System.Windows.Forms.Label();
            this.cbBoxProf = new System.Windows.Forms.ComboBox();
            this.btnRafraich = new System.Windows.Forms.Button();
            this.cbBoxTypeMesure = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.chartHisto = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dataGridViewHisto = new System.Windows.Forms.DataGridView();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCSV = new System.Windows.Forms.Button();
            this.btnLire = new System.Windows.Forms.Button();
            this.cbBoxCapteurs = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelState = new System.Windows.Forms.Label();
            this.btnMajLogiciel = new System.Windows.Forms.Button();
            this.gpBoxInfo = new System.Windows.Forms.GroupBox();
            this.labelAdAntenne = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.labelNoSerie = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelPID = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabBaseRadio.SuspendLayout();
            this.tabParam.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownNoEsclave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCapteurs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewModules)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabMesInstant.SuspendLayout();
            this.gBoxCpt3.SuspendLayout();
            this.gBoxCpt2.SuspendLayout();
            this.gBoxCpt1.SuspendLayout();
            this.tabHistorique.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDwnProf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartHisto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHisto)).BeginInit();
            this.tabInfo.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gpBoxInfo.SuspendLayout();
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
            // tabBaseRadio
            // 
            this.tabBaseRadio.Controls.Add(this.tabParam);
            this.tabBaseRadio.Controls.Add(this.tabMesInstant);
            this.tabBaseRadio.Controls.Add(this.tabHistorique);
            this.tabBaseRadio.Controls.Add(this.tabInfo);
            resources.ApplyResources(this.tabBaseRadio, "tabBaseRadio");
            this.tabBaseRadio.Name = "tabBaseRadio";
            this.tabBaseRadio.SelectedIndex = 0;
            // 
            // tabParam
            // 
            this.tabParam.BackColor = System.Drawing.Color.Beige;
            this.tabParam.Controls.Add(this.groupBox2);
            this.tabParam.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabParam, "tabParam");
            this.tabParam.Name = "tabParam";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Beige;
            this.groupBox2.Controls.Add(this.btnConfigUsine);
            this.groupBox2.Controls.Add(this.comboVitesse);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.numUpDownNoEsclave);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.dataGridViewCapteurs);
            this.groupBox2.Controls.Add(this.btnEcrireBase);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.btnLireBase);
            this.groupBox2.Controls.Add(this.dataGridViewModules);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnConfigUsine
            // 
            resources.ApplyResources(this.btnConfigUsine, "btnConfigUsine");
            this.btnConfigUsine.Name = "btnConfigUsine";
            this.btnConfigUsine.UseVisualStyleBackColor = true;
            this.btnConfigUsine.Click += new System.EventHandler(this.btnConfigUsine_Click);
            // 
            // comboVitesse
            // 
            resources.ApplyResources(this.comboVitesse, "comboVitesse");
            this.comboVitesse.FormattingEnabled = true;
            this.comboVitesse.Items.AddRange(new object[] {
            resources.GetString("comboVitesse.Items"),
            resources.GetString("comboVitesse.Items1"),
            resources.GetString("comboVitesse.Items2"),
            resources.GetString("comboVitesse.Items3"),
            resources.GetString("comboVitesse.Items4"),
            resources.GetString("comboVitesse.Items5"),
            resources.GetString("comboVitesse.Items6"),
            resources.GetString("comboVitesse.Items7")});
            this.comboVitesse.Name = "comboVitesse";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numUpDownNoEsclave
            // 
            resources.ApplyResources(this.numUpDownNoEsclave, "numUpDownNoEsclave");
            this.numUpDownNoEsclave.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numUpDownNoEsclave.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownNoEsclave.Name = "numUpDownNoEsclave";
            this.numUpDownNoEsclave.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dataGridViewCapteurs
            // 
            this.dataGridViewCapteurs.AllowUserToAddRows = false;
            this.dataGridViewCapteurs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCapteurs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.IDRadio,
            this.Nom,
            this.NoEsclave,
            this.ColumnTo});
            resources.ApplyResources(this.dataGridViewCapteurs, "dataGridViewCapteurs");
            this.dataGridViewCapteurs.Name = "dataGridViewCapteurs";
            // 
            // Column1
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.MaxInputLength = 10;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // IDRadio
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IDRadio.DefaultCellStyle = dataGridViewCellStyle2;
            this.IDRadio.FillWeight = 185F;
            resources.ApplyResources(this.IDRadio, "IDRadio");
            this.IDRadio.MaxInputLength = 12;
            this.IDRadio.Name = "IDRadio";
            this.IDRadio.ReadOnly = true;
            this.IDRadio.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Nom
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Nom.DefaultCellStyle = dataGridViewCellStyle3;
            this.Nom.FillWeight = 250F;
            resources.ApplyResources(this.Nom, "Nom");
            this.Nom.MaxInputLength = 20;
            this.Nom.Name = "Nom";
            this.Nom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NoEsclave
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoEsclave.DefaultCellStyle = dataGridViewCellStyle4;
            this.NoEsclave.FillWeight = 140F;
            resources.ApplyResources(this.NoEsclave, "NoEsclave");
            this.NoEsclave.MaxInputLength = 3;
            this.NoEsclave.Name = "NoEsclave";
            this.NoEsclave.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnTo
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnTo.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.ColumnTo, "ColumnTo");
            this.ColumnTo.MaxInputLength = 5;
            this.ColumnTo.Name = "ColumnTo";
            this.ColumnTo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnEcrireBase
            // 
            resources.ApplyResources(this.btnEcrireBase, "btnEcrireBase");
            this.btnEcrireBase.Name = "btnEcrireBase";
            this.btnEcrireBase.UseVisualStyleBackColor = true;
            this.btnEcrireBase.Click += new System.EventHandler(this.btnEcrireBase_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnLireBase
            // 
            resources.ApplyResources(this.btnLireBase, "btnLireBase");
            this.btnLireBase.Name = "btnLireBase";
            this.btnLireBase.UseVisualStyleBackColor = true;
            this.btnLireBase.Click += new System.EventHandler(this.btnLireBase_Click);
            // 
            // dataGridViewModules
            // 
            this.dataGridViewModules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewModules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NoEsclaveModule420,
            this.NoSortie,
            this.ChoixCapteur,
            this.ChoixMesure,
            this.Valeur4mA,
            this.Valeur20mA});
            resources.ApplyResources(this.dataGridViewModules, "dataGridViewModules");
            this.dataGridViewModules.Name = "dataGridViewModules";
            this.dataGridViewModules.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewModules_RowValidated);
            // 
            // NoEsclaveModule420
            // 
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoEsclaveModule420.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.NoEsclaveModule420, "NoEsclaveModule420");
            this.NoEsclaveModule420.MaxInputLength = 100;
            this.NoEsclaveModule420.Name = "NoEsclaveModule420";
            this.NoEsclaveModule420.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NoSortie
            // 
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoSortie.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.NoSortie, "NoSortie");
            this.NoSortie.Items.AddRange(new object[] {
            "1",
            "2"});
            this.NoSortie.Name = "NoSortie";
            // 
            // ChoixCapteur
            // 
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChoixCapteur.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.ChoixCapteur, "ChoixCapteur");
            this.ChoixCapteur.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.ChoixCapteur.Name = "ChoixCapteur";
            // 
            // ChoixMesure
            // 
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChoixMesure.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.ChoixMesure, "ChoixMesure");
            this.ChoixMesure.Items.AddRange(new object[] {
            "tirant d\'air",
            "niveau",
            "débit",
            "température",
            "tension"});
            this.ChoixMesure.Name = "ChoixMesure";
            this.ChoixMesure.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Valeur4mA
            // 
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Valeur4mA.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.Valeur4mA, "Valeur4mA");
            this.Valeur4mA.MaxInputLength = 100;
            this.Valeur4mA.Name = "Valeur4mA";
            this.Valeur4mA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Valeur20mA
            // 
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Valeur20mA.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.Valeur20mA, "Valeur20mA");
            this.Valeur20mA.MaxInputLength = 100;
            this.Valeur20mA.Name = "Valeur20mA";
            this.Valeur20mA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Beige;
            this.groupBox1.Controls.Add(this.btnAjoutCapteur);
            this.groupBox1.Controls.Add(this.lstBoxConnexions);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnAjoutCapteur
            // 
            resources.ApplyResources(this.btnAjoutCapteur, "btnAjoutCapteur");
            this.btnAjoutCapteur.Name = "btnAjoutCapteur";
            this.btnAjoutCapteur.UseVisualStyleBackColor = true;
            this.btnAjoutCapteur.Click += new System.EventHandler(this.btnAjoutCapteur_Click);
            // 
            // lstBoxConnexions
            // 
            resources.ApplyResources(this.lstBoxConnexions, "lstBoxConnexions");
            this.lstBoxConnexions.FormattingEnabled = true;
            this.lstBoxConnexions.MultiColumn = true;
            this.lstBoxConnexions.Name = "lstBoxConnexions";
            this.lstBoxConnexions.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // tabMesInstant
            // 
            this.tabMesInstant.BackColor = System.Drawing.Color.Beige;
            this.tabMesInstant.Controls.Add(this.btnMAHeure);
            this.tabMesInstant.Controls.Add(this.txtBoxHeure);
            this.tabMesInstant.Controls.Add(this.label35);
            this.tabMesInstant.Controls.Add(this.gBoxCpt3);
            this.tabMesInstant.Controls.Add(this.gBoxCpt2);
            this.tabMesInstant.Controls.Add(this.gBoxCpt1);
            resources.ApplyResources(this.tabMesInstant, "tabMesInstant");
            this.tabMesInstant.Name = "tabMesInstant";
            // 
            // btnMAHeure
            // 
            resources.ApplyResources(this.btnMAHeure, "btnMAHeure");
            this.btnMAHeure.Name = "btnMAHeure";
            this.btnMAHeure.UseVisualStyleBackColor = true;
            this.btnMAHeure.Click += new System.EventHandler(this.btnMAHeure_Click);
            // 
            // txtBoxHeure
            // 
            resources.ApplyResources(this.txtBoxHeure, "txtBoxHeure");
            this.txtBoxHeure.Name = "txtBoxHeure";
            this.txtBoxHeure.ReadOnly = true;
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // gBoxCpt3
            // 
            this.gBoxCpt3.Controls.Add(this.progressBarTens3);
            this.gBoxCpt3.Controls.Add(this.btnRaz3);
            this.gBoxCpt3.Controls.Add(this.labelTension3);
            this.gBoxCpt3.Controls.Add(this.label30);
            this.gBoxCpt3.Controls.Add(this.label29);
            this.gBoxCpt3.Controls.Add(this.label28);
            this.gBoxCpt3.Controls.Add(this.txtBoxTemp3);
            this.gBoxCpt3.Controls.Add(this.txtBoxDebit3);
            this.gBoxCpt3.Controls.Add(this.txtBoxHaut3);
            this.gBoxCpt3.Controls.Add(this.txtBoxTirant3);
            this.gBoxCpt3.Controls.Add(this.label20);
            this.gBoxCpt3.Controls.Add(this.label19);
            this.gBoxCpt3.Controls.Add(this.label18);
            this.gBoxCpt3.Controls.Add(this.label17);
            this.gBoxCpt3.Controls.Add(this.label16);
            resources.ApplyResources(this.gBoxCpt3, "gBoxCpt3");
            this.gBoxCpt3.Name = "gBoxCpt3";
            this.gBoxCpt3.TabStop = false;
            // 
            // progressBarTens3
            // 
            this.progressBarTens3.ForeColor = System.Drawing.Color.DarkBlue;
            resources.ApplyResources(this.progressBarTens3, "progressBarTens3");
            this.progressBarTens3.Maximum = 50;
            this.progressBarTens3.Name = "progressBarTens3";
            // 
            // btnRaz3
            // 
            resources.ApplyResources(this.btnRaz3, "btnRaz3");
            this.btnRaz3.Name = "btnRaz3";
            this.btnRaz3.UseVisualStyleBackColor = true;
            this.btnRaz3.Click += new System.EventHandler(this.btnRaz3_Click);
            // 
            // labelTension3
            // 
            resources.ApplyResources(this.labelTension3, "labelTension3");
            this.labelTension3.Name = "labelTension3";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // txtBoxTemp3
            // 
            resources.ApplyResources(this.txtBoxTemp3, "txtBoxTemp3");
            this.txtBoxTemp3.Name = "txtBoxTemp3";
            this.txtBoxTemp3.ReadOnly = true;
            // 
            // txtBoxDebit3
            // 
            resources.ApplyResources(this.txtBoxDebit3, "txtBoxDebit3");
            this.txtBoxDebit3.Name = "txtBoxDebit3";
            this.txtBoxDebit3.ReadOnly = true;
            // 
            // txtBoxHaut3
            // 
            resources.ApplyResources(this.txtBoxHaut3, "txtBoxHaut3");
            this.txtBoxHaut3.Name = "txtBoxHaut3";
            this.txtBoxHaut3.ReadOnly = true;
            // 
            // txtBoxTirant3
            // 
            resources.ApplyResources(this.txtBoxTirant3, "txtBoxTirant3");
            this.txtBoxTirant3.Name = "txtBoxTirant3";
            this.txtBoxTirant3.ReadOnly = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // gBoxCpt2
            // 
            this.gBoxCpt2.Controls.Add(this.progressBarTens2);
            this.gBoxCpt2.Controls.Add(this.btnRaz2);
            this.gBoxCpt2.Controls.Add(this.labelTension2);
            this.gBoxCpt2.Controls.Add(this.label31);
            this.gBoxCpt2.Controls.Add(this.label27);
            this.gBoxCpt2.Controls.Add(this.label10);
            this.gBoxCpt2.Controls.Add(this.txtBoxTemp2);
            this.gBoxCpt2.Controls.Add(this.txtBoxDebit2);
            this.gBoxCpt2.Controls.Add(this.txtBoxHaut2);
            this.gBoxCpt2.Controls.Add(this.txtBoxTirant2);
            this.gBoxCpt2.Controls.Add(this.label15);
            this.gBoxCpt2.Controls.Add(this.label14);
            this.gBoxCpt2.Controls.Add(this.label13);
            this.gBoxCpt2.Controls.Add(this.label12);
            this.gBoxCpt2.Controls.Add(this.label11);
            resources.ApplyResources(this.gBoxCpt2, "gBoxCpt2");
            this.gBoxCpt2.Name = "gBoxCpt2";
            this.gBoxCpt2.TabStop = false;
            // 
            // progressBarTens2
            // 
            this.progressBarTens2.ForeColor = System.Drawing.Color.DarkBlue;
            resources.ApplyResources(this.progressBarTens2, "progressBarTens2");
            this.progressBarTens2.Maximum = 50;
            this.progressBarTens2.Name = "progressBarTens2";
            // 
            // btnRaz2
            // 
            resources.ApplyResources(this.btnRaz2, "btnRaz2");
            this.btnRaz2.Name = "btnRaz2";
            this.btnRaz2.UseVisualStyleBackColor = true;
            this.btnRaz2.Click += new System.EventHandler(this.btnRaz2_Click);
            // 
            // labelTension2
            // 
            resources.ApplyResources(this.labelTension2, "labelTension2");
            this.labelTension2.Name = "labelTension2";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtBoxTemp2
            // 
            resources.ApplyResources(this.txtBoxTemp2, "txtBoxTemp2");
            this.txtBoxTemp2.Name = "txtBoxTemp2";
            this.txtBoxTemp2.ReadOnly = true;
            // 
            // txtBoxDebit2
            // 
            resources.ApplyResources(this.txtBoxDebit2, "txtBoxDebit2");
            this.txtBoxDebit2.Name = "txtBoxDebit2";
            this.txtBoxDebit2.ReadOnly = true;
            // 
            // txtBoxHaut2
            // 
            resources.ApplyResources(this.txtBoxHaut2, "txtBoxHaut2");
            this.txtBoxHaut2.Name = "txtBoxHaut2";
            this.txtBoxHaut2.ReadOnly = true;
            // 
            // txtBoxTirant2
            // 
            resources.ApplyResources(this.txtBoxTirant2, "txtBoxTirant2");
            this.txtBoxTirant2.Name = "txtBoxTirant2";
            this.txtBoxTirant2.ReadOnly = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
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
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // gBoxCpt1
            // 
            this.gBoxCpt1.Controls.Add(this.progressBarTens1);
            this.gBoxCpt1.Controls.Add(this.btnRaz1);
            this.gBoxCpt1.Controls.Add(this.labelTension1);
            this.gBoxCpt1.Controls.Add(this.label32);
            this.gBoxCpt1.Controls.Add(this.label9);
            this.gBoxCpt1.Controls.Add(this.label8);
            this.gBoxCpt1.Controls.Add(this.txtBoxTemp1);
            this.gBoxCpt1.Controls.Add(this.txtBoxDebit1);
            this.gBoxCpt1.Controls.Add(this.txtBoxHaut1);
            this.gBoxCpt1.Controls.Add(this.txtBoxTirant1);
            this.gBoxCpt1.Controls.Add(this.label22);
            this.gBoxCpt1.Controls.Add(this.label23);
            this.gBoxCpt1.Controls.Add(this.label24);
            this.gBoxCpt1.Controls.Add(this.label25);
            this.gBoxCpt1.Controls.Add(this.label26);
            resources.ApplyResources(this.gBoxCpt1, "gBoxCpt1");
            this.gBoxCpt1.Name = "gBoxCpt1";
            this.gBoxCpt1.TabStop = false;
            // 
            // progressBarTens1
            // 
            this.progressBarTens1.ForeColor = System.Drawing.Color.DarkBlue;
            resources.ApplyResources(this.progressBarTens1, "progressBarTens1");
            this.progressBarTens1.Maximum = 50;
            this.progressBarTens1.Name = "progressBarTens1";
            // 
            // btnRaz1
            // 
            resources.ApplyResources(this.btnRaz1, "btnRaz1");
            this.btnRaz1.Name = "btnRaz1";
            this.btnRaz1.UseVisualStyleBackColor = true;
            this.btnRaz1.Click += new System.EventHandler(this.btnRaz1_Click);
            // 
            // labelTension1
            // 
            resources.ApplyResources(this.labelTension1, "labelTension1");
            this.labelTension1.Name = "labelTension1";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtBoxTemp1
            // 
            resources.ApplyResources(this.txtBoxTemp1, "txtBoxTemp1");
            this.txtBoxTemp1.Name = "txtBoxTemp1";
            this.txtBoxTemp1.ReadOnly = true;
            // 
            // txtBoxDebit1
            // 
            resources.ApplyResources(this.txtBoxDebit1, "txtBoxDebit1");
            this.txtBoxDebit1.Name = "txtBoxDebit1";
            this.txtBoxDebit1.ReadOnly = true;
            // 
            // txtBoxHaut1
            // 
            resources.ApplyResources(this.txtBoxHaut1, "txtBoxHaut1");
            this.txtBoxHaut1.Name = "txtBoxHaut1";
            this.txtBoxHaut1.ReadOnly = true;
            // 
            // txtBoxTirant1
            // 
            resources.ApplyResources(this.txtBoxTirant1, "txtBoxTirant1");
            this.txtBoxTirant1.Name = "txtBoxTirant1";
            this.txtBoxTirant1.ReadOnly = true;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // tabHistorique
            // 
            this.tabHistorique.BackColor = System.Drawing.Color.Beige;
            this.tabHistorique.Controls.Add(this.btnEffaceTab);
            this.tabHistorique.Controls.Add(this.btnEffaceHisto);
            this.tabHistorique.Controls.Add(this.numUpDwnProf);
            this.tabHistorique.Controls.Add(this.label34);
            this.tabHistorique.Controls.Add(this.cbBoxProf);
            this.tabHistorique.Controls.Add(this.btnRafraich);
            this.tabHistorique.Controls.Add(this.cbBoxTypeMesure);
            this.tabHistorique.Controls.Add(this.label33);
            this.tabHistorique.Controls.Add(this.chartHisto);
            this.tabHistorique.Controls.Add(this.dataGridViewHisto);
            this.tabHistorique.Controls.Add(this.btnCSV);
            this.tabHistorique.Controls.Add(this.btnLire);
            this.tabHistorique.Controls.Add(this.cbBoxCapteurs);
            this.tabHistorique.Controls.Add(this.label1);
            resources.ApplyResources(this.tabHistorique, "tabHistorique");
            this.tabHistorique.Name = "tabHistorique";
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
            // numUpDwnProf
            // 
            resources.ApplyResources(this.numUpDwnProf, "numUpDwnProf");
            this.numUpDwnProf.Name = "numUpDwnProf";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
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
            // btnRafraich
            // 
            resources.ApplyResources(this.btnRafraich, "btnRafraich");
            this.btnRafraich.Name = "btnRafraich";
            this.btnRafraich.UseVisualStyleBackColor = true;
            this.btnRafraich.Click += new System.EventHandler(this.btnRafraich_Click);
            // 
            // cbBoxTypeMesure
            // 
            this.cbBoxTypeMesure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoxTypeMesure.FormattingEnabled = true;
            this.cbBoxTypeMesure.Items.AddRange(new object[] {
            resources.GetString("cbBoxTypeMesure.Items"),
            resources.GetString("cbBoxTypeMesure.Items1"),
            resources.GetString("cbBoxTypeMesure.Items2"),
            resources.GetString("cbBoxTypeMesure.Items3"),
            resources.GetString("cbBoxTypeMesure.Items4")});
            resources.ApplyResources(this.cbBoxTypeMesure, "cbBoxTypeMesure");
            this.cbBoxTypeMesure.Name = "cbBoxTypeMesure";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // chartHisto
            // 
            chartArea1.Name = "ChartArea1";
            this.chartHisto.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chartHisto.Legends.Add(legend1);
            resources.ApplyResources(this.chartHisto, "chartHisto");
            this.chartHisto.Name = "chartHisto";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chartHisto.Series.Add(series1);
            // 
            // dataGridViewHisto
            // 
            this.dataGridViewHisto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewHisto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDate,
            this.Column4,
            this.Column3,
            this.Column2,
            this.Column5,
            this.Column6});
            resources.ApplyResources(this.dataGridViewHisto, "dataGridViewHisto");
            this.dataGridViewHisto.Name = "dataGridViewHisto";
            this.dataGridViewHisto.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridViewHisto_SortCompare);
            // 
            // ColDate
            // 
            resources.ApplyResources(this.ColDate, "ColDate");
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column5
            // 
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // btnCSV
            // 
            resources.ApplyResources(this.btnCSV, "btnCSV");
            this.btnCSV.Name = "btnCSV";
            this.btnCSV.UseVisualStyleBackColor = true;
            this.btnCSV.Click += new System.EventHandler(this.btnCSV_Click);
            // 
            // btnLire
            // 
            resources.ApplyResources(this.btnLire, "btnLire");
            this.btnLire.Name = "btnLire";
            this.btnLire.UseVisualStyleBackColor = true;
            this.btnLire.Click += new System.EventHandler(this.btnLire_Click);
            // 
            // cbBoxCapteurs
            // 
            this.cbBoxCapteurs.FormattingEnabled = true;
            resources.ApplyResources(this.cbBoxCapteurs, "cbBoxCapteurs");
            this.cbBoxCapteurs.Name = "cbBoxCapteurs";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabInfo
            // 
            this.tabInfo.BackColor = System.Drawing.Color.Beige;
            this.tabInfo.Controls.Add(this.groupBox3);
            this.tabInfo.Controls.Add(this.gpBoxInfo);
            resources.ApplyResources(this.tabInfo, "tabInfo");
            this.tabInfo.Name = "tabInfo";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.progressBar);
            this.groupBox3.Controls.Add(this.labelState);
            this.groupBox3.Controls.Add(this.btnMajLogiciel);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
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
            // gpBoxInfo
            // 
            this.gpBoxInfo.Controls.Add(this.labelAdAntenne);
            this.gpBoxInfo.Controls.Add(this.label36);
            this.gpBoxInfo.Controls.Add(this.labelNoSerie);
            this.gpBoxInfo.Controls.Add(this.label21);
            this.gpBoxInfo.Controls.Add(this.labelVersion);
            this.gpBoxInfo.Controls.Add(this.labelPID);
            this.gpBoxInfo.Controls.Add(this.label3);
            this.gpBoxInfo.Controls.Add(this.label5);
            resources.ApplyResources(this.gpBoxInfo, "gpBoxInfo");
            this.gpBoxInfo.Name = "gpBoxInfo";
            this.gpBoxInfo.TabStop = false;
            // 
            // labelAdAntenne
            // 
            resources.ApplyResources(this.labelAdAntenne, "labelAdAntenne");
            this.labelAdAntenne.Name = "labelAdAntenne";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // labelNoSerie
            // 
            resources.ApplyResources(this.labelNoSerie, "labelNoSerie");
            this.labelNoSerie.Name = "labelNoSerie";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // labelPID
            // 
            resources.ApplyResources(this.labelPID, "labelPID");
            this.labelPID.Name = "labelPID";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // TabBaseRadioControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Beige;
            this.Controls.Add(this.tabBaseRadio);
            this.Name = "TabBaseRadioControl";
            this.tabBaseRadio.ResumeLayout(false);
            this.tabParam.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownNoEsclave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCapteurs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewModules)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tabMesInstant.ResumeLayout(false);
            this.tabMesInstant.PerformLayout();
            this.gBoxCpt3.ResumeLayout(false);
            this.gBoxCpt3.PerformLayout();
            this.gBoxCpt2.ResumeLayout(false);
            this.gBoxCpt2.PerformLayout();
            this.gBoxCpt1.ResumeLayout(false);
            this.gBoxCpt1.PerformLayout();
            this.tabHistorique.ResumeLayout(false);
            this.tabHistorique.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDwnProf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartHisto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHisto)).EndInit();
            this.tabInfo.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gpBoxInfo.ResumeLayout(false);
            this.gpBoxInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
