using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using IHM_capteurs.Utils;
using IHM_capteurs.SoftUpdates;
using IHM_capteurs.i18n;
using System.Collections.Generic;
using IHM_capteurs.Formes;
using System.Xml.Serialization;

namespace IHM_capteurs
{
	/// <summary> Onglet des capteurs radars (Tab Control) </summary>
    public sealed partial class TabControlRadar : TabControlPere, IFormLocalizable
    {
		#region Wave Editions


		/// <summary> Mise à jour de la courbe (RAZ avant le parcour des points) </summary>
		private void _update_GraphEchoes(List<double[]> lstPts)
        {
            // Called from worker threads, the call re-posts itself asynchronously onto the UI
            // thread and returns.
            if (InvokeRequired)
            {
                d_updateGraph f = _update_GraphEchoes;
                BeginInvoke(f, new object[] { lstPts });
                return;
            }
            Util_forms.RazChart(this.chartEchos, false);
            foreach (double[] pt in lstPts)
			{
                this.chartEchos.Series[0].Points.AddXY(pt[0], pt[1]);
			}
			// Règle les limites d'affichage de l'axe X de +/-1m autours de la mesure de distance
			// Arrondi à 1 décimal pour que les graduations tombent sur des valeurs ronde (pas 1,5000000000000003)
			int iPeakIndex = lstPts.Count / 2;
			// The middle point is taken as the measured distance. The test needs at least 2
			// points.
			if (iPeakIndex > 0)
			{
				double dDist = lstPts[iPeakIndex][0];
				// The axis spans ±1 m around the measure, rounded to 0.1. For example, 2.37 gives
				// 1.4 to 3.4.
				double dLimit_Min = Math.Round(dDist - 1, 1);
				double dLimit_Max = Math.Round(dDist + 1, 1);
				// The axes are only rescaled when the limits actually change, which avoids a
				// recalculation on every refresh.
				if (this.chartEchos.ChartAreas[0].AxisX.Minimum != dLimit_Min
					|| this.chartEchos.ChartAreas[0].AxisX.Maximum != dLimit_Max)
				{
					this.chartEchos.ChartAreas[0].AxisX.Minimum = dLimit_Min;
					this.chartEchos.ChartAreas[0].AxisX.Maximum = dLimit_Max;
					// Recalcul de l'échelle des axes en prenant en compte les modifications sur l'axe X
					this.chartEchos.ChartAreas[0].RecalculateAxesScale();
				}
			}
        }
		#endregion

		#region Boutons
		/// <summary> Convertit une addresse du tableau de données JBUS en un index du tableau local </summary>
		private int _getJBUSDataIdx(EJBUS_ADDRESS address, EJBUS_ADDRESS firstAddress)
		{
			// The index is the offset from the first address of the block read, for example
			// address 105 with first 100 gives index 5.
			return (ushort)((ushort)address - (ushort)firstAddress);
		}

