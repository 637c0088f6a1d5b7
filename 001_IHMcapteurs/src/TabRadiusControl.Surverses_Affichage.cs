/*
 * Reads a record file from the radius device, turns it into measure or surverse beans, keeps a
 * sorted XML history of measures on disk, and shows surverses in a grid. A button handler takes a
 * lock on CAppliFFS.Instance and starts a BackgroundWorker, passing it a WaitForm and a flag. It
 * then blocks in a modal wait dialog until the worker signals the form or the user cancels. The
 * worker starts the FFS application, reads the whole file into one buffer, converts it, and for
 * measures merges the result into the XML file before it signals the form. The public update
 * methods can be called from any thread, because each one re-posts itself to the UI thread before
 * it touches a control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using IHM_capteurs.Radius;
using IHM_capteurs.Utils;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using IHM_capteurs.Formes;
using IHM_capteurs.Appli;
using System.Windows.Forms.DataVisualization.Charting;

namespace IHM_capteurs
{
    public sealed partial class TabRadiusControl : TabControlPere, IFormLocalizable
    {
        #region BACKGROUND WORKER READ
        /// <summary>
        /// Re-enables both button groups when the XML worker finishes. DoWork disables them once
        /// the product file is open and only re-enables them on its own failure paths, so after a
        /// successful or cancelled read this handler is what turns them back on.
        /// </summary>
        private void ReadFileXmlWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            updateBtnChargeHisto(true);
            updateBtnChargeSurverses(true);
        }

        /// <summary>
        /// Gives the CSV export the same ending: the histogram and surverse buttons are enabled
        /// again whatever the worker's outcome.
        /// </summary>
        private void ReadFileCsvWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            updateBtnChargeHisto(true);
            updateBtnChargeSurverses(true);
        }

        /// <summary>
        /// Gets the format version by deserializing the whole file as a CMesuresEntete header and
        /// reading Version_Fichier. A null result or any exception leaves the default of 1, so an
        /// unreadable file counts as the oldest format, and the exception is logged rather than
        /// thrown.
        /// </summary>
        private int _readXMLFileVersion(string sFileXML)
        {
            int iFileVersion = 1;

            try
            {
                // FromTypes returns one serializer per type given, so element 0 is the serializer
                // for CMesuresEntete.
                XmlSerializer serializeurs = XmlSerializer.FromTypes(new Type[] { typeof(CMesuresEntete) })[0];
                TextReader textReader = new StreamReader(sFileXML);
                CMesuresEntete objectTest = (CMesuresEntete)serializeurs.Deserialize(textReader);
                if (objectTest != null)
                {
                    iFileVersion = objectTest.Version_Fichier;
                }
                textReader.Close();
                // Versions 1 and below are only logged as an older format; the caller still uses
                // the number it gets back.
                if (iFileVersion < 2)
                {
                    Util_log.LogDebugMessage("ReadFileXml Fichier existant dans un ancien format : version" + iFileVersion, ELog_Level.Log_Info);
                }
            }
            catch (Exception exc)
            {
                Util_log.LogDebugMessage("ReadFileXml Exception lecture entete fichier mesures existant : " + exc.Message, ELog_Level.Log_Error);
            }

            return iFileVersion;
        }

        /// <summary>
        /// Runs on the worker thread. args[0] is the WaitForm and args[1] selects the target: true
        /// fills _MesuresRadius and writes the XML history, false fills _SurversesRadius only. The
        /// steps run in a set order: start the application, open the file, disable buttons, rewind,
        /// pick a version, reset the bean, read, close, convert, persist, stop. Every exit sets
        /// AutoReset and DialogResult so that the UI thread waiting in ShowDialog or in
        /// AutoReset.WaitOne is released.
        /// </summary>
        private void ReadFileXmlWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            object[] args = e.Argument as Object[];

            WaitForm waitForm = (WaitForm)args[0];
            bool bReadNewData = (bool)args[1];

            // Démarrage appli FFS            
            m_formPrinc._multicanalClt.AddAppli(CAppliFFS.Instance);
            // If the application does not start within the 1000 passed to Run, the worker shows
            // the multichannel error and returns at once; the buttons have not been disabled yet
            // at this point.
            if (!CAppliFFS.Instance.Run(1000))
            {
                MessageBox.Show(waitForm, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_RUN_MULTI_CANAL, null, null));
                Console.WriteLine("Erreur lancement appli " + CAppliFFS.Instance.Name);
                waitForm.AutoReset.Set();
                waitForm.DialogResult = DialogResult.OK;
                return;
            }
            Console.WriteLine("Appli " + CAppliFFS.Instance.Name + " lancée");

            CAppliFFS.CFile FileInfo;
            // OpenProductFile fills FileInfo, whose NbSectorMax sizes the read buffer and whose
            // RecType tells the converter how to decode the bytes.
            if (!OpenProductFile(out FileInfo, bReadNewData))
            {
                Util_log.LogDebugMessage("ReadFileXml OpenProductFile failed", ELog_Level.Log_Debug);
                waitForm.AutoReset.Set();
                waitForm.DialogResult = DialogResult.OK;
                updateBtnChargeHisto(true);
                updateBtnChargeSurverses(true);
                return;
            }
            // The buttons are disabled only after the file opened, so that the failure path just
            // above never leaves them off.
            updateBtnChargeHisto(false);
            updateBtnChargeSurverses(false);

            Console.WriteLine("Depart :" + DateTime.Now.ToLongTimeString());

            // A failed Rewind aborts with the read error before anything is read, and the buttons
            // are enabled again.
            if (!CAppliFFS.Instance.Rewind())
            {
                Util_forms.Invoke_ShowMessageBox(waitForm, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ, null, null), i18n.L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                waitForm.AutoReset.Set();
                waitForm.DialogResult = DialogResult.OK;
                updateBtnChargeHisto(true);
                updateBtnChargeSurverses(true);
                return;
            }

            // An existing history keeps its own format version, read from its header; a new file
            // is written in version 2.
            bool bFileExists = File.Exists(_fileEnregMesXML);
            int iFileVersion;
            if (bFileExists)
            {
                iFileVersion = _readXMLFileVersion(_fileEnregMesXML);
            }
            else
            {
                iFileVersion = 2;
            }

            // The bean for the chosen target is created with the version, or the existing one is
            // reused: createLstMes is called on it and its version is replaced. Only the measures
            // bean receives the serial number.
            if (bReadNewData)
            {
                if (_MesuresRadius == null)
                {
                    _MesuresRadius = new CMesuresBean(iFileVersion);
                }
                else
                {
                    _MesuresRadius.createLstMes();
                    _MesuresRadius.Version_Fichier = iFileVersion;
                }

                _MesuresRadius.NoSerie = _noSerie;
            }
            else
            {
                if (_SurversesRadius == null)
                {
                    _SurversesRadius = new CMesuresBean(iFileVersion);
                }
                else
                {
                    _SurversesRadius.createLstMes();
                    _SurversesRadius.Version_Fichier = iFileVersion;
                }
            }

            // The buffer holds the whole file, NbSectorMax blocks of 4 * 1024 bytes; for example
            // 128 gives 524288 bytes.
            byte[] bData = new byte[(FileInfo.NbSectorMax * 4 * 1024)];
            int iIndexEnTete = 0;
            // The progress bar starts at 10 so that the dialog shows movement before the first
            // block arrives.
            int iPourcentage = 10;          // Pour affichage massage attente

            waitForm.MajProgessBar(iPourcentage);

            // Boucle principale
            int NbByteLu;
            // Each Read appends up to 512000 bytes at offset iIndexEnTete. The loop ends when a
            // read returns 0 bytes or when cancellation has been requested.
            while (!worker.CancellationPending)
            {
                // A failed read closes the file, shows the error and releases the wait form. Stop
                // is not called on this path.
                if (!CAppliFFS.Instance.Read(bData, iIndexEnTete, 512000, out NbByteLu))
                {
                    Util_forms.Invoke_ShowMessageBox(waitForm, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_READ, null, null), i18n.L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    waitForm.AutoReset.Set();
                    waitForm.DialogResult = DialogResult.OK;
                    updateBtnChargeHisto(true);
                    updateBtnChargeSurverses(true);
                    CAppliFFS.Instance.Close();
                    return;
                }

                iIndexEnTete += NbByteLu;
                // Percentage of the buffer filled: with 262144 of 524288 bytes read, 262144 * 100
                // / 524288 gives 50. A value above 100 is shown as 10 rather than clamped.
                iPourcentage = (int)((iIndexEnTete * 100) / (FileInfo.NbSectorMax * 4 * 1024));
                if (iPourcentage > 100)
                {
                    iPourcentage = 10;
                }
                waitForm.MajProgessBar(iPourcentage);

                // The zero-length read that ends the loop comes after the progress update, so the
                // bar shows the final total before the loop leaves.
                if (NbByteLu == 0)
                {
                    break;
                }
            }
            // The file is closed on both the end-of-data path and the cancel path.
            CAppliFFS.Instance.Close();
            // After a cancel nothing is converted or written, and the worker goes straight to Stop
            // and the signal.
            if (!worker.CancellationPending)
            {
                // Trims the buffer to the bytes actually received, so the converter never sees the
                // unused tail; for example 300000 bytes read out of 524288 leaves an array of
                // length 300000.
                Array.Resize(ref bData, iIndexEnTete);

                if (bReadNewData)
                {
                    // The conversion fills the bean through ref. A failure only shows a message,
                    // and the code below still runs on whatever the bean holds.
                    if (!ConvertRecBinRadius.ToXmlAuto(bData, ref _MesuresRadius, FileInfo.RecType))
                    {
                        Util_forms.Invoke_ShowMessageBox(waitForm, i18n.L._T_("Erreur de chargement du fichier XML des mesures"), i18n.L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else if (!ConvertRecBinRadius.ToXmlAuto(bData, ref _SurversesRadius, FileInfo.RecType))
                {
                    Util_forms.Invoke_ShowMessageBox(waitForm, i18n.L._T_("Erreur de chargement du fichier XML des surverses"), i18n.L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // Only measures are saved to the XML history, and only when the read produced at
                // least one; surverses stay in memory.
                if (bReadNewData && _MesuresRadius.getNbMes() > 0)
                {
                    TextWriter textWriter = null;
                    Type typeMesures = typeof(CMesuresBean);

                    // With no history file yet, the new measures are sorted and written alone into
                    // a new file.
                    if (!bFileExists)
                    {
                        try
                        {
                            XmlSerializer serializer = new XmlSerializer(typeMesures);

                            // Creation du fichier
                            Util_log.LogDebugMessage("ReadFileXml creation fichier " + _fileEnregMesXML, ELog_Level.Log_Debug);
                            textWriter = new StreamWriter(_fileEnregMesXML);

                            // Tri des mesures
                            Util_mesures.TrierMesures(ref _MesuresRadius);

                            serializer.Serialize(textWriter, _MesuresRadius);
                            textWriter.Close();
                        }
                        catch (Exception exc)
                        {
                            Util_log.LogDebugMessage("ReadFileXml Exception creation fichier " + _fileEnregMesXML + exc.Message, ELog_Level.Log_Debug);
                            Util_forms.Invoke_ShowMessageBox(waitForm, string.Format(i18n.L._T_("Erreur de création du fichier de mesures '{0}'"), _fileEnregMesXML), i18n.L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else
                    {
                        // With an existing history, the old measures are loaded, the new ones not
                        // already present are added, and the whole set is sorted and written back.
                        Util_log.LogDebugMessage("ReadFileXml complete fichier " + _fileEnregMesXML, ELog_Level.Log_Debug);
                        TextReader textReader = null;
                        CMesuresBean mesuresAnciennes = null;
                        try
                        {
                            // Chargement des anciennes mesures si le fichier existe et n'est pas vide

                            FileInfo fileInfoMes = new FileInfo(_fileEnregMesXML);
                            // A zero-length file is not deserialized. mesuresAnciennes stays null
                            // and the file is then rewritten with the new measures alone.
                            if (fileInfoMes.Length > 0)
                            {
                                // Progress moves up 10 before and 10 after the deserialization,
                                // and wraps to 10 past 100 as in the read loop.
                                iPourcentage += 10;
                                if (iPourcentage > 100)
                                {
                                    iPourcentage = 10;
                                }
                                waitForm.MajProgessBar(iPourcentage);

                                // Deserialisation des anciennes mesures en memoire
                                XmlSerializer serializer = XmlSerializer.FromTypes(new Type[] { typeMesures })[0];
                                textReader = new StreamReader(_fileEnregMesXML);
                                mesuresAnciennes = (CMesuresBean)serializer.Deserialize(textReader);
                                textReader.Close();

                                iPourcentage += 10;
                                if (iPourcentage > 100)
                                {
                                    iPourcentage = 10;
                                }
                                waitForm.MajProgessBar(iPourcentage);
                            }
                        }
                        catch (Exception exc)
                        {
                            // If the old file cannot be deserialized, it is handled like an empty
                            // one: mesuresAnciennes is null, so the rewrite below replaces the
                            // file with only the newly read measures.
                            Util_log.LogDebugMessage("ReadFileXml Exception chargement anciennes mesures :" + exc.StackTrace, ELog_Level.Log_Debug);
                            mesuresAnciennes = null;
                            if (textReader != null)
                            {
                                textReader.Close();
                            }
                        }

                        // Rajoute toutes les mesures nouvelles si elles n'existent pas déjà dans l'ancien fichier
                        if (mesuresAnciennes != null)
                        {
                            // A new measure is added only when TrouveMesure does not find it in
                            // the old list, so measures read again on a later run are not stored
                            // twice.
                            foreach (Mesure mesureNouvelle in _MesuresRadius.getLstMes())
                            {
                                if (!Util_mesures.TrouveMesure(mesuresAnciennes.getLstMes(), mesureNouvelle))
                                {
                                    mesuresAnciennes.addMes(mesureNouvelle);
                                }
                            }
                            iPourcentage += 10;
                            if (iPourcentage > 100)
                            {
                                iPourcentage = 10;
                            }
                            waitForm.MajProgessBar(iPourcentage);
                        }
                        else
                        {
                            // With no old measures, the new bean itself becomes the set that is
                            // sorted and written.
                            mesuresAnciennes = _MesuresRadius;
                        }

                        // Effacement du fichier et écriture 
                        try
                        {
                            // The merged list is sorted before writing. The StreamWriter opened on
                            // the path overwrites the file, and the finally block closes the
                            // writer on both success and failure.
                            Util_mesures.TrierMesures(ref mesuresAnciennes);
                            XmlSerializer serializer = new XmlSerializer(typeMesures);

                            textWriter = new StreamWriter(_fileEnregMesXML);
                            serializer.Serialize(textWriter, mesuresAnciennes);
                        }
                        catch (Exception exc)
                        {
                            Util_log.LogDebugMessage("ReadFileXml Exception ecriture mesures :" + exc.Message, ELog_Level.Log_Debug);
                            Util_forms.Invoke_ShowMessageBox(waitForm, string.Format(i18n.L._T_("Erreur d'écriture du fichier de mesures '{0}'"), _fileEnregMesXML), i18n.L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        finally
                        {
                            if (textWriter != null)
                            {
                                textWriter.Close();
                            }
                        }
                    }
                }
            }
            // Stops the application and releases the wait form on the normal and cancelled paths;
            // the early-failure paths above have already released it.
            CAppliFFS.Instance.Stop(1000);
            waitForm.AutoReset.Set();
            waitForm.DialogResult = DialogResult.OK;
        }
        #endregion


        #region Handlers CLICK
        /// <summary>
        /// The surverse file is deleted only when _iTypeConn is 0; code 1 in _EffaceFichier selects
        /// the surverse file.
        /// </summary>
        private void btnEffaceSurv_Click(object sender, System.EventArgs e)
        {
            if (_iTypeConn == 0)
            {
                _EffaceFichier(1);
            }
        }
        #endregion

        #region Lecture/affiche histo surverses
        /// <summary>
        /// Reads the surverse file with ReadFileXmlWorker in surverse mode. Radio connection
        /// (_iTypeConn 1) is refused, and a click while the worker is busy is ignored.
        /// </summary>
        private void btnLireSurverses_Click(object sender, EventArgs e)
        {
            bool bEnreg = false;

            if (_iTypeConn == 1)
            {
                MessageBox.Show(this, i18n.L._T_("Impossible de lire les surverses en connexion radio"), i18n.L._T_("Echec"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Demarrage du thread
            if (ReadFileXmlWorker.IsBusy)
            {
                return;
            }
            Object[] workerArgs = new Object[2];
            WaitForm waitForm = new WaitForm(this, true);
            waitForm.Text = i18n.L._T_("Lecture des surverses");
            waitForm.LabelWait.Text = i18n.L._T_("Lecture des surverses du radius ...");
            workerArgs[0] = waitForm;
            workerArgs[1] = false; // Lit que les nouvelles surverses
            // The lock on CAppliFFS.Instance is held by the UI thread from before the worker
            // starts until after the dialog closes, so other code locking the same object waits
            // for the whole read.
            Monitor.Enter(CAppliFFS.Instance);

            ReadFileXmlWorker.RunWorkerAsync(workerArgs);
            // ShowDialog returns OK once the worker sets DialogResult. On Cancel, the form is
            // shown again without its cancel button, and AutoReset.WaitOne blocks until the worker
            // has closed the file and signalled.
            if (waitForm.ShowDialog() == DialogResult.Cancel)
            {
                ReadFileXmlWorker.CancelAsync();
                waitForm.LabelWait.Text = i18n.L._T_("Lecture annulée...");
                waitForm.ButtonCancel.Hide();
                waitForm.Show();
                waitForm.Update();
                waitForm.AutoReset.WaitOne();
                bEnreg = true;
            }
            Monitor.Exit(CAppliFFS.Instance);

            // The grid is refreshed only after a read that was not cancelled; a cancelled read
            // leaves the previous display unchanged.
            if (!bEnreg)
            {
                afficheSurverses();
            }
            waitForm.Close();
            waitForm.Dispose();
        }

        /// <summary>
        /// Fills dataGridSurverses from _SurversesRadius. Column 0 holds the date, column 1 the
        /// duration taken from channel 0, and the following columns the values of channels 1 and
        /// up. The total label counts only the rows actually added.
        /// </summary>
        private void afficheSurverses()
        {
            int nb = 0;
            _clearDisplayedSurverses();

            int nbSurverses = _SurversesRadius.getNbMes();
            // With no surverse at all, a message is shown and the total is set to 0 over an
            // already cleared grid.
            if (nbSurverses == 0)
            {
                MessageBox.Show(this, i18n.L._T_("Pas de surverses enregistrées"), i18n.L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                labelTotalSurv.Text = string.Format(i18n.L._T_("Total surverses : {0}"), nbSurverses);
                return;
            }

            bool bFiltreDates = false;
            DateTime dateDebut = DateTime.Now;
            DateTime dateFin = DateTime.Now;
            // The range runs from the day of dateTimePickerSurversesDu to the day of
            // dateTimePickerSurversesAu, both included.
            if (radioBtnSurvJour.Checked)
            {
                bFiltreDates = true;
                try
                {
                    // If reading a picker throws, the start falls back to now and the end falls
                    // back to the start, which gives a one-day range.
                    dateDebut = dateTimePickerSurversesDu.Value;
                }
                catch
                {
                    dateDebut = DateTime.Now;
                }
                try
                {
                    dateFin = dateTimePickerSurversesAu.Value;
                }
                catch
                {
                    dateFin = dateDebut;
                }
            }

            for (int i = 0; i < nbSurverses; i++)
            {
                Mesure surverse = _SurversesRadius.getMes(i);
                int nbVoies = surverse.getNbVoies();
                // Entries with no channels are skipped and are not counted in the total.
                if (nbVoies == 0)
                {
                    continue;
                }

                DateTime dateSurverse = surverse._dateMesure;
                // Only the calendar days are compared, so times are ignored: with a range from the
                // 3rd to the 5th, a surverse on the 5th at 23:59 is kept.
                if (bFiltreDates && (dateSurverse.Date < dateDebut.Date || dateSurverse.Date > dateFin.Date))
                {
                    continue;
                }

                // The channel 0 value is shown as a duration, so formatteDuree treats it as a
                // number of seconds.
                double dDuree = surverse.getSurverseValeur(0);
                Console.WriteLine("duree :" + dDuree);
                int iLigne = dataGridSurverses.Rows.Add(string.Format("{0:dd/MM/yyyy HH:mm}", dateSurverse), formatteDuree(dDuree));
                nb++;

                // Channel iVoie goes to column iVoie + 1, and the loop stops at the first channel
                // with no column. With 4 columns, channels 1 and 2 fill columns 2 and 3, and
                // channel 3 breaks out of the loop.
                for (int iVoie = 1; iVoie < nbVoies; iVoie++)
                {
                    if (dataGridSurverses.ColumnCount - 1 <= iVoie)
                    {
                        break;
                    }
                    dataGridSurverses.Rows[iLigne].Cells[iVoie + 1].Value = surverse.getSurverseValeur(iVoie);
                }
            }

            // The date-range message appears only when the filter was active and matched nothing.
            // Without a filter, a total of 0 can still occur if every entry had no channels.
            if (nb == 0 && bFiltreDates)
            {
                MessageBox.Show(this, string.Format(i18n.L._T_("Pas de surverses enregistrées du {0} au {1}"), dateDebut.ToLongDateString(), dateFin.ToLongDateString()), i18n.L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            labelTotalSurv.Text = string.Format(i18n.L._T_("Total surverses : {0}"), nb.ToString());
        }

        private void _clearDisplayedSurverses()
        {
            dataGridSurverses.Rows.Clear();
        }
        #endregion


        #region Enregistrement CSV
        /// <summary>
        /// Starts the CSV export on ReadFileCsvWorker with the same lock and wait-dialog steps as
        /// the surverse read. The third argument passes the current flow-unit title to the worker,
        /// and nothing is displayed afterwards.
        /// </summary>
        private void btnCSVsurverses_Click(object sender, EventArgs e)
        {
            if (ReadFileCsvWorker.IsBusy)
            {
                return;
            }
            string szWait = i18n.L._T_("Enregistrement des surverses");
            WaitForm waitForm = new WaitForm(this, true);
            waitForm.Text = szWait;
            waitForm.LabelWait.Text = szWait + " ...";
            Monitor.Enter(CAppliFFS.Instance);
            Object[] workerArgs = new Object[3];
            workerArgs[0] = waitForm;
            workerArgs[1] = false; // Lit que les nouvelles mesures
            workerArgs[2] = _get_CurrentTitleUniteDebit();

            ReadFileCsvWorker.RunWorkerAsync(workerArgs);
            if (waitForm.ShowDialog() == DialogResult.Cancel)
            {
                ReadFileCsvWorker.CancelAsync();
                waitForm.LabelWait.Text = i18n.L._T_("Enregistrement annulé...");
                waitForm.ButtonCancel.Hide();
                waitForm.Show();
                waitForm.Update();
                waitForm.AutoReset.WaitOne();

            }
            Monitor.Exit(CAppliFFS.Instance);
            // Fin du thread de commande

            waitForm.Close();
            waitForm.Dispose();
        }
        #endregion







        /// <summary>
        /// Formats seconds as "HH:MM:SS", or as "Nj. HH:MM:SS" from 86400 up. Below 3600 the
        /// seconds part is formatted from the double with "00", which rounds it: 42.3 gives
        /// "00:00:42" and 125.7 gives "00:02:06".
        /// </summary>
        private string formatteDuree(double dSecondes)
        {
            Console.WriteLine("formatteDuree entree :" + dSecondes + " sec.");
            string result;
            if (dSecondes < 60.0)
            {
                result = "00:00:" + string.Format("{0:00}", dSecondes);
                return result;
            }
            if (dSecondes < 3600.0)
            {
                result = string.Concat(new string[]
                {
                    "00:",
                    string.Format("{0:00}", (int)(dSecondes / 60.0)),
                    ":",
                    string.Format("{0:00}", dSecondes % 60.0)
                });
                return result;
            }
            if (dSecondes < 86400.0)
            {
                // From one hour up, every part is truncated through int casts. For example 3725.9
                // gives 1 hour, (int)125.9 / 60 = 2 minutes and (int)5.9 = 5 seconds, which is
                // "01:02:05".
                int iHeures = (int)(dSecondes / 3600.0);
                int iMinutes = (int)(dSecondes - (double)(iHeures * 3600)) / 60;
                int iSecondes = (int)(dSecondes - (double)(iHeures * 3600) - (double)(iMinutes * 60));
                result = string.Concat(new string[]
                {
                    string.Format("{0:00}", iHeures),
                    ":",
                    string.Format("{0:00}", iMinutes),
                    ":",
                    string.Format("{0:00}", iSecondes)
                });
            }
            else
            {
                // For 90061 seconds: 1 day, (90061 - 86400) / 3600 truncates to 1 hour, 61 / 60
                // gives 1 minute and 1 second remains, which is "1j. 01:01:01".
                int iJours = (int)(dSecondes / 86400.0);
                int iHeures = (int)((dSecondes - (double)(iJours * 86400)) / 3600.0);
                int iMinutes = (int)(dSecondes - (double)(iJours * 86400) - (double)(iHeures * 3600)) / 60;
                int iSecondes = (int)(dSecondes - (double)(iJours * 86400) - (double)(iHeures * 3600) - (double)(iMinutes * 60));
                result = string.Concat(new string[]
                {
                    iJours.ToString(),
                    "j. ",
                    string.Format("{0:00}", iHeures),
                    ":",
                    string.Format("{0:00}", iMinutes),
                    ":",
                    string.Format("{0:00}", iSecondes)
                });
            }
            return result;
        }

        /// <summary>
        /// iTypFile 1 means the surverse file and any other value the measure history. After a Yes
        /// answer, CMD_DELFILES is sent with that code; a reply ending with either C_FIN_REPONSE or
        /// C_FIN_REPONSE2 counts as success, and any other reply is shown in the error message.
        /// </summary>
        private void _EffaceFichier(int iTypFile)
        {
            string sMsg;
            if (iTypFile == 1)
            {
                sMsg = i18n.L._T_("Etes-vous sûr de vouloir effacer le fichier des surverses du radius ?");
            }
            else
            {
                sMsg = i18n.L._T_("Etes-vous sûr de vouloir effacer le fichier historique des mesures du radius ?");
            }
            if (MessageBox.Show(this, sMsg, i18n.L._T_("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string sResp = m_formPrinc.sendCommand(CCommandRadius.CMD_DELFILES + " " + iTypFile.ToString(), false);
                if (!sResp.EndsWith(CCommandRadius.C_FIN_REPONSE) && !sResp.EndsWith(CCommandRadius.C_FIN_REPONSE2))
                {
                    if (iTypFile == 1)
                    {
                        sMsg = string.Format(i18n.L._T_("Echec effacement du fichier des surverses !\n{0}"), sResp);
                    }
                    else
                    {
                        sMsg = string.Format(i18n.L._T_("Echec effacement du fichier historique des mesures !\n{0}"), sResp);
                    }
                    MessageBox.Show(this, sMsg, i18n.L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Console.WriteLine(sMsg);
                }
                else
                {
                    if (iTypFile == 1)
                    {
                        sMsg = i18n.L._T_("Le fichier des surverses du radius a été supprimé");
                    }
                    else
                    {
                        sMsg = i18n.L._T_("Le fichier historique des mesures du radius a été supprimé");
                    }
                    MessageBox.Show(this, sMsg, i18n.L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #region fonctions d'update
        // délégué de gestion de la mise à jour de la date et l'heure
        public void updateDateTime(DateTime dt)
        {
            // When called off the UI thread, the method queues itself on the UI thread with
            // BeginInvoke and returns without waiting; the update methods below work the same way.
            if (InvokeRequired)
            {
                d_updateDate d = new d_updateDate(updateDateTime);
                BeginInvoke(d, new object[] { dt });
            }
            else
            {
                txtBoxHeure.Text = dt.ToShortDateString() + " " + dt.ToShortTimeString();
            }
        }

        // délégué de gestion de la mise à jour du tirant d'air
        public void updateTirantAirInst(string strTxt)
        {
            if (InvokeRequired)
            {
                d_updateText d = new d_updateText(updateTirantAirInst);
                BeginInvoke(d, new object[] { strTxt });
            }
            else
            {
                txtBoxDistance.Text = strTxt;
                labelTirantAirInstantane.Text = strTxt;
                try
                {
                    // The value shown is also kept multiplied by 1000, so "2.5" stores 2500.
                    // double.Parse uses the current culture's decimal separator, and a text it
                    // cannot parse leaves the previous _dTirantAirMemo unchanged.
                    _dTirantAirMemo = double.Parse(strTxt) * 1000;
                }
                catch
                {
                }
            }
        }

        public void updateHauteurInst(string strTxt)
        {
            if (InvokeRequired)
            {
                d_updateText d = new d_updateText(updateHauteurInst);
                BeginInvoke(d, new object[] { strTxt });
            }
            else
            {
                txtBoxHauteur.Text = strTxt;
            }
        }

        public void updateDebitInst(string strTxt)
        {
            if (InvokeRequired)
            {
                d_updateText d = new d_updateText(updateDebitInst);
                BeginInvoke(d, new object[] { strTxt });
            }
            else
            {
                txtBoxDebit.Text = strTxt;
            }
        }

        public void updateTemperatureInst(string strTxt)
        {
            if (InvokeRequired)
            {
                d_updateText d = new d_updateText(updateTemperatureInst);
                BeginInvoke(d, new object[] { strTxt });
            }
            else
            {
                txtBoxTemperature.Text = strTxt;
            }
        }

        // délégué de gestion de la mise à jour de la tension piles

        public void updateTensionInst(double val)
        {
            if (InvokeRequired)
            {
                d_updateDecimal d = new d_updateDecimal(updateTensionInst);
                BeginInvoke(d, new object[] { val });
            }
            else
            {
                // Maps the voltage onto five bar levels: below 6.3 gives 10, below 6.7 gives 20,
                // below 7.0 gives 30, exactly 7.0 gives 40 and anything above gives 50. For
                // example 6.8 shows 30 and 7.2 shows 50.
                if (val < 6.3)
                {
                    progressBarPiles.Value = 10;
                }
                else if (val < 6.7)
                {
                    progressBarPiles.Value = 20;
                }
                else if (val < 7.0)
                {
                    progressBarPiles.Value = 30;
                }
                else if (val == 7.0)
                {
                    progressBarPiles.Value = 40;
                }
                else
                {
                    progressBarPiles.Value = 50;
                }

                labelTension.Text = "( " + val + " V )";
            }
        }

        // délégué de mise à jour de la version de l'appareil

        public void updateVersion(string sVersionDevice)
        {
            if (InvokeRequired)
            {
                d_updateText d = new d_updateText(updateVersion);
                BeginInvoke(d, new object[] { sVersionDevice });
            }
            else
            {
                // The version string is passed to ReadVersion with 0 first and then to
                // _setVersion.
                ReadVersion(0, sVersionDevice);
                _setVersion(sVersionDevice);
            }
        }

        public void updateVolumes(double volJourCourant, double volJourPrecedent)
        {
            if (InvokeRequired)
            {
                d_updateVolumes d = new d_updateVolumes(updateVolumes);
                BeginInvoke(d, new object[] { volJourCourant, volJourPrecedent });
            }
            else
            {
                // A negative volume clears its box; any other volume is shown rounded to three
                // decimals, so 12.34567 shows as 12.346.
                if (volJourCourant < 0)
                {
                    txtBoxVolumeJourCourant.Text = "";
                }
                else
                {
                    txtBoxVolumeJourCourant.Text = Math.Round(volJourCourant, 3).ToString();
                }

                if (volJourPrecedent < 0)
                {
                    txtBoxVolumeJourPrecedent.Text = "";
                }
                else
                {
                    txtBoxVolumeJourPrecedent.Text = Math.Round(volJourPrecedent, 3).ToString();
                }
            }
        }

        public void updateProdID(string strTxt)
        {
            if (InvokeRequired)
            {
                d_updateText d = new d_updateText(updateProdID);
                BeginInvoke(d, new object[] { strTxt });
            }
            else
            {
                // Removes every "0x" in the text, not only a leading one.
                labelPID.Text = strTxt.Replace("0x", "");
            }
        }

        public void updateNoSerie(string strTxt)
        {
            if (InvokeRequired)
            {
                d_updateText d = new d_updateText(updateNoSerie);
                BeginInvoke(d, new object[] { strTxt });
            }
            else
            {
                labelNoSerie.Text = strTxt;
            }
        }

        public void updateBtnChargeHisto(bool bEnabled)
        {
            if (InvokeRequired)
            {
                d_updateEnabled d = new d_updateEnabled(updateBtnChargeHisto);
                BeginInvoke(d, new object[] { bEnabled });
            }
            else
            {
                // The histogram group holds browse, read and delete history; the call below
                // handles the surverse group in the same way.
                btnParcourir.Enabled = bEnabled;
                btnLecture.Enabled = bEnabled;
                btnEffaceHisto.Enabled = bEnabled;
            }
        }

        public void updateBtnChargeSurverses(bool bEnabled)
        {
            if (InvokeRequired)
            {
                d_updateEnabled d = new d_updateEnabled(updateBtnChargeSurverses);
                BeginInvoke(d, new object[] { bEnabled });
            }
            else
            {
                btnCSVsurverses.Enabled = bEnabled;
                btnLireSurverses.Enabled = bEnabled;
                btnEffaceSurv.Enabled = bEnabled;
            }
        }

        public void updateDistDefaut(int val)
        { 
            if (InvokeRequired)
            {
                d_updateNum d = new d_updateNum(updateDistDefaut);
                BeginInvoke(d, new Object[] { val });

            }
            else
            {
                // The device value is divided by 1000 for display, so 2500 shows as 2.5, written
                // with the current culture's separator.
                txtBoxDistDefaut.Text = ((double)val / 1000).ToString();
            }
        }

        public void updateSeuilEchos(int val)
        {
            if (InvokeRequired)
            {
                d_updateNum d = new d_updateNum(updateSeuilEchos);
                BeginInvoke(d, new Object[] { val });
            }
            else
            {
                // NumericUpDown.Value throws when val is outside the control's Minimum to Maximum
                // range; the track bars and the other numeric boxes below behave the same.
                numericSeuilEchos.Value = val;
            }
        }

        public void updateSeuilNormal(string strTxt)
        {
            if (InvokeRequired)
            {
                d_updateText d = new d_updateText(updateSeuilNormal);
                BeginInvoke(d, new Object[] { strTxt });
            }
            else
            {
                txtBoxLimite_normal.Text = strTxt;
            }
        }

        public void updateSeuilRapide(string strTxt)
        {
            if (InvokeRequired)
            {
                d_updateText d = new d_updateText(updateSeuilRapide);
                BeginInvoke(d, new Object[] { strTxt });
            }
            else
            {
                txtBoxLimite_rapide.Text = strTxt;
            }
        }

        public void updateNbAcqNormale(int val)
        {
            if (InvokeRequired)
            {
                d_updateNum d = new d_updateNum(updateNbAcqNormale);
                BeginInvoke(d, new Object[] { val });
            }
            else
            {
                trackBarN.Value = val;
            }
        }

        public void updateNbAcqRapide(int val)
        {
            if (InvokeRequired)
            {
                d_updateNum d = new d_updateNum(updateNbAcqRapide);
                BeginInvoke(d, new Object[] { val });
            }
            else
            {
                trackBarA.Value = val;
            }
        }

        public void updateTransmissNormal(int val)
        {
            if (InvokeRequired)
            {
                d_updateNum d = new d_updateNum(updateTransmissNormal);
                BeginInvoke(d, new Object[] { val });
            }
            else
            {
                numUpDownFreqTrans_normal.Value = val;
            }
        }

        public void updateTransmissRapide(int val)
        {
            if (InvokeRequired)
            {
                d_updateNum d = new d_updateNum(updateTransmissRapide);
                BeginInvoke(d, new Object[] { val });
            }
            else
            {
                numUpDownFreqTrans_rapide.Value = val;
            }
        }

        public void updatePeriodeNormale(int val)
        {
            if (InvokeRequired)
            {
                d_updateNum d = new d_updateNum(updatePeriodeNormale);
                BeginInvoke(d, new Object[] { val });
            }
            else
            {
                // val is in seconds. Whole hours are shown in hours, anything else in minutes. For
                // example, 7200 gives 2 hours, 5400 gives 90 minutes and 1800 gives 30 minutes.
                int iMin = val / 60;
                // Seconds left over a whole minute are dropped by the integer division, so 90
                // seconds shows as 1 minute.
                if (iMin >= 60 && iMin % 60 == 0)
                {
                    numUpDownPAcq_normal.Value = iMin / 60;
                    cbBoxPAcq_normal.SelectedIndex = 1; // Heure
                }
                else
                {
                    numUpDownPAcq_normal.Value = iMin;
                    cbBoxPAcq_normal.SelectedIndex = 0; // minute
                }
            }

        }

        public void updatePeriodeRapide(int val)
        {
            if (InvokeRequired)
            {
                d_updateNum d = new d_updateNum(updatePeriodeRapide);
                BeginInvoke(d, new Object[] { val });
            }
            else
            {
                // Uses the same rule as the normal period: 3600 seconds shows 1 hour and 59
                // seconds shows 0 minutes.
                int iMin = val / 60;
                if (iMin >= 60 && iMin % 60 == 0)
                {
                    numUpDownPAcq_rapide.Value = iMin / 60;
                    cbBoxPAcq_rapide.SelectedIndex = 1; // Heure
                }
                else
                {
                    numUpDownPAcq_rapide.Value = iMin;
                    cbBoxPAcq_rapide.SelectedIndex = 0; // minute
                }
            }
        }

        public void updateTableEchos(Dictionary<int, int> dicEchos)
        {
            if (InvokeRequired)
            {
                d_updateTable d = new d_updateTable(updateTableEchos);
                BeginInvoke(d, new Object[] { dicEchos });
            }
            else
            {
                // A null or empty dictionary leaves the previous rows in place; the table is
                // cleared only when there are new echoes to show.
                if (dicEchos != null)
                {
                    if (dicEchos.Count > 0)
                    {
                        dataGridViewEchos.Rows.Clear();
                        foreach (int estimationDistance in dicEchos.Keys)
                        {
                            try
                            {

                                // Each key is a distance divided by 1000 for display, so 12345
                                // shows as 12.345, and each key gets one row, in the dictionary's
                                // enumeration order.
                                double dDistance = estimationDistance;
                                dDistance = dDistance / 1000;
                                dataGridViewEchos.Rows.Add(dDistance, dicEchos[estimationDistance]);
                                Console.WriteLine("ajout echo : " + dDistance + " " + dicEchos[estimationDistance]);

                            }
                            catch (Exception exc)
                            {
                                Console.WriteLine("Echec recup point echo pour valeur distance :" + estimationDistance + " ERREUR :" + exc.Message);
                            }
                        }
                    }
                }
            }
        }

        public void updateTableListe8Echos(Dictionary<int, int> dicEchos)
        {
            if (InvokeRequired)
            {
                d_updateTable d = new d_updateTable(updateTableListe8Echos);
                BeginInvoke(d, new Object[] { dicEchos });
            }
            else
            {
                if (dicEchos != null)
                {
                    if (dicEchos.Count > 0)
                    {
                        // Clear des anciennes listes
                        dataGridViewListeEchos.Rows.Clear();
                        // La conversion de distance en m s'effectue à chaque affichage de la liste des 8 meilleurs échos
                        foreach (int estimationDistance in dicEchos.Keys)
                        {
                            try
                            {
                                double dDistance = estimationDistance;
                                dDistance = dDistance / 1000;
                                // The amplitude is only widened to double and added unchanged. A
                                // failed row is logged and skipped, so the other echoes are still
                                // listed.
                                double dAmplitude = dicEchos[estimationDistance];
                                dataGridViewListeEchos.Rows.Add(dDistance, dAmplitude);
                                Console.WriteLine("ajout echo : " + dDistance + " " + dicEchos[estimationDistance] + "(=>" + dAmplitude + ")");

                            }
                            catch (Exception exc)
                            {
                                Console.WriteLine("Echec recup point echo pour valeur distance :" + estimationDistance + " ERREUR :" + exc.Message);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
