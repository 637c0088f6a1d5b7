/*
 * Runs on a BackgroundWorker thread and updates a connected product's software through the shared
 * CAppliUpdate.Instance. The user picks a .bix file on the UI thread, the update appli is
 * registered and started, the file is read and checked against the connected product, and the user
 * confirms. The frame is then sent in 512-byte blocks with a running CRC-16, validated, and the
 * product is rebooted before the appli is started again. A negative ret is an error code, and
 * every exit path stops the appli (once started) and re-enables the tab's buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using MulticanalClient;

namespace IHM_capteurs.SoftUpdates
{
    /// <summary>
    /// Mise à jour du logiciel d'un produit par l'appli multicanal "UPDATE" : fichier .bix choisi par
    /// l'utilisateur, contrôle de l'identifiant du produit, envoi par blocs de 512 octets avec CRC-16,
    /// validation, redémarrage et attente du retour de l'appli.
    /// </summary>
    public static class SoftUpdate
    {
        /// <summary>
        /// Block size for each Write and for each CRC step. The last block takes whatever remains:
        /// a 1300-byte frame goes out as 512, 512 and 276.
        /// </summary>
        const int TAILLE_BLOC = 512;

        /// <summary>
        /// A lancer dans le DoWork du BackgroundWorker de l'onglet (worker avec ReportProgress) ;
        /// idSensor choisit le libellé d'état de l'onglet (SetLabelState).
        /// </summary>
        public static void Update_AppliUpdate(TabControlPere tab, BackgroundWorker worker, int idSensor)
        {
            OpenFileDialog openFileDialogBix = new OpenFileDialog();
            openFileDialogBix.Filter = Util_Files.BIX_FILTER;
            openFileDialogBix.CheckFileExists = false;

            // La boîte de dialogue s'ouvre sur le thread de l'interface.
            if ((DialogResult)tab.Invoke(new Func<DialogResult>(openFileDialogBix.ShowDialog)) != DialogResult.OK)
            {
                tab.EnableButtons(true);
                return;
            }

            // The client is taken from the main form; the same object is locked below.
            CMulticanalClientCsharp multiCanal = tab.GetFormPrinc()._multicanalClt;
            multiCanal.AddAppli(CAppliUpdate.Instance);
            // Each return from here on first calls Stop on the appli, so it is never left running.
            if (!CAppliUpdate.Instance.Run(1000))
            {
                Util_forms.Invoke_ShowMessageBox(tab, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_RUN_MULTI_CANAL_UPDATE), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Util_log.LogDebugMessage("Erreur lancement appli " + CAppliUpdate.Instance.Name, ELog_Level.Log_Error);
                tab.EnableButtons(true);
                return;
            }

            UpdateFile updateFile = new UpdateFile();
            // Zero means success; any other value is an error code that GetErrorName turns into
            // text, with LastErr appended when present.
            int ret = updateFile.Read(openFileDialogBix.FileName, true);
            if (ret != 0)
            {
                string sMsg = CParaErrModIHM.GetErrorName(ret);
                if (updateFile.LastErr != null)
                    sMsg += "\n" + updateFile.LastErr;
                Util_forms.Invoke_ShowMessageBox(tab, sMsg, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                CAppliUpdate.Instance.Stop(1000);
                tab.EnableButtons(true);
                return;
            }

            string sInfos = updateFile.GetBIX_Informations();
            // The lock is held through the whole transfer, validation, reboot and restart wait, so
            // any other code locking the client blocks for that time.
            lock (multiCanal)
            {
                // Le fichier doit être fait pour le produit connecté.
                if (multiCanal.AppliManager.InfoProduct == null || updateFile.ProductId != multiCanal.AppliManager.InfoProduct.ProductId)
                {
                    sInfos += "\n\n- " + CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_UPDATE_FILE_INCOMPATIBLE);
                    Util_forms.Invoke_ShowMessageBox(tab, sInfos, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    CAppliUpdate.Instance.Stop(1000);
                    tab.EnableButtons(true);
                    return;
                }
                if (!Util_forms.ConfirmBIX_Infos(tab, sInfos, false))
                {
                    CAppliUpdate.Instance.Stop(1000);
                    tab.EnableButtons(true);
                    return;
                }

                tab.SetLabelState(idSensor, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RAZ_FILE), Color.Black);
                // A failed Rewind makes ret negative, so the send loop never runs and validation
                // is skipped.
                if (!CAppliUpdate.Instance.Rewind())
                    ret = CParaErrModIHM.ERR_UPDATE_COM_APPLI;

                byte[] trame = updateFile.Trame;
                int crc16 = 0;
                int offset = 0;
                worker.ReportProgress(0);
                while (ret >= 0 && offset < trame.Length)
                {
                    int dataLen = Math.Min(TAILLE_BLOC, trame.Length - offset);
                    // Le CRC se poursuit d'un bloc à l'autre ; Valid reçoit la taille totale et le CRC final.
                    crc16 = Util.CalculCrc16(trame, offset, dataLen, crc16);
                    // Progress is reported before the block is sent, so the loop never reaches
                    // 100. For example, offset 1024 of 4096 gives 25.
                    worker.ReportProgress(offset * 100 / trame.Length);
                    tab.SetLabelState(idSensor, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_SENDING, offset / 1024, trame.Length / 1024), Color.Black);

                    if (!CAppliUpdate.Instance.Write(trame, offset, dataLen))
                        ret = CParaErrModIHM.ERR_UPDATE_COM_APPLI;
                    // A write error text from the appli ends the loop even when ret is still
                    // non-negative; that text is what the final status shows.
                    if (CAppliUpdate.Instance.LastWriteError != null)
                        break;
                    offset += dataLen;
                }
                // Cancellation is checked only once, after the loop, and its effect is to skip
                // validation and reboot.
                if (worker.CancellationPending)
                    ret = CParaErrModIHM.ERR_UPDATE_ABORT;

                if (ret >= 0 && CAppliUpdate.Instance.LastWriteError == null)
                {
                    tab.SetLabelState(idSensor, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_VALIDATING), Color.Black);
                    if (!CAppliUpdate.Instance.Valid(trame.Length, crc16))
                        ret = CParaErrModIHM.ERR_UPDATE_COM_APPLI;

                    if (ret >= 0 && CAppliUpdate.Instance.LastValidError == null)
                    {
                        tab.SetLabelState(idSensor, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART), Color.Black);
                        if (!multiCanal.AppliManager.Reboot(12000))
                            ret = CParaErrModIHM.ERR_REBOOT;
                        else
                        {
                            // Le produit redémarre : attente proportionnelle à la taille du programme
                            // (15 s pour 100 Ko) avant de relancer l'appli.
                            tab.SetLabelState(idSensor, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART_WAIT), Color.Black);
                            // Each step uses integer division. A 204800-byte frame gives 200, then
                            // 3000, then 30, so the wait is 30000 ms.
                            Thread.Sleep(trame.Length / 1024 * 15 / 100 * 1000);
                            if (CAppliUpdate.Instance.Run(1000))
                                tab.SetLabelState(idSensor, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART_SUCCESS), Color.Green);
                            else
                                tab.SetLabelState(idSensor, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_UPDATE_RESTART_TIME_OUT), Color.Red);
                        }
                    }
                }

                // A negative code takes precedence over the appli's write and validation error
                // texts, and it is shown with its number.
                if (ret < 0)
                    tab.SetLabelState(idSensor, CParaErrModIHM.GetErrorNameWithNum(ret), Color.Red);
                else if (CAppliUpdate.Instance.LastWriteError != null)
                    tab.SetLabelState(idSensor, CAppliUpdate.Instance.LastWriteError, Color.Red);
                else if (CAppliUpdate.Instance.LastValidError != null)
                    tab.SetLabelState(idSensor, CAppliUpdate.Instance.LastValidError, Color.Red);
            }
            // Resets the progress bar whatever the outcome.
            worker.ReportProgress(0);
            CAppliUpdate.Instance.Stop(1000);
            tab.EnableButtons(true);
            // Relit la version pour afficher celle du nouveau logiciel, sur le thread de l'interface.
            tab.Invoke(new Func<bool, bool>(tab.InitInfosVersion), true);
        }
    }
}
