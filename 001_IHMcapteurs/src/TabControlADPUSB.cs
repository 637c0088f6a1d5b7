/*
 * Shows the product id and version of a product reached through the main form, and sends a
 * firmware update from a .bix file. Connect_actions clears the labels, checks the main form's
 * connection and then fills the labels from the space-separated product info string; if reading
 * fails it falls back to Deconnect_actions. The update button starts UpdateWorker, which picks the
 * file on the UI thread, starts CAppliUpdate on _multicanalClt, checks the file against the
 * connected product, then sends, validates and reboots. The worker changes controls only through
 * the Invoke and BeginInvoke helpers, and it holds a lock on _multicanalClt during the transfer.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;

using NGettext;
using MulticanalClient;
using IHM_capteurs.Utils;
using IHM_capteurs.Appli;
using IHM_capteurs.SoftUpdates;
using IHM_capteurs.i18n;

namespace IHM_capteurs
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "<En attente>")]
    public sealed partial class TabControlADPUSB : TabControlPere, IFormLocalizable
    {

        /// <summary>
        /// Set once in the constructor; it supplies the connection state, the product info string,
        /// the language loader and _multicanalClt.
        /// </summary>
        public FormPrinc _frmPrinc;

        public TabControlADPUSB(FormPrinc fPrinc)
        {
            _frmPrinc = fPrinc;

            InitializeComponent();

            // Must follow InitializeComponent so the controls to translate already exist.
            fPrinc.GetLangLoader().TranslateForm(this, true, null, true);

            // Labels stay empty until a product has been read.
            labelPID.Text = "";
            labelVersion.Text = "";
        }



		#region override from TabControlPere
        public override bool Connect_actions(string type, string dataFilePath, string xmlFileMesures, bool bConnectProduct)
        {


            // The extra arguments are ignored; this tab only needs the connect flag.
            return Connect_actions(bConnectProduct);
        }

        public override bool Connect_actions(bool bConnectProduct)
        {
            // Runs before the connection check, so the base data is reset even when the connect
            // attempt then returns false.
            InitTabControlPereData();

            labelPID.Text = "";
            labelVersion.Text = "";

            if (!_frmPrinc.IsConnect)
            {
                // No product is connected yet, so Deconnect_actions is not called here.
                return false;
            }

            //On réinitialise l'IHM des infos produit
            if (!InitInfosVersion(bConnectProduct))
            {
                // Clears the state label, so a failed read leaves no stale message.
                Deconnect_actions(true);
                return false;
            }

            EnableButtons(true);

            return true;
        }

        public override bool InitInfosVersion(bool bConnectProduct)
        {
            // Field 2 gives the id without "0x", field 3 the version and field 4 the serial, which
            // is only logged; e.g. "a b 0x12 1.4 77" shows "12" and passes "1.4" to ReadVersion.
            // Any non-empty string returns true, even with too few fields.
            string sInfos = _frmPrinc.getInfosProduit();
            if (sInfos.Length > 0)
            {
                string[] strTemp = sInfos.Split(' ');

                if (strTemp.Length >= 3)
                {
                    //identifier
                    labelPID.Text = strTemp[2].Replace("0x", "");
                    Console.WriteLine("Set Id Prod " + strTemp[2]);
                }
                else
                {
                    Console.WriteLine("Reponse MC pour les infos produit :" + sInfos);
                }

                if (strTemp.Length >= 4)
                {
                    ReadVersion(0, strTemp[3]);
                }
                else
                {
                    Console.WriteLine("Reponse MC pour les infos produit :" + sInfos + " nombre champs <4 :" + strTemp.Length);
                }

                //NoSerie
                if (strTemp.Length >= 5)
                {
                    Console.WriteLine("Set no serie : " + strTemp[4]);
                }
                else
                {
                    Console.WriteLine("Reponse MC pour les infos produit :" + sInfos + " nombre champs <3 :" + strTemp.Length);
                }
                return true;
            }

            return false;
        }

        public override bool ReadVersion(int idSensor, string sVersionDevice)
        {
            // Uses the base overload, which writes the result into labelVersion.
            return ReadVersion(idSensor, sVersionDevice, 10, labelVersion) ;
        }

        public override bool Deconnect_actions(bool bForce)
        {
            // Returns true whatever bForce is; only state label 0 is reset.
            ResetLabelState(0);
            return true;
        }

        public override void SaveFile(string strFile)
        {
            // Saving and loading both go to the same not-implemented handler.
            NonImplemented_LoadFile();
        }
        public override void ChargeFile(string strFile)
        {

            NonImplemented_LoadFile();
        }

        #endregion //from TabControlPere





        public override void EnableButtons(bool bEnabled)
        {
            // Worker threads land here; BeginInvoke queues the call on the UI thread without
            // waiting for it.
            if (this.InvokeRequired)
            {
                d_enabledBtn del = new d_enabledBtn(EnableButtons);
                this.BeginInvoke(del, new object[] { bEnabled });
            }
            else
            {
                btnMajLogiciel.Enabled = bEnabled;
            }
        }

        public override void SetLabelState(int id, string str, Color color)
        {
            // Same marshalling as EnableButtons; id is not used when setting the text.
            if (this.labelState.InvokeRequired)
            {
                labelState.BeginInvoke(new d_SetLabelState(SetLabelState), id, str, color);
            }
            else
            {
                this.labelState.Text = str;
                this.labelState.ForeColor = color;
            }
        }

        public override FormPrinc GetFormPrinc()
        {
            return _frmPrinc;
        }

        /// <summary>
        /// Scaling, clock setting and parameter saving are not offered by this tab, so each returns
        /// false.
        /// </summary>
        public override bool MiseEchelle_Click(double newValeur, ContainerControl parentControl)
        {
            return false;
        }

        public override bool MiseAHeure_Click(DateTime td)
        {
            return false;
        }
        public override bool Enregistrer_Parametres(bool bMessageIfOk)
        {
            return false;
        }


        /// <summary>
        /// Delegates used to marshal calls from UpdateWorker to the UI thread.
        /// </summary>
        private delegate void d_SetLabelState(int id, string str, Color color);
        private delegate DialogResult d_ShowDialog();
        private delegate void d_enabledBtn(bool bEnabled);

        #region Background worker pour mise à jour
        private void UpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgwUpdate = sender as BackgroundWorker;

            // The dialog is shown through Invoke so it opens on the UI thread; the worker blocks
            // until it closes and gets back the boxed DialogResult.
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "(*.bix)|*.bix";
            // A missing file is not caught here; update.Read reports it instead.
            openFileDlg.CheckFileExists = false;

            DialogResult result = (DialogResult)this.Invoke(new d_ShowDialog(openFileDlg.ShowDialog));
            if (result != DialogResult.OK)
            {
                EnableButtons(true);
                return;
            }

            // Every exit after a successful Run stops CAppliUpdate and re-enables the button.
            _frmPrinc._multicanalClt.AddAppli(CAppliUpdate.Instance);
            if (CAppliUpdate.Instance.Run(1000))
            {
                Console.WriteLine("Appli " + CAppliUpdate.Instance.Name + " lancée");
            }
            else
            {
                MessageBox.Show(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_RUN_MULTI_CANAL_UPDATE));
                Console.WriteLine("Erreur lancement appli " + CAppliUpdate.Instance.Name);
                EnableButtons(true);
                return;
            }

            //** Open/Read du fichier
            UpdateFile update = new UpdateFile();
            int res;
            string lastErr;
            // Zero means success; any other code is turned into text, followed by update.LastErr
            // when present.
            res = update.Read(openFileDlg.FileName, true);
            if (res != 0)
            {
                EnableButtons(true);

                lastErr = CParaErrModIHM.GetErrorName(res);
                if (update.LastErr != null) lastErr += "\n" + update.LastErr;
                MessageBox.Show(lastErr, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                CAppliUpdate.Instance.Stop(1000);
                return;
            }

            //** Comparaison des infos
            string Bix_Infos = update.GetBIX_Informations();
            // Held through comparison, transfer, validation, reboot and the restart wait, so other
            // code locking _multicanalClt waits for the whole update.
            lock (_frmPrinc._multicanalClt)
            {
                // The file is refused when no product info is known or its ProductId differs.
                if (_frmPrinc._multicanalClt.AppliManager.InfoProduct == null || update.ProductId != _frmPrinc._multicanalClt.AppliManager.InfoProduct.ProductId)
                {
                    Bix_Infos += "\n\n- " + CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_UPDATE_FILE_INCOMPATIBLE);
                    MessageBox.Show(Bix_Infos, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EnableButtons(true);
                    CAppliUpdate.Instance.Stop(1000);
                    return;
                }

                if (!Util_forms.ConfirmBIX_Infos(this, Bix_Infos, false))
                {
                    EnableButtons(true);
                    CAppliUpdate.Instance.Stop(1000);
                    return;
                }

                //** Process update
                SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RAZ_FILE), Color.Black);
                // A failed Rewind sets res, and the loop below then stops before sending anything.
                if (!CAppliUpdate.Instance.Rewind()) res = CParaErrModIHM.ERR_UPDATE_COM_APPLI;

                // The CRC is chained over the chunks from 0, so the final value covers the whole
                // image and is checked by Valid together with the length.
                int crc16 = 0;
                int offset = 0;
                int dataLen;
                bgwUpdate.ReportProgress(0);
                // Chunks are at most 512 bytes; for 1300 bytes they are 512, 512 and 276, with
                // progress 0, 39 and 78 and the label showing 0, 0 and 1 KB of 1.
                while (offset < update.Trame.Length)
                {
                    // A failed Write sets res, and the loop stops at its next pass unless
                    // LastWriteError already stopped it.
                    if(res < 0)
                        break;

                    //Take data
                    dataLen = update.Trame.Length - offset;
                    if (dataLen > 512) 
                        dataLen = 512;

                    //Compute CRC
                    crc16 = Util.CalculCrc16(update.Trame, offset, dataLen, crc16);
                    
                    bgwUpdate.ReportProgress(offset * 100 / update.Trame.Length);
                    SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_SENDING, offset / 1024, update.Trame.Length / 1024), Color.Black);

                    //Send data
                    if (!CAppliUpdate.Instance.Write(update.Trame, offset, dataLen))
                        res = CParaErrModIHM.ERR_UPDATE_COM_APPLI;
                    if (CAppliUpdate.Instance.LastWriteError != null)
                        break;
                    offset += dataLen;
                }
                // Cancellation is only checked after the loop, not between chunks.
                if (bgwUpdate.CancellationPending)
                    res = CParaErrModIHM.ERR_UPDATE_ABORT;

                // Validation and reboot are skipped after any send error.
                if(res >= 0 && CAppliUpdate.Instance.LastWriteError == null)
                {
                    SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_VALIDATING), Color.Black);
                    if (!CAppliUpdate.Instance.Valid(update.Trame.Length, crc16)) 
                        res = CParaErrModIHM.ERR_UPDATE_COM_APPLI;
                
                    if(res >= 0 && CAppliUpdate.Instance.LastValidError == null)
                    {
                        SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART), Color.Black);
                        // The reboot is given a timeout of 12000.
                        if (!_frmPrinc._multicanalClt.AppliManager.Reboot(12000)) 
                            res = CParaErrModIHM.ERR_REBOOT;
                    }
                }

                // The message shown follows this order: error code, then write error, then
                // validation error, and otherwise the restart wait.
                if (res < 0)
                    SetLabelState(0, CParaErrModIHM.GetErrorNameWithNum(res), Color.Red);
                else if (CAppliUpdate.Instance.LastWriteError != null)
                    SetLabelState(0, CAppliUpdate.Instance.LastWriteError, Color.Red);
                else if (CAppliUpdate.Instance.LastValidError != null)
                    SetLabelState(0, CAppliUpdate.Instance.LastValidError, Color.Red);
                else
                {
                    //Attente que le système redémarre
                    DateTime dtStart = DateTime.Now;
                    SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART_WAIT), Color.Black);
                    while (update.Trame.Length / 1024 * 15 / 100 >= (DateTime.Now - dtStart).TotalSeconds) ;

                    // The timeout text is shown first and is replaced only if Run succeeds again.
                    SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_UPDATE_RESTART_TIME_OUT), Color.Red);
                    if (CAppliUpdate.Instance.Run(1000))
                    {
                        SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART_SUCCESS), Color.Green);
                    }
                }
            }

            // Runs on every path that reaches the end of the lock, success or failure.
            bgwUpdate.ReportProgress(0);
            EnableButtons(true);

            CAppliUpdate.Instance.Stop(1000);

            // Les labels des infos produit se remplissent sur le thread de l'interface.
            Invoke(new Func<bool, bool>(InitInfosVersion), true);
        }

        private void UpdateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Raised on the UI thread by the BackgroundWorker; the values reported here stay
            // between 0 and 99.
            this.progressBar.Value = e.ProgressPercentage;
        }
        #endregion

        private void btnMajLogiciel_Click(object sender, EventArgs e)
        {
            // Guards against starting a second update while one is running.
            if (UpdateWorker.IsBusy)
                return;

            EnableButtons(false);
            UpdateWorker.RunWorkerAsync();
        }

        /// <summary>
        /// No language-dependent text is rebuilt on a language change.
        /// </summary>
        void IFormLocalizable.OnLangChanged()
        {
        }
    }
}
