/*
 * Manages controls for the version 2 logger tab with the same EManage dictionary scheme, plus a
 * flag for whether a conductivity sensor is present. _initialise_GUI_Parameters_Items rebuilds the
 * group-box, button, text and protocol lists and the tab pages from the communicating flag, the
 * protocol and conductivity presence. Helpers then turn the flags into Enabled, Visible or cleared
 * Text, and post themselves to the UI thread with BeginInvoke when called from a timer or worker.
 * InitInfosVersion identifies the logger and detects conductivity, while the information-tab
 * handlers send factory, clean and firmware-update commands. The using static directive brings
 * TabSondeForageControl's nested types and static members into scope.
 */
using static IHM_capteurs.TabSondeForageControl;

namespace IHM_capteurs
{
    public sealed partial class TabSondeForageControlV2
    {
        /// <summary>
        /// Unlike the version 1 page logic, the optional pages here do not test the communicating
        /// flag. They are touched only while they are still in tabControlSondeForage.Controls, so
        /// pages that are absent stay as they are.
        /// </summary>
        private void _enableTabPages(bool bEnable, DataLogger.Util_LH.EProtocol_Transmission eProtocol_Transmission)
        {
            if (this.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                this.BeginInvoke(new d_enableBoolProtocol(this._enableTabPages), bEnable, eProtocol_Transmission);
                return;
            }
            tabParametrageMesure.Enabled = bEnable;
            if (this.tabControlSondeForage.Controls.Contains(this.tabParametrageTransmission))
            {
                tabParametrageTransmission.Enabled = bEnable;
            }
            if (this.tabControlSondeForage.Controls.Contains(this.tabAlarms))
            {
                tabAlarms.Enabled = bEnable;
            }
            tabMesInstant.Enabled = bEnable;
            tabHistorique.Enabled = bEnable;
            if (this.tabControlSondeForage.Controls.Contains(this.tabJournalTransmission))
            {
                tabJournalTransmission.Enabled = bEnable;
            }
            tabInfo.Enabled = bEnable;
        }

        /// <summary>
        /// Creates both timers stopped. Elapsed fires on thread-pool threads every 100 ms and 1000
        /// ms once they are started elsewhere.
        /// </summary>
        private void _init_Timers()
        {
            m_timerMAJ_MesuresInstantanees = new System.Timers.Timer();
            m_timerMAJ_MesuresInstantanees.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent_MesuresInstant);
            m_timerMAJ_MesuresInstantanees.Interval = 100f;

