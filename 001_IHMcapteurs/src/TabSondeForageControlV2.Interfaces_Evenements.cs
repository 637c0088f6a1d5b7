/*
 * Tab logic for a data logger: interface methods update labels and boxes, and user events change
 * the logger's settings. Each update method can be called from any thread; off the UI thread it
 * posts itself back through BeginInvoke and then runs again on the UI thread. The settings
 * handlers mark the settings as changed and, for acquisition periods, recompute memory autonomy.
 * The per-channel transfer configuration lives in lstConf, whose positions are matched by fixed
 * index to the parameter bean's fields in both directions. The start/stop state is held in
 * m_bEnMarche and changes only after the logger accepts the command. The help window is shared
 * through m_formLhAide and m_bFormLhAide_displayed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using IHM_capteurs.Appli;
using IHM_capteurs.Utils;
using IHM_capteurs.DataLogger;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.DataLogger.Bean.Events;
using IHM_capteurs.DataLogger.Command;
using static IHM_capteurs.DataLogger.Util_LH;
using static IHM_capteurs.TabSondeForageControl;
using IHM_capteurs.i18n;
using IHM_capteurs.DataLogger.Bean.Parameters;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.DataLogger.Bean.ParametersV2;

namespace IHM_capteurs
{
    /// <summary>
    /// Classe de gestion de l'onglet sonde forage
    /// </summary>
    public sealed partial class TabSondeForageControlV2 : TabControlPere, IFormLocalizable
    {
        #region methodes de l'interface IDataLoggerBase
        /// <summary>
        /// Shows the logger's local date and time as the short date, a space, then the short time,
        /// both formatted by the current culture.
        /// </summary>
        public void UpdateDateTime(DateTime dt_Local)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                d_updateDate avu = new d_updateDate(UpdateDateTime);
                // BeginInvoke returns at once without waiting, so the box is updated later when
                // the UI thread handles the posted call; the re-entered call finds InvokeRequired
                // false and takes the else branch.
                this.BeginInvoke(avu, new object[] { dt_Local });
            }
            else
            {
                txtBoxDernieresMesures_DateHeure.Text = dt_Local.ToShortDateString() + " " + dt_Local.ToShortTimeString();
            }
        }

        // recuperation du niveau au format physique
        public void UpdateHauteurInst(string sValue)
        {
            // Writes the level value as received; the string is already formatted by the caller,
            // so no conversion is done here.
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                d_updateText avu = new d_updateText(UpdateHauteurInst);
                this.BeginInvoke(avu, new object[] { sValue });
            }
            else
            {
                txtBoxDernieresMesures_NiveauOuRattement.Text = sValue;
            }
        }
        #endregion

        #region methodes de l'interace IDataLoggerInfos
        /// <summary>
        /// Fills the logger and modem identity labels. Model and all four modem values go through
        /// CheckUnknownValue, the serial number goes through _formatValue, and hardware version,
        /// software version and manufacturing date are shown exactly as received.
        /// </summary>
        void UpdateLH_Infos(string sLH_Model, string sLH_HardVersion, string sLH_SoftVersion, string sLH_SerialNumber, string sLH_DateFab,
            string sModem_Fabricant, string sModem_Model, string sModem_SoftVersion, string sModem_EMEI)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                d_updateLH_Infos avu = new d_updateLH_Infos(UpdateLH_Infos);
                this.BeginInvoke(avu, new object[] { sLH_Model, sLH_HardVersion, sLH_SoftVersion, sLH_SerialNumber, sLH_DateFab, sModem_Fabricant, sModem_Model, sModem_SoftVersion, sModem_EMEI});
            }
            else
            {
                labelEnregisteurModele_Valeur.Text = Util_strings.CheckUnknownValue(sLH_Model);
                labelEnregisteurVersionMateriel_Valeur.Text = sLH_HardVersion;
                labelEnregisteurVersionLogiciel_Valeur.Text = sLH_SoftVersion;
                labelEnregisteurNoSerie_Valeur.Text = _formatValue(sLH_SerialNumber);
                labelEnregisteurDateFab_Valeur.Text = sLH_DateFab;

                labelFabricant_Valeur.Text = Util_strings.CheckUnknownValue(sModem_Fabricant);
                labelInfoModemModele_Valeur.Text = Util_strings.CheckUnknownValue(sModem_Model);
                labelInfoModemVersion_Valeur.Text = Util_strings.CheckUnknownValue(sModem_SoftVersion);
                labelNoIMEIModem_Valeur.Text = Util_strings.CheckUnknownValue(sModem_EMEI);
            }
        }

        /// <summary>
        /// Formats a serial number for display by inserting a dash after the first three
        /// characters, for example "ABC12345" becomes "ABC-12345", while "ABC" or shorter is
        /// returned unchanged.
        /// </summary>
        string _formatValue(string sValue)
        {
            sValue = Util_strings.CheckUnknownValue(sValue);
            // When CheckUnknownValue returned the translated unknown word, it is returned as is so
            // that no dash is inserted into it.
            if(sValue.CompareTo(Util_strings_Translatable.GetMot_Inconnu()) == 0)
            {
                return sValue;
            }

            if (sValue.Length > 3)
            {
                string sInd = sValue.Substring(0, 3);
                string sNS = sValue.Substring(3);
                sValue = sInd+ "-" + sNS;
            }
            return sValue;
        }
        #endregion

        #region methodes de l'interface IDataLoggerConfigIdentification
        /// <summary>
        /// Copies the logger name, hydro code and client code into their text boxes; nothing is
        /// validated or converted here.
        /// </summary>
        private void UpdateLH_ParamMesures_Identification(string sName, string sCodeHydro, string sCodeClient)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                d_updateLH_ParamMesures_Identification avu = new d_updateLH_ParamMesures_Identification(UpdateLH_ParamMesures_Identification);
                this.BeginInvoke(avu, new object[] { sName, sCodeHydro, sCodeClient });
            }
            else
            {
                txtBoxNomEnregistreur.Text = sName;
                txtBoxCodeHydro.Text = sCodeHydro;
                txtBoxCodeClient.Text = sCodeClient;
            }
        }
        #endregion

        #region methodes de l'interface IDataLoggerInterfaces
        /// <summary>
        /// One flag drives seven buttons at once: refresh, CSV, XML and graph for historical
        /// measures, plus refresh, CSV and XML for the transmission journal.
        /// </summary>
        public void UpdateBtnChargeHisto(bool bEnabled)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                d_enableBool avu = new d_enableBool(UpdateBtnChargeHisto);
                this.BeginInvoke(avu, new object[] { bEnabled });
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
        #endregion

        /// <summary>
        /// Only writes each entry to the console: the key is turned into a double and divided by
        /// 1000, so key 1250 prints as 1.25 followed by its value. A null or empty dictionary does
        /// nothing, and an exception on one key is logged and the loop goes on with the next.
        /// </summary>
        public void UpdateTable(Dictionary<int, int> dicValues)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                d_updateTable avu = new d_updateTable(UpdateTable);
                this.BeginInvoke(avu, new object[] { dicValues });
            }
            else
            {
                if (dicValues != null)
                {
                    if (dicValues.Count > 0)
                    {
                        foreach (int i in dicValues.Keys)
                        {
                            try
                            {
                                double fLevel = i;
                                fLevel = fLevel / 1000d;

                                Console.WriteLine("add line : " + fLevel + " " + dicValues[i]);
                            }
                            catch (Exception e1)
                            {
                                Console.WriteLine("Echec recup :" + i + " ERREUR :" + e1.Message);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints the water pressure, level and atmospheric pressure boxes red while bDefaut is
        /// true, and gives them back the system control colour when it is false.
        /// </summary>
        public void UpdateColorDefaut(bool bDefaut)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                d_enableBool avu = new d_enableBool(UpdateColorDefaut);
                this.BeginInvoke(avu, new object[] { bDefaut });
            }
            else
            {
                Color col;

                // les zones sont en erreur
                if (bDefaut)
                {
                    col = Color.Red;
                }
                else
                {
                    // les zones sont en retablies => on remet les couleurs par defaut
                    col = SystemColors.Control;
                }
                txtBoxDernieresMesures_PressionEau.BackColor = col;
                txtBoxDernieresMesures_NiveauOuRattement.BackColor = col;
                txtBoxDernieresMesures_PressionAthmo.BackColor = col;
            }            
        }

        #region gestion des événements

        /// <summary>
        /// Effectue une mise en route de l'enregistreur
        /// </summary>
        private void _radioMarche_MouseClick(object sender, MouseEventArgs e)
        {
            // Passing true as the second argument makes the start confirmation message appear.
            _sendMarcheArret(true, true);
        }

        /// <summary>
        /// STOP
        /// </summary>
        private void _radioArret_MouseClick(object sender, MouseEventArgs e)
        {
            _sendMarcheArret(false, true);
        }

        /// <summary>
        /// Sends the start or stop parameter only when the requested state differs from
        /// m_bEnMarche, so a second click on the same radio sends nothing. The value written is "1"
        /// to start and "0" to stop.
        /// </summary>
        void _sendMarcheArret(bool bMarche, bool bDisplayMessage)
        {
            if (bMarche != m_bEnMarche)
            {
                Command_ParameterV2_Write_Single command;
                // Any result other than Cmd_Ok ends here, leaving m_bEnMarche and the radio
                // colours as they were, so the same click can be retried.
                if ((command = new Command_ParameterV2_Write_Single(this, m_appliMultiCanal, Command_ParameterV2_Write_Single.EWriteCommand.start_stop, bMarche ? "1" : "0")).ProcessCommand(true) != CommandDataLogger.ECommandError.Cmd_Ok)
                {
                    return;
                }

                // The state and colours are changed only after the logger accepted the command,
                // keeping m_bEnMarche in step with the device.
                m_bEnMarche = bMarche;
                Util_forms.SetMarcheArretColors(m_bEnMarche ? E3State.State_On : E3State.State_Off, in radioMarche, in radioArret);

                if(bDisplayMessage)
                {
                    MessageBox.Show(this,
                        m_bEnMarche ? string.Format(L._T_("L'enregistreur est mis en route")) : string.Format(L._T_("L'enregistreur est arrêté")),
                        L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// A period change alters how much memory the acquisitions use, so autonomy is recomputed
        /// right after marking the settings as changed.
        /// </summary>
        void txtbxPeriodeAcquisitionTemp_ValueChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);

            // calcul de l'influence sur l'autonomie
            calculAutonomieMemoire();
        }

        private void txtBoxPeriodeAcquisitionNiv_ValueChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);

            // calcul de l'influence sur l'autonomie
            calculAutonomieMemoire();
        }

        /// <summary>
        /// Methode appellée lors de la détection d'une modification des parametres de l'utilisateurs
        /// Handler de plusieurs evenements. Toutes les infos issues du detail des evenements ne sont pas exploités ici
        /// </summary>
        private void doOnAnySettingsChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
        }

        /// <summary>
        /// InitInfosCapteur supplies the modem IMEI, serial number and coverage; when it returns
        /// false no dialog is opened. The dialog is modal and owned by this tab.
        /// </summary>
        private void ButtonSfpInfos_Click(object sender, EventArgs e)
        {
            string sModem_EMEI, sDataLogger_SerialNumber, sModem_Couverture;
            if(!InitInfosCapteur(out sModem_EMEI, out sDataLogger_SerialNumber, out sModem_Couverture))
            {
                return;
            }

            FormSfpInfos formSfpInfos = new FormSfpInfos(this, sModem_EMEI, sDataLogger_SerialNumber, sModem_Couverture);
            formSfpInfos.ShowDialog(this);
        }
        #endregion gestion des événements

        /// <summary>
        /// Forwards the language change to the help form only while it is marked displayed and
        /// exists, then relabels the alarm panels and the transfer configuration entries.
        /// </summary>
        void IFormLocalizable.OnLangChanged()
        {
            // mise a jour de la gui
            if((m_bFormLhAide_displayed)&&(m_formLhAide != null))
            {
                ((IFormLocalizable)m_formLhAide).OnLangChanged();
            }
            
            refreshLstPanelOtherAlarmsLang();
            updateLstConfPeriodLang();
        }

        void txtbxPeriodeAcquisitionCond_ValueChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);

            // calcul de l'influence sur l'autonomie
            calculAutonomieMemoire();
        }

        private void txtbxPeriodeAcquisitionVolt_ValueChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);

            // calcul de l'influence sur l'autonomie
            calculAutonomieMemoire();
        }

        /// <summary>
        /// Builds one collapsible alarm panel per EIndex_Channel value, in the order Enum.GetValues
        /// returns them, and adds each to pnlOtherAlarms. Every panel starts collapsed.
        /// </summary>
        void initLstPanelOtherAlarms()
        {
            foreach (EIndex_Channel enum_chan in Enum.GetValues(typeof(EIndex_Channel)))
            {
                ControlLhV2CollapsedPanel newCtrlLhV2CollPanel = new ControlLhV2CollapsedPanel();
                newCtrlLhV2CollPanel.Init(enum_chan, GetChannel_String(enum_chan, null));
                // ajout du handler sur event de replie de tous les autres panels
                newCtrlLhV2CollPanel.Collapsed += doOnControlPanelCollaped;

                // replie toutes les alarmes
                newCtrlLhV2CollPanel.Collapse(true);

                //handler on any changes in settings order to display persistent message
                newCtrlLhV2CollPanel.Changed += doOnAnySettingsChanged;

                pnlOtherAlarms.Controls.Add(newCtrlLhV2CollPanel);
            }
        }

        void refreshLstPanelOtherAlarmsLang()
        {
            foreach (Control ctrl in pnlOtherAlarms.Controls)
            {
                if (ctrl is ControlLhV2CollapsedPanel)
                {
                    ((ControlLhV2CollapsedPanel)ctrl).RefreshGUILang();
                }
            }
        }

        /// <summary>
        /// Makes the panels behave as an accordion: when one panel is expanded, every other
        /// ControlLhV2CollapsedPanel in pnlOtherAlarms is collapsed. The sender is found by
        /// reference and left open.
        /// </summary>
        void doOnControlPanelCollaped(object sender, CollapseEventHandlerArgs e)
        {
            if (e.BCallapsed == false)
            {
                foreach (Control ctrl in pnlOtherAlarms.Controls)
                {
                    if (ctrl is ControlLhV2CollapsedPanel)
                    {
                        ControlLhV2CollapsedPanel ctrl_panel = (ControlLhV2CollapsedPanel)ctrl;
                        if (ctrl_panel != sender)
                        {
                            ctrl_panel.Collapse(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds lstConf with one entry per channel in enum order, each with a default period of
        /// 3600 seconds. The list is created on first use and cleared afterwards, so existing
        /// references to it stay valid. The fixed indexes 0 to 6 used by GetTransferConfFromXML and
        /// SetTransferConfToXML rely on this order.
        /// </summary>
        void initLstConfPeriodTransfert()
        {
            if (lstConf == null)
            {
                lstConf = new List<CTransfertChannelConf>();
            }

            lstConf.Clear();
            foreach (EIndex_Channel enum_chan in Enum.GetValues(typeof(EIndex_Channel)))
            {
                // on limite les membres de la liste a l'objet presents
                bool bEnabled = (enum_chan == EIndex_Channel.WaterCond && m_bConductivityAvailable) || (enum_chan != EIndex_Channel.WaterCond);

                // periode de 3600s par defaut
                lstConf.Add(new CTransfertChannelConf(enum_chan,
                    3600, true, bEnabled));
            }
        }

        void updateLstConfPeriodLang()
        {
            foreach (CTransfertChannelConf conf in lstConf)
            {
                conf.UpdateLang();
            }
        }

        /// <summary>
        /// Loads each lstConf entry from two bean sections: the send flag comes from transmission
        /// and the interval from that channel's measure section. Index map: 0 atmospheric pressure,
        /// 1 battery voltage, 2 air temperature, 3 water temperature, 4 water pressure, 5 level
        /// measure, 6 conductivity. lstConf must already hold at least seven entries in that order,
        /// otherwise indexing throws.
        /// </summary>
        void GetTransferConfFromXML(CDataLoggerParametersV2Bean dataLoggerParametersBean)
        {
            // transmission
             lstConf[5].SetParam(        dataLoggerParametersBean.transmission.BSend_Measure,                dataLoggerParametersBean.measure.channelNiv.ITransmission_Interval);
             lstConf[3].SetParam(        dataLoggerParametersBean.transmission.BSend_Water_Temp,             dataLoggerParametersBean.measure.channelTempWater.ITransmission_Interval);
             lstConf[1].SetParam(        dataLoggerParametersBean.transmission.BSend_Battery_Voltage,        dataLoggerParametersBean.measure.channelVolt.ITransmission_Interval);
             lstConf[6].SetParam(        dataLoggerParametersBean.transmission.BSend_Conductivity,           dataLoggerParametersBean.measure.channelCond.ITransmission_Interval);
             lstConf[0].SetParam(        dataLoggerParametersBean.transmission.BSend_Atmospheric_Pressure,   dataLoggerParametersBean.measure.channelPressAtm.ITransmission_Interval);
             lstConf[2].SetParam(        dataLoggerParametersBean.transmission.BSend_Air_Temp,               dataLoggerParametersBean.measure.channelTempAir.ITransmission_Interval);
             lstConf[4].SetParam(        dataLoggerParametersBean.transmission.BSend_Water_Pressure,         dataLoggerParametersBean.measure.channelPressWater.ITransmission_Interval);
        }

        /// <summary>
        /// Writes only one section per call. The Transmission part takes the per-channel send flags
        /// and the Measure part takes the per-channel intervals. Any other part value leaves the
        /// bean untouched.
        /// </summary>
        void SetTransferConfToXML(EType_SubXMLPart part, CDataLoggerParametersV2Bean dataLoggerParametersBean)
        {
            // Uses the same index-to-channel map as GetTransferConfFromXML; saving both send flags
            // and periods takes one call with each part.
            if (part == EType_SubXMLPart.Transmission)
            {
                 dataLoggerParametersBean.transmission.BSend_Measure                 = lstConf[5].BEnabled;
                 dataLoggerParametersBean.transmission.BSend_Water_Temp              = lstConf[3].BEnabled;
                 dataLoggerParametersBean.transmission.BSend_Battery_Voltage         = lstConf[1].BEnabled;
                 dataLoggerParametersBean.transmission.BSend_Conductivity            = lstConf[6].BEnabled;
                 dataLoggerParametersBean.transmission.BSend_Atmospheric_Pressure    = lstConf[0].BEnabled;
                 dataLoggerParametersBean.transmission.BSend_Air_Temp                = lstConf[2].BEnabled;
                 dataLoggerParametersBean.transmission.BSend_Water_Pressure          = lstConf[4].BEnabled;
            }
            else
            {
                if(part == EType_SubXMLPart.Measure)
                {
                    // IPeriod goes into the measure section, not the transmission section, so it
                    // is only saved when the Measure part is written.
                    dataLoggerParametersBean.measure.channelNiv.ITransmission_Interval        = lstConf[5].IPeriod;
                    dataLoggerParametersBean.measure.channelTempWater.ITransmission_Interval = lstConf[3].IPeriod;
                    dataLoggerParametersBean.measure.channelVolt.ITransmission_Interval      = lstConf[1].IPeriod;
                    dataLoggerParametersBean.measure.channelCond.ITransmission_Interval      = lstConf[6].IPeriod;
                    dataLoggerParametersBean.measure.channelPressAtm.ITransmission_Interval  = lstConf[0].IPeriod;
                    dataLoggerParametersBean.measure.channelTempAir.ITransmission_Interval   = lstConf[2].IPeriod;
                    dataLoggerParametersBean.measure.channelPressWater.ITransmission_Interval = lstConf[4].IPeriod;
                }
            }
        }

        /// <summary>
        /// Opens the transfer dialog on the current lstConf, the maximum period count and the
        /// conductivity flag. Only on OK are lstConf and m_NbPeriodMaxTransfert replaced by the
        /// dialog's result; any other result leaves them untouched. The form is closed in finally,
        /// even if ShowDialog or GetResult throws.
        /// </summary>
        void btnContenuTransfert_Click(object sender, EventArgs e)
        {
            FormLhV2TransmissionTransfert formLhV2TransmissionTransfert = new FormLhV2TransmissionTransfert(m_formPrinc, lstConf, m_NbPeriodMaxTransfert, m_bConductivityAvailable);
            try
            {
                if (formLhV2TransmissionTransfert.ShowDialog() == DialogResult.OK)
                {
                    FormLhV2TransmissionTransfertResult result = formLhV2TransmissionTransfert.GetResult();
                    // The same list instance is cleared and refilled rather than replaced, and
                    // each entry is rebuilt through the copy constructor instead of being added as
                    // returned by the dialog.
                    lstConf.Clear();
                    m_NbPeriodMaxTransfert = result.NbPeriodMaxTransfert;
                    foreach (CTransfertChannelConf conf in result.LstChannelConf)
                    {
                        lstConf.Add(new CTransfertChannelConf(conf));
                    }
                }
            }
            finally
            {
                formLhV2TransmissionTransfert.Close();
            }
        }

        /// <summary>
        /// Enables or disables every control of the second FTP group according to its checkbox,
        /// skipping the checkbox itself so it stays usable to switch the group back on.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control ctrl in grpbxServerFTP2.Controls)
            {
                if (ctrl != chkbxServerFTP2Enabled)
                {
                    ctrl.Enabled = chkbxServerFTP2Enabled.Checked;
                }
            }
        }

        /// <summary>
        /// Same rule for the first FTP group: all its controls follow the checkbox except the
        /// checkbox itself.
        /// </summary>
        private void chkbxServerFTP1Enabled_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control ctrl in grpbxServerFTP1.Controls)
            {
                if (ctrl != chkbxServerFTP1Enabled)
                {
                    ctrl.Enabled = chkbxServerFTP1Enabled.Checked;
                }
            }
        }

        /// <summary>
        /// Selects FTP server 1 when iNumber is 0 and server 2 for any other value, for example 1
        /// or 5. Sets the checkbox, then enables or disables the rest of that group to match.
        /// </summary>
        public void EnableFTPServerConf(int iNumber, bool bState)
        {
            GroupBox grpBx = (iNumber == 0) ? grpbxServerFTP1 : grpbxServerFTP2;
            CheckBox chkBx = (iNumber == 0) ? chkbxServerFTP1Enabled : chkbxServerFTP2Enabled;

            chkBx.Checked = bState;
            foreach (Control ctrl in grpBx.Controls)
            {
                if (ctrl != chkBx)
                {
                    ctrl.Enabled = bState;
                }
            }
        }

        /// <summary>
        /// Only enables the wake-up hour, minute and day fields; turning them off is done by
        /// rdbtnWakeupDisabled_CheckedChanged when the other radio becomes checked.
        /// </summary>
        private void rdbtnWakeupEnabled_CheckedChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
            
            if(rdbtnWakeupEnabled.Checked)
            {
                txtbxWakeupBeginHour.Enabled = true;
                txtbxWakeupBeginMinute.Enabled = true;
                txtbxWakeupEndHour.Enabled = true;
                txtbxWakeupEndMinute.Enabled = true;
                cboWakeupBeginDay.Enabled = true;
                cboWakeupEndDay.Enabled = true;
            }
        }

        /// <summary>
        /// Counterpart of the enabled handler: when the disabled radio is checked, all six wake-up
        /// fields are greyed.
        /// </summary>
        private void rdbtnWakeupDisabled_CheckedChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);

            if(rdbtnWakeupDisabled.Checked)
            {
                txtbxWakeupBeginHour.Enabled = false;
                txtbxWakeupBeginMinute.Enabled = false;
                txtbxWakeupEndHour.Enabled = false;
                txtbxWakeupEndMinute.Enabled = false;
                cboWakeupBeginDay.Enabled = false;
                cboWakeupEndDay.Enabled = false;
            }
        }

        /// <summary>
        /// The field is enabled exactly when the No radio is unchecked, which matches what
        /// rdbtnReducTransAlarmYes_CheckedChanged sets when the two radios form a pair.
        /// </summary>
        private void rdbtnReducTransAlarmNo_CheckedChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
            if (rdbtnReducTransAlarmNo.Checked)
            {
                txtbxReducTransAlarm.Enabled = false;
            }
            else
            {
                txtbxReducTransAlarm.Enabled = true;
            }
        }

        /// <summary>
        /// Both acquisition reduction handlers derive the same state from opposite radios, so the
        /// field ends up correct whichever one fires last.
        /// </summary>
        private void rdbtnReducAcqAlarmNo_CheckedChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
            txtbxReducAcqAlarm.Enabled = !rdbtnReducAcqAlarmNo.Checked;
        }

        private void rdbtnReducAcqAlarmYes_CheckedChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
            txtbxReducAcqAlarm.Enabled = rdbtnReducAcqAlarmYes.Checked;
        }

        private void rdbtnReducTransAlarmYes_CheckedChanged(object sender, EventArgs e)
        {
            SetSettingsChanged(true);
            txtbxReducTransAlarm.Enabled = rdbtnReducTransAlarmYes.Checked;
        }

        /// <summary>
        /// Stops when CheckSettingsChanged returns false. The read result is only tested for null;
        /// the tabs are then filled from m_dataLoggerParameterBean, not from the returned value.
        /// </summary>
        private void btnOtherAlarmsRead_Click(object sender, EventArgs e)
        {
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Continue))
            {
                return;
            }

            if((_parameters_Read())!=null)
            {
                _remplitOngletsParametres(m_dataLoggerParameterBean);
            }
        }

        /// <summary>
        /// Passes true to Enregistrer_Parametres; the saving itself happens there.
        /// </summary>
        private void btnOtherAlarmsWrite_Click(object sender, EventArgs e)
        {
            Enregistrer_Parametres(true);
        }

        private void lblMesurePressAtm_Click(object sender, EventArgs e)
        {

        }

        private void lblMesurePressAtmUnit_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only one help form is tracked. If it is already marked displayed, it is restored from
        /// minimised and brought to the front, still showing the file it was opened with.
        /// </summary>
        private void btnHelpFTPFile_Click(object sender, EventArgs e)
        {
            if (!m_bFormLhAide_displayed)
            {
                m_formLhAide = new FormLhV2Aide(this, HelpFiles.HelpFTPFileName);
                m_formLhAide.Show();
                m_bFormLhAide_displayed = true;
            }
            else
            {
                // on remet le formulaire s'il a été minimisé
                m_formLhAide.WindowState = FormWindowState.Normal;
                // on met le formulaire en avant plan
                m_formLhAide.Activate();
            }
        }

        /// <summary>
        /// Same single-window rule as the FTP help button; when a help form is already displayed it
        /// is only restored and activated, whichever file it holds.
        /// </summary>
        private void btnHelpSMS_Click(object sender, EventArgs e)
        {
            if (!m_bFormLhAide_displayed)
            {
                m_formLhAide = new FormLhV2Aide(this, HelpFiles.HelpSMS);
                m_formLhAide.Show();
                m_bFormLhAide_displayed = true;
            }
            else
            {
                // on remet le formulaire s'il a été minimisé
                m_formLhAide.WindowState = FormWindowState.Normal;
                // on met le formulaire en avant plan
                m_formLhAide.Activate();
            }
        }

        #region _onglet ALARMS

        /// <summary>
        /// Both history export buttons delegate to _exporter_Fichier with the measures data type
        /// and only differ in the file type.
        /// </summary>
        private void ButtonMesuresHistoriques_Enregistrer_XML_Click(object sender, EventArgs e)
        {
            _exporter_Fichier(EType_Data.Mesures, EExportFileType.xml);
        }

        private void ButtonMesuresHistoriques_Enregistrer_CSV_Click(object sender, EventArgs e)
        {
            _exporter_Fichier(EType_Data.Mesures, EExportFileType.csv);
        }

        /// <summary>
        /// Trace la courbe
        /// </summary>
        void ButtonTracerGraphe_Click(object sender, EventArgs e)
        {
            // Passes the history measures and the seven curve checkboxes to InitTable; the graph
            // dialog is shown only when InitTable returns true.
            FormDataLoggerGraph formDataLoggerGraph;
            formDataLoggerGraph = new FormDataLoggerGraph(GetFormPrinc(), 2);
            if (formDataLoggerGraph.InitTable(in m_historyMeasures,
                checkBoxMesuresHistoriques_NiveauOuRabattement.Checked,
                checkBoxMesuresHistoriques_TemperatureEau.Checked,
                checkBoxMesuresHistoriques_PressionEau.Checked,
                checkBoxMesuresHistoriques_PressionAtmo.Checked,
                checkBoxMesuresHistoriques_TemperatureAir.Checked,
                checkBoxMesuresHistoriques_TensionPiles.Checked, chkbxConductivite.Checked))
            {
                formDataLoggerGraph.ShowDialog(this);
            }
        }

        /// <summary>
        /// Only the date column, while a header sort is active, is compared through
        /// CompareDates_HHMMSS; other columns are left to the grid's default comparison. Exceptions
        /// are swallowed so one bad cell cannot abort the sort.
        /// </summary>
        private void DataGridViewMesuresHistoriques_Tableau_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                if (e.Column.Index == 0)    // sur la colonne de la date
                {
                    if (dataGridViewMesuresHistoriques_Tableau.SortOrder != SortOrder.None)     // tri en cours (par le click sur le header)
                    {
                        Util_mesures.CompareDates_HHMMSS(e);
                    }
                }

            }
            catch (Exception) { }

        }

        /// <summary>
        /// With bReallyClear true, the grid rows and the journal data are both cleared. In every
        /// case NbItemAppended is reset to 0, so _displayLogJT adds nothing until new events are
        /// appended.
        /// </summary>
        void _clearJournalTransmission(bool bReallyClear)
        {
            if (bReallyClear)
            {
                dataGridView_JournalTransmission.Rows.Clear();
                if (m_historyLogsJT != null)
                {
                    ((IDataLoggerHistoryBase)m_historyLogsJT).ClearDatas();
                }
            }

            if(m_historyLogsJT != null)
            {
                m_historyLogsJT.NbItemAppended = 0;
            }
        }

        void ButtonJT_ActualiserTableau_Click(object sender, EventArgs e)
        {
            _readAndDisplay_History(EType_Data.Journal_Transmissions);
        }

        /// <summary>
        /// Adds only the newest events, walking ListEvents from the end and stopping after
        /// NbItemAppended rows. For example, with 10 events and NbItemAppended at 3, indexes 9, 8
        /// and 7 are added. m_historyLogsJT is dereferenced directly, so it must not be null here.
        /// </summary>
        void _displayLogJT()
        {
            int iCurIndex = m_historyLogsJT.ListEvents.Count - 1;
            if ((iCurIndex == -1) || (m_historyLogsJT.NbItemAppended == 0))  // il n'y a pas eu d'erreur lors de la lecture de l'historique des nouveaux logs
            {
                return;     // on sort de la procedure, un message a ete affiche pour signaler le probleme precedemment
                            // ou rien de nouveau n'est a afficher
            }

            // la boucle suivante permet d'afficher les logs les plus récents en premier dans le tableau dataGridView
            int iItems = 0;
            while (iCurIndex >= 0)
            {
                if (iItems == m_historyLogsJT.NbItemAppended)
                {
                    break;
                }

                CEvent ev = m_historyLogsJT.ListEvents[iCurIndex];

                // Columns: local date, connection time, RSSI, BER, battery voltage, protocol,
                // error, MCC, MNC, LAC, CID, then alarm bits 0 to 13 each shown as translated yes
                // or no. For example, IAlarmes of 5 gives yes for bits 0 and 2 and no for the
                // rest.
                dataGridView_JournalTransmission.Rows.Add(((IDataLoggerDataBase)ev).GetDateTime_Local(), ev.IConnection_time, ev.IRssi, ev.IBer, ev.Tension_batterie,
                    ev.GetProtocolString(), ev.GetErrorString(), ev.MCC, ev.MNC, ev.LAC, ev.CID,
                   ((ev.IAlarmes & (1 << 0)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 1)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 2)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 3)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 4)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 5)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 6)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 7)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 8)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 9)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 10)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 11)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 12)) != 0) ? L._T_("oui") : L._T_("non"),
                   ((ev.IAlarmes & (1 << 13)) != 0) ? L._T_("oui") : L._T_("non")
                );

                iCurIndex--;
                iItems++;
            }

            //on tri les events par ordre decroissant : plus recent au plus ancien
            Util_mesures.TrierDates_Decroissant(dataGridView_JournalTransmission, Util_mesures.CompareDates_HHMMSS);
        }

        void ButtonJT_XML_Click(object sender, EventArgs e)
        {
            _exporter_Fichier(EType_Data.Journal_Transmissions, EExportFileType.xml);
        }

        void ButtonJT_CSV_Click(object sender, EventArgs e)
        {
            _exporter_Fichier(EType_Data.Journal_Transmissions, EExportFileType.csv);
        }

        /// <summary>
        /// Same rule as the historical measures grid: only the date column during an active sort
        /// uses CompareDates_HHMMSS, and any exception is swallowed.
        /// </summary>
        void DataGridView_JournalTransmission_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                if (e.Column.Index == 0)    // sur la colonne de la date
                {
                    if (dataGridView_JournalTransmission.SortOrder != SortOrder.None)     // tri en cours (par le click sur le header)
                    {
                        Util_mesures.CompareDates_HHMMSS(e);
                    }
                }

            }
            catch (Exception) { }
        }

        #endregion _onglet ALARMS

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then always lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