		/// <summary> Vérifie que la valeur iMIN &lt;= uValue &lt;= iMAX </summary>
		private bool _checkValueEntered(uint uValue, int iMIN, int iMAX, string name, Control focusIfEror, bool bDisplayMsgBox = true)
		{
			// The uint is widened to long for the comparison with int, so a negative iMIN is
			// compared correctly.
			if (uValue >= iMIN && uValue <= iMAX) return true;
			// The message is built before the bDisplayMsgBox test, so it exists even when no box
			// is shown.
			string	strMsg = L._T_("{0} : Saisir une valeur comprise entre {1} et {2}", name, iMIN, iMAX);	// hors du bDisplayMsgBox, pour log à jour
			if (bDisplayMsgBox)
				MessageBox.Show(this, strMsg, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			if(focusIfEror != null)
				focusIfEror.Focus();
			return false;
		}
		private void _msgbox_SettingsRecorded()
		{
			MessageBox.Show(
				this,
				L._T_("Le paramètrage a été enregistré dans le radar"),
				L._T_("Information"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Information
			);
		}
		private void _msg_LoadFileError(string sErr)
		{
			string strMsg = CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_FORMAT, sErr);
			Console.WriteLine(strMsg);
			MessageBox.Show(this, strMsg, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		private void _msg_SaveFileError(Exception ex)
		{
			Console.WriteLine("Echec enregistrement parametrage fichier : " + ex.Message);
			MessageBox.Show(this, L._T_("Impossible d'enregistrer le fichier"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary> Convertit la valeur typée (numérique) d'erreur de distance en String </summary>
		private string _getDistanceError(EDISTANCE err)
        {
            // The sensor-specific "no echo" distance value is remapped first, so it takes the
            // no-echo message below.
            if ((ushort)err == m_DistanceWhenNoEcho) err = EDISTANCE.DISTANCE_WITHOUT_ECHO;

            switch (err)
            {
                case EDISTANCE.MESURE_EN_COURS_REVEIL:
					// The same error code has different wording for 4-20 mA sensors.
					return m_is420mA ?
						L._T_("Chauffe suite à mise sous tension ou veille")
						: L._T_("Mesure en cours (suite à un réveil)");
                case EDISTANCE.MESURE_EN_COURS_RECALAGE:
					return m_is420mA ?
						L._T_("Recalage interne")
						: L._T_("Recalibration automatique");
                case EDISTANCE.DISTANCE_WITHOUT_ECHO:  return L._T_("Pas d’écho");
                case EDISTANCE.ALIM_FAIBLE:            return L._T_("Tension d’alimentation trop faible");
                case EDISTANCE.ECHO_DEBUT_CYCLE:
					return m_is420mA ?
						L._T_("Echo en début de cycle")
						: L._T_("Défaut de couplage (défaut interne)");
                case EDISTANCE.ECHO_FILTRE:            return L._T_("Echo éliminé par filtrage");
                case EDISTANCE.ECHO_MAUVAISE_FORME:    return L._T_("Mauvaise forme de l’écho");
                case EDISTANCE.ECHO_HORS_PLAGE:        return L._T_("Echo hors plage utile");
            }
            // A value inside the valid distance range is a real measurement, so it returns null:
            // no error text. The ushort cast makes the lower bound always true.
            if((ushort)err >= 0 && (ushort)err <= CRUZOE_TIRANT_AIR_MAX)
                return null;

            // Anything above the range that is not a known code lands here.
            return L._T_("Défaut inconnu");
        }

        /// <summary> Renvoi FALSE le numéro d'erreur en cas d'echec de la mesure de distance 
		///  CR420/NRV : delta depasse sur 12bits, S8510 : 12 bits également (max theorique : 3000,
		///  egalement la limite pour parser rep360), malgré que cruzoe est de 30000
		/// </summary>
		internal bool IsMesureDistanceOk(int iDist)
        {
            // Negative values and values above CRUZOE_TIRANT_AIR_MAX are error codes, not
            // distances.
            return iDist >= 0 && iDist <= CRUZOE_TIRANT_AIR_MAX;
        }
		#endregion

		#region Boutons
		private void buttonMiseAJour_Click(object sender, EventArgs e)
		{
			callUpdateWorker();
		}
		private void callUpdateWorker()
		{
			// A second click during an update is ignored.
			if (updateWorker.IsBusy) return;
			_enableTabPages(false);
			updateWorker.RunWorkerAsync();
		}

		// thread de MAJ soft ou bootloader
		private void updateWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			var worker = sender as BackgroundWorker;
			OpenFileDialog dlgOpen = new OpenFileDialog()
			{
				Filter = (Util_log.IsDebug ? "(*.bix)|*.bix|(*.hex)|*.hex" : "(*.bix)|*.bix") // Ne pas sortir le hex en version diffusable pour ne pas pouvoir casser le firmare interne
				, CheckFileExists = false
			};
			// The file dialog has to be shown on the UI thread. Invoke blocks the worker until it
			// closes.
			if ((DialogResult)Invoke(new d_ShowDialog(dlgOpen.ShowDialog)) != DialogResult.OK)
			{
				// When the tool started in bootloader mode, the tabs stay disabled, because only
				// the update is possible.
				if (!m_bBootloader_AtInit) _enableTabPages(true);
				Util_log.LogMessageToFile("Attention annulation MAJ logiciel");
				return;
			}
			// The case-insensitive extension test decides between the BIX path (checked and
			// converted) and a raw HEX frame.
			bool	bIsBix  = dlgOpen.FileName.EndsWith("bix", true, null);
			ErrJBUS esRepJbus	= ErrJBUS.Err_OK;
			string strMsgBoxInfo = "";
			try
			{
				SetLabelState(0, L._T_("Lecture du fichier"), Color.Black);
				UpdateFile updFile = new UpdateFile();
                int iRet = updFile.Read(dlgOpen.FileName, bIsBix);
				if (iRet != 0)
				{
					strMsgBoxInfo = CParaErrModIHM.GetErrorName(iRet);
					if (updFile.LastErr != null)
						strMsgBoxInfo += ("\n" + updFile.LastErr);
					Util_log.LogDebugMessage(strMsgBoxInfo, ELog_Level.Log_Error);
					Util_forms.Invoke_ShowMessageBox(this, strMsgBoxInfo, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					if (!m_bBootloader_AtInit) _enableTabPages(true);
					return;
				}
				strMsgBoxInfo = CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_VERSIONS, bIsBix ? updFile.GetBIX_Informations() : null, GetVersionCapteur_String());
				// The product check is done under the client lock, so the product info cannot
				// change during the comparison.
				lock(m_formPrinc._multicanalClt)
				{
					if (bIsBix)
					{   // Teste la validité pour le sysème
						// A BIX is refused if no product info has been read yet or if its product
						// id differs from the connected one.
						if (m_formPrinc._multicanalClt.AppliManager.InfoProduct == null || updFile.ProductId != m_formPrinc.ProductIdUsed)
						{
							strMsgBoxInfo += ("\n\n- " + CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_UPDATE_FILE_INCOMPATIBLE));
							Util_log.LogDebugMessage(strMsgBoxInfo, ELog_Level.Log_Error);
							Util_forms.Invoke_ShowMessageBox(this, strMsgBoxInfo, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							if (!m_bBootloader_AtInit) _enableTabPages(true);
							return;
						}
					}
				}

				bool bControlBoxProductId;
				switch(m_iProductId)
				{
					// Crossing version 9 (MESU 460) or 5 (NRV420) upward asks for extra
					// confirmation in the info box.
					case CProductId.CAPTEUR_MESU_460: bControlBoxProductId = GetVersionCapteur() < 9 && updFile.dProductVersion >= 9; break;
					case CProductId.CAPTEUR_NRV420:	  bControlBoxProductId = GetVersionCapteur() < 5 && updFile.dProductVersion >= 5; break;
					case 198:	
					case 199:
					default:							bControlBoxProductId = false; break;
				}
				if (!Util_forms.ConfirmBIX_Infos(this, strMsgBoxInfo, bControlBoxProductId))
				{
					if (!m_bBootloader_AtInit) _enableTabPages(true);
					return;
				}

				worker.ReportProgress(0);
				// From here on, a null strMsgBoxInfo means no local error. A later failure then
				// comes from the transfer itself.
				strMsgBoxInfo = null;
				_setCursor(Cursors.WaitCursor);	// potentiel problème d'invoke/ref dont on ne peut rien car pas appelé dans la classe du form
				byte[] arrUpdates;
				if (bIsBix)
				{   // On lit le fichier
					SetLabelState(0, L._T_("Lecture des données"), Color.Black);
					// passage bix2hex
					if (!updFile.convert_Bix2Hex(out arrUpdates))
						strMsgBoxInfo = CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_UPDATE_CONVERT_BIX2HEX);
				}
				else arrUpdates = updFile.Trame;

				if (strMsgBoxInfo == null)
				{
					SetLabelState(0, L._T_("Envoi du programme"), Color.Black);
					// A non-null strMsgBoxInfo after a conversion failure skips the sending.
					esRepJbus = m_formPrinc.SendMAJ_Code_JBUS(this, m_numEsclave, arrUpdates, out strMsgBoxInfo);
				}

				_setCursor(Cursors.Default);	// potentiel problème d'invoke/ref dont on ne peut rien car pas appelé dans la classe du form
				arrUpdates = null;
			}
			catch (Exception ex)
			{
				Util_log.LogDebugMessage("Exception MAJ logiciel : " + ex, ELog_Level.Log_Error);
				// Any exception is reported as a bootloader connection error, so the failure
				// branch below runs.
				esRepJbus = ErrJBUS.Err_OlimexErrProcCnx_BootSoft;
			}
			if (esRepJbus == ErrJBUS.Err_OK)
                SetLabelState(0, CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART_SUCCESS), Color.Green);
			else 
			{
				if (strMsgBoxInfo != null)
				{
					SetLabelState(0, strMsgBoxInfo, Color.Red);
					Console.WriteLine("STRINFO=" + strMsgBoxInfo);
				}
				else 
				{
					SetLabelState(0, String.Format(L._T_("Erreur de mise à jour du logiciel : {0}"), FonctionsJBUS.Instance.GetTeleErrorString((ETELE)esRepJbus)), Color.Red);
					Console.WriteLine("STRINFO NULL");
				}
			}
			// Progress is reset to 0 whatever the result.
			worker.ReportProgress(0);
			_enableTabPages(true);
            if (esRepJbus == ErrJBUS.Err_OK)
            {
                if (m_bBootloader_AtInit)
                {   // On débranche le bootloader et le radar redémarre en soft normal, on se reconnecte automatiquement sur le soft normal
                    // After a successful update from the bootloader, the radar restarts into its
                    // normal software, so the bootloader flag is cleared before the version info
                    // is reloaded.
                    m_bBootloader_AtInit = false;
                    _enableTabPages(true);
                }
                // Sur le thread de l'interface, qui porte les labels des infos produit.
                Invoke(new Func<bool, bool>(InitInfosVersion), true);
            }
            else
            {   // La MAJ a été interrompue au cours du téléchargement, le radar est en mode bootloader, on se déconnecte...
                // Only a transfer failure (no local message) leaves the radar in bootloader mode,
                // so only then is the box disconnected. File or conversion errors keep the
                // connection.
                if (strMsgBoxInfo == null)
                {	// Déconnexion synchrone
                    m_formPrinc.deconnexionBoitier();
                    Deconnect_actions();
                }
            }
 		}

		private void updateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			progressBarMAJ.Value = e.ProgressPercentage;
		}
		internal void ReportProgress(int iPerCent)
		{
			updateWorker.ReportProgress(iPerCent);
		}
        #endregion

        private void _EnableBtns_SensibiliteAuto(bool bEnable)
        {
            if (this.InvokeRequired)
            {
                d_updateEnabled f = _EnableBtns_SensibiliteAuto;
                BeginInvoke(f, new object[] { bEnable });
                return;
            }

            // The sensors listed with CR420 share its parameter tab. Any other product id leaves
            // the buttons unchanged.
            switch (m_iProductId)
            {
				case CProductId.CAPTEUR_MESU_460:
				case 197: // comme NRV => fall-through
				case 198:	// comme NRV => fall-through
				case CProductId.CAPTEUR_NRV420:
                    _enableTabParam_CR420(bEnable);
                    break;

				case 199:
                    _enableTabParam_Cruzoe(bEnable);
					break;
			}
        }
        private void _UpdateBtn_GainMax(bool bEnable)
        {
            // Only NRV sensors have the gain max button, so nothing is done otherwise.
            if (!m_isNRV) return;

            if (this.InvokeRequired)
            {
                d_updateEnabled f = _UpdateBtn_GainMax;
                BeginInvoke(f, new object[] { bEnable });
                return;
            }
            buttonForceGainMax.Text = bEnable ? L._T_("Arrêt forçage") : L._T_("Forçage gain max");
        }

        private void _UpdateCursor_Sensibility(int iLevel)
        {
            if (this.InvokeRequired)
            {
                d_updateInteger f = _UpdateCursor_Sensibility;
                BeginInvoke(f, new object[] { iLevel });
                return;
            }
            switch (m_iProductId)
            {
				case CProductId.CAPTEUR_MESU_460:               // a un même offset de registres suivant que c'est un radarLevel ou un NRV
				case 197: // comme NRV => fall-through
				case 198:	// comme NRV => fall-through
				case CProductId.CAPTEUR_NRV420:
                    // ici il faut 2 trackbar : un dédié au NRV 485 et un au NRV 420mA
                    if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CR420_ID)
                        trackBarNRV420_Sensibility.Value = Math.Min(iLevel, this.trackBarNRV420_Sensibility.Maximum);
                    else
                        trackBar_sensibilite_maximum_NRV_420.Value = Math.Min(iLevel, this.trackBar_sensibilite_maximum_NRV_420.Maximum);
                    break;

				case 199:
                    trackBarNRV485_Sensibility.Value = Math.Min(iLevel, this.trackBarNRV485_Sensibility.Maximum);
					break;
			}
        }

        /// <summary> Réglage automatique de la sensibilité pour les radars NRV </summary>
        private void _ReglageAutoRadarsNRV()
        {
            // Annulation gain max si besoin, notamment pour NRV 420 ici (fermeture connexion suivit de
            //  la réouverture pour remettre les paramètres (dont le bit sur le gain max), sinon bug
            if (m_bNRV_GainMax)
                _Toggle_ForceGainMax();

			//
			switch (m_iProductId)
			{
				case CProductId.CAPTEUR_MESU_460:
				case 197: // comme NRV => fall-through
                case 198:	// comme NRV => fall-through
				case CProductId.CAPTEUR_NRV420:
                    _readAndDisplayMeasures_CR420(EDISPLAY_MEASURES.OnlyCalculate);
                    break;

				case 199:
					_readAndDisplayMeasures_Cruzoe(EDISPLAY_MEASURES.OnlyCalculate);
					break;
			}
			string strMsg;
			bool bInitOk;
			switch (m_iProductId)
			{
				case CProductId.CAPTEUR_MESU_460:
				case 197: // comme NRV => fall-through
				case 198:	// comme NRV => fall-through
				case CProductId.CAPTEUR_NRV420:
					bInitOk = _getMeasure_CR420_String(out strMsg);
					break;

				case 199:
					bInitOk = _getMeasure_Cruzoe_String(out strMsg);
					break;

				default:
					return;
			}
			string strTitle = L._T_("Réglage automatique de la sensibilité");
			var displayVal = new FormDisplayVal(this, strTitle, L._T_("Valeur courante du tirant d’air"), strMsg);
			if(displayVal.ShowDialog(this) != DialogResult.OK)
				return;
			// The dialog is shown even when the initial read failed, so the user still sees the
			// message. Tuning starts only when the read succeeded and the user confirmed.
			if(!bInitOk)
				return;
			//
			WaitForm waitForm = new WaitForm(this, true);
			waitForm.Text = strTitle;
			waitForm.LabelWait.Text = waitForm.Text + " ...";
			object[] obj = new object[] { waitForm };
			_EnableBtns_SensibiliteAuto(false);
			ReglageSensibiliteWorker.RunWorkerAsync(obj);
			// ShowDialog blocks while the worker runs. On Cancel, the form is shown modeless and
			// the UI thread waits for the worker to signal AutoReset before closing it.
			if (waitForm.ShowDialog() == DialogResult.Cancel)
			{
				ReglageSensibiliteWorker.CancelAsync();
				waitForm.LabelWait.Text = L._T_("Réglage annulé...");
				waitForm.ButtonCancel.Hide();
				waitForm.Show();
				waitForm.Update();
				waitForm.AutoReset.WaitOne();
            }
            waitForm.Close();
        }
        private void ReglageSensibiliteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
			try 
			{
				BackgroundWorker worker = sender as BackgroundWorker;
				object[] obj = e.Argument as object[];

				WaitForm waitForm = obj[0] as WaitForm;

				int iNbErr = 0;

				// On configure le radar pour entrer dans le mode : réglage automatique de la sensibilité 
				if (_Send_Command_NRV_SensibiliteAuto(true) == false)
				{
					iNbErr++;
				}
				else
				{
					int iShift = 0;

					for (; ; )
					{
						if (worker.CancellationPending)
							break;

						// JBUS 31 : Registre image de l'état des boutons poussoirs virtuels
						//  b15: ADMISSION_433_SEUIL_UL,  b14: ADMISSION_433_SENSIBILITE_AUTO, b13: GAIN_MAXI, b12: ETAT_RUPTURE, b11-b0: libres (0)
						//  (Registre JBUS 31 en lecture seule)
						if (m_formPrinc.SendCommand_JBUS3(m_numEsclave, EJBUS_ADDRESS.NRV420_CMD_BUTTONS, out ushort iData, false) != ErrJBUS.Err_OK)
						{
							// The post-increment means the loop gives up only once more than 11
							// read failures have piled up. The count is cleared only after a
							// successful final read.
							if (iNbErr++ > 10)
							{
								Util_log.LogDebugMessage("ERREUR lecture etat sensibilite auto", ELog_Level.Log_Error);
								break;
							}
						}

						// A zero image register means the auto-sensitivity bit (b14) has dropped
						// and tuning is over. Any other set bit also keeps the loop waiting.
						if (iData == 0)
						{   // Bit sensibilité auto = 0 : Réglage sensibilité terminé
							// JBUS 29 : Paramètres radar (non volatil)
							// Sensibilité automatique : contient la valeur calculée de la sensibilité. A modifier d’un coup de 15*256 et relire 878
							if (m_formPrinc.SendCommand_JBUS3(m_numEsclave, EJBUS_ADDRESS.NRV420_CMD_PARAMS, out iData, false) != ErrJBUS.Err_OK)
							{
								Util_log.LogDebugMessage("ERREUR lecture valeur sensibilite auto", ELog_Level.Log_Error);
								iNbErr++;
								break;
							}
							iNbErr = 0;	// Reset des erreurs successives
							// The sensitivity sits in the high byte of register 29, so shifting
							// right by 8 gives the level. For example, 0x0F00 (15*256) becomes 15.
							iData >>= 8;
							_UpdateCursor_Sensibility(iData);
							break;
						}

						// The radar is polled once per second until the bit clears or the user
						// cancels.
						System.Threading.Thread.Sleep(1000);
                        // The progress bar cycles as 7, 14, … 98, then 105 goes past 100 and wraps
                        // back to 7. Tuning time is not known, so the bar only shows activity.
                        iShift += 7;
                        if(iShift > 100)
                            iShift = 7;
                        waitForm.MajProgessBar(iShift);
					}
				}
                if (iNbErr > 0)
                {
                    Util_forms.Invoke_ShowMessageBox(waitForm,
                        L._T_("Erreur durant le réglage automatique de la sensibilité"),
                        L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The event must be set even on error, because the UI thread may be blocked in
                // WaitOne after a cancel.
                waitForm.AutoReset.Set();
                waitForm.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
			{
				Util_log.LogDebugMessage("Exception sensibilite auto " + ex, ELog_Level.Log_Error);
				((WaitForm)((object[])e.Argument)[0]).AutoReset.Set();
			}
			_EnableBtns_SensibiliteAuto(true);
        }

        private void ReglageSensibiliteWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void ButtonForceGainMax_Click(object sender, EventArgs e)
        {
            // ToggleButton
            _Toggle_ForceGainMax();
        }
        private void _Toggle_ForceGainMax()
        {
            _setCursor(Cursors.WaitCursor);
            _Access_Radar_Lock(false);
            bool bGainMaxOn;
            // Short-circuit order matters here. The write is done first, then the register is read
            // back. The local flag and button text flip only when the read-back matches the
            // requested state.
            if (_Send_Command_NRV_GainMax(!m_bNRV_GainMax)					// On envoie la commande pour le gain
                   && _Read_Command_GainMax(out bGainMaxOn) // On verifie si le gain est on
                   && bGainMaxOn == !m_bNRV_GainMax)
            {   // Toggle des flags : m_bNRV_GainMax + eetat texte bouton
                m_bNRV_GainMax = !m_bNRV_GainMax;
                _UpdateBtn_GainMax(m_bNRV_GainMax);
            }
            _Access_Radar_Free();
            _setCursor(Cursors.Default);
        }

        /// <summary> Booléen de validation de l'état du radar en sensibilité automatique 
		/// cf. @sdz22603 - partie BIT pas utilisée </summary>
		private bool _Send_Command_NRV_SensibiliteAuto(bool bActive)
        {
            // Bit sensibilité automatique : 14
            ushort set = (bActive) ? (ushort)(1U << 14) : (ushort)0;  
            ErrJBUS esRepJbus = m_formPrinc.SendCommand_JBUS6(m_numEsclave, EJBUS_ADDRESS.RADARS_COMMAND, set, true);
            if (esRepJbus != ErrJBUS.Err_OK)
            {
                Util_log.LogDebugMessage("ERREUR envoi commande sensibilite auto, errJBUS=" + esRepJbus, ELog_Level.Log_Error);
                return false;
            }
            else
            {
				// JBUS 31 : Registre image de l'état des boutons poussoirs virtuels
                esRepJbus = m_formPrinc.SendCommand_JBUS3(m_numEsclave, (EJBUS_ADDRESS)31, out ushort iRegiCmdPush, false);
                if (esRepJbus != ErrJBUS.Err_OK)
                {
                    Util_log.LogDebugMessage("ERREUR relecture commande sensibilite auto, errJBUS=" + esRepJbus, ELog_Level.Log_Error);
					return false;
				}
			}
			return true;
		}

		// cf. @sdz22603 - partie BIT pas utilisée
		private bool _Send_Command_NRV_GainMax(bool bActive)
		{
			// Bit GAIN_MAXI (cf. registre de commande des boutons poussoirs virtuels (ici 32)) 15
			ushort set = (bActive) ? (ushort)(1 << 15) : (ushort)0;	
			ErrJBUS esRepJbus = m_formPrinc.SendCommand_JBUS6(m_numEsclave, EJBUS_ADDRESS.RADARS_COMMAND, set, true);
			if (esRepJbus != ErrJBUS.Err_OK)
			{
				Util_log.LogDebugMessage("ERREUR envoi commande gain max, errJBUS=" + esRepJbus, ELog_Level.Log_Error);
				return false;
			}
			return true;
		}
		private bool _Read_Command_GainMax(out bool bGainMaxOn)
		{
			// JBUS 31 : Registre image de l'état des boutons poussoirs virtuels
			ErrJBUS esRepJbus = m_formPrinc.SendCommand_JBUS3(m_numEsclave, (EJBUS_ADDRESS)31, out ushort iRegiCmdPush, false);
			if (esRepJbus != ErrJBUS.Err_OK)
			{
				bGainMaxOn = false;
				Util_log.LogDebugMessage("ERREUR relecture gain max, errJBUS=" + esRepJbus, ELog_Level.Log_Error);
				return false;
			}
			// b13 : GAIN_MAXI
			bGainMaxOn = (iRegiCmdPush & (1 << 13)) != 0;
			return true;
		}
		#region IFormLocalizable
		void IFormLocalizable.OnLangChanged()
		{
			// Only the 4-20 mA scale labels are rebuilt on a language change.
			if(m_is420mA)
				_displaySettingsEchelle_Labels_CR420(false);
		}
		#endregion IFormLocalizable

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