            m_timerConnexion = new System.Timers.Timer();
            m_timerConnexion.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent_Connexion);
            m_timerConnexion.Interval = 1000f;
        }

        /// <summary>
        /// Rebuilds every control list from the three inputs and then sets up the tab pages. The
        /// enable and visibility helpers must run after this, or they apply the previous flags.
        /// </summary>
        private void _initialise_GUI_Parameters_Items(bool isCommuniquant, DataLogger.Util_LH.EProtocol_Transmission eProtocol, bool bConductivityPresent)
        {
            _initList_GroupBoxes_Protocol(isCommuniquant, eProtocol, bConductivityPresent);
            _initList_Buttons(isCommuniquant, eProtocol, bConductivityPresent);
            _initList_TextControls(isCommuniquant, eProtocol, bConductivityPresent);
            _initList_TextControls_Protocol(isCommuniquant, eProtocol, bConductivityPresent);
            _initTabPages(isCommuniquant);
        }

        /// <summary>
        /// Same rules as the version 1 buttons, using the combined EManage.manageable flag. The
        /// forced-transmission button is visible but disabled when the protocol equals the enum's
        /// default (zero) value, and hidden for a non-communicating logger.
        /// </summary>
        private void _initList_Buttons(bool bCommuniquant, DataLogger.Util_LH.EProtocol_Transmission eProtocol, bool bConductivityPresent)
        {
            this.m_lstButtons = new System.Collections.Generic.Dictionary<System.Windows.Forms.Control, EManage>(28);

            EManage eEnable_Communiquant_Param2 = bCommuniquant ? EManage.manageable : EManage.visible_off;
            // default(EProtocol_Transmission) is the enum value 0, so the test is "any configured
            // protocol".
            EManage eEnable_Communiquant_Forcage2 = bCommuniquant ? ((eProtocol != default(DataLogger.Util_LH.EProtocol_Transmission)) ? EManage.manageable : EManage.visible_on) : EManage.visible_off;
            EManage eEnable_MQTTAuto = (eProtocol == DataLogger.Util_LH.EProtocol_Transmission.mqtt_automatique) ? EManage.manageable : EManage.visible_off;

            m_lstButtons.Add(this.buttonLireParam1Enregistreur, EManage.manageable);
            m_lstButtons.Add(this.buttonEcrireParam1Enregistreur, EManage.manageable);
            m_lstButtons.Add(this.buttonSaisirTirantAir, EManage.manageable);

            m_lstButtons.Add(this.radioNiveau, EManage.manageable);
            m_lstButtons.Add(this.radioRabattement, EManage.manageable);

            m_lstButtons.Add(this.rdbtnReducAcqAlarmYes, EManage.manageable);
            m_lstButtons.Add(this.rdbtnReducAcqAlarmNo, EManage.manageable);

            m_lstButtons.Add(this.buttonLireParam2Enregistreur, eEnable_Communiquant_Param2);
            m_lstButtons.Add(this.buttonEcrireParam2Enregistreur, eEnable_Communiquant_Param2);
            m_lstButtons.Add(this.buttonScanOperateurs, eEnable_Communiquant_Param2);
            m_lstButtons.Add(this.btnContenuTransfert, eEnable_Communiquant_Param2);

            m_lstButtons.Add(this.btnDernieresMesures_ForceTransmission, eEnable_Communiquant_Forcage2);
            m_lstButtons.Add(this.buttonInfoMQTTAuto, eEnable_MQTTAuto);

            // The other-alarm read and write buttons, like the journal buttons, need a
            // communicating logger.
            m_lstButtons.Add(this.btnOtherAlarmsRead, eEnable_Communiquant_Param2);
            m_lstButtons.Add(this.btnOtherAlarmsWrite, eEnable_Communiquant_Param2);

            m_lstButtons.Add(this.btnDernieresMesures_MiseAHeure, EManage.manageable);
            m_lstButtons.Add(this.btnDernieresMesures_MiseEchelle, EManage.manageable);
            m_lstButtons.Add(this.btnDernieresMesures_ForceAcquisition, EManage.manageable);

            m_lstButtons.Add(this.buttonMesuresHistoriques_ActualiserTableau, EManage.manageable);
            m_lstButtons.Add(this.buttonMesuresHistoriques_Enregistrer_CSV, EManage.manageable);
            m_lstButtons.Add(this.buttonMesuresHistoriques_Enregistrer_XML, EManage.manageable);
            m_lstButtons.Add(this.buttonTracerGraphe, EManage.manageable);

            m_lstButtons.Add(this.buttonJT_ActualiserTableau, eEnable_Communiquant_Param2);
            m_lstButtons.Add(this.buttonJT_CSV, eEnable_Communiquant_Param2);
            m_lstButtons.Add(this.buttonJT_XML, eEnable_Communiquant_Param2);

            m_lstButtons.Add(this.btnMajLogicielEnregisteur, EManage.manageable);
            m_lstButtons.Add(this.btnMajLogicielCapteur, EManage.manageable);

            m_lstButtons.Add(this.btnEffacerMesures, EManage.manageable);
            m_lstButtons.Add(this.buttonConfigUsine, EManage.manageable);
            // The journal erase button is always manageable, even for a non-communicating logger.
            m_lstButtons.Add(this.buttonEffacerJT, EManage.manageable);
        }

        /// <summary>
        /// Builds the text-control flags. Sensor compensation fields and the conductivity
        /// acquisition period get full management when bConductivityPresent is true, and
        /// manageable_sansCapteurConductivite otherwise. edtOffsetTa always uses the latter.
        /// Wake-up window, protocol and transfer schedule fields need a communicating logger.
        /// </summary>
        private void _initList_TextControls(bool bCommuniquant, DataLogger.Util_LH.EProtocol_Transmission eProtocol, bool bConductivityPresent)
        {
            this.m_lstTextControls = new System.Collections.Generic.Dictionary<System.Windows.Forms.Control, EManage>(45);

            EManage eMngt_Mesure = EManage.manageable | EManage.clearable_on;
            EManage eMngt_Mesure_SansCapteurConductivite = EManage.manageable_sansCapteurConductivite;
            EManage eEnable_Communiquant_Param2 = bCommuniquant ? eMngt_Mesure : EManage.visible_off;
            // Chooses the flag set for the conductivity-dependent controls. For example, with no
            // conductivity sensor, cboCompType gets manageable_sansCapteurConductivite instead of
            // manageable with clearable_on.
            EManage eMngt_Mesure_Conditionnal = bConductivityPresent ? eMngt_Mesure : eMngt_Mesure_SansCapteurConductivite;

            m_lstTextControls.Add(this.txtBoxRecalageHeure, eMngt_Mesure);
            m_lstTextControls.Add(this.txtBoxRecalageMinute, eMngt_Mesure);

            m_lstTextControls.Add(this.cboCompType, eMngt_Mesure_Conditionnal);
            m_lstTextControls.Add(this.cboTempReference, eMngt_Mesure_Conditionnal);
            m_lstTextControls.Add(this.txtBoxNomEnregistreur, eMngt_Mesure);
            m_lstTextControls.Add(this.txtBoxCodeHydro, eMngt_Mesure);
            m_lstTextControls.Add(this.txtBoxCodeClient, eMngt_Mesure);

            m_lstTextControls.Add(this.txtBoxPeriodeAcquisitionNiv, eMngt_Mesure);
            m_lstTextControls.Add(this.txtbxPeriodeAcquisitionTemp, eMngt_Mesure);
            m_lstTextControls.Add(this.txtbxPeriodeAcquisitionVolt, eMngt_Mesure);
            m_lstTextControls.Add(this.edtbxMesurePressAtm, eMngt_Mesure);
            m_lstTextControls.Add(this.edtbxMesureAirTemp, eMngt_Mesure);
            m_lstTextControls.Add(this.edtbxMesurePresEau, eMngt_Mesure);

            m_lstTextControls.Add(this.txtbxReducAcqAlarm, eMngt_Mesure);

            m_lstTextControls.Add(this.txtbxPeriodeAcquisitionCond, eMngt_Mesure_Conditionnal);
            // Runs on every rebuild of the lists, after the conductivity period control has been
            // added.
            calculAutonomieMemoire();

            m_lstTextControls.Add(this.textBoxMasseVolumique1, eMngt_Mesure);
            m_lstTextControls.Add(this.textBoxLongueurCable, eMngt_Mesure);
            m_lstTextControls.Add(this.edtOffsetTa, eMngt_Mesure_SansCapteurConductivite);

            // As in the version 1 tab, the APN fields are editable only for protocols that
            // _isProtocol_withAPN accepts. For other protocols they are visible but disabled, and
            // for a non-communicating logger they are hidden.
            EManage eEnable_ExtraParameters = bCommuniquant ? (DataLogger.Util_LH._isProtocol_withAPN(eProtocol) ? eMngt_Mesure : EManage.visible_on) : EManage.visible_off;
            m_lstTextControls.Add(this.textBoxAPN, eEnable_ExtraParameters);
            m_lstTextControls.Add(this.textBoxLogin, eEnable_ExtraParameters);
            m_lstTextControls.Add(this.textBoxMotDePasse, eEnable_ExtraParameters);

            m_lstTextControls.Add(this.txtbxWakeupBeginHour, eEnable_Communiquant_Param2);
            m_lstTextControls.Add(this.txtbxWakeupBeginMinute, eEnable_Communiquant_Param2);
            m_lstTextControls.Add(this.txtbxWakeupEndHour, eEnable_Communiquant_Param2);
            m_lstTextControls.Add(this.txtbxWakeupEndMinute, eEnable_Communiquant_Param2);
            m_lstTextControls.Add(this.cboWakeupBeginDay, eEnable_Communiquant_Param2);
            m_lstTextControls.Add(this.cboWakeupEndDay, eEnable_Communiquant_Param2);
            m_lstTextControls.Add(this.comboBoxProtocole, eEnable_Communiquant_Param2);
            m_lstTextControls.Add(this.comboBoxJour, eEnable_Communiquant_Param2);
            m_lstTextControls.Add(this.textBoxHeure, eEnable_Communiquant_Param2);
            m_lstTextControls.Add(this.textBoxMinute, eEnable_Communiquant_Param2);

            m_lstTextControls.Add(this.txtBoxDernieresMesures_DateHeure, eMngt_Mesure);
            m_lstTextControls.Add(this.txtBoxDernieresMesures_NiveauOuRattement, eMngt_Mesure);
            m_lstTextControls.Add(this.txtBoxDernieresMesures_TemperatureEau, eMngt_Mesure);
            m_lstTextControls.Add(this.txtBoxDernieresMesures_PressionEau, eMngt_Mesure);
            m_lstTextControls.Add(this.txtBoxDernieresMesures_PressionAthmo, eMngt_Mesure);
            m_lstTextControls.Add(this.textBoxDernieresMesures_TemperatureAir, eMngt_Mesure);
            m_lstTextControls.Add(this.textBoxDernieresMesures_TensionPiles, eMngt_Mesure);

            m_lstTextControls.Add(this.numUpDownMesuresHistoriques_Profondeur, eMngt_Mesure);
            m_lstTextControls.Add(this.cbBoxMesuresHistoriques_ProfondeurUnite, eMngt_Mesure);

            m_lstTextControls.Add(this.numericUpDownJT_Profondeur, eEnable_Communiquant_Param2);
            m_lstTextControls.Add(this.comboBoxJT_ProfondeurUnite, eEnable_Communiquant_Param2);

            // Information labels and progress bars are flagged clearable, so _clearTexts also
            // blanks them.
            m_lstTextControls.Add(this.labelEnregisteurModele_Valeur, eMngt_Mesure);
            m_lstTextControls.Add(this.labelEnregisteurVersionMateriel_Valeur, eMngt_Mesure);
            m_lstTextControls.Add(this.labelEnregisteurVersionLogiciel_Valeur, eMngt_Mesure);
            m_lstTextControls.Add(this.labelEnregisteurNoSerie_Valeur, eMngt_Mesure);
            m_lstTextControls.Add(this.labelEnregisteurDateFab_Valeur, eMngt_Mesure);
            m_lstTextControls.Add(this.labelFabricant_Valeur, eMngt_Mesure);
            m_lstTextControls.Add(this.labelInfoModemModele_Valeur, eMngt_Mesure);
            m_lstTextControls.Add(this.labelInfoModemVersion_Valeur, eMngt_Mesure);
            m_lstTextControls.Add(this.labelNoIMEIModem_Valeur, eMngt_Mesure);

            m_lstTextControls.Add(this.progressBarEnregistreur, eMngt_Mesure);
            m_lstTextControls.Add(this.progressBarCapteur, eMngt_Mesure);
        }

        /// <summary>
        /// Each protocol's fields share one flag value. With ftp, both FTP servers' address, port,
        /// folder, credentials and SMS fields are manageable, and all MQTT and SMS fields are
        /// visible_off.
        /// </summary>
        private void _initList_TextControls_Protocol(bool isCommuniquant, DataLogger.Util_LH.EProtocol_Transmission eProtocol, bool bConductivityPresent)
        {
            this.m_lstTextControls_Protocol = new System.Collections.Generic.Dictionary<System.Windows.Forms.Control, EManage>(20);

            EManage eEnable_Communiquant_FTP = (isCommuniquant && (eProtocol == DataLogger.Util_LH.EProtocol_Transmission.ftp)) ? (EManage.manageable | EManage.clearable_on) : EManage.visible_off;
            EManage eEnable_Communiquant_MQTT = (isCommuniquant && (eProtocol == DataLogger.Util_LH.EProtocol_Transmission.mqtt)) ? (EManage.manageable | EManage.clearable_on) : EManage.visible_off;
            EManage eEnable_Communiquant_SMS = (isCommuniquant && (eProtocol == DataLogger.Util_LH.EProtocol_Transmission.sms)) ? (EManage.manageable | EManage.clearable_on) : EManage.visible_off;

            m_lstTextControls_Protocol.Add(this.textBoxFTP_NomFichier, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.comboBoxFTPFormat, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.textBoxFTP1_NoPort, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.textBoxFTP1_Repertoire, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.textBoxFTP1_IP, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.textBoxFTP1_Login, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.textBoxFTP1_Pwd, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.txtbxFTP1PhoneNumber, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.txtbxFTP1MessageSMS, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.textBoxFTP2_NoPort, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.textBoxFTP2_Repertoire, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.textBoxFTP2_IP, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.textBoxFTP2_Login, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.textBoxFTP2_Pwd, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.txtbxFTP2PhoneNumber, eEnable_Communiquant_FTP);
            m_lstTextControls_Protocol.Add(this.txtbxFTP2MessageSMS, eEnable_Communiquant_FTP);

            m_lstTextControls_Protocol.Add(this.textBoxMQTT_IP, eEnable_Communiquant_MQTT);
            m_lstTextControls_Protocol.Add(this.textBoxMQTT_NoPort, eEnable_Communiquant_MQTT);
            m_lstTextControls_Protocol.Add(this.textBoxMQTT_Login, eEnable_Communiquant_MQTT);
            m_lstTextControls_Protocol.Add(this.textBoxMQTT_Pwd, eEnable_Communiquant_MQTT);

            m_lstTextControls_Protocol.Add(this.textBoxMQTT_PressionAthmo, eEnable_Communiquant_MQTT);
            m_lstTextControls_Protocol.Add(this.textBoxMQTT_TensionPiles, eEnable_Communiquant_MQTT);
            m_lstTextControls_Protocol.Add(this.textBoxMQTT_TemperatureAir, eEnable_Communiquant_MQTT);
            m_lstTextControls_Protocol.Add(this.textBoxMQTT_TemperatureEau, eEnable_Communiquant_MQTT);
            m_lstTextControls_Protocol.Add(this.textBoxMQTT_PressionEau, eEnable_Communiquant_MQTT);
            m_lstTextControls_Protocol.Add(this.textBoxMQTT_MesureNiveau, eEnable_Communiquant_MQTT);
            m_lstTextControls_Protocol.Add(this.textBoxMQTT_MesureRabattement, eEnable_Communiquant_MQTT);
            m_lstTextControls_Protocol.Add(this.textBoxMQTT_Cellule, eEnable_Communiquant_MQTT);

            m_lstTextControls_Protocol.Add(this.textBoxSMS_NoTelephone, eEnable_Communiquant_SMS);
        }

        /// <summary>
        /// The modem, transmission and parameter-button boxes are always manageable here. Only the
        /// FTP, MQTT and SMS boxes depend on the communicating flag and the protocol.
        /// </summary>
        private void _initList_GroupBoxes_Protocol(bool isCommuniquant, DataLogger.Util_LH.EProtocol_Transmission eProtocol, bool bConductivityPresent)
        {
            this.m_lstGroupBoxes_Protocol = new System.Collections.Generic.Dictionary<System.Windows.Forms.Control, EManage>(5);

            EManage Enable_OnDemand_Param2 = EManage.manageable;
            EManage Enable_Communiquant_FTP = (isCommuniquant && (eProtocol == DataLogger.Util_LH.EProtocol_Transmission.ftp)) ? EManage.manageable : EManage.visible_off;
            EManage Enable_Communiquant_MQTT = (isCommuniquant && (eProtocol == DataLogger.Util_LH.EProtocol_Transmission.mqtt)) ? EManage.manageable : EManage.visible_off;
            EManage Enable_Communiquant_SMS = (isCommuniquant && (eProtocol == DataLogger.Util_LH.EProtocol_Transmission.sms)) ? EManage.manageable : EManage.visible_off;

            m_lstGroupBoxes_Protocol.Add(this.groupBoxModem, Enable_OnDemand_Param2);
            m_lstGroupBoxes_Protocol.Add(this.groupboxTransmission, Enable_OnDemand_Param2);
            m_lstGroupBoxes_Protocol.Add(this.groupBoxProtocolFTP, Enable_Communiquant_FTP);
            m_lstGroupBoxes_Protocol.Add(this.groupBoxProtocolMQTT, Enable_Communiquant_MQTT);
            m_lstGroupBoxes_Protocol.Add(this.groupBoxProtocolSMS, Enable_Communiquant_SMS);
            m_lstGroupBoxes_Protocol.Add(this.groupBoxParam2Buttons, Enable_OnDemand_Param2);
        }

        /// <summary>
        /// Only entries whose flags contain clearable_on get an empty Text; every other control
        /// keeps its content.
        /// </summary>
        private void _clearControls(System.Collections.Generic.Dictionary<System.Windows.Forms.Control, EManage> lstTextControls)
        {
            foreach (var lstTextControl in lstTextControls)
            {
                if ((0 != (lstTextControl.Value & (EManage.clearable_on))))
                {
                    lstTextControl.Key.Text = "";
                }
            }
        }

        private void _enableControls(bool bEnabled, System.Collections.Generic.Dictionary<System.Windows.Forms.Control, EManage> lstControl)
        {
            foreach (var lstControls in lstControl)
            {
                lstControls.Key.Enabled = bEnabled && (0 != (lstControls.Value & EManage.enabled_on));
            }
        }

        /// <summary>
        /// A control is visible only when bVisible is true and its flags contain visible_on, so
        /// passing false hides every entry.
        /// </summary>
        private void _setVisibleControls(bool bVisible, System.Collections.Generic.Dictionary<System.Windows.Forms.Control, EManage> lstControl, bool bMoveItem)
        {
            foreach (var lstControls in lstControl)
            {
                bool bMustBeVisible = bVisible && (0 != (lstControls.Value & EManage.visible_on));
                lstControls.Key.Visible = bMustBeVisible;
            }
        }


        /// <summary>
        /// Blanks the clearable controls in both text lists; buttons and group boxes are not
        /// touched.
        /// </summary>
        private void _clearTexts()
        {
            if (this.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                this.BeginInvoke(new d_updateNoArgs(this._clearTexts));
                return;
            }
            _clearControls(this.m_lstTextControls);
            _clearControls(this.m_lstTextControls_Protocol);
        }

        /// <summary>
        /// Unlike the version 1 tab, this changes only Enabled. Visibility is applied separately by
        /// _enableTexts_Visible.
        /// </summary>
        private void _enableTexts(bool bEnabled)
        {
            if (this.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                this.BeginInvoke(new d_enableBool(this._enableTexts), bEnabled);
                return;
            }
            _enableControls(bEnabled, this.m_lstTextControls);
        }

        private void _enableTexts_Protocol(bool bEnabled)
        {
            if (this.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                this.BeginInvoke(new d_enableBool(this._enableTexts_Protocol), bEnabled);
                return;
            }
            _enableControls(bEnabled, this.m_lstTextControls_Protocol);

            // Both depth-unit combo boxes are reset to their first entry on every call, whatever
            // bEnabled is.
            this.cbBoxMesuresHistoriques_ProfondeurUnite.SelectedIndex = 0;
            this.comboBoxJT_ProfondeurUnite.SelectedIndex = 0;
        }

        private void _enableTexts_Visible()
        {
            if (this.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                this.BeginInvoke(new d_updateNoArgs(this._enableTexts_Visible));
                return;
            }
            // bVisible is true, so each text control's visibility follows only its visible_on
            // flag.
            _setVisibleControls(true, this.m_lstTextControls, false);
        }
        private void _enableTexts_Protocol_Visible()
        {
            if (this.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                this.BeginInvoke(new d_updateNoArgs(this._enableTexts_Protocol_Visible));
                return;
            }
            _setVisibleControls(true, this.m_lstTextControls_Protocol, false);
        }

        private void _enableGroupBoxes_Protocol()
        {
            if (this.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                this.BeginInvoke(new d_updateNoArgs(this._enableGroupBoxes_Protocol));
                return;
            }
            _enableControls(true, this.m_lstGroupBoxes_Protocol);
        }

        private void _enableGroupBoxes_Protocol_Visible()
        {
            if (this.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                this.BeginInvoke(new d_updateNoArgs(this._enableGroupBoxes_Protocol_Visible));
                return;
            }
            // Visibility follows only the visible_on flags of the group-box list.
            _setVisibleControls(true, this.m_lstGroupBoxes_Protocol, true);
        }

        /// <summary>
        /// Changes only Enabled for the buttons; their visibility is not reapplied here.
        /// </summary>
        public override void EnableButtons(bool bEnabled)
        {
            if (this.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                this.BeginInvoke(new d_enableBool(this.EnableButtons), bEnabled);
                return;
            }

            _enableControls(bEnabled, this.m_lstButtons);
        }

        /// <summary>
        /// Sends "info" and, on success, records the logger and sensor versions and sets
        /// m_isLH_Communiquant, m_isLHV2, m_sLH_SerialNumber and m_bConductivityAvailable before
        /// filling the information fields. On a command error it returns false with all of these
        /// unchanged.
        /// </summary>
        public override bool InitInfosVersion(bool bConnectProduct)
        {
            // "Info" command
            var command = new DataLogger.Command.Command_Info(this, this.m_appliMultiCanal);

            DataLogger.Command.CommandDataLogger.ECommandError eCommandError = command.ProcessCommand(true);

            if (DataLogger.Command.CommandDataLogger.ECommandError.Cmd_Ok != eCommandError)
            {
                return false;
            }

            //variables Logger
            var sLH_Model = command.GetLH_Model();
            m_isLH_Communiquant = DataLogger.Util_LH.IsLH_Communiquant(sLH_Model);
            var sLH_Soft_version = Utils.Util.GetVersion(command.GetLH_Soft_version());
            ReadVersion((int)DataLogger.Util_LH.ESensor.Datalogger, sLH_Soft_version); // Record Data Logger version number
            // A normalised software version starting with "2" sets m_isLHV2; for example "2.3"
            // gives true and "1.9" gives false.
            m_isLHV2 = sLH_Soft_version.StartsWith("2");

            m_sLH_SerialNumber = command.GetLH_Serial_number();

            //variables Capteur
            {
                var sSFP_model = command.GetSfp_model();
                // Conductivity is assumed available only when the sensor model starts with
                // "SFP-C", with case and position both significant; any other model string gives
                // false.
                m_bConductivityAvailable = sSFP_model.StartsWith("SFP-C");
            }
            {
                var sSFP_version = command.GetSfp_version();
                ReadVersion((int)DataLogger.Util_LH.ESensor.SFP, sSFP_version); // Record Sensor version number
            }

            UpdateLH_Infos(sLH_Model, command.GetLH_Hard_version(), sLH_Soft_version, m_sLH_SerialNumber, command.GetLH_Fab_date(), command.GetModem_Fabricant(), command.GetModem_Model(), command.GetModem_firmware(), command.GetModem_IMEI());
            UpdateLH_ParamMesures_Identification(command.GetLH_Name(), command.GetLH_Hydro_code(), command.GetLH_Client_code());

            // The fields now match the device, so they are not counted as pending changes.
            SetSettingsChanged(false);

            return true;
        }

        /// <summary>
        /// Reads the sensor model, version and serial number. On a command error all three outputs
        /// become empty strings rather than null.
        /// </summary>
        private bool InitInfosCapteur(out string sSFP_model, out string sSFP_SoftVersion, out string sSFP_serial)
        {
            var command = new DataLogger.Command.Command_Info(this, this.m_appliMultiCanal);

            DataLogger.Command.CommandDataLogger.ECommandError eCommandError = command.ProcessCommand(true);

            if (DataLogger.Command.CommandDataLogger.ECommandError.Cmd_Ok != eCommandError)
            {
                sSFP_model = sSFP_SoftVersion = sSFP_serial = "";
                return false;
            }

            sSFP_model = command.GetSfp_model();
            sSFP_SoftVersion = command.GetSfp_version();
            sSFP_serial = command.GetSfp_serial();

            return true;
        }

        public override FormPrinc GetFormPrinc()
        {
            return this.m_formPrinc;
        }

        public override bool ReadVersion(int idSensor, string sVersionDevice)
        {
            // Forwards to the base overload with fixed extra arguments and the logger
            // software-version label.
            return ReadVersion(idSensor, sVersionDevice, 10, labelEnregisteurVersionLogiciel_Valeur);
        }

        private void ButtonConfigUsine_Click(object sender, System.EventArgs e)
        {
            // Aborts only on an explicit No. Then it sends the factory command and re-reads the
            // parameters, and a command error returns without refilling.
            if (System.Windows.Forms.MessageBox.Show(IHM_capteurs.i18n.L._T_("Etes-vous sûr de vouloir écrire les paramètres de configuration usine dans l'enregistreur ?"),
                IHM_capteurs.i18n.L._T_("Confirmation"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                return;

            // Factory config command
            var commandFactory = new DataLogger.Command.Command_Factory(this, this.m_appliMultiCanal);
            DataLogger.Command.CommandDataLogger.ECommandError eCommandError = commandFactory.ProcessCommand(true);
            if (DataLogger.Command.CommandDataLogger.ECommandError.Cmd_Ok != eCommandError)
            {
                return;
            }

            // A non-null result means the read worked. The bean is passed with "in", so
            // _remplitOngletsParametres receives it as a read-only reference.
            if (this._parameters_Read() != null)
            {
                _remplitOngletsParametres(in this.m_dataLoggerParameterBean);
            }
        }

        private void ButtonEffacerJT_Click(object sender, System.EventArgs e)
        {
            if (_effaceFichier(IHM_capteurs.DataLogger.Util_LH.EType_Data.Journal_Transmissions))
                this._clearJournalTransmission(true);
        }

        private void ButtonEffacerMesures_Click(object sender, System.EventArgs e)
        {
            if (_effaceFichier(IHM_capteurs.DataLogger.Util_LH.EType_Data.Mesures))
                this._clearMeasuresHistoric(true);
        }

        /// <summary>
        /// Returns true only when the user confirms and the clean command succeeds. Callers clear
        /// the matching table only then, and a refusal or an error keeps the displayed rows.
        /// </summary>
        private bool _effaceFichier(IHM_capteurs.DataLogger.Util_LH.EType_Data eType_Fichier)
        {
            string sFichier = DataLogger.Util_LH.SGetTypeFichier_string(eType_Fichier);

            if (System.Windows.Forms.MessageBox.Show(this, string.Format(IHM_capteurs.i18n.L._T_("Etes-vous sûr de vouloir effacer le fichier {0} de l'enregistreur ?"), sFichier),
                IHM_capteurs.i18n.L._T_("Confirmation"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                var commandClean = new DataLogger.Command.Command_Clean(this, this.m_appliMultiCanal, eType_Fichier);
                DataLogger.Command.CommandDataLogger.ECommandError eCommandError = commandClean.ProcessCommand(true);
                if (DataLogger.Command.CommandDataLogger.ECommandError.Cmd_Ok != eCommandError)
                {
                    return false;
                }
                System.Windows.Forms.MessageBox.Show(this, string.Format(IHM_capteurs.i18n.L._T_("Le fichier {0} de l'enregistreur a été supprimé"), sFichier), IHM_capteurs.i18n.L._T_("Information"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return true;
            }
            return false;
        }

        private void ButtonMajLogicielEnregisteur_Click(object sender, System.EventArgs e)
        {
            // Ignored while any worker is busy, which keeps RunWorkerAsync from throwing on a
            // running UpdateWorker.
            if (this._isBusy())
            {
                return;
            }
            // Both state labels are reset before every update, whichever component is targeted.
            this.ResetLabelState((int)DataLogger.Util_LH.ESensor.Datalogger);
            this.ResetLabelState((int)DataLogger.Util_LH.ESensor.SFP);
            // Must be set before RunWorkerAsync, because UpdateWorker_DoWork reads it on the
            // worker thread.
            this.m_eSensor_Updated = IHM_capteurs.DataLogger.Util_LH.ESensor.Datalogger;
            this.UpdateWorker.RunWorkerAsync();
        }

        private void ButtonMajLogicielCapteur_Click(object sender, System.EventArgs e)
        {
            if (this._isBusy())
            {
                return;
            }
            this.ResetLabelState((int)DataLogger.Util_LH.ESensor.Datalogger);
            this.ResetLabelState((int)DataLogger.Util_LH.ESensor.SFP);
            this.m_eSensor_Updated = IHM_capteurs.DataLogger.Util_LH.ESensor.SFP;
            this.UpdateWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. It refuses while m_bEnMarche is set, otherwise it disables
        /// the buttons, runs the update matching m_eSensor_Updated, re-reads the parameters,
        /// refills the tabs and re-enables the buttons.
        /// </summary>
        private void UpdateWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //https://stackoverflow.com/questions/8000633/understanding-backgroundworker-and-dowork-event-handler
            System.ComponentModel.BackgroundWorker oWorker = sender as System.ComponentModel.BackgroundWorker;

            // Returns before EnableButtons(false), so a refusal leaves the buttons as they were.
            if (this.m_bEnMarche)
            {
                IHM_capteurs.Utils.Util_forms.Invoke_ShowMessageBox(this, IHM_capteurs.i18n.L._T_("Arrêtez l'enregistreur avant d'installer la mise à jour"), IHM_capteurs.i18n.L._T_("Information"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            this.EnableButtons(false);


            switch (m_eSensor_Updated)
            {
                case DataLogger.Util_LH.ESensor.Datalogger:

                    {
                        SoftUpdates.SoftUpdate.Update_AppliUpdate(this, oWorker, (int)m_eSensor_Updated);
                    }
                    break;

                case DataLogger.Util_LH.ESensor.SFP:
                    {
                        // Passed by reference to the SFP update, starting false on each run.
                        bool bStopRenssi = false;
                        SoftUpdates.SoftUpdate_Mod420.SUpdate_AppliMod420(this, (int)m_eSensor_Updated, oWorker, FormPrinc.EMulticanal_Appli.Secondary, Appli.CAppliSFP_Update.Instance, false, ref bStopRenssi);
                    }
                    break;
            }

            // The result is not checked here. The tabs below are refilled whenever a parameter
            // bean exists, so after a failed read they show the bean held beforehand.
            this._parameters_Read_All();

            if (this.m_dataLoggerParameterBean != null)
            {
                _remplitOngletsParametres(in this.m_dataLoggerParameterBean);
            }

            // Posted through BeginInvoke from this worker thread, so the buttons are re-enabled
            // only once the UI thread runs it.
            this.EnableButtons(true);
        }
    }
}
