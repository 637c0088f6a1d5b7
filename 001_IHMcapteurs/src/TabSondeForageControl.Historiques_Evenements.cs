/*
 * Fills the measure-history grid and the transmission-log grid from the history objects held in
 * m_historyMeasures and m_historyLogsJT. Each fill adds only the newest NbItemAppended entries,
 * walking the list from its end, and then re-sorts the grid by date, newest first. The public and
 * private Update* setters can be called from any thread: off the UI thread they re-post themselves
 * through BeginInvoke with the same arguments, and on the UI thread they write the controls. The
 * start/stop radios send a write command to the logger and change the local state only when the
 * command succeeds. Most of the remaining handlers only flag the settings as modified through
 * SetSettingsChanged(true).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IHM_capteurs.Utils;
using IHM_capteurs.DataLogger;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.DataLogger.Bean.Measures;
using static IHM_capteurs.DataLogger.Util_LH;
using IHM_capteurs.DataLogger.Bean.Events;
using IHM_capteurs.DataLogger.Command;

using NGettext;
using IHM_capteurs.i18n;
using System.Linq.Expressions;

namespace IHM_capteurs
{
    public sealed partial class TabSondeForageControl : TabControlPere, IFormLocalizable
    {
        #region "Link variables with form"

        #region " Functions for Mesures_Historique "

        /// <summary>
        /// Appends rows for the measures added since the last fill, without clearing the rows
        /// already in the grid. It returns at once when the history or its list is null, when the
        /// list is empty, or when NbItemAppended is 0. For example, a list of 10 measures with
        /// NbItemAppended = 3 adds indices 9, 8 and 7 in that order. If NbItemAppended is larger
        /// than the list, the loop stops after index 0, so every measure is added once.
        /// </summary>
        private void _displayMeasures()
        {
            if (m_historyMeasures == null || m_historyMeasures.ListMeasures == null)
            {
                return ;
            }

            int i;
            // calcul de i au lieu de 0
            i = m_historyMeasures.ListMeasures.Count - 1;
            if (i == -1 || m_historyMeasures.NbItemAppended == 0)
            {
                return ;
            }
            int iCpt = 0;
            // On remonte le tableau à l'envers suivant le nombre d'item à  afficher  
            CMeasureHisto meas;
            while (i >= 0 )
            {
                // The counter stops the walk once exactly NbItemAppended rows have been added, so
                // older entries already shown are not added again.
                if (iCpt == m_historyMeasures.NbItemAppended)
                {
                    break;
                }
                meas = m_historyMeasures.ListMeasures[i];
                // The local date goes into column 0, which is the column the SortCompare handler
                // compares by date. The order of the cell values must match the grid's column
                // order: date, measure, water temperature, air temperature, air pressure, water
                // pressure, voltage.
                dataGridViewMesuresHistoriques_Tableau.Rows.Add(new object[] { ((IDataLoggerDataBase)meas).GetDateTime_Local(), meas.Measure, meas.WaterTemp, meas.AirTemp, meas.AirPressure, meas.WaterPressure, meas.Voltage });

                i--;
                iCpt++;
            }
            // Rows were added newest first, but they are appended after any existing rows, so the
            // whole grid is re-sorted by descending date.
            Util_mesures.TrierDates_Decroissant(dataGridViewMesuresHistoriques_Tableau, Util_mesures.CompareDates_HHMMSS);
        }


        // EXPORT
        private void ButtonMesuresHistoriques_Enregistrer_XML_Click(object sender, EventArgs e)
        {
            // Export is shared with the transmission log; the data kind and the file format choose
            // what _exporter_Fichier writes.
            _exporter_Fichier(EType_Data.Mesures, EExportFileType.xml);
        }
        private void ButtonMesuresHistoriques_Enregistrer_CSV_Click(object sender, EventArgs e)
        {
            _exporter_Fichier(EType_Data.Mesures, EExportFileType.csv);
        }

        #region "graph"
        private void ButtonTracerGraphe_Click(object sender, EventArgs e)
        {
            // A new graph form is built on every click, so no state carries over from one graph to
            // the next.
            FormDataLoggerGraph formDataLoggerGraph = new FormDataLoggerGraph(GetFormPrinc(), 1);

            // Each checkbox selects one series to plot, in the argument order that InitTable
            // expects. The dialog opens modally, owned by this control, and only when InitTable
            // returns true.
            if ( formDataLoggerGraph.InitTable(m_historyMeasures, checkBoxMesuresHistoriques_NiveauOuRabattement.Checked, checkBoxMesuresHistoriques_TemperatureEau.Checked, checkBoxMesuresHistoriques_PressionEau.Checked, checkBoxMesuresHistoriques_PressionAtmo.Checked, checkBoxMesuresHistoriques_TemperatureAir.Checked, checkBoxMesuresHistoriques_TensionPiles.Checked, false ) )
            {
                formDataLoggerGraph.ShowDialog(this);
            }
        }
        #endregion

        #region "Sorting"
        /// <summary>
        /// Only column 0 (the date) gets the custom comparison, and only while the grid has a sort
        /// order. Other columns are left to the grid's own comparison. Any exception thrown while
        /// comparing is caught and ignored, so one bad cell does not stop the sort.
        /// </summary>
        private void DataGridViewMesuresHistoriques_Tableau_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                if (e.Column.Index == 0)
                {
                    // gestion spécifique du tri sur la date
                    if ( dataGridViewMesuresHistoriques_Tableau.SortOrder != SortOrder.None)
                    {
                        Util_mesures.CompareDates_HHMMSS(e);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region "Journal de transmission"

        /// <summary>
        /// With bReallyClear true, this empties both the grid and the stored events. In every case,
        /// when the history exists, NbItemAppended is set to 0, so a later _displayLogJT call adds
        /// no rows until new events are appended.
        /// </summary>
        void _clearJournalTransmission(bool bReallyClear)
        {
            // Clear data grid
            if (bReallyClear)
            {
                dataGridView_JournalTransmission.Rows.Clear();
                // Clear list
                if (m_historyLogsJT != null)
                {
                    ((IDataLoggerHistoryBase)m_historyLogsJT).ClearDatas();
                }
            }
            if (m_historyLogsJT != null)
            {
                // resets number of log read
                m_historyLogsJT.NbItemAppended = 0;
            }
        }

        private void ButtonJT_ActualiserTableau_Click(object sender, EventArgs e)
        {
            // The refresh goes through the shared read path for the transmission-log data kind.
            // That path is expected to update m_historyLogsJT before the grid is filled.
            _readAndDisplay_History(EType_Data.Journal_Transmissions);
        }

        /// <summary>
        /// Works the same way as _displayMeasures: it adds the newest NbItemAppended events from
        /// the end of ListEvents, then sorts by date. It expects m_historyLogsJT and its ListEvents
        /// to be non-null. It returns when the list is empty or when nothing was appended.
        /// </summary>
        private void _displayLogJT()
        {
            int i;
            // calcul de i au lieu de 0
            i = m_historyLogsJT.ListEvents.Count - 1;
            if (i == -1 || m_historyLogsJT.NbItemAppended == 0)
            {
                return;
            }
            int iCpt = 0;
            // On remonte le tableau à l'envers suivant le nombre d'item à afficher
            CEvent log;
            while (i >= 0)
            {
                if (iCpt == m_historyLogsJT.NbItemAppended)
                {
                    break;
                }
                // In the row below, bit 0x01 of IAlarmes fills the alarm column and bit 0x02 fills
                // the fault column, each with a translated yes or no. For example, IAlarmes = 3
                // gives yes and yes, and IAlarmes = 2 gives no and yes. The 13 values must stay in
                // the grid's column order.
                log = m_historyLogsJT.ListEvents[i];
                // Date (jj/mm/aaaa à hh:mm:ss, 00:00:54 sans tirer le 05/03/2015) toujours visible
                // Durée (jj/mm/aaaa à hh:mm:ss, 00:00:54 sans tirer le 05/03/2015) toujours visible
                // Intensité de la liaison puissance du signal de réception du module gsm en CSQ affiché en rssi, en dBm, 2 décimales (-10 dBm) toujours visible
                // Taux d'erreurs le pourcentage de trames mal recues BER en % (emission/ reception) toujours visible
                // Tension piles en mV##
                // Protocole 
                // Alarme déclenchée
                // Défaut déclenché
                dataGridView_JournalTransmission.Rows.Add(new object[] { 
                    ((IDataLoggerDataBase)log).GetDateTime_Local(), 
                    log.IConnection_time, 
                    log.IRssi,
                    log.IBer,
                    log.Tension_batterie,
                    log.GetProtocolString(),
                    ((log.IAlarmes & 0x01) != 0 ? L._T_("oui") : L._T_("non")),
                    ((log.IAlarmes & 0x02) != 0 ? L._T_("oui") : L._T_("non")),
                    log.GetErrorString(),
                    log.MCC,
                    log.MNC,
                    log.LAC,
                    log.CID
                });

                i--;
                iCpt++;
            }

            // This is the same descending date sort as the measure grid, because rows are appended
            // after any rows already shown.
            Util_mesures.TrierDates_Decroissant(dataGridView_JournalTransmission, Util_mesures.CompareDates_HHMMSS);
        }

        #endregion

        private void ButtonJT_XML_Click(object sender, EventArgs e)
        {
            _exporter_Fichier(EType_Data.Journal_Transmissions, EExportFileType.xml);
        }
        private void ButtonJT_CSV_Click(object sender, EventArgs e)
        {
            _exporter_Fichier(EType_Data.Journal_Transmissions, EExportFileType.csv);
        }

        /// <summary>
        /// Same date-only comparison as the measure grid, applied to column 0 of the transmission
        /// log. Exceptions are swallowed here as well.
        /// </summary>
        private void DataGridView_JournalTransmission_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                if (e.Column.Index == 0)
                {
                    // gestion spécifique du tri sur la date
                    if (dataGridView_JournalTransmission.SortOrder != SortOrder.None)
                    {
                        Util_mesures.CompareDates_HHMMSS(e);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion "Mesures_Historique"

        #region "Affichage"
        /// <summary>
        /// Off the UI thread, the call is queued with BeginInvoke and returns before the text is
        /// set. The delegate calls this same method again on the UI thread.
        /// </summary>
        public void UpdateDateTime(DateTime dt_Local)
        {
            if (InvokeRequired)
            {
                d_updateDate d = new d_updateDate(UpdateDateTime);
                BeginInvoke(d, new object[] { dt_Local });
            }
            else
            {
                // The short date and short time use the current culture's formats, joined by a
                // single space.
                txtBoxDernieresMesures_DateHeure.Text = dt_Local.ToShortDateString() + " " + dt_Local.ToShortTimeString();
            }
        }
        /// <summary>
        /// Follows the same marshaling pattern as UpdateDateTime and writes the level-or-drawdown
        /// text box as given.
        /// </summary>
        public void UpdateHauteurInst(string sValue)
        {
            if (InvokeRequired)
            {
                d_updateText d = new d_updateText(UpdateHauteurInst);
                BeginInvoke(d, new object[] { sValue });
            }
            else
            {
                txtBoxDernieresMesures_NiveauOuRattement.Text = sValue;
            }
        }

        /// <summary>
        /// On the UI thread, the model and the four modem values go through CheckUnknownValue. The
        /// hardware version, software version and manufacturing date are shown exactly as received.
        /// The serial number goes through _formatValue.
        /// </summary>
        void UpdateLH_Infos(string sLH_Model, string sLH_HardVersion, string sLH_SoftVersion, string sLH_SerialNumber, string sLH_DateFab, string sModem_Fabricant, string sModem_Model, string sModem_SoftVersion, string sModem_EMEI)
        {
            if (InvokeRequired)
            {
                d_updateLH_Infos d = new d_updateLH_Infos(UpdateLH_Infos);
                BeginInvoke(d, new object[] { sLH_Model, sLH_HardVersion, sLH_SoftVersion, sLH_SerialNumber, sLH_DateFab, sModem_Fabricant, sModem_Model, sModem_SoftVersion, sModem_EMEI });
            }
            else
            {
                labelEnregisteurModele_Valeur.Text         = Util_strings.CheckUnknownValue(sLH_Model);

                labelEnregisteurVersionMateriel_Valeur.Text = sLH_HardVersion;
                labelEnregisteurVersionLogiciel_Valeur.Text = sLH_SoftVersion;

                labelEnregisteurNoSerie_Valeur.Text        = _formatValue(sLH_SerialNumber);

                labelEnregisteurDateFab_Valeur.Text        = sLH_DateFab;

                labelFabricant_Valeur.Text                 = Util_strings.CheckUnknownValue(sModem_Fabricant);
                labelInfoModemModele_Valeur.Text           = Util_strings.CheckUnknownValue(sModem_Model);
                labelInfoModemVersion_Valeur.Text          = Util_strings.CheckUnknownValue(sModem_SoftVersion);
                labelNoIMEIModem_Valeur.Text               = Util_strings.CheckUnknownValue(sModem_EMEI);
            }
        }
        /// <summary>
        /// Applies CheckUnknownValue first. Then, unless the result equals the localized unknown
        /// word, it inserts a hyphen after the first three characters of any value longer than 3.
        /// For example, "ABC123456" becomes "ABC-123456", while "ABC" and the unknown word are
        /// returned unchanged.
        /// </summary>
        string _formatValue(string sValue)
        {
            sValue = Util_strings.CheckUnknownValue(sValue);
            // CompareTo is a culture-sensitive comparison with the translated unknown word, so the
            // hyphen is never added to that placeholder.
            if (sValue.CompareTo(Util_strings_Translatable.GetMot_Inconnu()) != 0)
            {
                /*
                  une chaîne de type AAAbbbbbb, avec la présence d'un "-" entre le AAA et les bbbbbb
                  - vérifier que la chaîne contient plus de 3 caractères, sinon on ne fait pas de "-"
                */

                if (sValue.Length > 3)
                {

                    // The variable named right holds the leading three characters and the variable
                    // named left holds the rest; they are joined in that order.
                    string right = sValue.Substring(0, 3);
                    string left = sValue.Substring(3);

                    sValue = right + "-" + left;
                }
            }

            return sValue;
        }

        /// <summary>
        /// Writes the logger name, the hydro code and the client code into their text boxes. It
        /// uses the same BeginInvoke marshaling as the other setters.
        /// </summary>
        void UpdateLH_ParamMesures_Identification(string sName, string sCodeHydro, string sCodeClient)
        {
            if (InvokeRequired)
            {
                d_updateLH_ParamMesures_Identification d = new d_updateLH_ParamMesures_Identification(UpdateLH_ParamMesures_Identification);
                BeginInvoke(d, new object[] { sName, sCodeHydro, sCodeClient });
            }
            else
            {
                txtBoxNomEnregistreur.Text = sName;
                txtBoxCodeHydro.Text = sCodeHydro;
                txtBoxCodeClient.Text = sCodeClient;
            }
        }

        /// <summary>
        /// Enables or disables, as one group, the seven buttons that read, export or plot the
        /// measure history and the transmission log.
        /// </summary>
        public void UpdateBtnChargeHisto(bool bEnabled)
        {
            if (InvokeRequired)
            {
                d_enableBool d = new d_enableBool(UpdateBtnChargeHisto);
                BeginInvoke(d, new object[] { bEnabled });
            }
            else
            {
                buttonMesuresHistoriques_ActualiserTableau.Enabled = bEnabled;
                buttonMesuresHistoriques_Enregistrer_CSV.Enabled = bEnabled;
                buttonMesuresHistoriques_Enregistrer_XML.Enabled = bEnabled;

                buttonTracerGraphe.Enabled = bEnabled;

                buttonJT_ActualiserTableau.Enabled = bEnabled;
                buttonJT_CSV.Enabled = bEnabled;
                buttonJT_XML.Enabled = bEnabled;
            }
        }

        /// <summary>
        /// For each key, the value is widened to Int64, converted to double and divided by 1000 (a
        /// key of 5000 gives 5). The result is written to the console together with its value. A
        /// failure on one key is logged to the console, and the loop goes on with the next key.
        /// Null or empty dictionaries do nothing.
        /// </summary>
        public void UpdateTable(Dictionary<int, int> dicValues)
        {
            if (InvokeRequired)
            {
                d_updateTable d = new d_updateTable(UpdateTable);
                BeginInvoke(d, new object[] { dicValues });
            }
            else
            {
                if (dicValues != null)
                {
                    if (dicValues.Count > 0)
                    {
                        foreach (Int32 iDate in dicValues.Keys)
                        {
                            try
                            {
                                double d = (Int64)iDate;
                                d /= 1000;
                                
                                Console.WriteLine("add line : " + d + " " + dicValues[iDate]);
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine("Echec recup :" + iDate + " ERREUR :" + e.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A fault turns the water-pressure, level and atmospheric-pressure boxes red. Without a
        /// fault they go back to the system control color.
        /// </summary>
        public void UpdateColorDefaut(bool bDefaut)
        {
            if (InvokeRequired)
            {
                d_enableBool d =new d_enableBool(UpdateColorDefaut);
                BeginInvoke(d, new object[] { bDefaut });
            }
            else
            {
            Color color = (bDefaut) ? Color.Red : SystemColors.Control;
            
            txtBoxDernieresMesures_PressionEau.BackColor          = color;
            txtBoxDernieresMesures_NiveauOuRattement.BackColor    = color;
            txtBoxDernieresMesures_PressionAthmo.BackColor        = color;
            }
        }

        #endregion
        /// <summary>
        /// The MouseClick event is used, so the command is sent on user clicks, with the
        /// confirmation message enabled.
        /// </summary>
        private void _radioMarche_MouseClick(object sender, MouseEventArgs e)
        {
            _sendMarcheArret(true, true);
        }

        private void _radioArret_MouseClick(object sender, MouseEventArgs e)
        {
            _sendMarcheArret(false, true);
        }

        /// <summary>
        /// Sends the start/stop command only when the requested state differs from m_bEnMarche. The
        /// local state, the radio colors and the message change only after the command reports
        /// Cmd_Ok; on any other status the radios go back to the logger state and no message is shown.
        /// </summary>
        private void _sendMarcheArret(bool bMarche, bool bDisplayMessage)
        {
            // When the requested state already equals m_bEnMarche, nothing is sent and no message
            // appears.
            if (bMarche != m_bEnMarche)
            {
                CommandDataLogger.ECommandError status;
                Command_Parameter_Write_Single cmd;
                // The command value is the string "1" to start and "0" to stop.
                cmd = new Command_Parameter_Write_Single(this, m_appliMultiCanal, Command_Parameter_Write_Single.EWriteCommand.start_stop, bMarche ? "1" : "0");
                status = cmd.ProcessCommand(true);
                if (status != CommandDataLogger.ECommandError.Cmd_Ok)
                {
                    // le clic a déjà coché le bouton : on revient à l'état de l'enregistreur
                    radioMarche.Checked = m_bEnMarche;
                    radioArret.Checked = !m_bEnMarche;
                    return;
                }

                m_bEnMarche = bMarche;

                // The radio colors are set from the new local state, only after the logger has
                // accepted the command.
                Util_forms.SetMarcheArretColors(m_bEnMarche ? E3State.State_On : E3State.State_Off, radioMarche, radioArret);

                if (bDisplayMessage)
                {
                    // The confirmation text is chosen from the requested state and translated
                    // through L._T_.
                    MessageBox.Show(this, bMarche ? string.Format(L._T_("L'enregistreur est mis en route")) : string.Format(L._T_("L'enregistreur est arrêté")), L._T_("Information"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }


        #region "Events trigerred on value changed in the forms element"

        #region "Identification"
        /// <summary>
        /// Each identification field marks the settings as modified on any text change, including
        /// each keystroke.
        /// </summary>
        private void TxtBoxNomEnregistreur_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        private void TxtBoxCodeHydro_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        private void TxtBoxCodeClient_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        #endregion

        #region "Mesures et Datations"
        /// <summary>
        /// The acquisition period also feeds the memory-autonomy estimate, so that estimate is
        /// recomputed on every change as well as flagging the settings.
        /// </summary>
        private void TxtBoxPeriodeAcquisition_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);

            calculAutonomieMemoire();
        }

        private void TextBoxMasseVolumique_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        #endregion

        #region Liaison sonde/cable
        /// <summary>
        /// A change in cable length only flags the settings as modified; no value is checked here.
        /// </summary>
        private void TextBoxLongueurCable_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        #endregion

        #region "Modem GSM/APN"
        private void TextBoxAPN_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxLogin_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMotDePasse_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        #endregion
        #region "Transmission FTP"

        /// <summary>
        /// Checkboxes use the Click event, which WinForms raises on user interaction. Setting
        /// Checked from code therefore does not flag the settings as modified.
        /// </summary>
        private void CheckBoxMesure_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void CheckBoxTemperatureEau_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);

        }

        private void CheckBoxPressionEau_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void CheckBoxPressionAthmo_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void CheckBoxTemperatureAir_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void CheckBoxTensionPiles_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxFTP_IP_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxFTP_NoPort_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxFTP_Repertoire_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxFTP_NomFichier_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        /// <summary>
        /// The combo box uses SelectedIndexChanged, so only a change of selected item flags the
        /// settings.
        /// </summary>
        private void ComboBoxFTPFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxFTP_Login_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxFTP_Pwd_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void CheckBoxFTP_LZO_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void CheckBoxFTPPassif_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        #endregion
        #region "MQTT"

        /// <summary>
        /// MQTT server, credential and topic fields each flag the settings on any text change; no
        /// value is validated here.
        /// </summary>
        private void TextBoxMQTT_IP_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_NoPort_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_Login_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_Pwd_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        private void CheckBoxRetain_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        private void CheckBoxJSON_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_PressionAthmo_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_TensionPiles_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_TemperatureAir_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_TemperatureEau_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_PressionEau_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_MesureNiveau_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_MesureRabattement_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMQTT_Cellule_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        #endregion
        #region "SMS"
        private void TextBoxSMS_NoTelephone_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        #endregion
        #region "Mode Rendez-vous"
        /// <summary>
        /// The day combo box listens to TextChanged rather than SelectedIndexChanged, so typed text
        /// as well as a new selection flags the settings.
        /// </summary>
        private void ComboBoxJour_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxHeure_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxMinute_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        #endregion

        private void ComboBoxAlarme1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void ComboBoxAlarme2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        /// <summary>
        /// NumericUpDown thresholds use ValueChanged, which also fires when the value is set from
        /// code.
        /// </summary>
        private void NumericUpDownAlarme1Seuil_ValueChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void NumericUpDownAlarme2Seuil_ValueChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxAlarme1Hysteresis_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxAlarme2Hysteresis_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void CheckBoxAlarme1TransmettreMesures_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void CheckBoxAlarme2TransmettreMesures_Click(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        /// <summary>
        /// Alarm phone numbers and texts flag the settings on every text change.
        /// </summary>
        private void TextBoxAlarme1_NoTelephone_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxAlarme2_NoTelephone_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxAlarme1Texte_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        private void TextBoxAlarme2Texte_TextChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }
        #endregion

        /// <summary>
        /// The sensor information dialog opens only when InitInfosCapteur returns true. The serial,
        /// model and hardware values it fills are passed to the modal form.
        /// </summary>
        private void ButtonSfpInfos_Click(object sender, EventArgs e)
        {
            if (!InitInfosCapteur(out string serial, out string model, out string hardware))
            {
                return;
            }
            FormSfpInfos form = new FormSfpInfos(this, serial, model, hardware);
            form.ShowDialog(this);
        }

        #endregion


        /// <summary>
        /// The language change is forwarded only to the help form, and only while it is flagged as
        /// displayed and is not null.
        /// </summary>
        void IFormLocalizable.OnLangChanged()
        {
            if (m_bFormLhAide_displayed && m_formLhAide != null)
            {
                ((IFormLocalizable)m_formLhAide).OnLangChanged();
            }
        }

        private void labelEnregisteurVersionMateriel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's components container when disposing is true, then lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
