/*
 * Loads the data logger's settings into the parameter tabs and gathers them back for writing, and
 * also covers alarm editing, clock setting, scaling by offset, forced measurements, XML save and
 * load of the settings, and reading history. A settings bean from the logger or from an XML file
 * is spread over the tab controls by _remplitOngletsParametres. Enregistrer_Parametres first
 * checks every tab through the _prepareParam methods and only then sends the write commands in
 * order, so one bad field stops the save before anything reaches the logger.
 * m_dataLoggerParameterBean holds the last settings read, and offset scaling and the XML save both
 * depend on it. m_bEnMarche records whether the logger is running, and history reads hold a lock
 * on CAppliFFS.Instance while a background worker runs.
 */
namespace IHM_capteurs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Xml.Serialization;
    using IHM_capteurs.Appli;
    using IHM_capteurs.DataLogger;
    using IHM_capteurs.DataLogger.Bean;
    using IHM_capteurs.DataLogger.Bean.Events;
    using IHM_capteurs.DataLogger.Bean.Measures;
    using IHM_capteurs.DataLogger.Bean.Parameters;
    using IHM_capteurs.DataLogger.Command;
    using static IHM_capteurs.DataLogger.Util_LH;
    using IHM_capteurs.Formes;
    using IHM_capteurs.i18n;
    using IHM_capteurs.Utils;

    public sealed partial class TabSondeForageControl : TabControlPere, IFormLocalizable
    {
        /// <summary>
        /// Fills the tabs on the UI thread. When called from another thread it re-posts itself with
        /// BeginInvoke and returns at once, before any control has changed, so callers must not
        /// expect the tabs to be filled when it returns.
        /// </summary>
        private void _remplitOngletsParametres(in CDataLoggerParametersBean dataLoggerParameterBean)
        {
            if (this.InvokeRequired)
            {
                d_remplitOngletsParam dFill = new d_remplitOngletsParam(this._remplitOngletsParametres);
                this.BeginInvoke(dFill, new object[] { dataLoggerParameterBean });
            }
            else
            {
                // An exception is logged and swallowed, so the tabs can stay partly filled: every
                // control set before the failing line keeps its new value.
                try
                {
                    //identification
                    PSetText(txtBoxNomEnregistreur, dataLoggerParameterBean.identification.StrName);
                    PSetText(txtBoxCodeHydro, dataLoggerParameterBean.identification.StrCodeHydro);
                    PSetText(txtBoxCodeClient, dataLoggerParameterBean.identification.StrCodeClient);

                    //mesures
                    PSetInt(txtBoxPeriodeAcquisition, dataLoggerParameterBean.measure.IPeriod_Measure / 60);
                    PSetInt(textBoxMasseVolumique, dataLoggerParameterBean.measure.IWater_Density);
                    _setMeasureType((EMeasure_Type)dataLoggerParameterBean.measure.IMeasure_Type);
                    // The vertical distance is divided by 1000 and formatted with three decimals,
                    // so a stored 12345 is shown as 12.345.
                    string strLongueurCable = Util_strings.doubleToStringPrec(dataLoggerParameterBean.measure.IVertical_Distance / 1000.0, 3);
                    PSetText(textBoxLongueurCable, strLongueurCable);
                    _setDistanceType(EDistanceType.LongueurCable, true);

                    //modem
                    PSetText(textBoxAPN, dataLoggerParameterBean.modem.StrAPN);
                    PSetText(textBoxLogin, dataLoggerParameterBean.modem.StrLogin_Modem);
                    PSetText(textBoxMotDePasse, dataLoggerParameterBean.modem.StrPassword_Modem);

                    //transmission donnees
                    PSetComboboxIndex(comboBoxProtocole, dataLoggerParameterBean.transmission.IProtocol);
                    // The lists of protocol group boxes and text controls are rebuilt for the
                    // selected protocol before their visibility is applied, so the visibility
                    // calls act on lists that match this bean.
                    _initList_GroupBoxes_Protocol(m_isLH_Communiquant, (EProtocol_Transmission)dataLoggerParameterBean.transmission.IProtocol);
                    _initList_TextControls_Protocol(m_isLH_Communiquant, (EProtocol_Transmission)dataLoggerParameterBean.transmission.IProtocol);
                    _enableTexts_Protocol_Visible();
                    _enableGroupBoxes_Protocol_Visible();

                    // The transmission period arrives in seconds. It is shown in days (combo index
                    // 1) when it is a positive whole number of days, and otherwise in hours (index
                    // 0). For example 172800 s is 48 h, which gives 2 days, and 7200 s gives 2
                    // hours. A period of 0 stays at 0 hours because of the > 0 test, and 5400 s
                    // truncates to 1 hour.
                    int periodeSec = dataLoggerParameterBean.transmission.IPeriod_Transmission;
                    int periodeHeures = periodeSec / 3600;
                    if ((periodeHeures % 24 == 0) && (periodeHeures > 0))
                    {
                        int jours = periodeHeures / 24;
                        numericUpDownPeriodeTransfert.Text = jours.ToString();
                        comboBoxPeriodeTransfert.SelectedIndex = 1;
                    }
                    else
                    {
                        numericUpDownPeriodeTransfert.Text = periodeHeures.ToString();
                        comboBoxPeriodeTransfert.SelectedIndex = 0;
                    }
                    int iProfMaxTransfert = dataLoggerParameterBean.transmission.IMaximum_Depth;
                    textBoxProfMaxTransfert.Text = iProfMaxTransfert.ToString();
                    // Receives the period in hours even when the days display was chosen above.
                    _setTextBoxSoit(iProfMaxTransfert, periodeHeures);
                    int iReference = dataLoggerParameterBean.transmission.IReference;
                    // The reference is a count of seconds since 1970-01-01 UTC. It is turned into
                    // local time so that the day, hour and minute match the user's clock.
                    DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    dt = dt.AddSeconds(iReference);
                    DateTime dtRefLocal = dt.ToLocalTime();
                    int minutes = dtRefLocal.Minute;
                    int heures = dtRefLocal.Hour;
                    // DayOfWeek numbers Sunday as 0, while the combo box starts on Monday.
                    // Subtracting 1 and wrapping negatives gives Monday 0 through Sunday 6, so
                    // Sunday becomes -1 + 7 = 6.
                    int jour = (int)dtRefLocal.DayOfWeek;
                    jour -= 1;
                    if (jour < 0)
                    {
                        jour += 7;
                    }
                    jour %= 7;
                    comboBoxJour.SelectedIndex = jour;
                    textBoxHeure.Text = heures.ToString();
                    textBoxMinute.Text = minutes.ToString();

                    PSetChecked(checkBoxPressionAthmo, dataLoggerParameterBean.transmission.BSend_Atmospheric_Pressure);
                    PSetChecked(checkBoxTensionPiles, dataLoggerParameterBean.transmission.BSend_Battery_Voltage);
                    PSetChecked(checkBoxTemperatureAir, dataLoggerParameterBean.transmission.BSend_Air_Temp);
                    PSetChecked(checkBoxTemperatureEau, dataLoggerParameterBean.transmission.BSend_Water_Temp);
                    PSetChecked(checkBoxPressionEau, dataLoggerParameterBean.transmission.BSend_Water_Pressure);
                    PSetChecked(checkBoxMesure, dataLoggerParameterBean.transmission.BSend_Measure);

                    //ftp
                    PSetText(textBoxFTP_IP, dataLoggerParameterBean.ftp.StrHostName_FTP);
                    PSetText(textBoxFTP_Repertoire, dataLoggerParameterBean.ftp.StrDirectory);
                    PSetText(textBoxFTP_NomFichier, dataLoggerParameterBean.ftp.StrFileName);
                    PSetText(textBoxFTP_Login, dataLoggerParameterBean.ftp.StrLogin_FTP);
                    PSetText(textBoxFTP_Pwd, dataLoggerParameterBean.ftp.StrPassword_FTP);
                    PSetInt(textBoxFTP_NoPort, dataLoggerParameterBean.ftp.IPort_FTP);
                    PSetChecked(checkBoxFTP_LZO, dataLoggerParameterBean.ftp.BCompression);
                    PSetChecked(checkBoxFTPPassif, dataLoggerParameterBean.ftp.BPassive);
                    PSetComboboxIndex(comboBoxFTPFormat, (int)(dataLoggerParameterBean.ftp.Ifile_format));

                    //mqtt
                    PSetText(textBoxMQTT_IP, dataLoggerParameterBean.mqtt.StrHostName_MQTT);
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

                    //sms
                    PSetText(textBoxSMS_NoTelephone, dataLoggerParameterBean.sms.StrPhone_number);

                    //alarmes
                    PSetComboboxIndex(comboBoxAlarme1, dataLoggerParameterBean.alarms[0].IActivation);
                    // Alarm thresholds are stored as integers scaled by 1000 and shown as
                    // decimals, so 2500 is displayed as 2.5. _prepareParam3_Alarmes applies the
                    // reverse scaling.
                    PSetMeasureDouble(numericUpDownAlarme1Seuil, (double)dataLoggerParameterBean.alarms[0].IThreshold / 1000.0);
                    PSetInt(textBoxAlarme1Hysteresis, dataLoggerParameterBean.alarms[0].IHysteresis);
                    PSetChecked(checkBoxAlarme1TransmettreMesures, dataLoggerParameterBean.alarms[0].BSend_measures);
                    PSetText(textBoxAlarme1_NoTelephone, dataLoggerParameterBean.alarms[0].StrPhone_numbers);
                    PSetText(textBoxAlarme1Texte, dataLoggerParameterBean.alarms[0].StrText);

                    PSetComboboxIndex(comboBoxAlarme2, dataLoggerParameterBean.alarms[1].IActivation);
                    PSetMeasureDouble(numericUpDownAlarme2Seuil, (double)dataLoggerParameterBean.alarms[1].IThreshold / 1000.0);
                    PSetInt(textBoxAlarme2Hysteresis, dataLoggerParameterBean.alarms[1].IHysteresis);
                    PSetChecked(checkBoxAlarme2TransmettreMesures, dataLoggerParameterBean.alarms[1].BSend_measures);
                    PSetText(textBoxAlarme2_NoTelephone, dataLoggerParameterBean.alarms[1].StrPhone_numbers);
                    PSetText(textBoxAlarme2Texte, dataLoggerParameterBean.alarms[1].StrText);

                    // Any non-zero scheduler value counts as running. m_bEnMarche is used later to
                    // refuse a forced measurement while the logger is stopped.
                    m_bEnMarche = (dataLoggerParameterBean.control.IScheduler != 0);
                    radioMarche.Checked = m_bEnMarche;
                    radioArret.Checked = !m_bEnMarche;
                    Util_forms.SetMarcheArretColors((m_bEnMarche) ? E3State.State_On : E3State.State_Off, in radioMarche, in radioArret);
                    _enableRadiosMarcheArrete(true);
                }
                catch (Exception ex)
                {
                    Util_log.LogDebugMessage("ERREUR remplissage onglets de parametrage\nException:" + ex.Message, ELog_Level.Log_Error);
                }

                // The modified flag is cleared after the fill, even when an exception stopped it
                // partway.
                this.SetSettingsChanged(false);
            }
        }

        private void ButtonAlarmesLire_Click(object sender, EventArgs e)
        {
            // With Continue, returning false stops the read, and the unsaved edits are left in
            // place.
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Continue))
            {
                return;
            }
            // A non-null result means the read succeeded. The tabs are then filled from
            // m_dataLoggerParameterBean and not from the returned value.
            if (null != _parameters_Read())
            {
                _remplitOngletsParametres(m_dataLoggerParameterBean);
            }
        }

        private void ButtonAlarmesEcrire_Click(object sender, EventArgs e)
        {
            // Saves all tabs, not only the alarms, and shows the confirmation message on success.
            this.Enregistrer_Parametres(true);
        }

        /// <summary>
        /// Validates both alarms' inputs and builds a bean that carries only the version and the
        /// two alarms. It returns false at the first invalid field and leaves the output null.
        /// </summary>
        private bool _prepareParam3_Alarmes(out CDataLoggerParametersBean dataLoggerParametersBean)
        {
            dataLoggerParametersBean = null;
            // These parallel lists are indexed by alarm number (0 or 1), so each list must keep
            // alarm 1 first and alarm 2 second.
            List<ComboBox> listComboBox = new List<ComboBox>() { comboBoxAlarme1, comboBoxAlarme2 };
            List<Control> listControlDoubleVal = new List<Control>() { numericUpDownAlarme1Seuil, numericUpDownAlarme2Seuil };
            List<Control> listControlIntVal = new List<Control>() { textBoxAlarme1Hysteresis, textBoxAlarme2Hysteresis };
            List<CheckBox> listCheckVal = new List<CheckBox>() { this.checkBoxAlarme1TransmettreMesures, this.checkBoxAlarme2TransmettreMesures };
            List<Control> listControlTel = new List<Control>() { textBoxAlarme1_NoTelephone, textBoxAlarme2_NoTelephone };
            List<Control> listControlString = new List<Control>() { textBoxAlarme1Texte, textBoxAlarme2Texte };
            int[] listComboVal = new int[2];
            double[] listMeasureVal_mm = new double[2];
            int[] listIntVal = new int[2];
            bool[] listTransmettreVal = new bool[2];
            string[] listPhoneVal = new string[2];
            string[] listTextVal = new string[2];
            for (int alarme = 0; alarme < 2; alarme++)
            {
                listComboVal[alarme] = listComboBox[alarme].SelectedIndex;
                // The threshold must lie between 0.0 and 500.0 in display units. The field name
                // passed in is numbered from 1 for the user.
                if (!Util_forms._read_DoubleValue_In_GUI(listControlDoubleVal[alarme],
                    string.Format(L._T_("Seuil alarme No {0}"), (alarme + 1)),
                    true, true,
                    0.0,
                    500.0,
                    0.0,
                    out listMeasureVal_mm[alarme]))
                {
                    return false;
                }

                if (!Util_forms._read_IntValue_In_GUI(listControlIntVal[alarme],
                    string.Format(L._T_("Hystérésis alarme No {0}"), (alarme + 1)),
                    true, true,
                    0,
                    ALARME_HYSTERESIS_MM_MAX,
                    0,
                    out listIntVal[alarme]))
                {
                    return false;
                }

                listTransmettreVal[alarme] = listCheckVal[alarme].Checked;

                // The phone numbers are read with limits 0 and 255, and the alarm text below with
                // 0 and 63.
                if (!Util_forms._read_StringValue_In_GUI(listControlTel[alarme],
                    string.Format(L._T_("No des téléphones alarme No {0}"), (alarme + 1)), false, true,
                    0, 255,
                    out listPhoneVal[alarme]))
                {
                    return false;
                }

                if (!Util_forms._read_StringValue_In_GUI(listControlString[alarme],
                    string.Format(L._T_("Texte alarme No {0}"), (alarme + 1)), false, true,
                    0, 63,
                    out listTextVal[alarme]))
                {
                    return false;
                }
            }

            // Identification is set to null, so this bean carries alarm settings only. The version
            // is copied from the last bean read from the logger.
            dataLoggerParametersBean = new CDataLoggerParametersBean() { IVersion = m_dataLoggerParameterBean.IVersion, identification = null, alarms = new List<CAlarm_Parameters>() };
            for (int alarme = 0; alarme < 2; alarme++)
            {
                dataLoggerParametersBean.alarms.Add(
                 new CAlarm_Parameters()
                 {
                     IActivation = listComboVal[alarme],
                     IThreshold = (int)(listMeasureVal_mm[alarme] * 1000.0),
                     IHysteresis = listIntVal[alarme],
                     BSend_measures = listTransmettreVal[alarme],
                     StrPhone_numbers = listPhoneVal[alarme],
                     StrText = listTextVal[alarme]
                 });
            }
            return true;
        }

        private bool _ecrireParam3_Alarmes(bool bDisplayOk, in CDataLoggerParametersBean dataLoggerParametersBean)
        {
            // Sends the partial alarm bean as one parameter-set command. Only Cmd_Ok counts as
            // success.
            Command_Parameter_Write_Set set = new Command_Parameter_Write_Set(this, m_appliMultiCanal, dataLoggerParametersBean);
            return (set.ProcessCommand(bDisplayOk) == CommandDataLogger.ECommandError.Cmd_Ok);
        }



        /// <summary>
        /// Every tab is validated before anything is written, so an input error leaves the logger
        /// untouched. The writes then run as measures, transmission, alarms, and a failed write
        /// stops the ones after it. Only the last write is given bMessageIfOk, so the user sees at
        /// most one success message. The modified flag is cleared only when all three writes
        /// succeed.
        /// </summary>
        public override bool Enregistrer_Parametres(bool bMessageIfOk)
        {
            if (!_prepareParam1_Mesures(out var dataLoggerMeasuresParametersBean))
            {
                return false;
            }
            if (!_prepareParam2_Transmission(
                out var dataLoggerTransmissionParameterBean,
                out var dataLoggerftpParameterBean,
                out var dataLoggerMQTTParameterBean))
            {
                return false;
            }
            if (!this._prepareParam3_Alarmes(out var dataLoggerparam3_AlarmesParametersBean))
            {
                return false;
            }

            if (!_ecrireParam1_Mesures(false, dataLoggerMeasuresParametersBean))
            {
                return false;
            }
            // Compares the new measure settings with the bean read earlier, which has not been
            // refreshed yet, and forces a measurement only when UpdateMeasureNeeded says the
            // change requires it.
            if (m_dataLoggerParameterBean.UpdateMeasureNeeded(dataLoggerMeasuresParametersBean))
            {
                _forceAndDisplayMeasure(false);
            }
            if (!_ecrireParam2_Transmission(false, dataLoggerTransmissionParameterBean, dataLoggerftpParameterBean, dataLoggerMQTTParameterBean))
            {
                return false;
            }
            if (!_ecrireParam3_Alarmes(bMessageIfOk, dataLoggerparam3_AlarmesParametersBean))
            {
                return false;
            }
            this.SetSettingsChanged(false);
            return true;
        }

        private void BtnMiseAHeure_Click(object sender, EventArgs e)
        {
            // The entry dialog is seeded with the PC's local time. The chosen time comes back
            // through MiseAHeure_Click.
            FormSaisieHeure formSaisieHeure = new FormSaisieHeure(this, DateTime.Now);
            formSaisieHeure.ShowDialog();
        }

        public override bool MiseAHeure_Click(DateTime dt_Local)
        {
            // Sends the local date and time to the logger. The displayed date is updated only
            // after the command succeeds, so a failure leaves the old display.
            Command_Date_Write DateTimeWrite = new Command_Date_Write(this, m_appliMultiCanal, dt_Local);
            CommandDataLogger.ECommandError error = DateTimeWrite.ProcessCommand(true);
            if (error != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                return false;
            }
            UpdateDateTime(dt_Local);
            return true;
        }

        private void BtnMiseEchelle_Click(object sender, EventArgs e)
        {
            // Save_do_not_ask is passed so that pending edits are handled before the offset is
            // changed. A false return cancels the scaling.
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Save_do_not_ask))
            {
                return;
            }
            // Scaling needs a current measurement, because the new offset is computed from it.
            if (!_updateMesuresInstant())
            {
                _erreur_operation(this, EOperation.Op_Mise_a_echelle, L._T_("mesures courantes inconnues"));
                return;
            }

            FormSaisieVal.d_updateFormSaisieValue _dFonction = new FormSaisieVal.d_updateFormSaisieValue(this.MiseEchelle_Click);

            // The dialog starts from the currently displayed level or drawdown text, accepts
            // values from -500.0 to 500.0, and calls MiseEchelle_Click with the value entered.
            FormSaisieVal formSaisieVal = new FormSaisieVal(this, txtBoxDernieresMesures_NiveauOuRattement.Text, _dFonction, -500.0, 500.0);
            if (formSaisieVal.CanUseLastMesasure())
            {
                formSaisieVal.ShowDialog();
            }
        }

        /// <summary>
        /// Computes a new offset so that the current measurement becomes newValue_mm, and writes it
        /// as a single parameter. The settings are then re-read and a measurement is forced, so the
        /// display reflects the new offset. All errors are reported through _erreur_operation,
        /// which returns false.
        /// </summary>
        public override bool MiseEchelle_Click(double newValue_mm, ContainerControl parentControl)
        {
            try
            {
                double oldOffsetValue_mm = m_dataLoggerParameterBean.measure.IOffset_Measure;
                if (!_getCurrent_MeasureAndOffset(parentControl, EOperation.Op_Mise_a_echelle, newValue_mm,
                    out double currentValue_mm, out double newOffsetValue_mm))
                {
                    return false;
                }
                Util_log.LogDebugMessage("Change " + m_eMeasure_Type.ToString() + " ancien=" + currentValue_mm + " a " + newValue_mm + " mm, diff=" + (newValue_mm - currentValue_mm),
                                                                                ELog_Level.Log_Info);
                Util_log.LogDebugMessage("Change offset ancien=" + oldOffsetValue_mm + " a " + newOffsetValue_mm + " mm, diff=" + (newOffsetValue_mm - oldOffsetValue_mm),
                                                                                ELog_Level.Log_Info);

                // The offset is rounded to a whole number and formatted with the invariant
                // culture, so the decimal separator does not depend on the PC's regional settings.
                Command_Parameter_Write_Single offset = new Command_Parameter_Write_Single(parentControl, m_appliMultiCanal, Command_Parameter_Write_Single.EWriteCommand.offset, Math.Round(newOffsetValue_mm).ToString(System.Globalization.CultureInfo.InvariantCulture));
                CommandDataLogger.ECommandError cmdError = offset.ProcessCommand(true);
                if (cmdError != CommandDataLogger.ECommandError.Cmd_Ok)
                {
                    return false;
                }
                // on relit les parametres (avec le nouvel offset)
                this._parameters_Read();
                this._forceAndDisplayMeasure(false);
            }
            catch (Exception ex)
            {
                return this._erreur_operation(parentControl, EOperation.Op_Mise_a_echelle, string.Format(L._T_("Exception : {0}"), ex));
            }
            return true;
        }

        /// <summary>
        /// Converts the current level or drawdown, held in metres as nullable values, to
        /// millimetres and derives the offset that would make it read newValue_mm. For example,
        /// with an old offset of 100, a current level of 2.000 m (2000 mm) and a target of 2050 mm,
        /// the new offset is 100 + 2050 - 2000 = 150. It returns false with an error dialog when
        /// the measurement or the measure type is unknown.
        /// </summary>
        private bool _getCurrent_MeasureAndOffset(ContainerControl parentControl, EOperation eOperation, double newValue_mm,
            out double currentValue_mm, out double newOffset_mm)
        {
            // Both outputs must be assigned before any early return, so they start at 0.0.
            newOffset_mm = currentValue_mm = 0.0;
            try
            {
                double oldValue_mm = m_dataLoggerParameterBean.measure.IOffset_Measure;
                switch (m_eMeasure_Type)
                {
                    case EMeasure_Type.Niveau:
                        if (!m_MeasureNiveau_m.HasValue)
                        {
                            return _erreur_operation(parentControl, eOperation, L._T_("niveau courant inconnu"));
                        }
                        currentValue_mm = ((double)m_MeasureNiveau_m) * 1000.0;
                        newOffset_mm = oldValue_mm + newValue_mm - currentValue_mm;
                        break;
                    case EMeasure_Type.Rabattement:
                        if (!m_MeasureRabattement_m.HasValue)
                        {
                            return _erreur_operation(parentControl, eOperation, L._T_("rabattement courant inconnu"));
                        }
                        currentValue_mm = ((double)m_MeasureRabattement_m) * 1000.0;
                        newOffset_mm = oldValue_mm + newValue_mm - currentValue_mm;
                        break;
                    default:
                        return _erreur_operation(parentControl, eOperation, L._T_("type de mesure courant inconnu"));
                }
                return true;
            }
            catch (Exception ex)
            {
                return this._erreur_operation(parentControl, eOperation, string.Format(L._T_("Exception : {0}"), ex));
            }
        }

        /// <summary>
        /// Logs the message, shows it in an error box owned by parentControl, and always returns
        /// false, so callers can return its result directly on failure.
        /// </summary>
        private bool _erreur_operation(Control parentControl, EOperation eOperation, string sInfo)
        {
            string str;
            switch (eOperation)
            {
                case EOperation.Op_Mise_a_echelle:
                    str = string.Format(L._T_("Erreur lors de la mise à l'échelle :\n{0}"), sInfo);
                    break;
                case EOperation.Op_TiranAir:
                    str = string.Format(L._T_("Erreur lors de l'affectation du tirant d'air:\n{0}"), sInfo);
                    break;
                default:
                    str = string.Format(L._T_("Erreur :\n{0}"), sInfo);
                    break;
            }
            Util_log.LogDebugMessage(str, ELog_Level.Log_Error);
            MessageBox.Show(
                parentControl,
                str,
                L._T_("Erreur"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
            return false;
        }


        private void BtnForceMesure_Click(object sender, EventArgs e)
        {
            // A measurement can only be forced while the logger is marked as running. Otherwise
            // the user gets the stopped message.
            if (!m_bEnMarche)
            {
                this._msgLH_Stopped();
                return;
            }
            _forceAndDisplayMeasure(true);
        }

        /// <summary>
        /// Starts a measurement on the logger, waits, then refreshes the instant values. The result
        /// is false when the start command fails, and otherwise whatever _updateMesuresInstant
        /// returns.
        /// </summary>
        private bool _forceAndDisplayMeasure(bool bDisplayMessageBox)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // The lock keeps other users of m_currrentMeassure_Locker out while the start command
            // runs and during the wait that follows.
            lock(m_currrentMeassure_Locker)
            { 
                Command_Start start = new Command_Start(this, m_appliMultiCanal, EType_Data.Mesures);
                var cmdError = start.ProcessCommand(true);
                if (cmdError != CommandDataLogger.ECommandError.Cmd_Ok)
                {
                    // The cursor is restored on the failure path too, because this early return
                    // skips the reset further down.
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return false;
                }

                // Un peu d'attente avant lecture.
                Thread.Sleep(3000);

                System.Windows.Forms.Cursor.Current = Cursors.Default;
                if (bDisplayMessageBox)
                {
                    MessageBox.Show(
                         this,
                         L._T_("Lancement d'une mesure réussi"),
                         L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // The refresh runs after the lock is released.
            return this._updateMesuresInstant();
        }

        public override void SaveFile(string sFile)
        {
            // Save_and_Continue is passed, so pending edits are written to the logger first. The
            // file then holds what is read back from the logger, not the raw contents of the tabs.
            if (!this.CheckSettingsChanged(ESettings_Modified_Choice.Save_and_Continue))
            {
                return;
            }
            TextWriter textWriter = null;
            try
            {
                // A null read ends the save without a message. The finally block still runs, with
                // the writer still null.
                if (null == _parameters_Read())
                {
                    return;
                }
                this._remplitOngletsParametres(m_dataLoggerParameterBean);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(CDataLoggerParametersBean));
                textWriter = new StreamWriter(sFile);
                // Serializes m_dataLoggerParameterBean, which the read above has just refreshed.
                xmlSerializer.Serialize(textWriter, this.m_dataLoggerParameterBean);
            }
            catch (Exception e)
            {
                string mssgErr = string.Format(L._T_("Impossible d'enregistrer les paramètres !\n{0}"), e.Message);
                Util_log.LogDebugMessage(mssgErr, ELog_Level.Log_Error);
                MessageBox.Show(this, mssgErr, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Closing the writer in finally flushes and releases the file whether or not
                // serialization threw.
                if (null != textWriter)
                {
                    textWriter.Close();
                }
            }
        }

        /// <summary>
        /// Loads an XML settings file into the tabs only and sends nothing to the logger. The
        /// buttons are enabled only while connected, so the loaded values can then be written with
        /// a save.
        /// </summary>
        public override void ChargeFile(string sFile)
        {
            try
            {
                // FromTypes returns one serializer for each type given, so index 0 is the
                // serializer for CDataLoggerParametersBean.
                XmlSerializer xmlSerializer = XmlSerializer.FromTypes(new Type[] { typeof(CDataLoggerParametersBean) })[0];
                TextReader textReader = new StreamReader(sFile);
                var parametersBean = (CDataLoggerParametersBean)xmlSerializer.Deserialize(textReader);
                textReader.Close();
                this._remplitOngletsParametres(parametersBean);
                if (m_formPrinc.IsConnect)
                {
                    base.EnableButtons(true);
                }
            }
            catch (Exception ex)
            {
                Util_log.LogDebugMessage("ChargeFile Exception chargement fichier xml de parametrages :" + ex.Message,
                            ELog_Level.Log_Error);
                // Any load error shows the generic file-format message, and the exception text
                // goes only to the log.
                MessageBox.Show(this, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_FORMAT), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// eSensor 0 selects the recorder update label and 1 the sensor update label. Any other
        /// value is ignored. Calls from other threads are re-posted to the label's thread.
        /// </summary>
        public override void SetLabelState(int eSensor, string sState, Color color)
        {
            Label label;
            switch (eSensor)
            {
                case 0:
                    label = this.labelEtatAvancementMAJEnregistreur;
                    break;
                case 1:
                    label = this.labelEtatAvancementMAJCapteur;
                    break;
                default:
                    return;
            }
            if (label.InvokeRequired)
            {
                label.BeginInvoke(new d_setLabelState(this.SetLabelState), new object[] { eSensor, sState, color });
            }
            else
            {
                label.Text = sState;
                label.ForeColor = color;
            }
        }

        private void ButtonChargeTableauMesures_Click(object sender, EventArgs e)
        {
            _readAndDisplay_History(EType_Data.Mesures);
        }

        /// <summary>
        /// Reads measurement history or the transmission log on ReadFileXmlWorker while a modal
        /// wait form is shown. It sorts and displays the result only when the read was not
        /// cancelled.
        /// </summary>
        private void _readAndDisplay_History(EType_Data eType_Data)
        {
            if (this._isBusy())
            {
                return;
            }

            // A negative value means the unit could not be read, so nothing is cleared or started.
            int iProfondeurActionHeures = this._readProfondeurHeures(eType_Data);
            if (iProfondeurActionHeures < 0)
            {
                return;
            }

            bool bClearData;
            switch (eType_Data)
            {
                case EType_Data.Mesures:
                    // Stored data is cleared only when there is no history yet or the requested
                    // depth in hours has changed. With the same depth, the existing data is kept
                    // and the append counter is reset.
                    bClearData = m_historyMeasures == null || (iProfondeurActionHeures != m_historyMeasures.IProfondeurHeures);
                    this._clearMeasuresHistoric(bClearData);
                    break;
                case EType_Data.Journal_Transmissions:
                    bClearData = m_historyLogsJT == null || (iProfondeurActionHeures != m_historyLogsJT.IProfondeurHeures);
                    this._clearJournalTransmission(bClearData);
                    break;
                default:
                    return;
            }

            bool bError = false;
            string mssg = string.Format(L._T_("Lecture des données {0}"), Util_LH.SGetTypeFichier_string(eType_Data));
            WaitForm waitForm = new WaitForm(this, false) { Text = mssg };
            waitForm.LabelWait.Text = mssg + " ...";

            // The worker receives the wait form, the data type and the depth in this order.
            var argForThread = new object[3] { waitForm, eType_Data, iProfondeurActionHeures };

            // CAppliFFS.Instance stays locked from the start of the worker until the dialog closes
            // or the cancelled worker signals, and finally releases it even if an exception is
            // thrown.
            Monitor.Enter(CAppliFFS.Instance);
            try
            {
                ReadFileXmlWorker.RunWorkerAsync(argForThread);

                // ShowDialog blocks until the form closes. Cancel is the user's abort, while any
                // other result is taken as a finished read.
                if (waitForm.ShowDialog() == DialogResult.Cancel)
                {
                    // Envoi l'evenement cancel au thread.
                    ReadFileXmlWorker.CancelAsync();
                    waitForm.LabelWait.Text = L._T_("Lecture annulée...");
                    waitForm.ButtonCancel.Hide();
                    // The form is shown again without being modal and without its cancel button,
                    // so the user sees the cancellation while this thread waits for the worker.
                    waitForm.Show();
                    waitForm.Update();

                    // On attend que le thread se termine avant de poursuivre.
                    waitForm.AutoReset.WaitOne();
                    // A cancelled read skips sorting and display, so partial data is not shown and
                    // the stored depth is not updated.
                    bError = true;
                }
            }
            finally
            {
                Monitor.Exit(CAppliFFS.Instance);
            }

            if (!bError)
            {
                switch (eType_Data)
                {
                    case EType_Data.Mesures:
                        if (Util_mesures.Trier_Mesures<CDataLoggerMeasuresHisto, CMeasureHisto>(in m_historyMeasures))
                        {
                            this._displayMeasures();
                            // The depth is recorded only after a successful sort, so the next read
                            // with the same depth keeps this data.
                            m_historyMeasures.IProfondeurHeures = iProfondeurActionHeures;
                        }
                        break;
                    case EType_Data.Journal_Transmissions:
                        if (Util_mesures.Trier_Mesures<CDataLoggerEvents, CEvent>(in m_historyLogsJT))
                        {
                            this._displayLogJT();
                            m_historyLogsJT.IProfondeurHeures = iProfondeurActionHeures;
                        }
                        break;
                }
            }
            waitForm.Close();
        }

        /// <summary>
        /// Converts the depth field and its unit into hours: index 0 is hours, 1 is days (x24), and
        /// 2 is months counted as 31 days (x744). For example 3 days gives 72 and 2 months gives
        /// 1488. An unknown unit or data type returns -1.
        /// </summary>
        private int _readProfondeurHeures(EType_Data eType_Data)
        {
            NumericUpDown numUpDown;
            ComboBox comboUnit;
            switch (eType_Data)
            {
                case EType_Data.Mesures:
                    numUpDown = this.numUpDownMesuresHistoriques_Profondeur;
                    comboUnit = this.cbBoxMesuresHistoriques_ProfondeurUnite;
                    break;
                case EType_Data.Journal_Transmissions:
                    numUpDown = this.numericUpDownJT_Profondeur;
                    comboUnit = this.comboBoxJT_ProfondeurUnite;
                    break;
                default:
                    return -1;
            }
            // An empty field is reset to zero, so the Value read next matches what the user sees.
            if (0 == numUpDown.Text.Length)
            {
                numUpDown.Value = decimal.Zero;
            }
            int val = decimal.ToInt32(numUpDown.Value);
            switch (comboUnit.SelectedIndex)
            {
                case 0: // heures
                    break;
                case 1: // jours
                    val *= 24;
                    break;
                case 2: // mois
                    val *= 24 * 31;
                    break;
                default:
                    return -1;
            }
            return val;
        }

        /// <summary>
        /// Clears the grid rows and the stored history only when bReallyClear is true. The append
        /// counter is reset in both cases whenever a history object exists.
        /// </summary>
        private void _clearMeasuresHistoric(bool bReallyClear)
        {
            if (bReallyClear)
            {
                this.dataGridViewMesuresHistoriques_Tableau.Rows.Clear();
                if (null != this.m_historyMeasures)
                {
                    ((IDataLoggerHistoryBase)m_historyMeasures).ClearDatas();
                }
            }
            if (null != this.m_historyMeasures)
            {
                this.m_historyMeasures.NbItemAppended = 0;
            }
        }
    }
}
