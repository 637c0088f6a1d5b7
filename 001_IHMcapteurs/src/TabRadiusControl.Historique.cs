/*
 * Reads a radius sensor's echo list and instantaneous distance. It also loads the sensor's
 * measurement history and exports its stored history file to CSV. History comes either from a
 * saved XML file (connection type 1 or no connection) or from the ReadFileXmlWorker background
 * worker, and LitFichierMesuresXML lays the loaded _MesuresRadius into the grid and a time chart,
 * filtered by the chosen depth. The channel list it fills in comboVoieGraphe is mapped to measure
 * channel indexes by _getVoieIdFromSelection, which btnRafraichGraphe_Click also uses to redraw
 * the chart. The exports run on background workers behind a modal WaitForm, with the UI thread
 * holding a lock on CAppliFFS.Instance until the worker signals wform.AutoReset.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using IHM_capteurs.Utils;
using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.Formes;
using IHM_capteurs.Radius;

using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.DataVisualization;

/*!
    \class IHM_capteurs::TabRadiusControl
    \brief Classe de l'onglet radius
*/
namespace IHM_capteurs
{
    #region Class *** TabRadiusControl ***
    /// <summary>
    /// Tab Radius control
    /// </summary>
    public sealed partial class TabRadiusControl : TabControlPere, IFormLocalizable
    {
        #region Manage Dataview columns name
        //---------------------------------------------------------------------
        /// <summary>
        /// Lecture des 8 echos les plus puissants
        /// </summary>
        private void _relireEchos()
        {
            string reponse;
            // Connection type 1 is treated as one whose echo answer does not come back in this
            // reply, so no measurement is forced and the parsing below is skipped for it. Every
            // other type forces a fresh measurement and allows 100 ms before asking for the
            // echoes.
            if (_iTypeConn != 1)
            {
                // Demande nouvelle mesure
                reponse = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_FORCE_MESURE, _iTypeConn, _strAdRadio), false);
                Thread.Sleep(100);
            }

            reponse = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_ALL_ECHOS, _iTypeConn, _strAdRadio), false);
            // Either terminator marks a complete reply. Anything else, such as an error text, is
            // shown to the user and the grid and label keep their previous content.
            if (!reponse.EndsWith(CCommandRadius.C_FIN_REPONSE) && !reponse.EndsWith(CCommandRadius.C_FIN_REPONSE2)) // commande disponible depuis la 4.6.101
            {
                MessageBox.Show(this,string.Format(L._T_("Echec lecture 8 échos les plus puissants\n{0}"),reponse),L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Erreur lecture 8 echos les plus puissants :" + reponse);
                return;
            }
            // Old echoes and the previous instantaneous value are wiped only once a valid reply
            // has arrived.
            dataGridViewListeEchos.Rows.Clear();
            labelTirantAirInstantane.Text = "";
            if (_iTypeConn == 1)
            {
                MessageBox.Show(this,L._T_("La demande de lecture des échos a été effectuée.\nLa réponse peut prendre plusieurs minutes, en fonction de la période de transmission des mesures ou au maximum 10 min"),L._T_("Information"),MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            else
            {
                string[] lignes = reponse.Split('\n');
                int nbEchos = 0;
                for (int iLine = 1; iLine < lignes.Length; iLine++)
                {
                	// distance 1 998 amplitude 159          : distance en mm et amplitude
                    string[] parts = lignes[iLine].Split(' ');
                    if (parts.Length >= 4)
                    {
                        try
                        {
                            // Both numbers are parsed with en-US culture so a '.' decimal
                            // separator works whatever the UI culture. Fields "1998" and "159"
                            // give a row of 1.998 m and 159. A line that fails to parse is logged
                            // and skipped, not fatal.
                            double fEcho = double.Parse (parts[1], CultureInfo.GetCultureInfo("en-US"))/1000.0;
                            double fAmplitude = double.Parse (parts[3], CultureInfo.GetCultureInfo("en-US"))/1.0;
                            // An all-zero pair is an empty echo slot and is not listed.
                            if (fEcho==0 && fAmplitude==0) {continue;}
                            dataGridViewListeEchos.Rows.Add(new object[] { fEcho, fAmplitude});
                            nbEchos++;
                        }
                        catch (System.Exception ex)
                        {
                            System.Console.WriteLine("Echec lecture echo pour ligne :" + iLine  + " *** " + ex.Message);
                        }
                    }
                }
                // Rows are ordered by distance, nearest echo first, and the selection is cleared
                // so no echo appears picked.
                dataGridViewListeEchos.Sort(dataGridViewListeEchos.Columns[0],ListSortDirection.Ascending);
                dataGridViewListeEchos.ClearSelection();
            	dataGridViewListeEchos.CurrentCell = null;
                // Demande lecture mesure instantannee 
                reponse = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_MES_INSTANT, _iTypeConn, _strAdRadio), false);
                // A failed instantaneous read is only logged; the echo table already filled stays
                // displayed and the label stays empty.
                if (!reponse.EndsWith(CCommandRadius.C_FIN_REPONSE) && !reponse.EndsWith(CCommandRadius.C_FIN_REPONSE2)) // commande disponible depuis la 4.6.101
                {
                    Console.WriteLine("Timer mes instant ... recu reponse erreur du MC: " + reponse);
                }
                else
                {
                    string[] lignes2 = reponse.Split('\n');
                    // The reply needs at least seven lines. The value after '=' on its first line
                    // is the distance in millimetres, so 2500 is shown as 2.5.
                    if (lignes2.Length >= 7)
                    {
                        string partStr = Util.getReponseCourte(lignes2, 0, "=");
                        try
                        {
                            double distanceMm = double.Parse (partStr, CultureInfo.GetCultureInfo("en-US"));
                            labelTirantAirInstantane.Text = (distanceMm/1000.0).ToString();
                        }
                        catch (System.Exception ex)
                        {
                            Console.WriteLine("Distance :Erreur parse reponse :" + partStr + ":" + ex.Message);
                            return;
                        }
                    }
                }
            }
        }
