/*
 * Keeps the radius settings tab's height-flow (H-D) table and its table of parasitic echoes in
 * step with a line chart, an XML settings file and the device. Each edit in the H-D grid is
 * mirrored as a point on chartHD, and the row's Tag keeps that point so it can be replaced later.
 * SaveFile and ChargeFile move the form's values and both tables to and from a CRadiusBean through
 * XmlSerializer. The echo table is read and written through m_formPrinc.sendCommand. _iTypeConn 0
 * exchanges commands and replies directly, while 1 sends one radio message whose effect arrives
 * later. The write buttons btnEcrireHD and btnEcrire_Echo are enabled whenever a table differs
 * from what was last read from or written to the device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;

using IHM_capteurs.Radius;
using IHM_capteurs.Utils;
using IHM_capteurs.i18n;

namespace IHM_capteurs
{
    /// <summary>
    /// Classe graant les onglets de parametrage du mode IHM radius
    /// </summary>
	public sealed partial class TabRadiusControl : TabControlPere, IFormLocalizable
    {
        /// <summary>
        /// Only column 1 (flow) of a real row is handled; the header row index -1 and the height
        /// column are left as typed.
        /// </summary>
        private void _formatCellDebit(int iRowIndex, int iColumnIndex)
        {
            if (iRowIndex != -1 && iColumnIndex == 1)
            {
                // A cell that already holds a double is left alone: setting it raises
                // CellValueChanged again.
                if (dataGridViewHD.Rows[iRowIndex].Cells[iColumnIndex].Value != null && !(dataGridViewHD.Rows[iRowIndex].Cells[iColumnIndex].Value is double))
                {
                    // A failed parse is only logged, so the cell keeps its text; SaveFile and
                    // RowValidated parse that text again on their own.
                    try
                    {
                        // format "X.xxx"
                        double dblValue = Util.ReadDouble(dataGridViewHD.Rows[iRowIndex].Cells[1].Value.ToString(), 3);
                        dataGridViewHD.Rows[iRowIndex].Cells[1].Value = dblValue;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Erreur _formatCellValue : " + e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Runs once a row of the H-D grid is validated: it marks the table as changed and plots
        /// the row's (height, flow) pair on chartHD.
        /// </summary>
        private void dataGridViewHD_RowValidated(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // toujours activer
            if (m_formPrinc.IsConnect)
            {
                // The H-D write button is enabled only for _iTypeConn 0; radio connections never
                // enable it here.
                if (this._iTypeConn == 0)
                {
                    btnEcrireHD.Enabled = true;
                }
            }

            // A row with either cell empty, such as the new-row placeholder, gets no chart point
            // until both values are present.
            if (dataGridViewHD.Rows[e.RowIndex].Cells[0].Value != null && dataGridViewHD.Rows[e.RowIndex].Cells[1].Value != null)
            {
                // ajout du point dans le graphe "H-Q"
                if (chartHD.Series.Count == 0)
                {
                    // The single series is created lazily on the first complete row; every other
                    // method uses Series[0].
                    Series series = new Series
                    {
                        ChartType = SeriesChartType.Line,
                        XValueType = ChartValueType.Double,
                        YValueType = ChartValueType.Double,
                        IsVisibleInLegend = false
                    };

                    chartHD.Series.Add(series);
                }

                if (chartHD.Series.Count > 0)
                {
                    try
                    {
                        // Both values are parsed before the old point is removed, so a parse
                        // failure leaves the chart as it was and is only logged.
                        double dblHauteurHD = Util.ReadDouble(dataGridViewHD.Rows[e.RowIndex].Cells[0].Value.ToString(), -1);
                        double dblDebitHD = Util.ReadDouble(dataGridViewHD.Rows[e.RowIndex].Cells[1].Value.ToString(), -1);

                        // The row's Tag holds the point plotted for it last time, so editing a row
                        // replaces its point rather than adding a second one.
                        DataPoint oldPoint = dataGridViewHD.Rows[e.RowIndex].Tag as DataPoint;
                        if (oldPoint != null)
                        {
                            chartHD.Series[0].Points.Remove(oldPoint);
                        }
                        DataPoint newPoint = new DataPoint(dblHauteurHD, dblDebitHD);
                        chartHD.Series[0].Points.Add(newPoint);
                        // The new point is stored back in the Tag so the next edit of this row can
                        // find it.
                        dataGridViewHD.Rows[e.RowIndex].Tag = newPoint;
                        // Points are appended at the end, so the series is re-sorted with
                        // PointCompare after each change; without it the line would join points in
                        // the order they were edited.
                        chartHD.Series[0].Sort(new PointCompare());
                    }
                    catch (Exception e1)
                    {
                        Console.WriteLine("Echec tracage point sur graphe :" + e1.Message);
                    }
                }
            }
        }

        // Use these arguments for the UserDeletingRow event.

        /// <summary>
        /// Table HD - Suppression point
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewHD_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Toujours : activer
            if (m_formPrinc.IsConnect)
            {
                // Deleting a row counts as a change, but, as in RowValidated, only for a direct
                // connection.
                if (this._iTypeConn == 0)
                {
                    btnEcrireHD.Enabled = true;
                }
            }

            // A row with an empty cell never got a chart point, so there is nothing to remove.
            if (e.Row.Cells[0].Value == null || e.Row.Cells[1].Value == null)
            {
                return;
            }

            // supprimer du graphe HD
            
            if (chartHD.Series.Count > 0)
            {
                try
                {
                    // The point is found by value, not through the row's Tag: the first point with
                    // equal X and Y is removed, so if two rows hold the same pair only one of the
                    // identical points goes.
                    for (int i = 0; i < chartHD.Series[0].Points.Count; i++)
                    {
                        // Cell text is normalised by turning commas into dots and parsing with the
                        // en-US culture, so "1,5" and "1.5" both give 1.5; the values are parsed
                        // again on each pass of the loop.
                        double xValue = double.Parse(e.Row.Cells[0].Value.ToString().Replace(",", "."), CultureInfo.GetCultureInfo("en-US"));
                        double yValue = double.Parse(e.Row.Cells[1].Value.ToString().Replace(",", "."), CultureInfo.GetCultureInfo("en-US"));

                        // Exact double equality, so a row matches only when its values parse to
                        // the same doubles that were plotted.
                        if ((chartHD.Series[0].Points[i].XValue == xValue) && (chartHD.Series[0].Points[i].YValues[0] == yValue))
                        {
                            chartHD.Series[0].Points.Remove(chartHD.Series[0].Points[i]);
                            // At most one point is removed per deleted row.
                            break;
                        }
                    }
                }
                catch (Exception e1)
                {
                    Console.WriteLine("Echec suppression point du graphe :" + e1.Message);
                }
            }
            Console.WriteLine("Ligne en cours de suppression index=" + e.Row.Index + " /" + dataGridViewHD.Rows.Count);
            Console.WriteLine("Ligne en cours de suppression valeurs :" + e.Row.Cells[0].Value);
        }

		/// <summary>
		/// Sauvegarde des valeurs dans le fichier XML radius
		/// </summary>
		/// <param name="strFile">nom du fichier</param>
		public override void SaveFile(string strFile)
		{
			// Builds a CRadiusBean from the form in a fixed order: labels, thresholds, periods,
			// both modes, default value, the fields that depend on _isFunctions_Version_1_3, the
			// H-D table, the echo table, and then the XML.
			CRadiusBean bean = new CRadiusBean();

			// The file is opened, and created or truncated, before any value is read; it is closed
			// on both the success path and the catch path.
			TextWriter textWriter = new StreamWriter(strFile);

			// These defaults of 0 and 1 are what gets saved when a box is empty or cannot be
			// parsed.
			double dblLimiteSeuil_Normal = 0;
			double dblLimiteSeuil_Rapide = 0;
            double dblValDefaut = 0;
            double dblSeuilEcho = 0;

            string strTemp;
            string strWrite;
            string strLim;

            int intPAcq_normal = 1;
            int intPAcq_rapide = 1;

            try
			{
                bean.Ident      = labelPID.Text;
                bean.Version    = labelVersion.Text;

                try 
				{
					// Both thresholds share one catch, so if the normal threshold fails to parse,
					// the rapid one is not parsed either and both stay 0 unless already set.
					if (txtBoxLimite_normal.Text.Length != 0)
					{
                        strTemp = txtBoxLimite_normal.Text.Replace(",", ".");
                        // The comma is replaced before parsing with en-US, so "2,5" becomes "2.5"
                        // and gives 2.5 whatever the current culture.
                        dblLimiteSeuil_Normal = double.Parse(strTemp, CultureInfo.GetCultureInfo("en-US"));
					}	
					if (txtBoxLimite_rapide.Text.Length != 0)
					{
                        strTemp = txtBoxLimite_rapide.Text.Replace(",", ".");
                        dblLimiteSeuil_Rapide = double.Parse(strTemp, CultureInfo.GetCultureInfo("en-US"));
					}
				}
				catch (FormatException formatExcepLimite)
				{
					Console.WriteLine("Exception parsing seuil :" + formatExcepLimite.Message);
				}

                // The period is converted to seconds from the unit combo box: index 0 multiplies
                // by 60 and index 1 by 3600, and any other index leaves the number unchanged. For
                // example, 2 with index 1 gives 7200.
                intPAcq_normal =               decimal.ToInt32(numUpDownPAcq_normal.Value);
                if (cbBoxPAcq_normal.SelectedIndex == 0)
                {
                    intPAcq_normal *= 60;
                }
                if (cbBoxPAcq_normal.SelectedIndex == 1)
                {
                    intPAcq_normal *= 3600;
                }
                intPAcq_rapide =               decimal.ToInt32(numUpDownPAcq_rapide.Value);
                if (cbBoxPAcq_rapide.SelectedIndex == 0)
                {
                    intPAcq_rapide *= 60;
                }
                if (cbBoxPAcq_rapide.SelectedIndex == 1)
                {
                    intPAcq_rapide *= 3600;
                }

                // Each CMode takes the period in seconds, the averaging count from the track bar,
                // the threshold and the transmission frequency.
                bean.ModeNormal     = new CMode(intPAcq_normal, decimal.ToInt32(trackBarN.Value), dblLimiteSeuil_Normal,
                                                        decimal.ToInt32(numUpDownFreqTrans_normal.Value));
				bean.ModeRapide     = new CMode(intPAcq_rapide, decimal.ToInt32(trackBarA.Value), dblLimiteSeuil_Rapide,
                                                        decimal.ToInt32(numUpDownFreqTrans_rapide.Value));

                // An empty or unparsable default-distance box saves 0.
                if (txtBoxDistDefaut.Text.Length != 0)
                {
                    try
                    {
                        strTemp = txtBoxDistDefaut.Text.Replace(",", ".");
                        dblValDefaut = double.Parse(strTemp, CultureInfo.GetCultureInfo("en-US"));
                    }
                    catch (Exception formatExcepTemp)
                    {
                        Console.WriteLine("Exception parsing 'Valeur en cas de defaut' : " + formatExcepTemp.Message);
                    }
                }
                bean.ValeurEnCasDeDefaut = dblValDefaut;

                // The run/stop state, units and echo threshold come from the form only when
                // _isFunctions_Version_1_3() returns State_On. Otherwise the file always records Marche =
                // true and a threshold of 0.
                if (_isFunctions_Version_1_3() == E3State.State_On)
                {
                    bean.Marche         = radioMarche.Checked;
                    // The units are stored as the item's text, which ChargeFile restores by
                    // setting Text. With no selection the index is -1, which throws, and the outer
                    // catch reports the whole save as failed.
                    strWrite            = cbBoxUnitesVolume.Items[cbBoxUnitesVolume.SelectedIndex].ToString();
                    bean.UniteDesVolumes= strWrite;

			        // The echo threshold is read only when the default-distance box is non-empty;
			        // otherwise 0 is saved.
			        if (txtBoxDistDefaut.Text.Length != 0)
			        {
				        try 
				        {
                            dblSeuilEcho = (double)decimal.ToDouble(numericSeuilEchos.Value);
				        }
				        catch (Exception formatExcepTemp)
				        {
					        Console.WriteLine("Exception parsing 'Seuil validite des echos' : " + formatExcepTemp.Message);
				        }
			        }
                    bean.SeuilValiditeEchos = dblSeuilEcho;

                    // The time unit is stored as item text, like the volume unit above.
                    strWrite = cbBoxUnitesTemps.Items[cbBoxUnitesTemps.SelectedIndex].ToString();
                    bean.UniteDeTemps = strWrite;
                }
                else
                {
                    bean.Marche = true;
                    bean.SeuilValiditeEchos = 0;
                }

				// Table HD

                if (_iTypeConn == 0)
                {
                    // The H-D points are saved only for a direct connection, after lectureTableHD
                    // has run; for _iTypeConn 1 ListePointsHD is not set here.
                    lectureTableHD();
                    bean.ListePointsHD = new List<CPointHD>();
                    for (int intRow = 0; intRow < dataGridViewHD.Rows.Count; intRow++)
                    {
                        // Rows with a null or empty cell, including the grid's new-row
                        // placeholder, are skipped.
                        if ((dataGridViewHD.Rows[intRow].Cells[0].Value != null) && (dataGridViewHD.Rows[intRow].Cells[1].Value != null) &&
                            (dataGridViewHD.Rows[intRow].Cells[0].Value.ToString().Length != 0) && (dataGridViewHD.Rows[intRow].Cells[1].Value.ToString().Length != 0))
                        {
                            try
                            {
                                strTemp = dataGridViewHD.Rows[intRow].Cells[0].Value.ToString().Replace(",", ".");
                                strLim = dataGridViewHD.Rows[intRow].Cells[1].Value.ToString().Replace(",", ".");
                                // Cells may hold doubles or typed text; both go through ToString,
                                // comma-to-dot replacement and an en-US parse. A row that fails is
                                // logged and skipped, and the remaining rows are still saved.
                                CPointHD point = new CPointHD(double.Parse(strTemp, CultureInfo.GetCultureInfo("en-US")),
                                                        double.Parse(strLim, CultureInfo.GetCultureInfo("en-US")));
                                bean.ListePointsHD.Add(point);
                            }
                            catch (Exception e1)
                            {
                                Console.WriteLine("Sauvegarde impossible du point H-D " + intRow + ":" + e1.Message);
                            }
                        }
                    }
                }
				// Table Echos parasites
				bean.ListePointsEcho = new List<CPointEcho>();
				// The echo table is saved for every connection type, with distances in the grid's
				// unit (metres, as shown by the division in _lire_Echo_Parasites).
				for (int intRow = 0; intRow < dataGridViewEchos.Rows.Count; intRow++)
				{
					if ((dataGridViewEchos.Rows[intRow].Cells[0].Value != null) && (dataGridViewEchos.Rows[intRow].Cells[1].Value != null) &&
						(dataGridViewEchos.Rows[intRow].Cells[0].Value.ToString().Length != 0) && (dataGridViewEchos.Rows[intRow].Cells[1].Value.ToString().Length != 0))
					{
						try
						{
                            strTemp = dataGridViewEchos.Rows[intRow].Cells[0].Value.ToString().Replace(",", ".");
                            strLim = dataGridViewEchos.Rows[intRow].Cells[1].Value.ToString().Replace(",", ".");
                            CPointEcho point = new CPointEcho(double.Parse(strTemp, CultureInfo.GetCultureInfo("en-US")),
													double.Parse(strLim, CultureInfo.GetCultureInfo("en-US")));
							bean.ListePointsEcho.Add(point);
						}
						catch (Exception e1)
						{
							Console.WriteLine("Sauvegarde impossible du point Echo " + intRow + ":" + e1.Message);
						}
					}
				}

				// Serialization runs only after both lists are built, so a failure in any earlier
				// step that is not caught locally skips writing the XML.
				XmlSerializer xmlSer = new XmlSerializer(typeof(CRadiusBean));
				xmlSer.Serialize(textWriter, bean);

				textWriter.Close();
			}
			catch (Exception e)
			{
				Console.WriteLine("Echec enregistrement parametrage fichier :" + e.Message);
				// The message is localized through L._T_ and includes the exception text.
				MessageBox.Show(this, string.Format(L._T_("Echec enregistrement du fichier de paramétrage !\n{0}"), e.Message), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				textWriter.Close();
			}
		}

		/// <summary>
		/// Charge XML file initiate parameters
		/// @version 1.0
		/// </summary>
		/// <param name="strFile"></param>
		public override void ChargeFile(string strFile)
		{
			try 
			{
				// FromTypes returns one serializer per type given, so [0] is the one for
				// CRadiusBean.
				XmlSerializer xmlSer = XmlSerializer.FromTypes(new Type[] {typeof(CRadiusBean)})[0];

				TextReader textReader = new StreamReader(strFile);

				CRadiusBean bean = (CRadiusBean)xmlSer.Deserialize(textReader);
				textReader.Close();

                // A missing Ident element clears the label instead of keeping the previous file's
                // value.
                if (bean.Ident != null)
                {
                    labelPID.Text = bean.Ident;
                }
                else
                {
                    labelPID.Text = "";
                }

                if (bean.ModeNormal != null)
                {
                    // The period is stored in seconds and shown in hours when whole, else in
                    // minutes, as when it is read from the device.
                    updatePeriodeNormale(bean.ModeNormal.pAcqSec);
                    // TrackBar and NumericUpDown throw ArgumentOutOfRangeException for values
                    // outside their limits; the outer catch then reports the file as badly
                    // formatted, and controls set before that point keep their new values.
                    trackBarN.Value = bean.ModeNormal.NbreAcqMoy;
                    // ToString uses the current culture, so the text may contain a comma; SaveFile
                    // accepts either separator.
                    txtBoxLimite_normal.Text = bean.ModeNormal.Seuil.ToString();
                    numUpDownFreqTrans_normal.Value = (decimal)bean.ModeNormal.FreqTransMes;
                }
                else
                {
                    // When the mode element is absent, the defaults are 60 minutes, 1 acquisition,
                    // threshold "1" and frequency 1.
                    numUpDownPAcq_normal.Value = 60;
                    cbBoxPAcq_normal.SelectedIndex = 0; // en min
                    trackBarN.Value = 1;
                    txtBoxLimite_normal.Text = "1";
                    numUpDownFreqTrans_normal.Value = 1;
                }

                if (bean.ModeRapide != null)
                {
                    // The rapid mode is restored the same way as the normal mode, with the same
                    // defaults.
                    updatePeriodeRapide(bean.ModeRapide.pAcqSec);
                    trackBarA.Value = bean.ModeRapide.NbreAcqMoy;
                    txtBoxLimite_rapide.Text = bean.ModeRapide.Seuil.ToString();
                    numUpDownFreqTrans_rapide.Value = (decimal)bean.ModeRapide.FreqTransMes;
                }
                else
                {
                    numUpDownPAcq_rapide.Value = 60;
                    cbBoxPAcq_rapide.SelectedIndex = 0; // en min
                    trackBarA.Value = 1;
                    txtBoxLimite_rapide.Text = "1";
                    numUpDownFreqTrans_rapide.Value = 1;
                }

                // ToString uses the current culture, which SaveFile's comma replacement accepts on
                // the next save.
                txtBoxDistDefaut.Text = bean.ValeurEnCasDeDefaut.ToString();

                // These fields are restored only under the same _isFunctions_Version_1_3 condition
                // that decides whether SaveFile writes them.
                if (_isFunctions_Version_1_3() == E3State.State_On)
                {
                    radioMarche.Checked = bean.Marche;
                    radioArret.Checked = !(bean.Marche);
                    // Both radio buttons are set explicitly, and their colours follow the run/stop
                    // state.
                    Util_forms.SetMarcheArretColors((bean.Marche) ? E3State.State_On : E3State.State_Off, radioMarche, radioArret);
					if (bean.UniteDesVolumes != null)
					{
						// Setting Text selects the matching item by its text, which is how
						// SaveFile stored it.
						cbBoxUnitesVolume.Text = bean.UniteDesVolumes;
					}
					else
					{
						// Index 1 is the default volume unit when the file has none.
						cbBoxUnitesVolume.SelectedIndex = 1;
					}
					// The threshold is truncated to an int before display, so 12.7 shows as 12.
					numericSeuilEchos.Value = (int)bean.SeuilValiditeEchos;

					if (bean.UniteDeTemps != null)
					{
						cbBoxUnitesTemps.Text = bean.UniteDeTemps;
					}
					else
					{
						cbBoxUnitesTemps.SelectedIndex = 0;
					}
                }
                
				// table HD

				dataGridViewHD.Rows.Clear();
				// The H-D grid is always cleared, so a file without points leaves it empty.
				if (bean.ListePointsHD != null)
				{
					for (int i = 0; i < bean.ListePointsHD.Count; i++)
					{
						dataGridViewHD.Rows.Add(new object[] {bean.ListePointsHD[i].valHaut, bean.ListePointsHD[i].valDebit});
					}
				}

				// Freshly loaded tables are not on the device yet, so the write buttons are
				// enabled when connected, with the H-D one again limited to a direct connection.
				if (m_formPrinc.IsConnect)
				{
                    btnEcrire_Echo.Enabled = true;
                    if (this._iTypeConn == 0)
                    {
                        btnEcrireHD.Enabled = true;
                    }
				}

                // The echo grid is cleared in both branches; it is refilled only when the file
                // holds an echo list.
                if (bean.ListePointsEcho != null)
                {
                    // echos parasites
                    dataGridViewEchos.Rows.Clear();
                    for (int i = 0; i < bean.ListePointsEcho.Count; i++)
                    {
                        dataGridViewEchos.Rows.Add(new object[] { bean.ListePointsEcho[i].valDist, bean.ListePointsEcho[i].valPuiss });
                    }
                }
                else
                {
                    dataGridViewEchos.Rows.Clear();
                }

                InitTableHD();
			}
			catch(Exception e)
			{
				Console.WriteLine("ChargeFile- Exception chargement fichier xml de parametrages :" + e.Message);
                // Any failure is reported with error code CParaErrModIHM.ERR_FILE_FORMAT. Controls set before the failure
                // keep their new values.
                MessageBox.Show(this, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_FORMAT, e.Message, null), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		#region Echos parasites

		/// <summary>
		/// Only the grid is cleared; the device keeps its table until the write button sends the
		/// empty list.
		/// </summary>
		private void btnRAZ_Echo_Click(object sender, EventArgs e)
		{
			dataGridViewEchos.Rows.Clear();
			if (m_formPrinc.IsConnect)
			{
				btnEcrire_Echo.Enabled = true;
			}
		}

        /// <summary>
        /// Clears both the editable echo table and the list of measured echoes.
        /// </summary>
        private void _clearDisplayedEchos()
        {
            dataGridViewEchos.Rows.Clear();
            dataGridViewListeEchos.Rows.Clear();
        }

		private void btnLire_Echo_Click(object sender, EventArgs e)
		{
            _lire_Echo_Parasites();
		}

        /// <summary>
        /// Asks the device for its echo table with CMD_GETECHOS; a reply must end with
        /// C_FIN_REPONSE or C_FIN_REPONSE2 to count as an answer.
        /// </summary>
        private void _lire_Echo_Parasites()
        {
            string strRetour;
            double dblDist;
            int intPuiss;

            strRetour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_GETECHOS,
                                    _iTypeConn, _strAdRadio, ""), false);

            if ((strRetour.EndsWith(CCommandRadius.C_FIN_REPONSE) == false) 
                && (strRetour.EndsWith(CCommandRadius.C_FIN_REPONSE2) == false))
            {
                MessageBox.Show(this, string.Format(L._T_("Echec lecture tableau des échos parasites !\n{0}"), strRetour), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Echec lecture config :" + strRetour);
            }
            else
            {
                // Over radio, only the request is acknowledged; the table arrives later, so the
                // grid is just cleared and the user is told to wait.
                if (_iTypeConn == 1)
                {
                    dataGridViewEchos.Rows.Clear();
                    MessageBox.Show(this, L._T_("La demande de lecture des échos parasites a été effectuée.\nLa réponse peut prendre plusieurs minutes, en fonction de la période de transmission des mesures ou au maximum 10 min"), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // A direct reply is used only if it contains both the REP_HAUTDEBIT and
                    // REP_ECHO markers.
                    if ((strRetour.IndexOf(CCommandRadius.REP_HAUTDEBIT) == -1) || (strRetour.IndexOf(CCommandRadius.REP_ECHO) == -1))
                    {
                        MessageBox.Show(this, string.Format(L._T_("Echec lecture tableau des échos parasites !\n{0}"), strRetour), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Console.WriteLine("Echec lecture config :" + strRetour);
                    }
                    else
                    {
                        dataGridViewEchos.Rows.Clear();

                        // The echo block is the text from REP_ECHO up to REP_DISTANCE, with the
                        // marker itself, a leading newline and surrounding spaces removed.
                        int idx = strRetour.IndexOf(CCommandRadius.REP_ECHO);
                        strRetour = strRetour.Substring(idx);

                        idx = strRetour.IndexOf(CCommandRadius.REP_DISTANCE);
                        strRetour = strRetour.Substring(0, idx);
                        strRetour = strRetour.Replace(CCommandRadius.REP_ECHO, "");
                        if (strRetour[0] == '\n')
                        {
                            strRetour = strRetour.Substring(1);
                        }
                        strRetour = strRetour.Trim();
                        Console.WriteLine("3strRetour=" + strRetour + "###");

                        // Each remaining line is one echo written as "distance:power".
                        string[] tabMesures = strRetour.Split('\n');

                        for (int j = 0; j < tabMesures.Length; j++)
                        {
                            try
                            {
                                Console.WriteLine("tabMesures[i]= " + (tabMesures[j]));
                                // The line is split at its first colon, and both parts must be
                                // non-blank.
                                idx = tabMesures[j].IndexOf(":");
                                if ((idx != -1) && (tabMesures[j].Substring(0, idx).Trim().Length > 0) && (tabMesures[j].Substring(idx + 1).Trim().Length > 0))
                                {
                                    // The device gives the distance in millimetres and the grid
                                    // shows metres: "1500:42" becomes 1.5 and 42. A line that
                                    // fails to parse is logged and skipped.
                                    dblDist = double.Parse(tabMesures[j].Substring(0, idx).Trim()) / 1000.0;
                                    intPuiss = int.Parse(tabMesures[j].Substring(idx + 1).Trim());

                                    // A line where both the distance and the power are 0 is not
                                    // added.
                                    if (!(dblDist == 0 && intPuiss == 0))
                                    {
                                        dataGridViewEchos.Rows.Add(new object[] { dblDist, intPuiss });
                                    }
                                }
                            }
                            catch (Exception e2)
                            {
                                Console.WriteLine("Echec lecture tableau echos parasites :" + strRetour + " pour valeur =" + tabMesures[j] + "\n" + e2.Message);
                            }
                        }

                        // With no current cell, the sort by distance (ascending) is not disturbed
                        // by a row being edited.
                        dataGridViewEchos.ClearSelection();
                        dataGridViewEchos.CurrentCell = null;
                        dataGridViewEchos.Sort(dataGridViewEchos.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
                        // The grid now matches the device, so there is nothing to write.
                        btnEcrire_Echo.Enabled = false;
                    }
                }
            }
        }

		/// <summary>
		/// Sends the echo grid to the device. Over radio, one message is built from CMD_SEND_RADIO,
		/// the address, 12293 and RADIO_RM_ECHO_PARA, then " 11 distance power" for each echo, then
		/// RADIO_MSG_FIN, and it is sent once. Directly, the device table is first emptied with
		/// CMD_RM_ECHO and then each echo is added with CMD_ADD_ECHO.
		/// </summary>
		private void btnEcrire_Echo_Click(object sender, EventArgs e)
		{
			int cpt = 0;
            string strCmdRetour;
            double value1;
            double value2;
            string strData = "";
            bool bEchecAjout = false;

            if (_iTypeConn == 1)
            {
                strData = CCommandRadius.CMD_SEND_RADIO + " " + _strAdRadio + " " + 12293 + " " + CCommandRadius.RADIO_RM_ECHO_PARA;
            }
            else
            {
                strCmdRetour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_RM_ECHO,
                                    _iTypeConn, _strAdRadio, ""), false);
                
                // If the table cannot be emptied, nothing is added and the method stops.
                if ((strCmdRetour.EndsWith(CCommandRadius.C_FIN_REPONSE) == false)
                    && (strCmdRetour.EndsWith(CCommandRadius.C_FIN_REPONSE2) == false))
                {
                    MessageBox.Show(this, string.Format(L._T_("Echec écriture table (Impossible de vider la table pour la remplir)\n{0}"), strCmdRetour), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine("Erreur vidage table des echos parasites :" + strCmdRetour);
                    return;
                }
            }

            for (int j = 0; j < dataGridViewEchos.Rows.Count; j++)
            {
                if ((dataGridViewEchos.Rows[j].Cells[0].Value != null) && (dataGridViewEchos.Rows[j].Cells[1].Value != null) && 
                    (!string.IsNullOrEmpty(dataGridViewEchos.Rows[j].Cells[0].Value.ToString())) && (!string.IsNullOrEmpty(dataGridViewEchos.Rows[j].Cells[1].Value.ToString())))
                {
                    try
                    {
                        // Metres from the grid become millimetres for the device: "1,25" is read
                        // as 1.25 and sent as 1250.
                        strCmdRetour = dataGridViewEchos.Rows[j].Cells[0].Value.ToString().Replace(",", ".");
                        value1 = double.Parse(strCmdRetour, System.Globalization.NumberStyles.Any, CultureInfo.GetCultureInfo("en-US")); 
                        value1 = value1 * 1000.0;

                        strCmdRetour = dataGridViewEchos.Rows[j].Cells[1].Value.ToString().Replace(",", ".");
                        value2 = double.Parse(strCmdRetour, System.Globalization.NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"));

                        // A row out of range is reported, skipped and not counted; the following
                        // rows are still processed.
                        if ((value1 < 0) || (value1 > MAX_DISTANCE_MM))
                        {
                            MessageBox.Show(this, string.Format(L._T_("Erreur : La valeur de la distance doit être comprise entre {0} et {1} m, les valeurs suivantes ne seront pas enregistrées : {2}/{3} (ligne:{4})"), 0, MAX_DISTANCE, value1, value2, j), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Console.WriteLine("Erreur valeur hauteur non comprise entre 0 et 3.2 m :" + value1);
                            continue;
                        }
                        else if ((value2 < 0) || (value2 > MAX_PUISSANCE))
                        {
                            MessageBox.Show(this, string.Format(L._T_("Erreur : La valeur de la puissance doit être comprise entre {0} et {1}, les valeurs suivantes ne seront pas enregistrées : {2}/{3} (ligne:{4})"), 0, MAX_PUISSANCE, value1, value2, j), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Console.WriteLine("Erreur valeur puissance non comprise entre 0 et 255 :" + value2);
                            continue;
                        }

                        if (_iTypeConn == 1)
                        {
                            // The values are rounded to whole numbers, so 1250 and 42 append " 11
                            // 1250 42".
                            strData += " 11 " + Math.Round(value1) + " " + Math.Round(value2);
                            cpt++;
                        }
                        else
                        {
                            strCmdRetour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_ADD_ECHO,
                                                _iTypeConn, _strAdRadio, " " + Math.Round(value1) + " " + Math.Round(value2)), false);
                            // A failed add only sets the flag; the loop goes on with the remaining
                            // rows.
                            if ((strCmdRetour.EndsWith(CCommandRadius.C_FIN_REPONSE) == true) 
                                || (strCmdRetour.EndsWith(CCommandRadius.C_FIN_REPONSE2) == true))
                            {
                                cpt++;
                            }
                            else
                            {
                                bEchecAjout = true;
                            }
                        }
                    }
                    catch (Exception e1)
                    {
                        Console.WriteLine("Exception write Echo :" + e1.Message);
                    }

                    // Sending stops once MAX_ECHOS_PARASITES echoes are counted. In direct mode
                    // only successful adds count, so later rows can replace failed ones.
                    if (cpt >= CCommandRadius.MAX_ECHOS_PARASITES)
                    {
                        break;
                    }
                }
            }

            // The radio message is closed with RADIO_MSG_FIN and sent even when no row was
            // accepted, which empties the remote table.
            if (_iTypeConn == 1)
            {
                strData += " " + CCommandRadius.RADIO_MSG_FIN;

                strCmdRetour = m_formPrinc.sendCommand(strData, false);
                if ((strCmdRetour.EndsWith(CCommandRadius.C_FIN_REPONSE) == true) 
                    || (strCmdRetour.EndsWith(CCommandRadius.C_FIN_REPONSE2) == true))
                {
                    MessageBox.Show(this, L._T_("La liste des échos parasites sera envoyée par radio dans le radius dans un délai de maximum 10 min, en fonction de la période de transmission des mesures"), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, string.Format(L._T_("Echec écriture table des échos, erreur de communication avec la base radio\n{0}"), strCmdRetour), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine("Erreur enregistrement table des echos parasites :" + strCmdRetour);
                }
            }
            else if (bEchecAjout)
            {
                // After a partial failure the write button stays enabled so the table can be sent
                // again.
                MessageBox.Show(this, L._T_("Echec écriture table des échos parasites dans le radius."), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(this, L._T_("La liste des échos parasites a été enregistrée dans le radius."), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The button is disabled only after a fully successful direct write; over radio it
                // stays enabled.
                btnEcrire_Echo.Enabled = false;
            }
        }

		// Use these arguments for the UserDeletingRow event.

		private void dataGridViewEchos_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			// Toujours : activer
			if (m_formPrinc.IsConnect)
			{
				// Any deletion marks the echo table as changed when connected.
				btnEcrire_Echo.Enabled = true;
			}

            if (e.Row.Cells[0].Value == null || e.Row.Cells[1].Value == null)
            {
                return;
            }
			Console.WriteLine("Table echos - Ligne en cours de suppression index=" + e.Row.Index + " /" + dataGridViewHD.Rows.Count);
			Console.WriteLine("Table echos - Ligne en cours de suppression valeurs :" + e.Row.Cells[0].Value + " / " + e.Row.Cells[1].Value);
		}

		/// <summary>
		/// Copies the echoes selected in dataGridViewListeEchos into the editable table. A row
		/// counts as selected if the row itself or either of its two cells is selected.
		/// </summary>
		private void btnAjoutEcho_Click(object sender, EventArgs e)
		{
            if (m_formPrinc.IsConnect)
            {
                btnEcrire_Echo.Enabled = true;
            }

            if (dataGridViewListeEchos.SelectedRows.Count == 0 && dataGridViewListeEchos.SelectedCells.Count == 0)
            {
                MessageBox.Show(this, L._T_("Aucun écho sélectionné pour ajout dans la table des échos parasites : Veuillez sélectionner un ou plusieurs échos dans le tableau de gauche"), L._T_("Erreur selection"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A table that is already full is reported; filling up during the loop below only
            // stops the copy without a message.
            if (dataGridViewEchos.Rows.Count >= CCommandRadius.MAX_ECHOS_PARASITES)
            {
                MessageBox.Show(this, string.Format(L._T_("Attention La limite de {0} échos parasites maximum est atteinte !"), CCommandRadius.MAX_ECHOS_PARASITES), L._T_("Erreur ajout"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            for (int i = 0; i < dataGridViewListeEchos.Rows.Count; i++)
            {
                if (dataGridViewListeEchos.Rows[i].Selected || dataGridViewListeEchos.Rows[i].Cells[0].Selected || dataGridViewListeEchos.Rows[i].Cells[1].Selected)
                {
                    if (dataGridViewEchos.Rows.Count >= CCommandRadius.MAX_ECHOS_PARASITES)
                    {
                        break;
                    }
                    // The cells are unboxed as double, the type used when the measured-echo list
                    // is filled.
                    AjoutEcho((double)dataGridViewListeEchos.Rows[i].Cells[0].Value, (double)dataGridViewListeEchos.Rows[i].Cells[1].Value);
                }
            }
		}

		/// <summary>
		/// Rejects a zero distance with a warning; otherwise it appends the row and enables the
		/// write button, whether or not a connection is open.
		/// </summary>
		public void AjoutEcho(double distance, double puissance)
		{
            if (distance == 0)
            {
                MessageBox.Show(this, L._T_("Le tirant d'air ne peut pas être égal à 0"), L._T_("Avertissement"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
			dataGridViewEchos.Rows.Add(new object[] { distance, puissance });
			btnEcrire_Echo.Enabled = true;
		}

        private void btnRelireEchos_Click(object sender, EventArgs e)
        {
            _relireEchos();
        }
		#endregion
	}
}
