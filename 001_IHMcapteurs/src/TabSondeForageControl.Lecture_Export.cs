/*
 * Loads the measurement history or the transmission log from the data logger's file store through
 * the multichannel client, and exports the accumulated history to an XML or CSV file, merging with
 * a file that already exists. Each operation runs on a BackgroundWorker while the UI thread shows
 * a WaitForm. The worker ends by setting WaitForm.AutoReset and DialogResult, which releases the
 * UI thread. Loading fills m_historyMeasures or m_historyLogsJT and keeps their
 * DateTimeUtc1/DateTimeUtc2 bounds, so a later load appends only newer records. The export methods
 * read those same collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using MulticanalClient;
using System.Diagnostics;
using IHM_capteurs.Utils;
using IHM_capteurs.Appli;
using IHM_capteurs.DataLogger;
using static IHM_capteurs.DataLogger.Util_LH;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.DataLogger.Bean.Parameters;
using IHM_capteurs.Formes;
using System.Xml.Serialization;
using IHM_capteurs.i18n;
using IHM_capteurs.DataLogger.Bean.Events;
using IHM_capteurs.DataLogger.Bean;
using System.Web;


namespace IHM_capteurs
{
    public sealed partial class TabSondeForageControl : TabControlPere, IFormLocalizable
    {
        /// <summary>
        /// Bit flags meant to be combined: manageable is 1|4 = 5 (visible and enabled), and
        /// manageable_sansCapteurConductivite is 1|8 = 9 (visible but disabled).
        /// </summary>
        [Flags]
        internal enum EManage
        {
            visible_on = 1,
            visible_off = 2,
            enabled_on = 4,
            enabled_off = 8,
            clearable_on = 16,
            manageable = visible_on | enabled_on,
            manageable_sansCapteurConductivite = visible_on | enabled_off
        };

        /// <summary>
        /// Explicit values run from 0 to 6 in declaration order, so each member converts directly
        /// to a consecutive integer.
        /// </summary>
        enum ETabPage
        {
            Parametrage_mesure = 0,
            Parametrage_transmission = 1,
            Alarmes = 2,
            Mesures_instantanees = 3,
            Mesures_historique = 4,
            Journal_transmission = 5,
            Informations = 6
        };

        /// <summary>
        /// Picks the file type by a substring of its name: "measure" for Mesures, "log" for
        /// Journal_Transmissions. Any other type returns false with no message, and so does a
        /// failed RefreshDir. The other failures show an error box. On success, file is set and
        /// true is returned; on failure, file stays null.
        /// </summary>
        internal static bool _openProductFile(out CAppliFFS.CFile file, EType_Data eType)
        {
            file = null;
            string sRecType;

            switch (eType)
            {
                case EType_Data.Mesures: sRecType = "measure"; break;
                case EType_Data.Journal_Transmissions: sRecType = "log"; break;
                default:
                    return false;
            }

            if (!CAppliFFS.Instance.RefreshDir(1))
                return false;

            string sNomFichier = "";
            // The first listed name containing the substring wins, so when several files match,
            // the listing order decides which one is opened.
            foreach (CAppliFFS.CFile aFile in CAppliFFS.Instance.ListFile)
            {
                if (aFile.Filename.Contains(sRecType))
                {
                    sNomFichier = aFile.Filename;
                    break;
                }
            }

            // An empty name means no file matched. A file that opens but reports LastError on
            // KeyOpenFile is also treated as a failure.
            if ((sNomFichier.Length == 0) || !CAppliFFS.Instance.OpenFile(1, sNomFichier))
            {
                MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_OPEN), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (CAppliFFS.Instance.KeyOpenFile.LastError != null)
            {
                MessageBox.Show(CAppliFFS.Instance.KeyOpenFile.LastError, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The file is looked up by the part of the listed name before the first space, for
            // example "measure_a 12" gives "measure_a".
            file = CAppliFFS.Instance.GetFile(1, sNomFichier.Split(' ')[0]);
            if (file == null)
            {
                MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_PRODUCT_READ), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        internal delegate void d_updateTable(Dictionary<int, int> tabEchos);

        /// <summary>
        /// Worker du chargement des Mesures
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadLH_History_Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Argument layout set by the caller: [0] the WaitForm to signal, [1] the EType_Data to
            // load, [2] an int filter in hours, where 0 or less means no time filter.
            object[] argument = e.Argument as object[];
            WaitForm waitForm = (WaitForm)argument[0];

            EType_Data eType_Data = (EType_Data)argument[1];
            int iOptionFiltre = (int)argument[2];

            // Gestion application
            m_formPrinc._multicanalClt.AddAppli(CAppliFFS.Instance);
            // The FFS application must be registered with the multichannel client and running
            // before any file access. If Run fails, the wait form is closed with Cancel and
            // nothing is read.
            if (!CAppliFFS.Instance.Run(1000))
            {
                Util_forms.Invoke_ShowMessageBox(waitForm, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_RUN_MULTI_CANAL), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("ERREUR lancement appli " + CAppliFFS.Instance.Name);
                // Setting AutoReset releases a UI thread waiting after a cancel. Setting
                // DialogResult ends the modal wait dialog. Every early exit below repeats this
                // pair.
                waitForm.AutoReset.Set();
                waitForm.DialogResult = DialogResult.Cancel;
                UpdateBtnChargeHisto(true);
                return;
            }
            Console.WriteLine("Appli " + CAppliFFS.Instance.Name + " lancee");

            CAppliFFS.CFile file;
            // Failures to open the file were already reported inside _openProductFile, so only a
            // debug log is written here and the dialog closes with OK.
            if (!_openProductFile(out file, eType_Data))
            {
                Util_log.LogDebugMessage("ReadFileXml _openProductFile failed", ELog_Level.Log_Debug);
                waitForm.AutoReset.Set();
                waitForm.DialogResult = DialogResult.OK;
                UpdateBtnChargeHisto(true);
                return;
            }

            // Disables the history load controls for the duration of the read. Every exit path and
            // RunWorkerCompleted call UpdateBtnChargeHisto(true) again.
            UpdateBtnChargeHisto(false);

            string sLogStart = "Depart : ";
            CMeasureHisto cMeasureHisto = null;
            CEvent cEvenement = null;
            DateTime dtCapteur = default;
            DateTime dtLast;
            DateTime dtStart = DateTime.Now;
            Console.WriteLine(sLogStart + dtStart.ToLongTimeString());

            // Repositions reading at the start of the opened file before the chunked reads.
            if (!CAppliFFS.Instance.Rewind())
            {
                Util_forms.Invoke_ShowMessageBox(waitForm, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                waitForm.AutoReset.Set();
                waitForm.DialogResult = DialogResult.OK;
                UpdateBtnChargeHisto(true);
                return;
            }

            // Creates the target history on first use. dtLast takes the newest timestamp kept from
            // the previous load, which later stops parsing at records already held.
            switch (eType_Data)
            {
                case EType_Data.Mesures:
                    if (m_historyMeasures == null)
                        m_historyMeasures = new CDataLoggerMeasuresHisto();
                    dtLast = m_historyMeasures.DateTimeUtc2;
                    break;

                case EType_Data.Journal_Transmissions:
                    if (m_historyLogsJT == null)
                        m_historyLogsJT = new CDataLoggerEvents();
                    dtLast = m_historyLogsJT.DateTimeUtc2;
                    break;
                case EType_Data.Alarmes:
                case EType_Data.Fichier_Tous:
                default:
                    return; // ?? cas pas pris en compte
            }

            // Capacity of the file in bytes, counted as 4 KiB per sector: NbSector = 3 gives
            // 12288. The buffer adds 128 bytes of margin beyond that.
            int iSectorDataSize = file.NbSector * 4 * 1024;
            int iFileRemaingData = 0;
            int valPgBar = 10;
            waitForm.MajProgessBar(valPgBar);
            byte[] arrayDatas = new byte[iSectorDataSize + 128];
            int iRead = 0;
            int iCountLine = 0;
            CAppliFFS.typeFFS_data recType = file.RecType;
            // With a filter of 24 hours at 15:00 local time, dtFilter is 15:00 the day before, and
            // the first record older than that ends the read.
            DateTime dtFilter = DateTime.Now;
            if (iOptionFiltre > 0)
                dtFilter = dtFilter.AddHours(-iOptionFiltre); // iOptionFiltre en heures locales
            // Each pass appends up to 1024 bytes at offset iFileRemaingData. The loop ends on
            // cancellation, on a read of zero bytes, or when the inner parser reports eReadEnd or
            // eReadException.
            while (worker.CancellationPending == false)
            {
                int numRead;
                if (!CAppliFFS.Instance.Read(arrayDatas, iFileRemaingData, 1024, out numRead))
                {
                    Util_forms.Invoke_ShowMessageBox(waitForm, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    waitForm.AutoReset.Set();
                    waitForm.DialogResult = DialogResult.OK;
                    UpdateBtnChargeHisto(true);
                    CAppliFFS.Instance.Close();
                    return;
                }
                else if (numRead == 0)
                    break;

                // Despite its name, this is the total number of bytes buffered so far, and it
                // bounds how far the parser may advance.
                iFileRemaingData += numRead;
                ConvertRecBin_DataLogger.EReadStatus eReadStatus;
                // Parses records starting at iRead, which MC_Datas_To_HistoryItem advances. The
                // ref arguments return the parsed record (cMeasureHisto or cEvenement), its
                // timestamp dtCapteur and the current record type.
                for (; ; )
                {
                    try
                    {
                        eReadStatus = ConvertRecBin_DataLogger.MC_Datas_To_HistoryItem(arrayDatas, eType_Data, ref iRead, ref cMeasureHisto, ref cEvenement, ref dtCapteur, ref recType);
                        if (eReadStatus == ConvertRecBin_DataLogger.EReadStatus.eReadEnd)
                            break;
                        if (eReadStatus == ConvertRecBin_DataLogger.EReadStatus.eReadException)
                        {
                            Util_forms.Invoke_ShowMessageBox(waitForm, string.Format(L._T_("Erreur du chargement des données {0}"), SGetTypeFichier_string(eType_Data)), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }

                        // These statuses leave only the inner loop. The outer loop then reads
                        // another chunk, and parsing resumes at the unchanged iRead with more
                        // bytes available.
                        if (eReadStatus == ConvertRecBin_DataLogger.EReadStatus.eReadOkEmpty || eReadStatus == ConvertRecBin_DataLogger.EReadStatus.eReadToShort || eReadStatus == ConvertRecBin_DataLogger.EReadStatus.eReadUnknownType)
                            break; // Lecture annulé mais lecture stoppée

                        // The filter is compared in local time because dtFilter comes from
                        // DateTime.Now. Setting eReadEnd here also ends the outer loop.
                        DateTime dtMesureLocal = dtCapteur.ToLocalTime();
                        if (iOptionFiltre > 0)
                        {
                            if (dtMesureLocal.CompareTo(dtFilter) < 0)
                            {
                                eReadStatus = ConvertRecBin_DataLogger.EReadStatus.eReadEnd;
                                break;
                            }
                        }
                        // Compared in the raw UTC timestamps: the first record not later than the
                        // previous load's newest record stops parsing. Only records met before it
                        // are appended, so reloading does not duplicate data.
                        if (dtCapteur.CompareTo(dtLast) <= 0)
                        {
                            eReadStatus = ConvertRecBin_DataLogger.EReadStatus.eReadEnd;
                            break;
                        }

                        switch (eType_Data)
                        {
                            case EType_Data.Mesures:
                                m_historyMeasures.AddItem(cMeasureHisto);
                                // Only the first accepted record of this load sets DateTimeUtc2,
                                // which becomes dtLast for the next load.
                                if (iCountLine == 0)
                                    m_historyMeasures.DateTimeUtc2 = dtCapteur;
                                break;

                            case EType_Data.Journal_Transmissions:
                                m_historyLogsJT.AddItem(cEvenement);
                                if (iCountLine == 0)
                                    m_historyLogsJT.DateTimeUtc2 = dtCapteur;
                                break;
                        }
                        iCountLine++;
                        // Once the parse position reaches the buffered byte count, the inner loop
                        // stops and the outer loop fetches more data.
                        if (iRead >= iFileRemaingData)
                            break;

                        // Progress is the buffered bytes scaled to MASSE_VOLUMIQUE_MIN over the
                        // file capacity: half the capacity buffered gives half of
                        // MASSE_VOLUMIQUE_MIN. Values past that bound drop back to 10.
                        valPgBar = iFileRemaingData * MASSE_VOLUMIQUE_MIN / iSectorDataSize;
                        if (valPgBar > MASSE_VOLUMIQUE_MIN) valPgBar = 10;
                        waitForm.MajProgessBar(valPgBar);
                    }
                    catch (Exception ex)
                    {
                        // A thrown exception is only logged. The inner loop then calls the parser
                        // again at the current iRead.
                        Util_log.LogDebugMessage("Exception ajout ligne " + iCountLine + " : " + ex.Message, ELog_Level.Log_Debug);
                    }
                }
                if (eReadStatus == ConvertRecBin_DataLogger.EReadStatus.eReadEnd || eReadStatus == ConvertRecBin_DataLogger.EReadStatus.eReadException)
                    break;
            }

            // DateTimeUtc1 takes the timestamp of the last record parsed, which can be the record
            // that stopped the read without being added. NbItemAppended counts only the records
            // actually added.
            switch (eType_Data)
            {
                case EType_Data.Mesures:
                    m_historyMeasures.DateTimeUtc1 = dtCapteur;
                    m_historyMeasures.NbItemAppended = iCountLine;
                    break;

                case EType_Data.Journal_Transmissions: m_historyLogsJT.DateTimeUtc1 = dtCapteur;
                    m_historyLogsJT.NbItemAppended = iCountLine;
                    break;
            }

            // Closes the file and stops the FFS application before signalling the wait form, so
            // the next load starts with a fresh Run.
            CAppliFFS.Instance.Close();
            CAppliFFS.Instance.Stop(1000);
            waitForm.AutoReset.Set();
            waitForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Callback du chargement des historiques
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadFileXmlWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enables the history controls once the load worker finishes, whatever its outcome.
            UpdateBtnChargeHisto(true);
        }

        private delegate DialogResult d_showDialog();

        /// <summary>
        /// Starts the export worker and blocks on the modal wait form until the worker sets
        /// DialogResult or the user cancels.
        /// </summary>
        private void _exporter_Fichier(EType_Data eType_Data,
                                       EExportFileType eExportType)
        {
            // Returns without doing anything while _isBusy reports true.
            if (_isBusy())
                return;

            WaitForm waitForm = new WaitForm(this, true) { Text = string.Format(L._T_("Enregistrement fichier {0}"), SGetTypeFichier_string(eType_Data)) };

            waitForm.LabelWait.Text = waitForm.Text + " ...";

            object[] argument = new object[3];
            argument[0] = waitForm;
            argument[1] = eType_Data;
            argument[2] = eExportType;
            // Argument layout read by ExportToFile_Worker_DoWork: [0] WaitForm, [1] data type, [2]
            // export format.
            ExportToFile_Worker.RunWorkerAsync(argument);

            DialogResult dRes = waitForm.ShowDialog();
            // On cancel, the form is shown again without modality and without its cancel button.
            // The UI thread then waits on AutoReset, which both exit paths of
            // ExportToFile_Worker_DoWork set.
            if (dRes == DialogResult.Cancel)
            {
                ExportToFile_Worker.CancelAsync();
                waitForm.LabelWait.Text = L._T_("Enregistrement annulé...");
                waitForm.ButtonCancel.Hide();
                waitForm.Show();
                waitForm.Update();
                waitForm.AutoReset.WaitOne();
            }
            waitForm.Close();
        }

        private void ExportToFile_Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] argument = e.Argument as object[];
            WaitForm waitForm = (WaitForm)argument[0];
            EType_Data eType_Data = (EType_Data)argument[1];
            EExportFileType eExportType = (EExportFileType)argument[2];
            // The format name doubles as the extension: EExportFileType.csv gives "csv" and the
            // filter "csv|*.csv".
            string sFileNameExport = _selectFile(eExportType.ToString(), eType_Data);
            // If the user dismisses the file dialog, the wait form closes with OK and nothing is
            // written.
            if (string.IsNullOrEmpty(sFileNameExport))
            {
                waitForm.AutoReset.Set();
                waitForm.DialogResult = DialogResult.OK;
                return;
            }

            // Disables the history controls while exporting.
            // ExportToFile_Worker_RunWorkerCompleted re-enables them.
            UpdateBtnChargeHisto(false);

            int valPgBar = 10;
            waitForm.MajProgessBar(valPgBar);

            // A format other than xml or csv writes nothing but still closes the wait form
            // normally.
            switch (eExportType)
            {
                case EExportFileType.xml:
                    _exportToXML(eType_Data, sFileNameExport, waitForm, ref valPgBar);
                    break;

                case EExportFileType.csv:
                    _exportToCSV(eType_Data, sFileNameExport, waitForm, ref valPgBar);
                    break;
            }

            waitForm.AutoReset.Set();
            waitForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// OverwritePrompt is off because both export methods detect an existing file themselves
        /// and ask whether to merge or replace it.
        /// </summary>
        private string _selectFile(string sExtension,
                                   EType_Data eTypeFile)
        {
            string sFilter = "." + sExtension;

            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = sExtension + "|*" + sFilter,
                CheckFileExists = false,
                OverwritePrompt = false,
                InitialDirectory = Util_Registry.GetWorkingFolderInRegistry()
            };
            // The default name is built from the data type, the extension and the logger serial
            // number.
            saveFileDialog.FileName = GetExportFichier_Nom(eTypeFile, sFilter, m_sLH_SerialNumber);
            // The dialog is then shown through Invoke on the control's thread because this method
            // runs on the worker. Any result other than OK returns null.
            saveFileDialog.Title = string.Format(L._T_("Choix du fichier pour enregistrer les données {0}"), SGetTypeFichier_string(eTypeFile));

            // http://stackoverflow.com/questions/10775367/cross-thread-operation-not-valid-control-textbox1-accessed-from-a-thread-othe
            if ((DialogResult)this.Invoke(new d_showDialog(saveFileDialog.ShowDialog)) != DialogResult.OK)
                return null;

            // Stores the chosen location so the next dialog opens in the same folder through
            // InitialDirectory.
            Util_Registry.WriteWorkingFolderInRegistry(saveFileDialog.FileName);

            // The chosen path is copied out before the dialog is disposed, and the copy is
            // returned.
            string sFileNameExport = string.Copy(saveFileDialog.FileName);
            saveFileDialog.Dispose();
            return sFileNameExport;
        }

        private void ReadFileCsvWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enables the history controls when that worker completes.
            UpdateBtnChargeHisto(true);
        }

        /// <summary>
        /// Converts the in-memory history to an XML bean. A new file is serialized directly. An
        /// existing file, after the user says Yes, is deserialized, merged with the new data
        /// without duplicates, sorted and rewritten whole.
        /// </summary>
        private void _exportToXML(EType_Data eType_Data, string sFileNameExport, WaitForm waitForm, ref int valPgBar)
        {
            System.Type type;
            object dataToExport = null;
            CDataLoggerMeasuresBean dataLoggerMeasuresBean_new = null;
            CDataLoggerEventsBean dataLoggerJTBean_new = null;

            switch (eType_Data)
            {
                case EType_Data.Mesures:
                    // A failed conversion, or an empty transmission history, returns before any
                    // file is touched.
                    if (!ConvertRecBin_DataLogger.Measures_History_LH_To_XmlBean(m_eMeasure_Type, m_dataLoggerCurrentMeasuresBean.Identification, in m_historyMeasures, ref dataLoggerMeasuresBean_new))
                        return;
                    type = dataLoggerMeasuresBean_new.GetType();
                    dataToExport = dataLoggerMeasuresBean_new;
                    break;

                case EType_Data.Journal_Transmissions:
                    if (((IDataLoggerHistoryBase)m_historyLogsJT).IsEmptyDatas())
                        return;
                    if (!ConvertRecBin_DataLogger.Log_History_LH_To_XmlBean(m_dataLoggerCurrentMeasuresBean.Identification, in m_historyLogsJT, ref dataLoggerJTBean_new, 1))
                        return;
                    type = dataLoggerJTBean_new.GetType();
                    dataToExport = dataLoggerJTBean_new;
                    break;

                default:
                    return;
            }

            XmlSerializer dataLoggerMeasuresXMLSerializer = null;
            TextWriter writer = null;
            // The new-file path ends here. Any error is logged and shown, and the writer is closed
            // in finally.
            if (!File.Exists(sFileNameExport))
            {
                try
                {
                    //Création du fichier
                    dataLoggerMeasuresXMLSerializer = new XmlSerializer(type);
                    Util_log.LogDebugMessage("ExportToXML creation fichier " + sFileNameExport, ELog_Level.Log_Debug);

                    writer = new StreamWriter(sFileNameExport);
                    dataLoggerMeasuresXMLSerializer.Serialize(writer, dataToExport);
                }
                catch (Exception Ex)
                {
                    Util_log.LogDebugMessage("ExportToXML Exception creation fichier " + sFileNameExport + Ex.Message, ELog_Level.Log_Error);
                    Util_forms.Invoke_ShowMessageBox(waitForm, string.Format(L._T_("Erreur de création du fichier '{0}'"), sFileNameExport), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (writer != null)
                        writer.Close();
                }
                return;
            }

            //Creation nouvelle fenetre de message box pour
            if (Util_forms.Invoke_ShowMessageBox(waitForm, L._T_("Le fichier existe déjà.\nSouhaitez-vous le compléter avec les nouvelles données ?'"), L._T_("Export"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            //complete fichier
            Util_log.LogDebugMessage("ExportToXML complete fichier " + sFileNameExport, ELog_Level.Log_Debug);
            // From here on, the existing file is completed. The old beans stay null if the file is
            // empty, and the merge below then starts from fresh beans.
            TextReader reader = null;
            CDataLoggerMeasuresBean dataLoggerMeasuresBean_old = null;
            CDataLoggerEventsBean dataLoggerJTBean_old = null;

            try
            {
                FileInfo infofile = new FileInfo(sFileNameExport);
                // A zero-length file skips deserialization, so an empty existing file is simply
                // overwritten with the new data.
                if (infofile.Length > 0)
                {
                    valPgBar += 10;
                    if (valPgBar > MASSE_VOLUMIQUE_MIN) valPgBar = 10;
                    waitForm.MajProgessBar(valPgBar);
                    // deserialisation fichier existant
                    XmlSerializer dataLoggerMeasuresXMLSerializerComplete = XmlSerializer.FromTypes(new[] { type })[0];
                    reader = new StreamReader(sFileNameExport);
                    switch (eType_Data)
                    {
                        case EType_Data.Mesures:
                            dataLoggerMeasuresBean_old = (CDataLoggerMeasuresBean)dataLoggerMeasuresXMLSerializerComplete.Deserialize(reader);

                            ((IDataLoggerBean)dataLoggerMeasuresBean_old).DoIndex(); // mise à jour des index d'après le bon résultat de la désérialisation

                            break;
                        case EType_Data.Journal_Transmissions:
                            dataLoggerJTBean_old = (CDataLoggerEventsBean)dataLoggerMeasuresXMLSerializerComplete.Deserialize(reader);

                            // Pas de calcul d'index
                            break;
                    }
                    valPgBar += 10;
                    if (valPgBar > MASSE_VOLUMIQUE_MIN) valPgBar = 10;
                    waitForm.MajProgessBar(valPgBar);
                }
            }
            catch (Exception Ex)
            {
                // If the existing content cannot be read, the export stops here and the file is
                // left unchanged.
                Util_log.LogDebugMessage("ExportToXML Exception chargement anciennes mesures :\n" + Ex.StackTrace, ELog_Level.Log_Debug);
                Util_forms.Invoke_ShowMessageBox(waitForm, string.Format(L._T_("Erreur du chargement des données {0}"), SGetTypeFichier_string(eType_Data)), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            switch (eType_Data)
            {
                case EType_Data.Mesures:

                    if (dataLoggerMeasuresBean_old == null) // pas de donnees precedementes dans le fichier
                        dataLoggerMeasuresBean_old = new CDataLoggerMeasuresBean(true) { Identification = m_dataLoggerCurrentMeasuresBean.Identification };


                    // Channels are matched by discriminant. A channel missing from the file is
                    // added whole. For a known channel, only measures whose epoch timestamp is
                    // absent are added: old 10:00 and 10:10 with new 10:10 and 10:20 adds only
                    // 10:20.
                    foreach (CVoieBean voieBeanNew in dataLoggerMeasuresBean_new.ListVoies)
                    {
                        CVoieBean voieBeanOld = dataLoggerMeasuresBean_old.GetVoie((EVoie_Discriminant)voieBeanNew.IDiscriminant);
                        if (voieBeanOld != null)
                        {
                            // complète uniquement les mesures manquante
                            foreach (CMeasureBean mesureBeanNew in voieBeanNew.ListMeasure)
                            {
                                if (voieBeanOld.GetMeasure(mesureBeanNew.Horodatage_Epoch) == null)
                                {
                                    voieBeanOld.AddMeasure(mesureBeanNew);
                                }
                            }
                        }
                        else
                            dataLoggerMeasuresBean_old.AddVoie(voieBeanNew);
                    }
                    break;

                case EType_Data.Journal_Transmissions:

                    if (dataLoggerJTBean_old == null) // pas de donnees precedementes dans le fichier
                        dataLoggerJTBean_old = new CDataLoggerEventsBean() { Identification = m_dataLoggerCurrentMeasuresBean.Identification };

                    // Transmissions are keyed by their epoch timestamp, so one already in the file
                    // is kept and the new copy is dropped.
                    foreach (CTransmission_EventsBean transmissionEventsBeanNew in dataLoggerJTBean_new.ListTransmissions)
                    {
                        CTransmission_EventsBean transmissionEventsBeanOld = dataLoggerJTBean_old.GetTransmission(transmissionEventsBeanNew.Horodatage_Epoch);
                        if (transmissionEventsBeanOld == null)
                        {
                            // complète uniquement les transmissions manquantes
                            dataLoggerJTBean_old.AddTransmission(transmissionEventsBeanNew);
                        }
                    }
                    break;
            }

            valPgBar += 10;
            if (valPgBar > MASSE_VOLUMIQUE_MIN) valPgBar = 10;
            waitForm.MajProgessBar(valPgBar);

            //Creation fichier mis à jour
            try
            {
                // The StreamWriter truncates the file and the merged bean replaces its whole
                // content. Errors here are only logged, with no message box.
                dataLoggerMeasuresXMLSerializer = new XmlSerializer(type);
                writer = new StreamWriter(sFileNameExport);


                switch (eType_Data)
                {
                    case EType_Data.Mesures:
                        foreach (CVoieBean voieBean in dataLoggerMeasuresBean_old.ListVoies)
                        {
                            Util_mesures.Trier_Mesures<CVoieBean, CMeasureBean>(in voieBean); // tri d'après les repetes pour le bon affichage de la mesure
                        }
                        dataLoggerMeasuresXMLSerializer.Serialize(writer, dataLoggerMeasuresBean_old);
                        break;

                    case EType_Data.Journal_Transmissions:

                        Util_mesures.Trier_Mesures<CDataLoggerEventsBean, CTransmission_EventsBean>(in dataLoggerJTBean_old); // tri d'après les repetes pour le bon affichage de la mesure

                        dataLoggerMeasuresXMLSerializer.Serialize(writer, dataLoggerJTBean_old);
                        break;
                }
            }
            catch (Exception Ex)
            {
                Util_log.LogDebugMessage("ExportToXML Exception ecriture mesures : " + Ex.Message, ELog_Level.Log_Debug);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return;
        }

        /// <summary>
        /// Writes the history as CSV lines. An existing file whose lines contain the separator is
        /// appended with only newer records. An unrecognized existing file is recreated with a
        /// header after confirmation.
        /// </summary>
        private void _exportToCSV(EType_Data eType_Data, string sFileNameExport, WaitForm waitForm, ref int valPgBar)
        {
            StreamWriter writer = null;
            try
            {
                IDataLoggerHistoryBean dataLogger_History_Bean;
                switch (eType_Data)
                {
                    case EType_Data.Mesures: dataLogger_History_Bean = m_historyMeasures; break;
                    case EType_Data.Journal_Transmissions: dataLogger_History_Bean = m_historyLogsJT; break;

                    default: return;
                }

                // An empty history returns before any file is opened or created.
                if (dataLogger_History_Bean.IsEmptyDatas())
                    return;

                string sCsvSeparator = dataLogger_History_Bean.GetCsvSeparator();
                // Starts at DateTime.MinValue so that any date parsed from the file replaces it.
                DateTime autreDate = DateTime.MinValue;

                FileMode filemode;
                bool bExist = File.Exists(sFileNameExport);
                if (bExist)
                {
                    bool bValide = false;
                    // on lit les lignes pour authentifier le fichier et trouver la date la plus récente
                    string sLastLine;
                    try
                    {
                        // Every non-empty line containing the separator marks the file as valid,
                        // header included. The text before the first separator is parsed as a
                        // date, and the latest date parsed is kept. Lines whose first field does
                        // not parse are ignored.
                        StreamReader reader = new StreamReader(File.Open(sFileNameExport, FileMode.Open));
                        while (!reader.EndOfStream)
                        {
                            string sline = reader.ReadLine();
                            if (sline.Length == 0)
                                continue;

                            int iIndexFirstSeparator = sline.IndexOf(sCsvSeparator);
                            if (iIndexFirstSeparator != -1)
                            {
                                bValide = true;
                                string sdateTemp = sline.Substring(0, iIndexFirstSeparator);
                                DateTime utilisateur;
                                if (DateTime.TryParse(sdateTemp, out utilisateur))
                                {
                                    if (utilisateur.CompareTo(autreDate) > 0)
                                    {
                                        autreDate = utilisateur;
                                    }
                                }
                            }
                        }
                        reader.Close();
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be read is handled as an old format: the user is
                        // asked to confirm that it will be replaced.
                        bValide = false;
                        Console.WriteLine("ExportToCSV Echec concatenation fichier en lisant le fichier existant : " + ex.Message);
                    }

                    sLastLine = bValide ?
                                    string.Format(CParaErrModIHM.GetErrorName(CParaErrModIHM.WARN_FILE_EXISTS), sFileNameExport) :
                                    L._T_("Le fichier existe déjà dans un ancien format, il sera remplacé et les anciennes mesures seront perdues.\nVoulez-vous continuer ?");

                    if (Util_forms.Invoke_ShowMessageBox(waitForm, sLastLine, L._T_("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;

                    // A valid file is appended without a new header. Otherwise bExist is cleared,
                    // so the file is recreated with a header and no records are skipped by date.
                    if (bValide)
                        filemode = FileMode.Append;
                    else
                    {
                        filemode = FileMode.Create;
                        bExist = false; // a écraser
                    }
                }
                else filemode = FileMode.Create;

                // Written as UTF-16 (Encoding.Unicode).
                writer = new StreamWriter(File.Open(sFileNameExport, filemode), Encoding.Unicode);

                if (!bExist)
                {
                    // The header carries the logger name and the history's date range,
                    // DateTimeUtc1 to DateTimeUtc2.
                    string sFirstLine = dataLogger_History_Bean.GetCsvHeader(m_dataLoggerParameterBean.identification.StrName, dataLogger_History_Bean.GetDateTimeUtc1(), dataLogger_History_Bean.GetDateTimeUtc2());
                    writer.WriteLine(sFirstLine);
                }

                switch (eType_Data)
                {
                    case EType_Data.Mesures:
                        foreach (IDataLoggerDataBean cMeasureHisto in ((IDataLoggerHistoryBase)dataLogger_History_Bean).GetListDatas<CMeasureHisto>())
                        {
                            // When appending, records at or before the latest date found in the
                            // file are skipped: with 10:00 as that date, records at 09:50, 10:00
                            // and 10:05 write only the 10:05 line.
                            if (bExist)
                            {
                                if (cMeasureHisto.GetDateTime_Local().CompareTo(autreDate) <= 0)
                                    continue;
                            }
                            writer.WriteLine(cMeasureHisto.GetCsvLine(m_eMeasure_Type, sCsvSeparator));
                        }
                        break;


                    case EType_Data.Journal_Transmissions:
                        foreach (IDataLoggerDataBean cEvenement in ((IDataLoggerHistoryBase)dataLogger_History_Bean).GetListDatas<CEvent>())
                        {
                            if (bExist)
                            {
                                if (cEvenement.GetDateTime_Local().CompareTo(autreDate) <= 0)
                                    continue;
                            }
                            writer.WriteLine(cEvenement.GetCsvLine(m_eMeasure_Type, sCsvSeparator));
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                // Any failure while reading, creating or writing is logged and shown. The writer
                // is still closed in finally.
                Util_log.LogDebugMessage("ExportToCSV Exception ecriture mesures :" + Ex.Message, ELog_Level.Log_Error);
                Util_forms.Invoke_ShowMessageBox(waitForm, string.Format(L._T_("Erreur de création du fichier '{0}'"), sFileNameExport), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return;
        }

        private void ExportToFile_Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enables the history controls after an export finishes or is cancelled.
            UpdateBtnChargeHisto(true);
        }


        private delegate void d_remplitOngletsParam(in CDataLoggerParametersBean dataLoggerParameterBean);
        internal delegate void d_updateText(string strTxt);
        internal delegate void d_enableBoolProtocol(bool bEnabled, EProtocol_Transmission eProtocol_Transmission);

        internal delegate void d_updateDate(DateTime dtCapteur);
        private delegate void d_updateInt(int iValue);
        private delegate void d_updateDecimal(double dVal);
        private delegate void d_setLabelState(int id, string str, Color color);
        internal delegate void d_updateLH_Infos(string sLH_Model, string sLH_HardVersion, string sLH_SoftVersion, string sLH_SerialNumber, string sLH_DateFab, string sModem_Fabricant, string sModem_Model, string sModem_SoftVersion, string sModem_EMEI);
        internal delegate void d_updateLH_ParamMesures_Identification(string sNom, string sHydroCode, string sCodeClient);
    }
}
