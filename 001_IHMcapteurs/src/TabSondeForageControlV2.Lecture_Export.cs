/*
 * Loads the data logger's stored history (measures or transmission log) through the FFS
 * application into in-memory histories, then exports them to XML or CSV files. Both jobs run on
 * BackgroundWorkers driven by a modal WaitForm. Each worker signals the form's AutoReset and sets
 * its DialogResult on every exit path so that the UI thread can close the form. Loading reads
 * newest records first and appends only those newer than what is already held, so repeated loads
 * extend the same m_historyMeasures or m_historyLogsJT. Exports reuse those histories and merge
 * into an existing file instead of overwriting it blindly.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using IHM_capteurs.Appli;
using IHM_capteurs.DataLogger;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.DataLogger.Bean.Events;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.Formes;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using static IHM_capteurs.DataLogger.Util_LH;
using static IHM_capteurs.TabSondeForageControl;

namespace IHM_capteurs
{
    /// <summary>
    /// Lecture des fichiers historiques (mesures, journal des transmissions) de l'enregistreur V2 par
    /// l'appli FFS et export XML/CSV : même chaîne que l'onglet V1, avec l'historique des mesures en
    /// version 2 (conductivité).
    /// </summary>
    public sealed partial class TabSondeForageControlV2 : TabControlPere, IFormLocalizable
    {
        #region Lecture des historiques

        /// <summary>
        /// Worker du chargement des mesures ou du journal : args = WaitForm, EType_Data, profondeur (h).
        /// Les enregistrements sont lus du plus récent au plus ancien ; la lecture s'arrête au premier
        /// déjà chargé ou plus ancien que la profondeur demandée.
        /// </summary>
        private void ReadLH_History_Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Arguments arrive as an object array in a fixed order: WaitForm, data type, then the
            // depth in hours (0 means no depth limit).
            BackgroundWorker worker = sender as BackgroundWorker;

            object[] argument = e.Argument as object[];
            WaitForm waitForm = (WaitForm)argument[0];
            EType_Data eType_Data = (EType_Data)argument[1];
            int iOptionFiltre = (int)argument[2];

            // The FFS application has to be registered on the multichannel client and running
            // before any file can be opened; it is stopped again on every exit path after a
            // successful Run.
            m_formPrinc._multicanalClt.AddAppli(CAppliFFS.Instance);
            // A failed start ends with Cancel and re-enables the load button; the user gets an
            // error box shown over the wait form.
            if (!CAppliFFS.Instance.Run(1000))
            {
                Util_forms.Invoke_ShowMessageBox(waitForm, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_RUN_MULTI_CANAL), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Util_log.LogDebugMessage("ERREUR lancement appli " + CAppliFFS.Instance.Name, ELog_Level.Log_Error);
                waitForm.AutoReset.Set();
                waitForm.DialogResult = DialogResult.Cancel;
                UpdateBtnChargeHisto(true);
                return;
            }

            switch (eType_Data)
            {
                case EType_Data.Mesures:
                    // The history objects are created only once and kept, so a later load appends
                    // to them and uses their newest date as the stop point.
                    if (m_historyMeasures == null)
                        m_historyMeasures = new CDataLoggerMeasuresHisto(2, m_eMeasure_Type);
                    break;
                case EType_Data.Journal_Transmissions:
                    if (m_historyLogsJT == null)
                        m_historyLogsJT = new CDataLoggerEvents();
                    break;
                // Any other data type has nothing to read, so the form is released at once.
                default:
                    waitForm.AutoReset.Set();
                    waitForm.DialogResult = DialogResult.OK;
                    return;
            }

            CAppliFFS.CFile file;
            // The file must be opened and rewound to its start. Either failure stops the
            // application and still closes the form with OK.
            if (!_openProductFile(out file, eType_Data) || !CAppliFFS.Instance.Rewind())
            {
                Util_log.LogDebugMessage("ReadLH_History ouverture du fichier " + SGetTypeFichier_string(eType_Data) + " impossible", ELog_Level.Log_Error);
                CAppliFFS.Instance.Stop(1000);
                waitForm.AutoReset.Set();
                waitForm.DialogResult = DialogResult.OK;
                UpdateBtnChargeHisto(true);
                return;
            }

            UpdateBtnChargeHisto(false);

            // DateTimeUtc2 holds the newest record already loaded; any record at or before it ends
            // the read.
            DateTime dtLast = (eType_Data == EType_Data.Mesures) ? m_historyMeasures.DateTimeUtc2 : m_historyLogsJT.DateTimeUtc2;
            CMeasureHisto cMeasureHisto = null;
            CEvent cEvenement = null;
            DateTime dtCapteur = default;

            // tout le fichier (NbSector secteurs de 4 Kio) tient dans le buffer, chaque bloc lu y est ajouté
            int iSectorDataSize = file.NbSector * 4 * 1024;
            // The buffer holds the whole file plus 128 spare bytes. For example, NbSector = 2
            // gives 8192 + 128 bytes, filled 1024 bytes at a time at offset iFileRemaingData.
            byte[] arrayDatas = new byte[iSectorDataSize + 128];
            int iFileRemaingData = 0;
            int iRead = 0;
            int iCountLine = 0;
            // The progress bar starts at 10 before any data is read.
            int valPgBar = 10;
            waitForm.MajProgessBar(valPgBar);
            // The record type is passed by reference to the decoder, which may update it between
            // records.
            CAppliFFS.typeFFS_data recType = file.RecType;
            // Depth cut-off in local time. For example, iOptionFiltre = 24 stops at records older
            // than now minus 24 hours.
            DateTime dtFilter = DateTime.Now.AddHours(-iOptionFiltre); // profondeur en heures locales
            ConvertRecBin_DataLogger.EReadStatus eReadStatus = ConvertRecBin_DataLogger.EReadStatus.eReadOk;

            // The loop ends on cancellation, end of data, a decode exception, a failed read or a
            // zero-length read.
            while (!worker.CancellationPending && eReadStatus != ConvertRecBin_DataLogger.EReadStatus.eReadEnd && eReadStatus != ConvertRecBin_DataLogger.EReadStatus.eReadException)
            {
                if (!CAppliFFS.Instance.Read(arrayDatas, iFileRemaingData, 1024, out int numRead))
                {
                    Util_forms.Invoke_ShowMessageBox(waitForm, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
                if (numRead == 0)
                    break;
                iFileRemaingData += numRead;

                // iRead is the decode offset into the same buffer and only moves forward; the
                // decoder advances it past each record it consumes.
                while (iRead < iFileRemaingData)
                {
                    eReadStatus = ConvertRecBin_DataLogger.MC_Datas_To_HistoryItem(arrayDatas, eType_Data, ref iRead, ref cMeasureHisto, ref cEvenement, ref dtCapteur, ref recType);
                    if (eReadStatus == ConvertRecBin_DataLogger.EReadStatus.eReadException)
                        Util_forms.Invoke_ShowMessageBox(waitForm, string.Format(L._T_("Erreur du chargement des données {0}"), SGetTypeFichier_string(eType_Data)), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Any status other than OK stops decoding of the current block; only eReadEnd
                    // and eReadException also end the outer loop.
                    if (eReadStatus != ConvertRecBin_DataLogger.EReadStatus.eReadOk)
                        break;

                    // plus ancien que la profondeur demandée, ou déjà chargé : fin de lecture
                    if ((iOptionFiltre > 0 && dtCapteur.ToLocalTime().CompareTo(dtFilter) < 0) || dtCapteur.CompareTo(dtLast) <= 0)
                    {
                        eReadStatus = ConvertRecBin_DataLogger.EReadStatus.eReadEnd;
                        break;
                    }

                    if (eType_Data == EType_Data.Mesures)
                    {
                        m_historyMeasures.AddItem(cMeasureHisto);
                        // The first record accepted is the newest one, so it becomes the new
                        // DateTimeUtc2 stop point for the next load.
                        if (iCountLine == 0)
                            m_historyMeasures.DateTimeUtc2 = dtCapteur;
                    }
                    else
                    {
                        m_historyLogsJT.AddItem(cEvenement);
                        if (iCountLine == 0)
                            m_historyLogsJT.DateTimeUtc2 = dtCapteur;
                    }
                    iCountLine++;
                }

                // Progress is scaled to the share of the file buffer filled so far, with
                // MASSE_VOLUMIQUE_MIN as the ceiling and Math.Max guarding against a zero size.
                valPgBar = (int)((long)iFileRemaingData * MASSE_VOLUMIQUE_MIN / Math.Max(1, iSectorDataSize));
                waitForm.MajProgessBar(Math.Min(valPgBar, MASSE_VOLUMIQUE_MIN));
            }

            // DateTimeUtc1 takes the date of the last record decoded, and NbItemAppended counts
            // only the records added by this load.
            if (eType_Data == EType_Data.Mesures)
            {
                m_historyMeasures.DateTimeUtc1 = dtCapteur;
                m_historyMeasures.NbItemAppended = iCountLine;
            }
            else
            {
                m_historyLogsJT.DateTimeUtc1 = dtCapteur;
                m_historyLogsJT.NbItemAppended = iCountLine;
            }

            // The file is closed before the application is stopped; the form is then released with
            // OK, including after a cancellation.
            CAppliFFS.Instance.Close();
            CAppliFFS.Instance.Stop(1000);
            waitForm.AutoReset.Set();
            waitForm.DialogResult = DialogResult.OK;
        }

        private void ReadFileXmlWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enables the history buttons once the worker it handles completes, whichever path
            // ended it.
            UpdateBtnChargeHisto(true);
        }
        #endregion

        #region Export des historiques

        private void _exporter_Fichier(EType_Data eType_Data, EExportFileType eExportType)
        {
            // Only one operation runs at a time; a call made while busy is ignored.
            if (_isBusy())
                return;

            WaitForm waitForm = new WaitForm(this, true) { Text = string.Format(L._T_("Enregistrement fichier {0}"), SGetTypeFichier_string(eType_Data)) };
            waitForm.LabelWait.Text = waitForm.Text + " ...";

            // The worker receives the form, the data type and the format, in the order
            // ExportToFile_Worker_DoWork reads them.
            ExportToFile_Worker.RunWorkerAsync(new object[] { waitForm, eType_Data, eExportType });

            // attente de la fin du worker avant de fermer la fenêtre en cas d'annulation
            if (waitForm.ShowDialog() == DialogResult.Cancel)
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

            // No file chosen leaves the worker with nothing to do, but it still releases the form.
            string sFileNameExport = _selectFile(eExportType.ToString(), eType_Data);
            if (!string.IsNullOrEmpty(sFileNameExport))
            {
                UpdateBtnChargeHisto(false);
                waitForm.MajProgessBar(10);
                // Any export type other than xml is written as CSV.
                if (eExportType == EExportFileType.xml)
                    _exportToXML(eType_Data, sFileNameExport, waitForm);
                else
                    _exportToCSV(eType_Data, sFileNameExport, waitForm);
            }

            waitForm.AutoReset.Set();
            waitForm.DialogResult = DialogResult.OK;
        }

        private void ExportToFile_Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdateBtnChargeHisto(true);
        }

        /// <summary>
        /// Choix du fichier d'export (dialogue ouvert sur le thread de l'IHM) ; null si abandon.
        /// </summary>
        private string _selectFile(string sExtension, EType_Data eTypeFile)
        {
            // The extension doubles as the filter label and pattern; for example "xml" gives the
            // filter "xml|*.xml".
            string sFilter = "." + sExtension;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = sExtension + "|*" + sFilter,
                CheckFileExists = false,
                OverwritePrompt = false,
                InitialDirectory = Util_Registry.GetWorkingFolderInRegistry(),
                FileName = GetExportFichier_Nom(eTypeFile, sFilter, m_sLH_SerialNumber),
                Title = string.Format(L._T_("Choix du fichier pour enregistrer les données {0}"), SGetTypeFichier_string(eTypeFile))
            })
            {
                // The dialog is shown through Invoke because this method runs on the worker
                // thread, while the dialog must belong to the UI thread.
                if ((DialogResult)this.Invoke(new d_showDialog(saveFileDialog.ShowDialog)) != DialogResult.OK)
                    return null;

                // The chosen path is saved so that the next dialog opens in the same folder.
                Util_Registry.WriteWorkingFolderInRegistry(saveFileDialog.FileName);
                return saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Export XML (flux_mesures / flux_evenements) ; un fichier existant est complété des mesures
        /// ou transmissions qu'il n'a pas encore.
        /// </summary>
        private void _exportToXML(EType_Data eType_Data, string sFileNameExport, WaitForm waitForm)
        {
            CDataLoggerMeasuresBean dataLoggerMeasuresBean = null;
            CDataLoggerEventsBean dataLoggerJTBean = null;
            switch (eType_Data)
            {
                case EType_Data.Mesures:
                    // The in-memory history is first turned into a serialisable bean; if
                    // conversion fails, nothing is written.
                    if (!ConvertRecBin_DataLogger.Measures_History_LH_To_XmlBean(m_eMeasure_Type, m_dataLoggerCurrentMeasuresBean.Identification, in m_historyMeasures, ref dataLoggerMeasuresBean))
                        return;
                    break;
                case EType_Data.Journal_Transmissions:
                    if (!ConvertRecBin_DataLogger.Log_History_LH_To_XmlBean(m_dataLoggerCurrentMeasuresBean.Identification, in m_historyLogsJT, ref dataLoggerJTBean, 2))
                        return;
                    break;
                default:
                    return;
            }
            // One serializer is used for both reading the existing file and writing the result, so
            // both must be the same bean type.
            Type type = (eType_Data == EType_Data.Mesures) ? typeof(CDataLoggerMeasuresBean) : typeof(CDataLoggerEventsBean);
            XmlSerializer xmlSerializer = new XmlSerializer(type);

            if (File.Exists(sFileNameExport))
            {
                // Declining the merge leaves the existing file untouched; the export does not fall
                // back to overwriting it.
                if (Util_forms.Invoke_ShowMessageBox(waitForm, L._T_("Le fichier existe déjà.\nSouhaitez-vous le compléter avec les nouvelles données ?'"), L._T_("Export"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                try
                {
                    using (TextReader reader = new StreamReader(sFileNameExport))
                    {
                        if (eType_Data == EType_Data.Mesures)
                        {
                            // The bean read from the file is indexed before the lookups below run
                            // on it.
                            CDataLoggerMeasuresBean dataLoggerMeasuresBean_old = (CDataLoggerMeasuresBean)xmlSerializer.Deserialize(reader);
                            ((IDataLoggerBean)dataLoggerMeasuresBean_old).DoIndex();
                            // complète uniquement les mesures manquantes de chaque voie
                            foreach (CVoieBean voieBeanNew in dataLoggerMeasuresBean.ListVoies)
                            {
                                // A channel that is not yet in the file is copied over whole with
                                // all its measures.
                                CVoieBean voieBeanOld = dataLoggerMeasuresBean_old.GetVoie((EVoie_Discriminant)voieBeanNew.IDiscriminant);
                                if (voieBeanOld == null)
                                {
                                    dataLoggerMeasuresBean_old.AddVoie(voieBeanNew);
                                    continue;
                                }
                                // A measure is added only if no measure with the same epoch
                                // timestamp exists in that channel, so exporting twice adds no
                                // duplicates.
                                foreach (CMeasureBean mesureBeanNew in voieBeanNew.ListMeasure)
                                    if (voieBeanOld.GetMeasure(mesureBeanNew.Horodatage_Epoch) == null)
                                        voieBeanOld.AddMeasure(mesureBeanNew);
                                // Appended measures end up after the old ones, so each channel is
                                // sorted again after the merge.
                                Util_mesures.Trier_Mesures<CVoieBean, CMeasureBean>(in voieBeanOld);
                            }
                            // The merged old bean replaces the new one and becomes what is
                            // written.
                            dataLoggerMeasuresBean = dataLoggerMeasuresBean_old;
                        }
                        else
                        {
                            CDataLoggerEventsBean dataLoggerJTBean_old = (CDataLoggerEventsBean)xmlSerializer.Deserialize(reader);
                            // complète uniquement les transmissions manquantes
                            foreach (CTransmission_EventsBean transmissionNew in dataLoggerJTBean.ListTransmissions)
                                if (dataLoggerJTBean_old.GetTransmission(transmissionNew.Horodatage_Epoch) == null)
                                    dataLoggerJTBean_old.AddTransmission(transmissionNew);
                            Util_mesures.Trier_Mesures<CDataLoggerEventsBean, CTransmission_EventsBean>(in dataLoggerJTBean_old);
                            dataLoggerJTBean = dataLoggerJTBean_old;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // fichier illisible : il est laissé tel quel, rien n'est écrit
                    Util_log.LogDebugMessage("ExportToXML Exception lecture du fichier existant : " + ex.Message, ELog_Level.Log_Error);
                    Util_forms.Invoke_ShowMessageBox(waitForm, string.Format(L._T_("Erreur du chargement des données {0}"), SGetTypeFichier_string(eType_Data)), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                waitForm.MajProgessBar(50);
            }

            try
            {
                // The whole file is rewritten with the merged bean or, for a new file, with the
                // fresh one.
                using (TextWriter writer = new StreamWriter(sFileNameExport))
                    xmlSerializer.Serialize(writer, (eType_Data == EType_Data.Mesures) ? (object)dataLoggerMeasuresBean : dataLoggerJTBean);
            }
            catch (Exception ex)
            {
                Util_log.LogDebugMessage("ExportToXML Exception ecriture " + sFileNameExport + " : " + ex.Message, ELog_Level.Log_Error);
                Util_forms.Invoke_ShowMessageBox(waitForm, string.Format(L._T_("Erreur de création du fichier '{0}'"), sFileNameExport), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Export CSV (UTF-16) ; dans un fichier existant, seules les lignes plus récentes que sa
        /// dernière date sont ajoutées.
        /// </summary>
        private void _exportToCSV(EType_Data eType_Data, string sFileNameExport, WaitForm waitForm)
        {
            // The history chosen depends on the data type; if it was never loaded or holds no
            // data, no file is created or changed.
            IDataLoggerHistoryBean history = (eType_Data == EType_Data.Mesures) ? (IDataLoggerHistoryBean)m_historyMeasures : m_historyLogsJT;
            if (history == null || history.IsEmptyDatas())
                return;

            // The history's separator both marks valid lines in an existing file and splits the
            // date column from the rest.
            string sCsvSeparator = history.GetCsvSeparator();
            DateTime dtLastInFile = DateTime.MinValue;
            bool bAppend = false;
            try
            {
                if (File.Exists(sFileNameExport))
                {
                    // fichier valide : au moins une ligne avec le séparateur ; sa date la plus récente est gardée
                    foreach (string sLine in File.ReadAllLines(sFileNameExport))
                    {
                        // Lines without the separator are skipped; a file with no such line at all
                        // is treated as an old format.
                        int iSep = sLine.IndexOf(sCsvSeparator);
                        if (iSep == -1)
                            continue;
                        bAppend = true;
                        // The first column is parsed with the current culture's rules, and the
                        // newest parsed date becomes the append threshold; lines that do not parse
                        // still count as valid.
                        if (DateTime.TryParse(sLine.Substring(0, iSep), out DateTime dtLine) && dtLine > dtLastInFile)
                            dtLastInFile = dtLine;
                    }
                    // Append mode and replace mode each get their own confirmation; a No leaves
                    // the file unchanged.
                    string sQuestion = bAppend ? string.Format(CParaErrModIHM.GetErrorName(CParaErrModIHM.WARN_FILE_EXISTS), sFileNameExport) :
                        L._T_("Le fichier existe déjà dans un ancien format, il sera remplacé et les anciennes mesures seront perdues.\nVoulez-vous continuer ?");
                    if (Util_forms.Invoke_ShowMessageBox(waitForm, sQuestion, L._T_("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                }

                // Files are written as UTF-16, and append mode keeps the existing content and
                // header.
                using (StreamWriter writer = new StreamWriter(File.Open(sFileNameExport, bAppend ? FileMode.Append : FileMode.Create), Encoding.Unicode))
                {
                    // The header carries the logger name and the history's oldest and newest
                    // dates, and is written only for a new or replaced file.
                    if (!bAppend)
                        writer.WriteLine(history.GetCsvHeader(m_dataLoggerParameterBean.identification.StrName, history.GetDateTimeUtc1(), history.GetDateTimeUtc2()));

                    // Both history kinds are converted to one common data interface so that a
                    // single loop can write either.
                    var lstDatas = (eType_Data == EType_Data.Mesures) ?
                        ((IDataLoggerHistoryBase)history).GetListDatas<CMeasureHisto>().ConvertAll(d => (IDataLoggerDataBean)d) :
                        ((IDataLoggerHistoryBase)history).GetListDatas<CEvent>().ConvertAll(d => (IDataLoggerDataBean)d);
                    foreach (IDataLoggerDataBean data in lstDatas)
                    {
                        // Only rows newer than the file's last date are appended, compared in
                        // local time. For example, if the file ends at 10:00 and the history holds
                        // 09:00, 10:00 and 11:00, only the 11:00 row is written.
                        if (bAppend && data.GetDateTime_Local().CompareTo(dtLastInFile) <= 0)
                            continue;
                        writer.WriteLine(data.GetCsvLine(m_eMeasure_Type, sCsvSeparator));
                    }
                }
            }
            catch (Exception ex)
            {
                Util_log.LogDebugMessage("ExportToCSV Exception ecriture mesures :" + ex.Message, ELog_Level.Log_Error);
                Util_forms.Invoke_ShowMessageBox(waitForm, string.Format(L._T_("Erreur de création du fichier '{0}'"), sFileNameExport), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
