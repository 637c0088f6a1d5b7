/*
 * Moves a V2 data-logger parameter bean between the logger, this tab's controls and XML files, and
 * runs one-off logger commands: setting the clock, rescaling the measurement offset and forcing a
 * measurement. _remplitOngletsParametres is the one routine that fills the controls, whether the
 * bean comes from _parameters_Read or from a deserialised file, and it marks the tab unmodified
 * when it finishes. Writing prepares both parameter groups before sending either, then rereads the
 * logger, so m_dataLoggerParameterBean matches what was written; the rescale arithmetic reads its
 * offset. The history section converts a depth setting into hours and runs ReadFileXmlWorker
 * behind a modal wait form while holding a lock on CAppliFFS.Instance. It then sorts the result
 * and appends only the newly read rows to the grid.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using IHM_capteurs.DataLogger;
using static IHM_capteurs.DataLogger.Util_LH;
using IHM_capteurs.DataLogger.Command;
using IHM_capteurs.Appli;
using IHM_capteurs.Utils;
using System.Xml.Serialization;
using IHM_capteurs.Formes;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using IHM_capteurs.i18n;
using IHM_capteurs.Properties;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.DataLogger.Bean.Events;
using IHM_capteurs.DataLogger.Bean.ParametersV2;

namespace IHM_capteurs
{
    public sealed partial class TabSondeForageControlV2 : TabControlPere, IFormLocalizable
    {

        /// <summary>
        /// Same signature as _remplitOngletsParametres, so a call arriving on another thread can be
        /// queued to the UI thread with BeginInvoke.
        /// </summary>
        private delegate void d_remplitOngletsParam(in CDataLoggerParametersV2Bean dataLoggerParameterBean);
        /// <summary>
        /// Same signature as SetLabelState, used in the same way to re-post a call from a worker
        /// thread onto the label's thread.
        /// </summary>
        private delegate void d_setLabelState(int eSensor, string sState, Color color);

        #region Remplit les onglets de parametrage

        /// <summary>
        /// Writes every field of the bean into its tab control, converting the logger's integer
        /// encodings into display units along the way. Some controls are set through the PSet
        /// helpers and others directly.
        /// </summary>
        private void _remplitOngletsParametres(in CDataLoggerParametersV2Bean dataLoggerParameterBean)
        {
            // Off the UI thread, the call is queued with BeginInvoke and returns at once, so the
            // caller does not wait and cannot rely on the controls being filled when it gets
            // control back.
            if (InvokeRequired) // deuxième thread différent du thread UI?
            {
                d_remplitOngletsParam myDel = new d_remplitOngletsParam(_remplitOngletsParametres);
                BeginInvoke(myDel, new object[] { dataLoggerParameterBean });
                return;
            }

            try
            {
                // Identification
                PSetText(txtBoxNomEnregistreur, dataLoggerParameterBean.identification.StrName);
                PSetText(txtBoxCodeHydro, dataLoggerParameterBean.identification.StrCodeHydro);
                PSetText(txtBoxCodeClient, dataLoggerParameterBean.identification.StrCodeClient);

                // Only the hours and minutes of IStart_Timestamp are shown, and whole days are
                // dropped. For example, 90060 s (1 day 1 h 1 min) displays as 1 h and 1 min.
                TimeSpan tp = TimeSpan.FromSeconds(dataLoggerParameterBean.measure.IStart_Timestamp);
                PSetInt(txtBoxRecalageMinute, tp.Minutes);
                PSetInt(txtBoxRecalageHeure, tp.Hours);

                PSetInt(textBoxMasseVolumique1, dataLoggerParameterBean.measure.IWater_Density);

                //Mesures
                _setMeasureType((EMeasure_Type)dataLoggerParameterBean.measure.IMeasure_Type); // avant numMesureNiveau_ValueChanged !!

                PSetInt(txtBoxPeriodeAcquisitionNiv, dataLoggerParameterBean.measure.channelNiv.ILog_Interval);
                PSetInt(txtbxPeriodeAcquisitionTemp, dataLoggerParameterBean.measure.channelTempWater.ILog_Interval);

                // Without conductivity, the bean's conductivity values are ignored. The interval
                // is pinned to the spin box Maximum and the two combos get fixed defaults, so
                // these controls still hold selectable values.
                if (m_bConductivityAvailable)
                {
                    PSetInt(txtbxPeriodeAcquisitionCond, dataLoggerParameterBean.measure.channelCond.ILog_Interval);
                    PSetComboboxValue(cboCompType, dataLoggerParameterBean.measure.conductivity.ICompensation_Type);
                    PSetComboboxValue(cboTempReference, dataLoggerParameterBean.measure.conductivity.IReference_Temperature);
                }
                else
                {
                    PSetInt(txtbxPeriodeAcquisitionCond, (int)(txtbxPeriodeAcquisitionCond.Maximum)); // max val
                    PSetComboboxValue(cboCompType, 1); // Linear
                    PSetComboboxValue(cboTempReference, 20); // 20ï¿½C
                }

                PSetInt(txtbxPeriodeAcquisitionVolt, dataLoggerParameterBean.measure.channelVolt.ILog_Interval);
                PSetInt(edtbxMesurePressAtm, dataLoggerParameterBean.measure.channelPressAtm.ILog_Interval);
                PSetInt(edtbxMesureAirTemp, dataLoggerParameterBean.measure.channelTempAir.ILog_Interval);
                PSetInt(edtbxMesurePresEau, dataLoggerParameterBean.measure.channelPressWater.ILog_Interval);

                // The bean stores this distance as an integer that is divided by 1000 for display,
                // so 12500 shows as 12.5.
                double dLengthValue = dataLoggerParameterBean.measure.IVertical_Distance / 1000.0;
                PSetMeasureDouble(textBoxLongueurCable, dLengthValue);

                // The offset gets the same division, formatted with three decimals; for example,
                // -250 becomes -0.250. The rescale code below treats IOffset_Measure as
                // millimetres.
                string sOffsetTa = Util_strings.doubleToStringPrec(dataLoggerParameterBean.measure.IOffset_Measure / 1000.0, 3);
                PSetText(edtOffsetTa, sOffsetTa);

                // Transmission
                PSetText(textBoxAPN, dataLoggerParameterBean.modem.StrAPN);
                PSetText(textBoxLogin, dataLoggerParameterBean.modem.StrLogin_Modem);
                PSetText(textBoxMotDePasse, dataLoggerParameterBean.modem.StrPassword_Modem);
                if (dataLoggerParameterBean.modem.wakeup.BEnable)
                    rdbtnWakeupEnabled.Checked = true;
                else
                    rdbtnWakeupDisabled.Checked = true;

                // The four wake-up time boxes follow the Enabled radio button, so they can only be
                // edited while wake-up is on.
                txtbxWakeupBeginHour.Enabled = rdbtnWakeupEnabled.Checked;
                txtbxWakeupBeginMinute.Enabled = rdbtnWakeupEnabled.Checked;
                txtbxWakeupEndHour.Enabled = rdbtnWakeupEnabled.Checked;
                txtbxWakeupEndMinute.Enabled = rdbtnWakeupEnabled.Checked;

                // RÃ©veil modem
                int iDays = (int)Math.Truncate(dataLoggerParameterBean.modem.wakeup.IStart / (3600 * 24.0)); // partie dÃ©cimale abandonnÃ©e
                // IStart is split into whole days (seconds divided by 86400, with the fraction
                // truncated) for the day combo index. What remains after subtracting iDays times
                // RECALAGE_MAX supplies the hour and minute. For example, IStart 3600 gives day
                // index 0 and 1 h 00 min.
                tp = TimeSpan.FromSeconds(dataLoggerParameterBean.modem.wakeup.IStart - iDays * RECALAGE_MAX);

                PSetComboboxIndex(cboWakeupBeginDay, iDays);
                PSetInt(txtbxWakeupBeginMinute, tp.Minutes);
                PSetInt(txtbxWakeupBeginHour, tp.Hours);

                // The end of the wake-up window goes through the same day, hour and minute split
                // as its start.
                iDays = (int)Math.Truncate(dataLoggerParameterBean.modem.wakeup.IEnd / (3600 * 24.0)); // partie dÃ©cimale abandonnÃ©e
                tp = TimeSpan.FromSeconds(dataLoggerParameterBean.modem.wakeup.IEnd - iDays * RECALAGE_MAX);

                PSetComboboxIndex(cboWakeupEndDay, iDays);
                PSetInt(txtbxWakeupEndMinute, tp.Minutes);
                PSetInt(txtbxWakeupEndHour, tp.Hours);

                // Protocole de transmission
                PSetComboboxIndex(comboBoxProtocole, dataLoggerParameterBean.transmission.IProtocol);  // selectionne aussi le radiobutton correspondant !

                // The group-box and text-control lists are initialised from the protocol, the
                // logger kind and conductivity availability. Only after that do the two visibility
                // passes run.
                _initList_GroupBoxes_Protocol(m_isLH_Communiquant, (EProtocol_Transmission)dataLoggerParameterBean.transmission.IProtocol, m_bConductivityAvailable);
                _initList_TextControls_Protocol(m_isLH_Communiquant, (EProtocol_Transmission)dataLoggerParameterBean.transmission.IProtocol, m_bConductivityAvailable);
                _enableTexts_Protocol_Visible(); // selon protocole
                _enableGroupBoxes_Protocol_Visible();

                // Comportemement de transfert des mesures mises ï¿½ jour
                GetTransferConfFromXML(dataLoggerParameterBean);

                // The maximum transfer depth is kept in a field rather than in a control.
                m_NbPeriodMaxTransfert = dataLoggerParameterBean.transmission.IMaximum_Depth;

                // IReference holds Unix epoch seconds in UTC. It is converted to local time, and
                // only the weekday, hour and minute are displayed.
                int secondsSinceEpoch = (int)dataLoggerParameterBean.transmission.IReference;

                DateTime dateLog = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                dateLog = dateLog.AddSeconds((double)secondsSinceEpoch);
                DateTime localDateTime = dateLog.ToLocalTime();

                int iMinute = localDateTime.Minute;
                int iHour = localDateTime.Hour;

                // DayOfWeek numbers Sunday as 0. After the shift, Monday (1) becomes index 0 and
                // Sunday (0) goes to -1 and then wraps to 6.
                int iDayOfWeek = (int)localDateTime.DayOfWeek;

                // Windows start on Sunday
                iDayOfWeek -= 1;        // Sunday becomes Saturday
                if (iDayOfWeek < 0)     // Sunday reached
                    iDayOfWeek += 7;    // Convert to number of days in a week
                iDayOfWeek %= 7;        // Just in case

                // These three controls are assigned directly instead of through the PSet helpers.
                comboBoxJour.SelectedIndex = iDayOfWeek;
                textBoxHeure.Text = iHour.ToString();
                textBoxMinute.Text = iMinute.ToString();

                // FTP
                PSetText(textBoxFTP_NomFichier, dataLoggerParameterBean.ftp.StrFileName);
                PSetComboboxIndex(comboBoxFTPFormat, (int)dataLoggerParameterBean.ftp.Ifile_format);
                PSetChecked(checkBoxFTP_LZO, dataLoggerParameterBean.ftp.BCompression);

                // Entries 0 and 1 of servers feed the first and second FTP blocks. A bean with
                // fewer than two entries throws here, which ends filling in the catch below.
                PSetText(textBoxFTP1_IP, dataLoggerParameterBean.ftp.servers[0].StrHostName_FTP);
                PSetText(textBoxFTP1_Repertoire, dataLoggerParameterBean.ftp.servers[0].StrDirectory);
                PSetText(textBoxFTP1_Login, dataLoggerParameterBean.ftp.servers[0].StrLogin_FTP);
                PSetText(textBoxFTP1_Pwd, dataLoggerParameterBean.ftp.servers[0].StrPassword_FTP);
                PSetInt(textBoxFTP1_NoPort, dataLoggerParameterBean.ftp.servers[0].IPort_FTP);
                PSetChecked(checkBoxFTP1Passif, dataLoggerParameterBean.ftp.servers[0].BPassive);

                PSetText(txtbxFTP1PhoneNumber, dataLoggerParameterBean.ftp.servers[0].StrPhone_numbers);
                PSetText(txtbxFTP1MessageSMS, dataLoggerParameterBean.ftp.servers[0].StrText);

                // Each server's enable flag is applied only after all of that server's fields have
                // been filled.
                EnableFTPServerConf(0, dataLoggerParameterBean.ftp.servers[0].BIs_Enable);

                PSetText(textBoxFTP2_IP, dataLoggerParameterBean.ftp.servers[1].StrHostName_FTP);
                PSetText(textBoxFTP2_Repertoire, dataLoggerParameterBean.ftp.servers[1].StrDirectory);
                PSetText(textBoxFTP2_Login, dataLoggerParameterBean.ftp.servers[1].StrLogin_FTP);
                PSetText(textBoxFTP2_Pwd, dataLoggerParameterBean.ftp.servers[1].StrPassword_FTP);
                PSetInt(textBoxFTP2_NoPort, dataLoggerParameterBean.ftp.servers[1].IPort_FTP);
                PSetChecked(checkBoxFTP2Passif, dataLoggerParameterBean.ftp.servers[1].BPassive);

                PSetText(txtbxFTP2PhoneNumber, dataLoggerParameterBean.ftp.servers[1].StrPhone_numbers);
                PSetText(txtbxFTP2MessageSMS, dataLoggerParameterBean.ftp.servers[1].StrText);

                EnableFTPServerConf(1, dataLoggerParameterBean.ftp.servers[1].BIs_Enable);

                // MQTT
                PSetText(textBoxMQTT_IP, dataLoggerParameterBean.mqtt.StrHostName_MQTT);
                // IPort_MQTT is cast to int because the port box is filled through PSetInt.
                PSetInt(textBoxMQTT_NoPort, (int)dataLoggerParameterBean.mqtt.IPort_MQTT);
                PSetText(textBoxMQTT_Login, dataLoggerParameterBean.mqtt.StrLogin_MQTT);
                PSetText(textBoxMQTT_Pwd, dataLoggerParameterBean.mqtt.StrPassword_MQTT);
                PSetChecked(checkBoxRetain, dataLoggerParameterBean.mqtt.BRetain);
                PSetChecked(checkBoxJSON, dataLoggerParameterBean.mqtt.BJson);

                PSetText(textBoxMQTT_PressionAthmo, dataLoggerParameterBean.mqtt.StrTopic_Atmospheric_Pressure);
                PSetText(textBoxMQTT_TensionPiles, dataLoggerParameterBean.mqtt.StrTopic_Battery);
                PSetText(textBoxMQTT_TemperatureAir, dataLoggerParameterBean.mqtt.StrTopic_Air_Temp);
                PSetText(textBoxMQTT_TemperatureEau, dataLoggerParameterBean.mqtt.StrTopic_Water_Temp);
                PSetText(textBoxMQTT_MesureNiveau, dataLoggerParameterBean.mqtt.StrTopic_Measure_Niveau);
                PSetText(textBoxMQTT_MesureRabattement, dataLoggerParameterBean.mqtt.StrTopic_Measure_Rabattement);
                PSetText(textBoxMQTT_PressionEau, dataLoggerParameterBean.mqtt.StrTopic_Water_Pressure);
                PSetText(textBoxMQTT_Cellule, dataLoggerParameterBean.mqtt.StrTopic_Cell_Info);

                // SMS
                PSetText(textBoxSMS_NoTelephone, dataLoggerParameterBean.sms.StrPhone_number);

                // Alarmes

                if (dataLoggerParameterBean.measure.IMeasure_Log_Alarm_IntervalMeasure == 0)
                {
                    // An interval of zero means no reduced alarm acquisition. The No radio is
                    // checked and the spin box is parked at its Minimum, so it still holds a valid
                    // value.
                    rdbtnReducAcqAlarmNo.Checked = true;
                    txtbxReducAcqAlarm.Value = txtbxReducAcqAlarm.Minimum;
                }
                else
                {
                    rdbtnReducAcqAlarmYes.Checked = true;
                    // Assigning a Value outside the box's Minimum..Maximum range throws
                    // ArgumentOutOfRangeException. That ends filling in the catch below, leaving
                    // later controls untouched.
                    txtbxReducAcqAlarm.Value = (decimal)(dataLoggerParameterBean.measure.IMeasure_Log_Alarm_IntervalMeasure);
                }

                // The same zero-means-off rule applies to the transmission alarm interval.
                if (dataLoggerParameterBean.measure.IMeasure_Transmission_Alarm_Interval == 0)
                {
                    rdbtnReducTransAlarmNo.Checked = true;
                    txtbxReducTransAlarm.Value = txtbxReducTransAlarm.Minimum;
                }
                else
                {
                    rdbtnReducTransAlarmYes.Checked = true;
                    txtbxReducTransAlarm.Value = (decimal)(dataLoggerParameterBean.measure.IMeasure_Transmission_Alarm_Interval);
                }

                // Only ControlLhV2CollapsedPanel children are filled. Each one takes its own
                // channel from measure.channels through GetChannelIndex, so the panels' order
                // inside pnlOtherAlarms does not matter.
                foreach (Control control in pnlOtherAlarms.Controls)
                {
                    if (control is ControlLhV2CollapsedPanel cp) // Not null!
                    {
                        cp.FillUIAlarm(dataLoggerParameterBean.measure.channels[(int)cp.GetChannelIndex()]);
                    }
                }

                // Commande marche/arrï¿½t
                m_bEnMarche = ((dataLoggerParameterBean.control.IScheduler == 0) ? false : true);

                // Any nonzero IScheduler counts as running. Both radios are set explicitly, and
                // their colours come from the matching E3State.
                radioMarche.Checked = m_bEnMarche;
                radioArret.Checked = !m_bEnMarche;

                Util_forms.SetMarcheArretColors((m_bEnMarche ? E3State.State_On : E3State.State_Off), in radioMarche, in radioArret);

                _enableRadiosMarcheArrete(true);
            }
            catch (Exception ex) // ? mauvais dat
            {
                // Any failure stops filling at that point: earlier controls keep the new values
                // and later ones keep the old ones. The failure is only logged and never shown to
                // the user.
                Util_log.LogDebugMessage("ERREUR remplissage onglets de parametrage\nException:" + ex.Message, ELog_Level.Log_Error);
            }

            // This also runs after the catch, so the tab is marked unmodified even when filling
            // stopped partway.
            SetSettingsChanged(false);
        }

        #endregion

        #region boutons alarmes

        /// <summary>
        /// CheckSettingsChanged with Continue decides whether pending edits may be dropped, and a
        /// false result cancels the read. The tabs are refilled only when _parameters_Read returns
        /// non-null.
        /// </summary>
        private void ButtonAlarmesLire_Click(object sender, EventArgs e)
        {
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Continue))
                return;

            if (_parameters_Read() != null)
            {
                _remplitOngletsParametres(in m_dataLoggerParameterBean);
            }
        }

        /// <summary>
        /// Writes all parameter groups to the logger, with a success message at the end.
        /// </summary>
        private void ButtonAlarmesEcrire_Click(object sender, EventArgs e)
        {
            Enregistrer_Parametres(true);
        }

        #endregion

        #region Enregistrer_Parametres

        /// <summary>
        /// Both parameter groups are prepared before anything is sent, so a transmission setting
        /// that fails preparation stops the save before the measure settings are written. Each step
        /// returns false at the first failure, and the later steps do not run.
        /// </summary>
        public override bool Enregistrer_Parametres(bool bMessageIfOk)
        {
            if ( ! _prepareParam1_Mesures(out CDataLoggerParametersV2Bean bean1))
                return false;

            if ( ! _prepareParam2_Transmission(out CDataLoggerParametersV2Bean bean21, out CDataLoggerParametersV2Bean bean22, out CDataLoggerParametersV2Bean bean23))
                return false;

            // Measure settings go first without a message. Only the final transmission write
            // passes true for the user message.
            if (!_ecrireParam1_Mesures(false, in bean1))
                return false;

            // When UpdateMeasureNeeded finds that bean1 differs from the stored bean in a way that
            // needs it, a measurement is forced silently before the transmission settings are
            // written.
            if(m_dataLoggerParameterBean.UpdateMeasureNeeded(in bean1))
                _forceAndDisplayMeasure(false);

            if (!_ecrireParam2_Transmission(true, in bean21, in bean22, in bean23))
                return false;

            // relit le paramétrage écrit (offset, type de mesure... des calculs suivants)
            _parameters_Read();
            // This runs only when every write succeeded, after the stored bean has been refreshed
            // from the logger.
            SetSettingsChanged(false);
            return true;
        }

        #endregion

        #region Date Heure TiranAir

        /// <summary>
        /// FormSaisieHeure opens preset to the PC's current time. The chosen time comes back
        /// through MiseAHeure_Click.
        /// </summary>
        private void BtnMiseAHeure_Click(object sender, EventArgs e)
        {
            FormSaisieHeure formH = new FormSaisieHeure(this, DateTime.Now);
            formH.ShowDialog(); //val envoyee par le formulaire par MiseTiranAir_Click
        }

        /// <summary>
        /// Sends the local time to the logger. The displayed date and time change only when the
        /// command returns Cmd_Ok, so a failed write leaves the display as it was.
        /// </summary>
        public override bool MiseAHeure_Click(DateTime dt_Local)
        {
            CommandDataLogger cmdDate = new Command_Date_Write(this, m_appliMultiCanal, dt_Local);

            if (cmdDate.ProcessCommand(true) != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                return false;
            }

            UpdateDateTime(dt_Local);
            return true;
        }

        #region mise Ã  l'Ã©chelle
        /// <summary>
        /// Pending edits are saved without asking, because the new offset is computed from the
        /// stored parameters. The current measurement is then refreshed, and the entry dialog opens
        /// with the last level or drawdown text. The dialog accepts -500 to 500 and hands the value
        /// to MiseEchelle_Click.
        /// </summary>
        private void BtnMiseEchelle_Click(object sender, EventArgs e)
        {
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Save_do_not_ask))
            {
                return;
            }

            // ancienne valeur mesurï¿½e et ancien offset utilisï¿½
            if (!_updateMesuresInstant())
            {
                _erreur_operation(this, EOperation.Op_Mise_a_echelle, L._T_("mesures courantes inconnues"));
                return;
            }

            FormSaisieVal.d_updateFormSaisieValue delFormSaisieVal = new FormSaisieVal.d_updateFormSaisieValue(MiseEchelle_Click);
            FormSaisieVal formSaisieVal = new FormSaisieVal(this, txtBoxDernieresMesures_NiveauOuRattement.Text, delFormSaisieVal, -500.0, 500.0);
            // The dialog appears only when CanUseLastMesasure accepts the text taken from the last
            // measurement.
            if (formSaisieVal.CanUseLastMesasure())
            {
                formSaisieVal.ShowDialog(); // val envoyÃ©e par le formulaire par MiseEchelle_Click
            }
        }

        /// <summary>
        /// Rescaling changes only the logger's offset, never the measurement itself. The offset is
        /// rounded and written as an invariant-culture string, so the PC's decimal separator never
        /// reaches the logger; the default to-even rounding turns 200.5 into 200. Parameters are
        /// then reread and a measurement is forced without a message, so the displayed value is the
        /// one the logger computes.
        /// </summary>
        public override bool MiseEchelle_Click(double newValue_mm, ContainerControl parentControl) //parentControl est un OngletMiseEnService (sinon renvoyÃ© par FormSaisieVal)
        {
            try
            {
                // The current offset is read here only for the log lines below; the new offset
                // comes from _getCurrent_MeasureAndOffset.
                double dCurrentOffset_mm = m_dataLoggerParameterBean.measure.IOffset_Measure;

                double dCurrentMeasure_mm;
                double dNewOffset_mm;
                if (!_getCurrent_MeasureAndOffset(parentControl, EOperation.Op_Mise_a_echelle, newValue_mm, out dCurrentMeasure_mm, out dNewOffset_mm))
                {
                    return false;
                }

                Util_log.LogDebugMessage($"Change {m_eMeasure_Type} ancien={dCurrentMeasure_mm} a {newValue_mm} mm, diff={newValue_mm - dCurrentMeasure_mm}", ELog_Level.Log_Info);
                Util_log.LogDebugMessage($"Change offset ancien={dCurrentOffset_mm} a {dNewOffset_mm} mm, diff={dNewOffset_mm - dCurrentOffset_mm}", ELog_Level.Log_Info);

                //commande write
                CommandDataLogger cmdWriteOffset = new Command_ParameterV2_Write_Single(parentControl, m_appliMultiCanal, Command_ParameterV2_Write_Single.EWriteCommand.offset, Math.Round(dNewOffset_mm).ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (cmdWriteOffset.ProcessCommand(true) != CommandDataLogger.ECommandError.Cmd_Ok)
                {
                    return false;
                }

                // relit le paramï¿½trage pour avoir niveau/rabattement identiques geree par le logger
                _parameters_Read();
                _forceAndDisplayMeasure(false);
            }
            catch (Exception ex)
            {
                return _erreur_operation(parentControl, EOperation.Op_Mise_a_echelle, String.Format(L._T_("Exception : {0}"), ex));
            }

            return true;
        }

        /// <summary>
        /// Chooses the current level or drawdown according to m_eMeasure_Type and converts it from
        /// metres to mm. The new offset is the current offset plus the requested value minus the
        /// current one. Example: offset 100, level 2.5 m (2500 mm) and requested 2600 give an
        /// offset of 200. Any other measure type, or a missing value, shows an error and returns
        /// false with both outputs left at 0.
        /// </summary>
        private bool _getCurrent_MeasureAndOffset(ContainerControl parentControl, EOperation eOperation, double newValue_mm, out double currentValue_mm, out double newOffset_mm)
        {
            newOffset_mm = 0.0;
            currentValue_mm = 0.0;

            try
            {
                double dCurrentOffset_mm = m_dataLoggerParameterBean.measure.IOffset_Measure;

                switch (m_eMeasure_Type)
                {
                    case EMeasure_Type.Niveau:
                        // No value means no current level has been read yet, so an offset cannot
                        // be derived.
                        if (!m_MeasureNiveau_m.HasValue)
                        {
                            return _erreur_operation(parentControl, eOperation, L._T_("niveau courant inconnu"));
                        }

                        currentValue_mm = m_MeasureNiveau_m.Value * 1000d;
                        newOffset_mm = dCurrentOffset_mm + newValue_mm - currentValue_mm;
                        break;
                    case EMeasure_Type.Rabattement:
                        if (!m_MeasureRabattement_m.HasValue)
                        {
                            return _erreur_operation(parentControl, eOperation, L._T_("rabattement courant inconnu"));
                        }

                        currentValue_mm = m_MeasureRabattement_m.Value * 1000d;
                        newOffset_mm = dCurrentOffset_mm + newValue_mm - currentValue_mm;
                        break;

                    default:
                        return _erreur_operation(parentControl, eOperation, L._T_("type de mesure courant inconnu"));
                }

                return true;
            }
            catch (Exception ex)
            {
                return _erreur_operation(parentControl, eOperation, String.Format(L._T_("Exception : {0}"), ex));
            }
        }

        /// <summary>
        /// Builds the message heading from the operation, then logs it and shows it as a modal
        /// error box. It always returns false, so callers can return its result directly.
        /// </summary>
        private bool _erreur_operation(System.Windows.Forms.Control parentControl, EOperation eOperation, string sInfo)
        {
            string sMsg;
            switch (eOperation)
            {
                case EOperation.Op_Mise_a_echelle:
                    sMsg = String.Format(L._T_("Erreur lors de la mise à l'échelle :\n{0}"), sInfo);
                    break;
                case EOperation.Op_TiranAir:
                    sMsg = String.Format(L._T_("Erreur lors de l'affectation du tirant d'air:\n{0}"), sInfo);
                    break;
                default:
                    sMsg = String.Format(L._T_("Erreur :\n{0}"), sInfo);
                    break;
            }

            Util_log.LogDebugMessage(sMsg, ELog_Level.Log_Error);
            MessageBox.Show(parentControl, sMsg, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        #endregion

        #endregion

        #region Lancement Mesure & Sauvegarde Fichier XML

        /// <summary>
        /// Forcing a measurement is refused while the logger is stopped (m_bEnMarche false).
        /// </summary>
        private void BtnForceMesure_Click(object sender, EventArgs e)
        {
            if (!m_bEnMarche)
            {
                _msgLH_Stopped();
                return;
            }

            _forceAndDisplayMeasure(true);
        }

        /// <summary>
        /// Sends Command_Start under m_currrentMeassure_Locker, waits a fixed 3 s on the calling
        /// thread, then refreshes the instant measurements. The result is that refresh's outcome,
        /// or false without a refresh if the start command fails. The cursor is restored on both
        /// paths.
        /// </summary>
        private bool _forceAndDisplayMeasure(bool bDisplayMessageBox)
        {
            Cursor.Current = Cursors.WaitCursor;

            lock (m_currrentMeassure_Locker) // stop timer wait OK...
            {
                Command_Start cmdMeasure = new Command_Start(this, m_appliMultiCanal, EType_Data.Mesures);
                if (cmdMeasure.ProcessCommand(true) != CommandDataLogger.ECommandError.Cmd_Ok)
                {
                    Cursor.Current = Cursors.Default;
                    return false;
                }

                // The lock stays held through this sleep, so any other code locking the same
                // object waits as well.
                Thread.Sleep(3000); // attente demande prise mesure
                Cursor.Current = Cursors.Default;

                if (bDisplayMessageBox)
                {
                    MessageBox.Show(this, L._T_("Lancement d'une mesure réussi"), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            return _updateMesuresInstant();
        }

        /// <summary>
        /// The file holds the parameters read back from the logger, not the controls' contents.
        /// Pending edits are first saved (Save_and_Continue), then the logger is reread, the tabs
        /// are refilled and m_dataLoggerParameterBean is serialised. Nothing is written when the
        /// read returns null.
        /// </summary>
        public override void SaveFile(string sFile)
        {
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Save_and_Continue))
                return;

            TextWriter textWriter = null;
            try
            {
                if (_parameters_Read() == null) // m_dataLoggerParameterBean est nï¿½cessaire pour certains calculs !
                {
                    return;
                }
                _remplitOngletsParametres(in m_dataLoggerParameterBean);

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(CDataLoggerParametersV2Bean));
                textWriter = new StreamWriter(sFile);

                xmlSerializer.Serialize(textWriter, m_dataLoggerParameterBean);
            }
            catch (Exception ex)
            {
                string sMsg = String.Format(L._T_("Impossible d'enregistrer les paramètres !\n{0}"), ex.Message);
                Util_log.LogDebugMessage(sMsg, ELog_Level.Log_Error);
                MessageBox.Show(this, sMsg, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The writer is closed on both success and failure whenever it was created, which
                // releases the file.
                if (textWriter != null)
                {
                    textWriter.Close();
                }
            }
        }

        /// <summary>
        /// The loaded bean only reaches the controls; m_dataLoggerParameterBean and the logger stay
        /// unchanged until the user writes. Buttons are enabled only while the main form is
        /// connected. Any failure, such as a missing file or bad XML, is logged and reported as a
        /// file-format error.
        /// </summary>
        public override void ChargeFile(string sFile)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(CDataLoggerParametersV2Bean));
                TextReader textReader = new StreamReader(sFile);
                CDataLoggerParametersV2Bean dataLoggerParameterBean = (CDataLoggerParametersV2Bean)xmlSerializer.Deserialize(textReader);
                textReader.Close();

                // remplit les onglets ï¿½ partir du fichier
                _remplitOngletsParametres(in dataLoggerParameterBean);

                if (m_formPrinc.IsConnect)
                    EnableButtons(true);
            }
            catch (Exception ex)
            {
                Util_log.LogDebugMessage("ChargeFile Exception chargement fichier xml de parametrages :" + ex.Message, ELog_Level.Log_Error);
                MessageBox.Show(this, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_FORMAT, null, null), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Colore l'indicateur de l'ï¿½tat de la mise ï¿½ jour soit de l'enregistreur soit du capteur
        /// Peut ï¿½tre appelï¿½ par un autre thread
        /// </summary>
        /// <param name="eSensor">type capteur ï¿½tat: enregistreur[0], capteur[1]</param>
        /// <param name="sState">texte associï¿½ au label indiquant l'ï¿½tat de la mise ï¿½ jour</param>
        /// <param name="color">couleur associï¿½e ï¿½tat (rouge, orange, vert)</param>
        public override void SetLabelState(int eSensor, string sState, Color color)
        {
            // Index 0 selects the recorder label and 1 the sensor label. Any other index returns
            // without changing anything.
            Label labelEtatAvancementMAJ;
            switch (eSensor)
            {
                case 0:
                    labelEtatAvancementMAJ = labelEtatAvancementMAJEnregistreur;
                    break;
                case 1:
                    labelEtatAvancementMAJ = labelEtatAvancementMAJCapteur;
                    break;
                default:
                    return;
            }

            // Called from another thread, the method re-posts itself to the label's thread and
            // returns, so the text and colour change later.
            if (labelEtatAvancementMAJ.InvokeRequired) // ? deuxiï¿½me thread
            {
                d_setLabelState myDel = new d_setLabelState(SetLabelState);
                labelEtatAvancementMAJ.BeginInvoke(myDel, new object[] { eSensor, sState, color });
            }
            else
            {
                labelEtatAvancementMAJ.Text = sState;
                labelEtatAvancementMAJ.ForeColor = color;
            }
        }
        #endregion

        #region Read historical file

        private void ButtonChargeTableauMesures_Click(object sender, EventArgs e)
        {
            _readAndDisplay_History(EType_Data.Mesures);
        }

        /// <summary>
        /// Only Mesures and Journal_Transmissions are handled; other types, or a negative depth,
        /// return with nothing done. Previous data are cleared unless this depth equals the last
        /// completed read's. ReadFileXmlWorker then runs while a modal wait form blocks the tab,
        /// and afterwards the results are sorted and shown.
        /// </summary>
        private void _readAndDisplay_History(EType_Data eType_Data)
        {
            if (_isBusy())
                return;

            int iProfondeurheures = _readProfondeurHeures(eType_Data);
            if (iProfondeurheures < 0)
                return;

            bool bReallyClear;
            switch (eType_Data)
            {
                case EType_Data.Mesures:
                    // If the last completed read used 48 h and 48 h is requested again, the
                    // existing rows are kept. A null history, or a request for 72 h, clears them.
                    bReallyClear = (m_historyMeasures != null) && (iProfondeurheures == m_historyMeasures.IProfondeurHeures) ? false : true;
                    _clearMeasuresHistoric(bReallyClear);
                    break;

                case EType_Data.Journal_Transmissions:
                    bReallyClear = (m_historyLogsJT != null) && (iProfondeurheures == m_historyLogsJT.IProfondeurHeures) ? false : true;
                    _clearJournalTransmission(bReallyClear);
                    break;

                case EType_Data.Alarmes:
                case EType_Data.Fichier_Tous:
                default:
                    return;
            }

            bool bManualCanceled = false;

            string sMsg = String.Format(L._T_("Lecture des données {0}"), Util_LH.SGetTypeFichier_string(eType_Data));
            WaitForm formLoad = new WaitForm(this, false) { Text = sMsg };
            formLoad.LabelWait.Text = sMsg + " ...";

            // Start the asynchronous operation.
            object[] args = new object[] { formLoad, eType_Data, iProfondeurheures };

            // CAppliFFS.Instance stays locked for the whole read, including the modal wait and any
            // cancellation. Enter and Exit both run on this same thread, as Monitor requires.
            Monitor.Enter(CAppliFFS.Instance);  // Si multi calcul FFS simultanï¿½s non maitrisï¿½, plantage...

            // The worker receives the wait form, the data type and the depth in hours, in that
            // order.
            ReadFileXmlWorker.RunWorkerAsync(args);

            if (formLoad.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                // On a BackgroundWorker, CancelAsync only requests cancellation. The form is shown
                // again without its Cancel button, and this thread blocks on AutoReset until that
                // event is signalled.
                ReadFileXmlWorker.CancelAsync(); // op synchrone !

                formLoad.LabelWait.Text = L._T_("Lecture annulée...");
                formLoad.ButtonCancel.Hide();
                formLoad.Show();
                formLoad.Update();

                formLoad.AutoReset.WaitOne(); // wait until end of task !
                bManualCanceled = true;
            }

            Monitor.Exit(CAppliFFS.Instance);

            // After a cancellation the grid is not refreshed and the depth is not recorded.
            if (!bManualCanceled)
            {
                // update the grid
                switch (eType_Data)
                {
                    case EType_Data.Mesures:
                        // Rows are displayed and the depth recorded only when Trier_Mesures
                        // returns true. Recording the depth is what lets a later request for the
                        // same depth keep the current rows.
                        if (Util_mesures.Trier_Mesures<CDataLoggerMeasuresHisto, CMeasureHisto>(in m_historyMeasures))
                        {
                            _displayMeasures();
                            m_historyMeasures.IProfondeurHeures = iProfondeurheures; // Ok...
                        }
                        break;

                    case EType_Data.Journal_Transmissions:
                        if (Util_mesures.Trier_Mesures<CDataLoggerEvents, CEvent>(in m_historyLogsJT))
                        {
                            _displayLogJT();
                            m_historyLogsJT.IProfondeurHeures = iProfondeurheures;
                        }
                        break;
                }
            }

            formLoad.Close();
        }

        /// <summary>
        /// Converts the spin value to hours according to the unit index: 0 is hours, 1 is days
        /// (×24) and 2 is months counted as 31 days (×744). For example, 2 months gives 1488. It
        /// returns -1 for an unsupported data type or an unknown unit, including SelectedIndex -1
        /// when no unit is chosen.
        /// </summary>
        private int _readProfondeurHeures(EType_Data eType_Data)
        {
            NumericUpDown numUpDwonProfondeur;
            ComboBox cbBoxProfondeurUnite;

            switch (eType_Data)
            {
                case EType_Data.Mesures:
                    numUpDwonProfondeur = numUpDownMesuresHistoriques_Profondeur;
                    cbBoxProfondeurUnite = cbBoxMesuresHistoriques_ProfondeurUnite;
                    break;
                case EType_Data.Journal_Transmissions:
                    numUpDwonProfondeur = numericUpDownJT_Profondeur;
                    cbBoxProfondeurUnite = comboBoxJT_ProfondeurUnite;
                    break;
                case EType_Data.Alarmes:
                case EType_Data.Fichier_Tous:
                default:
                    return -1;
            }

            // An emptied box is forced to Value 0, so the conversion reads 0 hours.
            if (numUpDwonProfondeur.Text.Length == 0)
                numUpDwonProfondeur.Value = 0;

            int iProfondeurheures = decimal.ToInt32(numUpDwonProfondeur.Value);
            switch (cbBoxProfondeurUnite.SelectedIndex) // Jours, Mois
            {
                case 1: // jours
                    iProfondeurheures *= 24;
                    break;

                case 2: // mois
                    iProfondeurheures *= 31 * 24;
                    break;

                case 0: // heures
                    break;

                default: // ? ne dï¿½vrait pas arriver !
                    return -1;
            }

            return iProfondeurheures;
        }

        /// <summary>
        /// When bReallyClear is set, the grid rows and the stored data are both cleared.
        /// NbItemAppended is reset to 0 in either case, so _displayMeasures later adds only items
        /// counted after this point.
        /// </summary>
        private void _clearMeasuresHistoric(bool bReallyClear)
        {
            if (bReallyClear)
            {
                dataGridViewMesuresHistoriques_Tableau.Rows.Clear();
                ((IDataLoggerHistoryBase)m_historyMeasures)?.ClearDatas();
            }

            // enregistrements lus depuis le dï¿½but
            if (m_historyMeasures != null)
            {
                m_historyMeasures.NbItemAppended = 0;
            }
        }

        /// <summary>
        /// Affiche juste les nouvelles mesures ajoutï¿½es
        /// </summary>
        private void _displayMeasures()
        {
            if (m_historyMeasures == null || m_historyMeasures.ListMeasures == null)
                return;

            // The loop walks back from the newest measure and adds at most NbItemAppended rows.
            // For example, 10 measures with 3 appended add indices 9, 8 and 7. A shorter list
            // stops the loop at index 0.
            int iMesureCount = m_historyMeasures.ListMeasures.Count - 1;
            if (iMesureCount == -1 || m_historyMeasures.NbItemAppended == 0)
                return;

            int iCpt = 0;
            while (iMesureCount >= 0)
            {
                if (iCpt == m_historyMeasures.NbItemAppended)
                    break;

                CMeasureHisto mesure = m_historyMeasures.ListMeasures[iMesureCount];
                // The values are passed in the grid's column order, so a new column needs a
                // matching argument at the same position.
                dataGridViewMesuresHistoriques_Tableau.Rows.Add(
                     ((IDataLoggerDataBase)mesure).GetDateTime_Local(),
                     mesure.Measure,
                     mesure.Conductivite,
                     mesure.WaterTemp,
                     mesure.AirTemp,
                     mesure.AirPressure,
                     mesure.WaterPressure,
                     mesure.Voltage);

                iMesureCount--;
                iCpt++;
            }

            // The whole grid is re-sorted, so the new rows sit among the earlier ones by date,
            // newest first.
            Util_mesures.TrierDates_Decroissant(dataGridViewMesuresHistoriques_Tableau, Util_mesures.CompareDates_HHMMSS);
        }

        #endregion  // Read historical file
    }
}
