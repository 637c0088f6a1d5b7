/*
 * Updates the Radius tab's controls from any thread. Each public updater checks InvokeRequired
 * and, if needed, re-queues itself on the UI thread with BeginInvoke and a delegate of the same
 * signature, then sets labels, text boxes and the radio frame trace there. The class stores the
 * device's version text and uses a comparison against 1.3 to enable the fields that depend on it.
 * It sends start/stop commands through the main form, accepts the new state only from a correct
 * reply, and handles manual echo entry, CSV import into the height table, history date sorting,
 * relabelling on language change and disposal.
 */
namespace IHM_capteurs {
    using IHM_capteurs.Radius;
    using IHM_capteurs.Utils;
    using IHM_capteurs.Formes;
    using IHM_capteurs.i18n;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    
    public sealed partial class TabRadiusControl : TabControlPere, IFormLocalizable {
        /// <summary>
        /// Off the UI thread the call is queued asynchronously, so the label changes after this
        /// method has returned; id is passed along unchanged and not used when writing.
        /// </summary>
        public override void SetLabelState(int id, string str, Color color) {
            if (labelState.InvokeRequired) {
                labelState.BeginInvoke(new d_SetLabelState(SetLabelState), new object[] {
                            id,
                            str,
                            color});
            }
            else {
                labelState.Text = str;
                labelState.ForeColor = color;
            }
        }
        /// <summary>
        /// Three rules apply: the echo threshold follows only the version check, the volume and
        /// time unit boxes need that check and a USB connection, and the acquisition, transmission,
        /// limit and default distance fields follow bEnabled alone. For example, bEnabled true with
        /// version 1.2 over USB enables the acquisition fields but leaves the threshold and unit
        /// boxes disabled.
        /// </summary>
        public void activeChpsParams(bool bEnabled, TYPE_CONNEX connectionType) {
            if (this.InvokeRequired) {
                d_updateEnabledConnectionType d = new d_updateEnabledConnectionType(activeChpsParams);
                this.BeginInvoke(d, new object[] {
                            bEnabled,
                            connectionType});
            }
            else {
                // NotSet, returned while no version is stored, is not State_On, so the
                // version-dependent fields stay disabled until a version is known.
                bool funcs = (_isFunctions_Version_1_3() == E3State.State_On);
                bool usb = (funcs && (connectionType == TYPE_CONNEX.USB));
                numericSeuilEchos.Enabled = funcs;
                cbBoxUnitesVolume.Enabled = cbBoxUnitesTemps.Enabled = usb;
                numUpDownPAcq_normal.Enabled = bEnabled;
                cbBoxPAcq_normal.Enabled = bEnabled;
                trackBarN.Enabled = bEnabled;
                txtBoxLimite_normal.Enabled = bEnabled;
                numUpDownFreqTrans_normal.Enabled = bEnabled;
                numUpDownPAcq_rapide.Enabled = bEnabled;
                cbBoxPAcq_rapide.Enabled = bEnabled;
                trackBarA.Enabled = bEnabled;
                txtBoxLimite_rapide.Enabled = bEnabled;
                numUpDownFreqTrans_rapide.Enabled = bEnabled;
                txtBoxDistDefaut.Enabled = bEnabled;
            }
        }
        /// <summary>
        /// True paints the distance, height and flow boxes red. False restores them to the system
        /// control colour.
        /// </summary>
        public void updateColorDefaut(bool bDefaut) {
            if (this.InvokeRequired) {
                d_updateEnabled d = new d_updateEnabled(updateColorDefaut);
                this.BeginInvoke(d, new object[] {
                            bDefaut});
            }
            else {
                if (bDefaut) {
                    txtBoxDistance.BackColor = Color.Red;
                    txtBoxHauteur.BackColor = Color.Red;
                    txtBoxDebit.BackColor = Color.Red;
                }
                else {
                    txtBoxDistance.BackColor = SystemColors.Control;
                    txtBoxHauteur.BackColor = SystemColors.Control;
                    txtBoxDebit.BackColor = SystemColors.Control;
                }
            }
        }
        public void updateLabelAntenne(string strText) {
            if (this.InvokeRequired) {
                d_updateText d = new d_updateText(updateLabelAntenne);
                this.BeginInvoke(d, new object[] {
                            strText});
            }
            else {
                labelAdAntenne.Text = strText;
            }
        }
        // Longueur du dernier ajout à la trace, que la ligne suivante retire.
        private int _iLgDernierAjoutTrace = 0;
        public void updateTraceRadio(string strText) {
            if (this.InvokeRequired) {
                d_updateText d = new d_updateText(updateTraceRadio);
                this.BeginInvoke(d, new object[] {
                            strText});
            }
            else {
                // A line ending in the incoming text first removes the last edit to the trace box
                // before writing, and carriage returns are dropped so only the newline goes into
                // the text.
                if (strText.Contains("\r") || strText.Contains("\n")) {
                    // Starting at TextLength minus the stored length, the selection covers exactly
                    // the previous addition at the end of the box. With a stored length of 0 it is
                    // an empty selection at the end, and nothing is removed.
                    tramesRadio.Select(tramesRadio.TextLength - _iLgDernierAjoutTrace, _iLgDernierAjoutTrace);
                    tramesRadio.SelectedText = "";
                    tramesRadio.Update();
                    strText = strText.Replace("\r", "");
                }
                tramesRadio.SelectionColor = Color.Black;
                // The text replaces the current selection, which the previous write or removal
                // leaves at the end of the box.
                tramesRadio.SelectedText = strText;
                // Example: after a call with "ab" stores 2, a call with "ab cd\r\n" removes "ab",
                // writes "ab cd\n" and then the trailing space, and stores 1.
                _iLgDernierAjoutTrace = strText.Length;
                tramesRadio.Update();
                // After a newline a space is written as the next edit, so the next line takes back
                // that space rather than the frame text before it.
                if (strText.Contains("\n")) {
                    tramesRadio.SelectedText = " ";
                    _iLgDernierAjoutTrace = 1;
                    tramesRadio.Update();
                }
            }
        }
        /// <summary>
        /// Util.GetVersion normalises the reported text. _adaptVersionFormItems runs only when the
        /// result differs from the stored version, so repeated reports of the same version do
        /// nothing.
        /// </summary>
        private void _setVersion(string sVers) {
            string sNew = Util.GetVersion(sVers);
            if (_sCurrentVersion.CompareTo(sNew) != 0) {
                _sCurrentVersion = sNew;
                _adaptVersionFormItems();
            }
        }
        public E3State isFunctions_Version_1_3(string sVersion) {
            // Numeric comparison when the text parses as a version: "1.10", "1.3.0" or "2.0"
            // return State_On; otherwise plain ordinal string comparison is used.
            Version v;
            int cmp = Version.TryParse(sVersion, out v) ? v.CompareTo(new Version(1, 3)) : sVersion.CompareTo("1.3");
            // A result of zero counts as enabled, so a version of exactly 1.3 returns State_On.
            if (cmp < 0) {
                return E3State.State_Off;
            }
            else {
                return E3State.State_On;
            }
        }
        /// <summary>
        /// This is the stored-version form of the check. It returns NotSet when no version has been
        /// recorded yet.
        /// </summary>
        private E3State _isFunctions_Version_1_3() {
            if (string.IsNullOrEmpty(_sCurrentVersion)) {
                return E3State.NotSet;
            }
            return isFunctions_Version_1_3(_sCurrentVersion);
        }
        private void radioMarche_MouseClick(object sender, MouseEventArgs e) {
            _setMarcheArret(true, true);
        }
        private void radioArret_MouseClick(object sender, MouseEventArgs e) {
            _setMarcheArret(false, true);
        }
        /// <summary>
        /// No command is sent if the requested state equals the current one or if _iTypeConn is 1.
        /// The local state and the button colours change only after a reply ending with
        /// C_FIN_REPONSE or C_FIN_REPONSE2, so a failed command leaves them as they were.
        /// bDisplayMessage controls only the success popup.
        /// </summary>
        private void _setMarcheArret(bool bMarche, bool bDisplayMessage) {
            if (bMarche != _bEnMarche) {
                if (_iTypeConn == 1) {
                    return;
                }
                string msg =
                m_formPrinc.sendCommand(
                CCommandRadius.getCommand(CCommandRadius.CMD_ETAT_MARCHE_ARRET, _iTypeConn, _strAdRadio, Util.GetArgumentMarcheArret(bMarche)), false);
                // Any other reply is shown to the user with the reply text and also written to the
                // console.
                if (!(msg.EndsWith(CCommandRadius.C_FIN_REPONSE) || msg.EndsWith(CCommandRadius.C_FIN_REPONSE2))) {
                    MessageBox.Show(this, string.Format(L._T_("Echec de commande marche/arrêt !\n{0}"), msg), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Console.WriteLine("Echec de commande marche/arret : " + msg);
                }
                else {
                    _bEnMarche = bMarche;
                    Util_forms.SetMarcheArretColors(_bEnMarche ? E3State.State_On : E3State.State_Off, in radioMarche, in radioArret);
                    if (bDisplayMessage) {
                        MessageBox.Show(this, (bMarche ? L._T_("Le Radius est mis en route") : L._T_("Le Radius est arrêté")), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
        private void btnAjoutEchoManuel_Click(object sender, EventArgs e) {
            // The entry dialog receives this tab and is shown modally.
            FormSaisieEcho frm = new FormSaisieEcho(this);
            frm.ShowDialog();
        }
        
        private void btnImportCSV_Click(object sender, EventArgs e) {
            FormCSVImport frm = new FormCSVImport(m_formPrinc);
            frm.ShowDialog();
            // When the dialog does not confirm valid data, the table is left untouched.
            if (frm.m_bDatasOk) {
                Cursor.Current = Cursors.WaitCursor;
                bool bLabels = frm.checkBox_Header.Checked;
                string strFile = frm.textBox_FichierCSV.Text;
                char cSeparator = frm.m_cSeparator;
                // The table is cleared before importing, so if browseCSV returns false the table
                // stays empty.
                dataGridViewHD.Rows.Clear();
                Radius_TableHD_ImportCSV import = new Radius_TableHD_ImportCSV(ref dataGridViewHD, strFile, bLabels, cSeparator);
                if (import.browseCSV()) {
                    // After a successful import, rows are sorted by the first column in ascending
                    // order and the selection and current cell are cleared before InitTableHD
                    // runs.
                    dataGridViewHD.Sort(dataGridViewHD.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
                    dataGridViewHD.ClearSelection();
                    dataGridViewHD.CurrentCell = null;
                    this.InitTableHD();
                    // The imported rows can be written, as after a row validated in the table.
                    btnEcrireHD.Enabled = m_formPrinc.IsConnect && _iTypeConn == 0;
                    import.showReport(this);
                }
                // The cursor is reset on the same branch that set it, whether or not the import
                // succeeded.
                Cursor.Current = Cursors.Default;
            }
            // The import dialog is disposed on both paths, after its values have been read.
            frm.Dispose();
        }
        private void dataGridViewHisto_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            try {
                // Only the first column of the history grid goes through the date comparison, and
                // only when a sort order is set. Any exception it throws is ignored.
                if (e.Column.Index == 0 && dataGridViewHisto.SortOrder != SortOrder.None) {
                    Util_mesures.compareDates(e);
                }
            }
            catch (Exception) {
            }
        }
        
        void IFormLocalizable.OnLangChanged() {
            // A type 0 connection labels the button as a read. Every other type labels it as
            // backup access.
            if (_iTypeConn == 0) {
                btnLecture.Text = L._T_("Lire");
            }
            else {
                btnLecture.Text = L._T_("Accès sauvegarde");
            }
        }
        
        protected override void Dispose(bool disposing) {
            // The designer components are disposed only during an explicit dispose and only when
            // they exist. The base class is always called.
            if ((disposing && components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