/// <summary>
/// Efface l'affichage des courbes et du tableau
/// </summary>
        private void _clearDisplayedMeasures()
        {
            // Only the series and the rows go; grid columns and chart titles stay, so
            // LitFichierMesuresXML can refill the same columns.
            chartHistorique.Series.Clear();

            dataGridViewHisto.Rows.Clear();
        }

        private void btnParcourir_Click(object sender, EventArgs e)
        {
            // A click while an export is still running is ignored.
            if (ReadFileCsvWorker.IsBusy)
            {
                return;
            }
            string formTitle = L._T_("Enregistrement des mesures");
            WaitForm wform = new WaitForm(this, false);
            wform.Text = formTitle;
            wform.LabelWait.Text = formTitle + " ...";
            // The UI thread locks CAppliFFS.Instance for the whole export and releases it itself
            // after the dialog ends, since Monitor ownership belongs to the thread that entered.
            // ReadFileCsvWorker_DoWork reads the arguments as wait form,
            // measures-rather-than-overflows flag and flow-unit title for the CSV header.
            System.Threading.Monitor.Enter(CAppliFFS.Instance);
            ReadFileCsvWorker.RunWorkerAsync(new object[] { wform, true,_get_CurrentTitleUniteDebit() });
            // ShowDialog returns when the worker sets the form's DialogResult to OK. Cancel means
            // the user pressed the button: cancellation is requested, the form is shown again
            // without that button, and the UI thread waits on AutoReset, which the worker sets on
            // every exit path, before releasing the lock.
            if (wform.ShowDialog() == DialogResult.Cancel)
            {
                ReadFileCsvWorker.CancelAsync();
                wform.LabelWait.Text = L._T_("Enregistrement annulé...");
                wform.ButtonCancel.Hide();
                wform.Show();
                wform.Update();
                wform.AutoReset.WaitOne();
            }
            System.Threading.Monitor.Exit(CAppliFFS.Instance);
            wform.Close();
            wform.Dispose();
        }

        private void btnLecture_Click(object sender, EventArgs e)
        {
            bool bCancelled = false;
            _clearDisplayedMeasures();
            // With connection type 1 or no connection, history comes from an XML file the user
            // chose earlier; otherwise it is read from the sensor through ReadFileXmlWorker.
            if (_iTypeConn == 1 || !m_formPrinc.IsConnect)
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.DefaultExt = ".xml";
                openFileDialog1.InitialDirectory = Util_Registry.GetWorkingFolderInRegistry();
                openFileDialog1.Multiselect =false;
                openFileDialog1.Filter = @"XML Files|*.xml";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.RestoreDirectory = true;
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.CheckPathExists = true;
                openFileDialog1.Title = L._T_("Choix du fichier historique de mesures");
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                txtBoxNomFicHisto.Text = openFileDialog1.FileName;
                string sNomFichier = txtBoxNomFicHisto.Text;
                if (sNomFichier.Length == 0 || !System.IO.File.Exists(sNomFichier))
                {
                    MessageBox.Show(this, String.Format(L._T_("Erreur le fichier historique des mesures '{0}' est introuvable"), sNomFichier), L._T_("Echec chargement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // The chosen path is stored through Util_Registry, whose working folder is the
                // starting directory of later file dialogs.
                Util_Registry.WriteWorkingFolderInRegistry(sNomFichier);
                Type[] overrides = new Type[] { typeof(CMesuresBean) };
                try
                {
                    // The file must hold one serialized CMesuresBean. Any read or format error is
                    // shown and leaves the grid and chart empty, as they were cleared above.
                    XmlSerializer[] serializers = XmlSerializer.FromTypes(overrides);

                    TextReader reader = new StreamReader(sNomFichier);
                    _MesuresRadius = (CMesuresBean)serializers[0].Deserialize(reader);
                    reader.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(L._T_("Erreur de lecture du fichier XMl : {0}"), ex.Message));
                    return;
                }
    			// Mise en forme données
                LitFichierMesuresXML();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return;
            }
            // Lecture historique des mesures du Radius
            object[] arg = new object[2];
            // The sensor read starts only if no earlier read is busy. It uses the same wait form,
            // lock and cancel handshake as btnParcourir_Click, passing the wait form and true.
            if (!ReadFileXmlWorker.IsBusy)
            {
                WaitForm wform = new WaitForm(this, false);
                wform.Text = L._T_("Lecture des mesures");
                wform.LabelWait.Text = L._T_("Lecture des mesures du radius ...");
                arg[0] = wform;
                arg[1] = true;
                System.Threading.Monitor.Enter(CAppliFFS.Instance);
                ReadFileXmlWorker.RunWorkerAsync(arg);
                if (wform.ShowDialog() == DialogResult.Cancel)
                {
                    ReadFileXmlWorker.CancelAsync();
                    wform.LabelWait.Text = L._T_("Lecture annulée...");
                    wform.ButtonCancel.Hide();
                    wform.Show();
                    wform.Update();
                    wform.AutoReset.WaitOne();
                    bCancelled = true;
                }
                System.Threading.Monitor.Exit(CAppliFFS.Instance);
                // A cancelled read leaves the display empty; otherwise the current content of
                // _MesuresRadius is formatted.
                if (!bCancelled)
                {
                    LitFichierMesuresXML();
                }
                wform.Close();
                wform.Dispose();
            }

        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Traitement du fichier des mesures XML
        /// </summary>
        private void LitFichierMesuresXML()
        {
            // Both dates default to now and are replaced only when the first and last measures
            // pass the depth filter. They are used only to pick the axis interval when depth is 0.
            DateTime dtFirst = DateTime.Now;
            DateTime dtLast = DateTime.Now;
            try
            {
                Series s = new Series();
                s.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                s.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
                // Depth is typed in the unit chosen in cbBoxProf and converted to hours: index 0
                // is hours, 1 is days (x24), 2 is months of 31 days. A value of 3 with index 2
                // gives 3*24*31 = 2232 hours.
                int profondeur = decimal.ToInt32(numUpDwnProf.Value);

                // init profondeur en heures
                if (cbBoxProf.SelectedIndex == 1)
                {
                    profondeur = profondeur * 24;
                }
                if (cbBoxProf.SelectedIndex == 2)
                {
                    profondeur = profondeur *24 * 31;
                }

                // The channel list is rebuilt from the data on each load.
                comboVoieGraphe.Items.Clear(); // vide les voies possibles

                int nbMes = _MesuresRadius.getNbMes();
                if (nbMes == 0)
                {
                    MessageBox.Show(this, L._T_("Pas de mesures"), L._T_("Fin traitement"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Console.WriteLine("Pas de voies de mesures lues");                    
                    return;
                }
                DateTime nnow = DateTime.Now;

                // Depth 0 means no limit. Otherwise measures dated before now minus the depth are
                // dropped, so 48 keeps only the last two days.
                if (profondeur > 0)
                {
                    nnow = nnow.AddHours(-profondeur);
                }

                bool bFirstVoie = false;
                for (int iMes = 0; iMes < nbMes; iMes++)
                {
                    Radius.Mesure mesu = _MesuresRadius.getMes(iMes);
                    int nbVoies = mesu.getNbVoies();

                    if (nbVoies == 0) { continue; } // ne devrait pas arrive, pas de mesure sans données
                    DateTime d1 = mesu._dateMesure;
                    if (profondeur > 0 && d1.CompareTo(nnow) < 0) { continue; } // skip les mesures non retenues en fonction de la profondeur demandée
                                                                                // First and last mesures 
                    if (iMes == 0) { dtFirst = d1; } else if (iMes == nbMes - 1) { dtLast = d1; }

                    // Column 0 holds the date as text; channel values fill columns from 1 on, in
                    // the order they appear in the measure.
                    int indexRow = dataGridViewHisto.Rows.Add(new object[] { string.Format("{0:dd/MM/yyyy HH:mm}", d1) });
                    int iCol = 1;
                    // A measure with a single channel gets a row holding only its date.
                    if (nbVoies > 1)
                    {
                        for (int iVoie = 0; iVoie < nbVoies; iVoie++)
                        {
                            string typeVoie = mesu.getVoieType(iVoie);
                            // Sample channels never get a column. Among power channels only the
                            // one named "puissance1" (any case) is kept. When the measure has more
                            // than 22 channels, its value comes from channel 22 instead of its own
                            // index, and its trailing '1' is dropped so it is listed as
                            // "puissance".
                            if (typeVoie.Contains("sample")) { continue; }
                            double fValue;
                            if (typeVoie.Contains("puissance"))
                            {
                                if (string.Compare(typeVoie, "puissance", true) == 0 || string.Compare(typeVoie, "puissance1", true) != 0) { continue; }
                                fValue = mesu.getVoieValeur(nbVoies > 22 ? 22 : iVoie);
                                typeVoie = typeVoie.Remove(typeVoie.Length - 1);
                            }
                            else
                            {
                                fValue = mesu.getVoieValeur(iVoie);
                            }
                            // comboVoieGraphe is filled only from the first kept multi-channel
                            // measure, so its entries line up with the grid columns of measures
                            // sharing that layout.
                            if (!bFirstVoie)
                            {
                                Util_log.LogDebugMessage("LitFichierMesuresXML - sTypeVoie=" + typeVoie, ELog_Level.Log_Debug);
                                comboVoieGraphe.Items.Add(Util_i18n.GetVoieTypeI18N(typeVoie));
                            }
                            // Channels past the grid's last column are dropped for this row.
                            if (dataGridViewHisto.ColumnCount - 1 < iCol) { break; }
                            dataGridViewHisto.Rows[indexRow].Cells[iCol].Value = fValue;
                            iCol++;
                        }
                        bFirstVoie = true;
                    }

                    // The default curve plots grid column 4, the fourth kept channel of the row.
                    s.Points.AddXY(d1, dataGridViewHisto.Rows[indexRow].Cells[4].Value);
                }
                // Done all mesures
                if (chartHistorique.Titles.Count == 0)
                {
                    chartHistorique.Titles.Add(L._T_("Mesures historiques"));
                }
                s.IsVisibleInLegend = false;
                chartHistorique.ChartAreas[0].AxisX.Title = L._T_("Date et Heure");
                chartHistorique.ChartAreas[0].AxisX.LabelStyle.Format = "dd/MM/yyyy HH:mm";

                // With a depth, hours and days get an interval of 1 and months get 2. With no
                // depth, an interval of 1 is set when the first and last dates are at least an
                // hour apart; otherwise the current interval is left as it is. The interval type
                // is Auto in every case.
                if (profondeur != 0)
                {
                    if (cbBoxProf.SelectedIndex == 0 || cbBoxProf.SelectedIndex == 1)
                    {
                        chartHistorique.ChartAreas[0].AxisX.Interval = 1;
                        if (cbBoxProf.SelectedIndex == 0)
                        {
                            chartHistorique.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto;
                        }
                        else
                        {
                            // Days
                            chartHistorique.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto; 
                        }
                    }
                    else
                    {
                        chartHistorique.ChartAreas[0].AxisX.Interval = 2;
                        chartHistorique.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto ;
                    }
                }
                else   // Profondeur à 0
                {
                    TimeSpan test = dtLast - dtFirst;
                    if (test.Days > 0)
                    {
                        chartHistorique.ChartAreas[0].AxisX.Interval = 1;
                        chartHistorique.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto;
                    }
                    else if (test.Hours > 0)
                    {
                        chartHistorique.ChartAreas[0].AxisX.Interval = 1;
                        chartHistorique.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto;
                    }
                    else
                    {
                        chartHistorique.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto;
                    }
                }

                // Clearing the items above resets the selection, so a default is picked here.
                // Index 3 is chosen with four or more entries, else 2 with three, 1 with two, and
                // nothing with one or none.
                int idxVoie = comboVoieGraphe.SelectedIndex;
                if (idxVoie < 0)
                {
                    if (comboVoieGraphe.Items.Count > 3)
                    {
                        comboVoieGraphe.SelectedIndex = 3; // par default index 3
                    }
                    else if (comboVoieGraphe.Items.Count > 2)
                    {
                        comboVoieGraphe.SelectedIndex = 2;
                    }
                    else if (comboVoieGraphe.Items.Count > 1)
                    {
                        comboVoieGraphe.SelectedIndex = 1;
                    }
                    else
                    {
                        comboVoieGraphe.SelectedIndex = -1;
                    }
                    idxVoie = comboVoieGraphe.SelectedIndex;
                }
                // intitule Y
                Radius.Mesure mesu2 = _MesuresRadius.getMes(0);
                // The Y title is the first measure's label for the channel mapped from the
                // selection. With nothing selected, index -1 maps to channel 14.
                chartHistorique.ChartAreas[0].AxisY.Title = mesu2.getVoieLibelle(_getVoieIdFromSelection(idxVoie));

                // The series is added only when it has points. It is sorted by date because
                // measures need not be stored in date order.
                if (s.Points.Count > 0)
                {
                    chartHistorique.Series.Add(s);
                    chartHistorique.DataManipulator.Sort(PointSortOrder.Ascending, "X", s);
                    
                }
                // The grid is shown newest first, while the chart runs oldest to newest.
                Util_mesures.TrierDates_Decroissant(dataGridViewHisto, Util_mesures.compareDates);

            }
            catch (System.Exception ex)
            {
                // Any failure while formatting is logged and reported as a file format error; rows
                // already added stay in the grid.
                Util_log.LogDebugMessage("LitFichierMesuresXML- Echec chargement fichier historique mesures :" + ex.Message, ELog_Level.Log_Error);
                MessageBox.Show(this, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_FORMAT, ex.Message), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Maps a comboVoieGraphe index to a channel index inside a measure. Entry 0 gives 8 and
        /// any other n gives 15+n, so 1 gives 16, 3 gives 18 and 4 gives 19.
        /// </summary>
        private int _getVoieIdFromSelection(int idxSelectedVoie)
        {
            // 0=Distance 1=Trop plein 2= Dernier Echo 3= 1m3 4=Debit Inst
            if (idxSelectedVoie != 0)
            {
                return 16+idxSelectedVoie-1;
            }
            return 0 + 8;
        }
        private void btnEffaceTab_Click(object sender, EventArgs e)
        {
            _clearDisplayedMeasures();
        }

        private void btnRafraichGraphe_Click(object sender, EventArgs e)
        {
            
            // Redraws the chart for the chosen entry over the same depth window as
            // LitFichierMesuresXML. It reuses the first chart series when there is one and leaves
            // the grid untouched. Nothing happens without a selection or loaded measures.
            int idxVoie = comboVoieGraphe.SelectedIndex;
            // 0=Distance 1=Trop plein 2= Dernier Echo 3= 1m3 4=Debit Inst
            if (idxVoie < 0 || _MesuresRadius == null) { return; }
            int nbMes = _MesuresRadius.getNbMes();
            if (nbMes > 0)
            {
                int iVoie=_getVoieIdFromSelection(idxVoie);
                int profondeur = decimal.ToInt32(numUpDwnProf.Value);

                // init profondeur en heures
                if (cbBoxProf.SelectedIndex == 1)
                {
                    profondeur = profondeur * 24;
                }
                if (cbBoxProf.SelectedIndex == 2)
                {
                    profondeur = profondeur * 24 * 31;
                }
                DateTime nnow = DateTime.Now;

                if (profondeur > 0)
                {
                    nnow = nnow.AddHours(-profondeur);
                }

                Series s;
                if (chartHistorique.Series.Count > 0)
                {
                    s = chartHistorique.Series[0];
                    s.Points.Clear();
                }
                else
                {
                    s = new Series();
                    chartHistorique.Series.Add(s);
                }

                for (int iMes=0;iMes<nbMes;iMes++)
                {
                    Radius.Mesure mesu = _MesuresRadius.getMes(iMes);
                    int nbVoies = mesu.getNbVoies();

                    if (nbVoies == 0) { continue; } // ne devrait pas arrive, pas de mesure sans données
                    DateTime d1 = mesu._dateMesure;
                    // skip les mesures non retenues en fonction de la profondeur demandée
                    if (profondeur > 0 && d1.CompareTo(nnow) < 0) { continue; } 

                    // Measures with too few channels to hold the chosen one are skipped.
                    if (iVoie >= nbVoies) { continue; } // si pas les mesures (instantannée)
                    int iVoie2=iVoie;
                    if (idxVoie == 0) 
                    {
                        // As for the power column in LitFichierMesuresXML, channel 22 replaces the
                        // mapped channel when the measure has more than 22 channels.
                        if (nbVoies > 22) { iVoie2 = 22; } // Voies derniers echos 
                    }
                    s.Points.AddXY(d1, mesu.getVoieValeur(iVoie2));
                }
                chartHistorique.DataManipulator.Sort(PointSortOrder.Ascending, "X", s);
                // Entry 4 takes its title from the current flow unit. The others take the label
                // that _MesuresRadius gives for the mapped channel.
                if (idxVoie == 4)
                {
                    chartHistorique.ChartAreas[0].AxisY.Title = _get_CurrentTitleUniteDebit();
                }
                else
                {
                    chartHistorique.ChartAreas[0].AxisY.Title = _MesuresRadius.getVoieLibelle(iVoie);
                }
            }
        }

        /*!
         * \fn btnEffaceHisto_Click(object sender, EventArgs e)
         * \brief Fonction evenementielle de suppression de l'historique radius sur click sur le bouton "btnEffaceHisto".
         */
        private void btnEffaceHisto_Click(object sender, EventArgs e)
        {
            // History is erased only for connection type 0; other types ignore the click.
            if (_iTypeConn == 0 )
            {
                _EffaceFichier(0);
            }
        }
        /// <summary>
        /// Finds the history file in FILE_HISTO_NOVOL whose listed name contains the measures or
        /// overflow name, opens it through CAppliFFS and returns its descriptor. On failure it
        /// returns false with file null; each failure after the directory refresh also shows a
        /// message.
        /// </summary>
        private bool OpenProductFile(out CAppliFFS.CFile file, bool ficMesures)
        {
            string sNameFile = "";
            file = null;
            string flimit;
            if (ficMesures)
            {
                flimit = CCommandRadius.FILE_HISTO_MESURES;
            }
            else
            {
                flimit = CCommandRadius.FILE_HISTO_SURVERSES;
            }
            // Refresh the list of file in the dir
            if (!CAppliFFS.Instance.RefreshDir(CCommandRadius.FILE_HISTO_NOVOL))
            {
                return false;
            }

            // The first listed file whose name matches wins.
            foreach (CAppliFFS.CFile f in CAppliFFS.Instance.ListFile)
            {
                if (f.Filename.Contains(flimit))
                {
                    sNameFile = f.Filename;
                    break;
                }
            }
            if (sNameFile.Length == 0 || !CAppliFFS.Instance.OpenFile(CCommandRadius.FILE_HISTO_NOVOL, sNameFile))
            {
                MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_OPEN), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // An open that reported success can still leave an error in KeyOpenFile.LastError, so
            // that is checked separately.
            if (CAppliFFS.Instance.KeyOpenFile.LastError != null)
            {
                MessageBox.Show(CAppliFFS.Instance.KeyOpenFile.LastError, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Only the text before the first space of the listed entry is used as the file name
            // for GetFile.
            file = CAppliFFS.Instance.GetFile(CCommandRadius.FILE_HISTO_NOVOL, sNameFile.Split(' ')[0]);
            if (file == null)
            {
                MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_PRODUCT_READ), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }


/// <summary>
/// Historique de la lecture de fichier : CSV
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
        private void ReadFileCsvWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so user prompts go through Invoke or
            // Util_forms.Invoke_ShowMessageBox. Every exit path sets wform.AutoReset and
            // wform.DialogResult to OK, which closes the modal wait form and releases a cancel
            // wait on the UI thread.
            BackgroundWorker worker = sender as BackgroundWorker;
            System.Object[] parameters = (System.Object[])e.Argument;
            // WaitForm
            WaitForm wform = (WaitForm)parameters[0];
            bool bMesures = ((bool)parameters[1]);
            string sUnite = ((string)parameters[2]);

            // PROCESSING
            string enteteCsv;
            if (bMesures)
            {
                // Header columns are tab-separated. For measures, the unit text from parameters[2]
                // is the fifth column; overflows get start, duration and volume.
                enteteCsv = String.Format(L._T_("Date et Heure{0}Température(°C){0}Tirant d'air(m){0}Niveau(m){0}{1}{0}Tension(V){0}Puissance"),
                 "\t", sUnite);
            }
            else
            {
                enteteCsv = String.Format(L._T_("Début{0}Durée (s){0}Volume"), "\t");
            }

            // Lancement appli
            m_formPrinc._multicanalClt.AddAppli(CAppliFFS.Instance);
            // The FFS application is registered with the multichannel client and started before
            // any file access, and stopped at the end of a full run.
            if (!CAppliFFS.Instance.Run(1000))
            {
                Util_forms.Invoke_ShowMessageBox(wform, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_RUN_MULTI_CANAL), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Erreur lancement appli " + CAppliFFS.Instance.Name);
                wform.AutoReset.Set();
                wform.DialogResult = DialogResult.OK;
                return;
            }
            Console.WriteLine("Appli " + CAppliFFS.Instance.Name + " lancée");

            // Open the Products file
            CAppliFFS.CFile file;
            if (!OpenProductFile(out file,bMesures))
            {
                wform.AutoReset.Set();
                wform.DialogResult = DialogResult.OK;
                return;
            }

            // Get file name to save
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "(*.csv)|*.csv";
            saveFileDialog1.CheckFileExists = false;
            // Overwrite prompting is off because an existing file is handled below by asking
            // whether to append to it.
            saveFileDialog1.OverwritePrompt = false;
            saveFileDialog1.InitialDirectory = Util_Registry.GetWorkingFolderInRegistry();
            if (bMesures)
            {
                saveFileDialog1.FileName = "mesures_" + _noSerie + ".csv";
                saveFileDialog1.Title = L._T_("Choix du fichier pour enregistrer les mesures du radius");
            }
            else
            {
                saveFileDialog1.FileName = "surverses_" + _noSerie + ".csv";
                saveFileDialog1.Title = L._T_("Choix du fichier pour enregistrer les surverses du radius");
            }
            // The dialog is shown on the UI thread through Invoke. This works because that thread
            // keeps pumping messages inside wform.ShowDialog.
            if ((System.Windows.Forms.DialogResult)Invoke(new d_showDialog(saveFileDialog1.ShowDialog)) != DialogResult.OK)
            {
                wform.AutoReset.Set();
                wform.DialogResult = DialogResult.OK;
                return;
            }
            Util_Registry.WriteWorkingFolderInRegistry(saveFileDialog1.FileName);
            // Make a copy for task on thread
            string sFilename = string.Copy(saveFileDialog1.FileName);
            saveFileDialog1.Dispose();

            // Open the CSV file
            updateBtnChargeHisto(false);
            updateBtnChargeSurverses(false);

            StreamWriter writerCsv;
            bool bNotReallyFirst = false;  // not really the first time
            DateTime dtFirst = DateTime.MinValue;
            try
            {
                // A new file is created as UTF-16 (Encoding.Unicode) and gets the header. An
                // existing file needs the user's confirmation, is scanned for its latest date, is
                // then opened for appending, and its header is not written again.
                if (!File.Exists(sFilename))
                {
                    writerCsv = new StreamWriter(File.Open(sFilename, FileMode.Create), Encoding.Unicode);
                }
                else
                {
                    if (Util_forms.Invoke_ShowMessageBox(wform, String.Format(CParaErrModIHM.GetErrorName(CParaErrModIHM.WARN_FILE_EXISTS), sFilename), L._T_("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        wform.AutoReset.Set();
                        wform.DialogResult = DialogResult.OK;
                        return;
                    }
                    // On ajoute
                    try
                    {
                        // For each line, the text before the first tab is parsed as a date, and
                        // dtFirst ends as the latest one: rows of 01/03 and 05/03 leave 05/03.
                        // Lines with no tab or no date, such as the header, are ignored. If the
                        // scan fails it is logged and the append goes on with the date found so
                        // far.
                        StreamReader readerCsv = new StreamReader(File.Open(sFilename, FileMode.Open));
                        while (!readerCsv.EndOfStream)
                        {
                            string sLine = readerCsv.ReadLine();
                            if (sLine.Length == 0) { continue; }
                            int idxTab = sLine.IndexOf("\t");
                            DateTime dt;
                            if (idxTab != -1 && DateTime.TryParse(sLine.Substring(0, idxTab), out dt))
                            {
                                if (dtFirst.CompareTo(DateTime.MinValue) == 0 || dt.CompareTo(dtFirst) > 0)
                                {
                                    dtFirst = dt;
                                }
                            }
                        }
                        readerCsv.Close();
                    }
                    catch (System.Exception ex)
                    {
                        Console.WriteLine("Echec concatenation fichier en lisant le fichier existant :" + ex.Message);
                    }
                    writerCsv = new StreamWriter(File.Open(sFilename, FileMode.Append), Encoding.Unicode);
                    bNotReallyFirst = true;
                }
            }
            catch (System.Exception ex)
            {
                Util_forms.Invoke_ShowMessageBox(wform, ex.Message, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_OPEN) + " CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
                wform.AutoReset.Set();
                wform.DialogResult = DialogResult.OK;
                return;
            }

            // Begining - Lit le fichier
            if (!CAppliFFS.Instance.Rewind())
            {
                Util_forms.Invoke_ShowMessageBox(wform, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                writerCsv.Close();
                wform.AutoReset.Set();
                wform.DialogResult = DialogResult.OK;
                return;
            }

            if (!bNotReallyFirst)
            {
                writerCsv.WriteLine(enteteCsv);
            }
            // Read by group of 512Ko
            byte[] bBuffer = new byte[file.NbSectorMax*4 * 1024];
            int iReadIndex = 0;
            int ioldPourcent = 10;
            wform.MajProgessBar(ioldPourcent);
            while (!worker.CancellationPending)
            {
                int iReadSize;
                if (!CAppliFFS.Instance.Read(bBuffer, iReadIndex, 512000, out iReadSize))
                {
                    Util_forms.Invoke_ShowMessageBox(wform, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    wform.AutoReset.Set();
                    wform.DialogResult = DialogResult.OK;
                    break;
                }
                iReadIndex += iReadSize;
                // Progress is bytes read as a percentage of the capacity, so 256000 of 512000
                // gives 50. Values above 100 are shown as 10.
                ioldPourcent = iReadIndex * 100 / (((int)file.NbSectorMax) * 4 * 1024);
                if (ioldPourcent > 100)
                {
                    ioldPourcent = 10; // correction max
                }
                wform.MajProgessBar(ioldPourcent);
                // A zero-byte read marks the end of the file.
                if (iReadSize == 0) { break; } // Fini
            }
            // After cancellation nothing is converted, so the CSV holds at most the header; the
            // remote file, the writer and the application are still closed below.
            if (!worker.CancellationPending)
            {
                // The buffer is trimmed to the bytes actually read. RevertDataSorting returns null
                // on failure; otherwise ToCsvAuto writes the rows according to the file's record
                // type, given dtFirst from any existing CSV.
                Array.Resize<byte>(ref bBuffer, iReadIndex);
                // Done all file read and concat in a single big file
                bBuffer = ConvertRecBinRadius.RevertDataSorting(bBuffer);
                if (bBuffer == null)
                {
                    Util_forms.Invoke_ShowMessageBox(wform, L._T_("Erreur lors du tri du fichier"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (!ConvertRecBinRadius.ToCsvAuto(bBuffer, writerCsv, file.RecType, dtFirst))
                    {
                        Util_forms.Invoke_ShowMessageBox(wform, L._T_("Erreur lors de la conversion du fichier"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            // The remote file, the CSV and the application are closed before the UI thread is
            // signalled, so the wait form closes only after every stream is released.
            CAppliFFS.Instance.Close();
            writerCsv.Close();
            CAppliFFS.Instance.Stop(1000);
            wform.AutoReset.Set();
            wform.DialogResult = DialogResult.OK;
        }// ReadFileCsvWorker_DoWork

        #endregion
    } // end class
    #endregion
} // end namespace
