/*
 * Connection, live-measure and parameter-editing logic for the V2 borehole probe tab.
 * Connect_actions accepts only USB, checks the connection and version, reads the logger's
 * parameters and current measure through command objects, and sets up the controls for the
 * transmission protocol. It then starts two timers: one checks the link and one refreshes the
 * instant-measure tab. Both skip a tick while a background worker is busy, and both call
 * Deconnect_actions when the link is lost. _prepareParam1_Mesures validates every field and builds
 * a new parameter bean. That bean reuses the version and offset of the last bean read into
 * m_dataLoggerParameterBean, so a successful read must come first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using IHM_capteurs.DataLogger;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.DataLogger.Bean.ParametersV2;
using IHM_capteurs.Formes;
using IHM_capteurs.DataLogger.Command;
using static IHM_capteurs.DataLogger.Util_LH;
using static IHM_capteurs.TabSondeForageControl;
using static IHM_capteurs.Utils.Util_forms;

namespace IHM_capteurs
{
    public sealed partial class TabSondeForageControlV2 : TabControlPere, IFormLocalizable
    {

        /// <summary>
        /// Sends a background worker's progress to the progress bar of the device being updated
        /// (logger or SFP sensor). Any other m_eSensor_Updated value leaves both bars unchanged.
        /// </summary>
        private void UpdateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (m_eSensor_Updated)
            {
                case ESensor.Datalogger:
                    progressBarEnregistreur.Value = e.ProgressPercentage;
                    break;
                case ESensor.SFP:
                    progressBarCapteur.Value = e.ProgressPercentage;
                    break;
            }
        }

        /// <summary>
        /// Binds the combo to (description, integer value) pairs, one for each member of enum T. If
        /// T is not an enum, it returns without touching the combo.
        /// </summary>
        private void fillCombo<T>(System.Windows.Forms.ComboBox cbo)
        {
            // BaseType of an enum type is System.Enum, so any other type stops here.
            if (typeof(T).BaseType != typeof(System.Enum))
                return;

            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            foreach (var c in Enum.GetValues(typeof(T)))
            {
                // The integer comes from parsing the member's own name back through Enum.Parse and
                // casting it to int. The displayed key is the member's description text.
                list.Add(new KeyValuePair<string, int>(DescriptionValueOf((Enum)c), (int)Enum.Parse(typeof(T), c.ToString())));
            }
            // Data binding replaces the item list. SelectedValue then returns the boxed int from
            // "Value", which _prepareParam1_Mesures unboxes straight into the enum type.
            cbo.DataSource = list;
            cbo.DisplayMember = "Key";
            cbo.ValueMember = "Value";
        }

        private void initCombos()
        {
            cboCompType.Items.Clear();
            fillCombo<EType_Compensation>(cboCompType);

            cboTempReference.Items.Clear();
            fillCombo<ETemperature_Ref>(cboTempReference);
        }

        /// <summary>
        /// The order matters here. Tab data and displayed histories are reset first, then the
        /// connection type and version are checked. Parameters are read next, and controls are
        /// configured and enabled only after that. Any false return leaves the tab with its pages
        /// and buttons in the state they were in before the call.
        /// </summary>
        public override bool Connect_actions(string type, string dataFilePath, string xmlFiles_MesuresAndLog, bool bConnectProduct)
        {
            InitTabControlPereData();

            _clearTexts();
            _clearMeasuresHistoric(true);
            _clearJournalTransmission(true);

            Util_log.LogDebugMessage("connect type=" + type, ELog_Level.Log_Debug);
            // The connection type string is compared, ignoring case, with the name of
            // TYPE_CONNEX.USB. Any other type shows a message and aborts.
            if (!type.Equals(Enum.GetName(typeof(TYPE_CONNEX), TYPE_CONNEX.USB), StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show(this, L._T_("Type de connexion non implémentée. Choisir un autre type de connexion"), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }


            // The product must already be connected at the main form level, and InitInfosVersion
            // must succeed. InitInfosVersion sets m_isLHV2, which is tested next.
            if (!m_formPrinc.IsConnect || !InitInfosVersion(bConnectProduct))
                return false;

            // Enregistreur version 1 : rien n'est lu en V2, FormPrinc lit m_isLHV2 (faux) après l'échec
            if (!m_isLHV2)
                return false;

            // la voie conductivité n'est proposée au transfert qu'avec un capteur SFP-C
            initLstConfPeriodTransfert();


            // Reads the parameters and then the current measure. Only a failed parameter read
            // aborts the connection; a failed measure read is ignored at this step.
            if (!_parameters_Read_All())
                return false;

            // The protocol comes from the parameters just read. It decides which buttons, texts
            // and group boxes are built, enabled and shown.
            DataLogger.Util_LH.EProtocol_Transmission iProtocol = (DataLogger.Util_LH.EProtocol_Transmission)m_dataLoggerParameterBean.transmission.IProtocol;
            _initialise_GUI_Parameters_Items(m_isLH_Communiquant, iProtocol, m_bConductivityAvailable);

            _enableTabPages(true, iProtocol);

            // The instant-measure timer is started here only when its tab is already selected.
            // Otherwise TabMesInstant_Enter starts it. The 100 gives a near-immediate first
            // refresh, and the tick handler then lengthens the interval.
            if (tabControlSondeForage.SelectedTab == tabMesInstant)
            {
                m_timerMAJ_MesuresInstantanees.Interval = 100;
                m_timerMAJ_MesuresInstantanees.Start();
            }
            // The link-check timer runs for the whole connection and is only stopped by
            // Deconnect_actions.
            m_timerConnexion.Start();

            EnableButtons(true);
            _enableTexts(true);
            _enableTexts_Visible();
            _enableTexts_Protocol(true);
            _enableTexts_Protocol_Visible();

            _enableGroupBoxes_Protocol();
            _enableGroupBoxes_Protocol_Visible();

            // Fills the parameter tabs from the bean read by _parameters_Read_All, which is
            // non-null at this point.
            if (m_dataLoggerParameterBean != null)
                _remplitOngletsParametres(m_dataLoggerParameterBean);
            return true;
        }


        /// <summary>
        /// This overload without a type or file paths never connects.
        /// </summary>
        public override bool Connect_actions(bool bConnectProduct)
        {
            return false;
        }


        /// <summary>
        /// True while any of the three background workers is running. Both timer handlers skip
        /// their tick in that case, so no logger command is sent while a worker is active.
        /// </summary>
        private bool _isBusy()
        {
            return (ReadFileXmlWorker.IsBusy || ExportToFile_Worker.IsBusy || UpdateWorker.IsBusy);
        }

        public override bool Deconnect_actions(bool bForce)
        {
            // Called from the timer threads as well, so the work runs on the UI thread.
            if (InvokeRequired)
                return (bool)Invoke(new Func<bool, bool>(Deconnect_actions), bForce);

            // Pending GUI changes are discarded. When bForce is true the user is not asked first;
            // otherwise the Discard choice is passed to CheckSettingsChanged. A false result
            // cancels the disconnection and leaves everything running.
            if (!CheckSettingsChanged(bForce ? ESettings_Modified_Choice.Discard_do_not_ask : ESettings_Modified_Choice.Discard))
                return false;

            // CancelAsync only requests cancellation. The workers may still be finishing when this
            // method returns.
            if (ReadFileXmlWorker.IsBusy)
                ReadFileXmlWorker.CancelAsync();
            if (UpdateWorker.IsBusy)
                UpdateWorker.CancelAsync();
            if (ExportToFile_Worker.IsBusy)
                ExportToFile_Worker.CancelAsync();

            // Close disposes the timers. Connect_actions only calls Start on them again, so the
            // fields are recreated here for the next connection.
            if (m_timerConnexion != null)
            {
                m_timerConnexion.Stop();
                m_timerConnexion.Close();
            }
            if (m_timerMAJ_MesuresInstantanees != null)
            {
                m_timerMAJ_MesuresInstantanees.Stop();
                m_timerMAJ_MesuresInstantanees.Close();
            }
            // After the Close calls, this recreates both timer fields so the next Connect_actions
            // finds timers it can start.
            _init_Timers();

            // aucun is passed as the protocol together with false, to disable the tab pages while
            // no logger is connected.
            _enableTabPages(false, EProtocol_Transmission.aucun);
            Util_forms.SetMarcheArretColors(E3State.State_Off, radioMarche, radioArret);
            _enableRadiosMarcheArrete(false);
            labelEnregisteurNoSerie_Valeur.Text = "";

            ResetLabelState(0);
            ResetLabelState(1);

            return true;
        }



        /// <summary>
        /// When called from a worker or timer thread, the change is posted to the UI thread with
        /// BeginInvoke, which does not wait. Both run/stop radios always share one Enabled state.
        /// </summary>
        private void _enableRadiosMarcheArrete(bool bEnabled)
        {
            if (this.InvokeRequired)
            {
                d_enableBool d = new d_enableBool(_enableRadiosMarcheArrete);
                BeginInvoke(d, new object[] { bEnabled });
            }
            else
            {
                radioArret.Enabled = radioMarche.Enabled = bEnabled;
            }
        }



        /// <summary>
        /// Returns false only when the parameter read fails. The current-measure result is not
        /// checked, so a connection can succeed with stale or empty measure fields.
        /// </summary>
        private bool _parameters_Read_All()
        {
            if (_parameters_Read() == null)
                return false;
            _currentMesure_Read();

            return true;
        }

        /// <summary>
        /// On success the bean is stored in m_dataLoggerParameterBean and returned. On a command
        /// error it returns null, and the field keeps the previously read bean.
        /// </summary>
        private CDataLoggerParametersV2Bean _parameters_Read()
        {
            Command_ParameterV2_Read cmd = new Command_ParameterV2_Read(this, m_appliMultiCanal);
            CommandDataLogger.ECommandError iRet_Command = cmd.ProcessCommand(false);
            if (iRet_Command != CommandDataLogger.ECommandError.Cmd_Ok)
                return null;

            m_dataLoggerParameterBean = cmd.GetDataLoggerBean();
            return m_dataLoggerParameterBean;
        }

        /// <summary>
        /// On success it stores the level and drawdown of the current measure in m_MeasureNiveau_m
        /// and m_MeasureRabattement_m. It also keeps the whole bean for the instant tab. On failure
        /// it returns null and changes none of these fields.
        /// </summary>
        private CDataLoggerMeasuresBean _currentMesure_Read()
        {
            Command_MeasureV2_Current_Read cmd = new Command_MeasureV2_Current_Read(this, m_appliMultiCanal);
            CommandDataLogger.ECommandError iRet_Command_ReadMeasure = cmd.ProcessCommand(false);
            if (iRet_Command_ReadMeasure != CommandDataLogger.ECommandError.Cmd_Ok)
                return null;
            cmd.GetDataLoggerBean().Get_Mesure_Courante(out m_MeasureNiveau_m, out m_MeasureRabattement_m);
            m_dataLoggerCurrentMeasuresBean = cmd.GetDataLoggerBean();
            return m_dataLoggerCurrentMeasuresBean;
        }

        /// <summary>
        /// Returns the logger clock in local time, formatted with the current culture's short date
        /// and short time joined by a space, or null if the command fails.
        /// </summary>
        string _getDateHeureEnregistreur()
        {
            Command_Date_Read cmd = new Command_Date_Read(this, m_appliMultiCanal);
            CommandDataLogger.ECommandError iRet_Command = cmd.ProcessCommand(false);
            if (iRet_Command != CommandDataLogger.ECommandError.Cmd_Ok)
                return null;
            DateTime dateTime_Logger = cmd.GetLH_DateTime_Local();
            return dateTime_Logger.ToShortDateString() + " " + dateTime_Logger.ToShortTimeString();
        }


        /// <summary>
        /// Arrivée d'un timer de demande de mesures instantanées
        /// </summary>
        private void OnTimedEvent_MesuresInstant(object source, ElapsedEventArgs e)
        {

            // Skips the tick while not connected, or while a worker owns the link, so logger
            // commands are not interleaved.
            if (!m_formPrinc.IsConnect || _isBusy())
                return;

            // If the multi-channel client has lost its server, the main form disconnects the box
            // and the tab is force-disconnected without a confirmation prompt.
            if (!m_formPrinc._multicanalClt.IsConnectToServer)
            {
                m_formPrinc.deconnexionBoitier();
                Deconnect_actions(true);
                return;
            }
            // The first tick comes 100 after Start. From then on the interval is 10000, so each
            // later refresh is that much further apart.
            m_timerMAJ_MesuresInstantanees.Interval = 10000;
            _updateMesuresInstant();
        }

        private void OnTimedEvent_Connexion(object source, ElapsedEventArgs e)
        {
            if (_isBusy())
                return;

            // The product info refresh is given the value 2000. If it reports failure, the box and
            // the tab are disconnected as in the instant-measure handler.
            if (!m_formPrinc._multicanalClt.AppliManager.RefreshInfoProduit(2000))
            {
                m_formPrinc.deconnexionBoitier();
                Deconnect_actions(true);
            }
        }

        /// <summary>
        /// Both timer ticks and the air-gap button call this, so the lock keeps the date read, the
        /// measure read and the display of one refresh together. It returns false when not
        /// connected or when either logger read fails.
        /// </summary>
        private bool _updateMesuresInstant()
        {
            if (!m_formPrinc.IsConnect)
                return false;
            lock (m_currrentMeassure_Locker)
            {
                string strDernieresMesures_DateHeure = _getDateHeureEnregistreur();
                if (strDernieresMesures_DateHeure == null)
                    return false;

                if (_currentMesure_Read() == null)
                    return false;

                // Posts the display to the UI thread when needed, so the method can return before
                // the text boxes are updated.
                _rempliOngletMesuresInstannees(m_dataLoggerCurrentMeasuresBean, strDernieresMesures_DateHeure);
                return true;
            }
        }


        /// <summary>
        /// Each time the instant tab is entered, the interval goes back to 100 for a fast first
        /// refresh. Leaving the tab stops the timer.
        /// </summary>
        private void TabMesInstant_Enter(object sender, EventArgs e)
        {
            m_timerMAJ_MesuresInstantanees.Interval = 100;
            m_timerMAJ_MesuresInstantanees.Start();
        }
        private void TabMesInstant_Leave(object sender, EventArgs e)
        {
            m_timerMAJ_MesuresInstantanees.Stop();
        }

        /// <summary>
        /// From a non-UI thread, the call re-posts itself through BeginInvoke with the same bean
        /// and date. On the UI thread it writes each channel's first measure into the text box that
        /// matches its discriminant.
        /// </summary>
        private void _rempliOngletMesuresInstannees(in CDataLoggerMeasuresBean dataLoggerMeasuresBean, string sDateTime_Local)
        {
            if (this.InvokeRequired)
            {
                var d = new d_rempliOngletMesuresInstannees(_rempliOngletMesuresInstannees);
                this.BeginInvoke(d, new object[] { dataLoggerMeasuresBean, sDateTime_Local });
            }
            else
            {
                // A null date keeps the previously displayed one.
                if (sDateTime_Local != null)
                    txtBoxDernieresMesures_DateHeure.Text = sDateTime_Local;

                foreach (CVoieBean voie in dataLoggerMeasuresBean.ListVoies)
                {
                    try
                    {
                        TextBox textBox;
                        // The channel's integer discriminant selects the target box. The
                        // niveau_eau and rabattement channels both go to the same box, so
                        // whichever comes later in ListVoies is the one shown.
                        EVoie_Discriminant e = (EVoie_Discriminant)(voie.IDiscriminant);
                        switch (e)
                        {
                            case EVoie_Discriminant.pression_atmospherique:
                                textBox = txtBoxDernieresMesures_PressionAthmo;
                                break;
                            case EVoie_Discriminant.tension_batterie:
                                textBox = textBoxDernieresMesures_TensionPiles;
                                break;
                            case EVoie_Discriminant.temperature_air:
                                textBox = textBoxDernieresMesures_TemperatureAir;
                                break;
                            case EVoie_Discriminant.temperature_eau:
                                textBox = txtBoxDernieresMesures_TemperatureEau;
                                break;
                            case EVoie_Discriminant.pression_eau:
                                textBox = txtBoxDernieresMesures_PressionEau;
                                break;
                            case EVoie_Discriminant.niveau_eau:
                                textBox = txtBoxDernieresMesures_NiveauOuRattement;
                                break;
                            case EVoie_Discriminant.rabattement:
                                textBox = txtBoxDernieresMesures_NiveauOuRattement;
                                break;
                            case EVoie_Discriminant.conductivite:
                                textBox = txtBoxDernieresMesures_Conductivite;
                                break;
                            default:
                                textBox = null;
                                Util_log.LogDebugMessage("ERREUR voie discriminant inconnu : " + e, ELog_Level.Log_Error);
                                break;
                        }
                        if (textBox != null)
                            PSetMeasureDouble(textBox, voie.ListMeasure.Count == 0 ? (double?)null : voie.ListMeasure[0].DValeur);
                    }
                    catch (Exception e)
                    {
                        // An error on one channel is logged with the channel designation when it
                        // has one, and the loop moves on to the remaining channels.
                        Util_log.LogDebugMessage("ERREUR parse voie " +
                            (voie != null && !string.IsNullOrEmpty(voie.StrDesignation) ? "'" + voie.StrDesignation + "' " : "") +
                            e, ELog_Level.Log_Error);
                    }
                }
            }
        }



        /// <summary>
        /// Returns the smallest of the seven acquisition periods shown in the GUI. The Value of
        /// each control is cast to int, then sorted ascending so index 0 holds the minimum.
        /// </summary>
        private int getSmallestAcqPeriod()
        {
            int[] pArr = new int[7]
            {
                (int)txtBoxPeriodeAcquisitionNiv.Value,
                (int)txtbxPeriodeAcquisitionTemp.Value,
                (int)txtbxPeriodeAcquisitionCond.Value,
                (int)txtbxPeriodeAcquisitionVolt.Value,
                (int)edtbxMesurePressAtm.Value,
                (int)edtbxMesureAirTemp.Value,
                (int)edtbxMesurePresEau.Value
            };

            Array.Sort(pArr);

            return pArr[0];
        }

        private void calculAutonomieMemoire()
        {
            int pArr = getSmallestAcqPeriod();

            // The period (s) is capped at one day (RECALAGE_MAX) before the memory estimate is
            // computed.
            if (pArr > RECALAGE_MAX)
                pArr = RECALAGE_MAX;

            // The L suffix makes the product long. 501200 times a period of a few thousand would
            // overflow int. Both integer divisions truncate, so number is the whole-year part of
            // the estimate.
            int number = (int)(501200L * pArr /*delay(s)*/ / NB_SECS_JOUR / 365);
            // This is the same estimate in double, minus the whole years, which leaves the
            // fraction of a year. For example, if the double estimate is 2.5, number is 2 and the
            // fraction is 0.5.
            double number2 = 501200d * pArr /*delay(s)*/ / NB_SECS_JOUR / (double)365 - number;
            // The year fraction becomes whole months, and the modulo keeps the result between 0
            // and 11. With a fraction of 0.5, (int)6.0 % 12 gives 6, so the text reads "2 an(s) 6
            // mois".
            int num2 = (int)(number2 * 12.0) % 12;
            textBoxAutonomieMemoire.Text = string.Format(L._T_("{0} an(s) {1} mois"), number, num2);
        }

        private void ButtonEcrireParam1Enregistreur_Click(object sender, EventArgs e)
        {
            Enregistrer_Parametres(true);
        }

        /// <summary>
        /// Préparation des 'parametres' 1 Enregistreur
        /// </summary>
        private bool _prepareParam1_Mesures(out CDataLoggerParametersV2Bean dataLoggerParametersBean)
        {
            // The out bean stays null on every path that returns false.
            dataLoggerParametersBean = null;

            // Each field is read and range-checked in screen order. On the first invalid value the
            // method stops and returns false, so later fields are not read. Names must be 2 to 63
            // characters long.
            if (!_read_StringValue_In_GUI(txtBoxNomEnregistreur, L._T_("Nom de l'enregistreur"), false, true, 2, 63, out string strNom_Enregistreur))
                return false;

            // The hydro code is mandatory unless the protocol combo is at index 0.
            bool bHydro_Mandatory = comboBoxProtocole.SelectedIndex != 0;
            if (!_read_StringValue_In_GUI(txtBoxCodeHydro, L._T_("Code hydro"), bHydro_Mandatory, true, 2, NOM_CODEHYDRO_SIZE_MAX, out string strCodeHydro))
                return false;

            if (!_read_StringValue_In_GUI(txtBoxCodeClient, L._T_("Code client"), false, true, 0, NOM_CODECLIENT_SIZE_MAX, out string strCodeClient))
                return false;

            if (!_read_IntValue_In_GUI(textBoxMasseVolumique1, L._T_("Masse volumique"), true, true, MASSE_VOLUMIQUE_MIN, MASSE_VOLUMIQUE_MAX, 0, out int iMasse))
                return false;

            // The resync time is hours 0 to 23 and minutes 0 to 59. These are combined into
            // seconds further down.
            if (!_read_IntValue_In_GUI(txtBoxRecalageHeure, L._T_("Heures de Recalage"), true, true, 0, 23, 0, out int iHeures))
                return false;
            if (!_read_IntValue_In_GUI(txtBoxRecalageMinute, L._T_("Minutes de Recalage"), true, true, 0, 59, 0, out int iMinutes))
                return false;

            // Each acquisition period is limited to 0 to RECALAGE_MAX.
            if (!_read_IntValue_In_GUI(txtBoxPeriodeAcquisitionNiv, L._T_("Periode d'Acquisition du Niveau"), true, true, 0, RECALAGE_MAX, 0, out int iAcqNi))
                return false;

            if (!_read_IntValue_In_GUI(txtbxPeriodeAcquisitionVolt, L._T_("Periode d'Acquisition de la Tension Batterie"), true, true, 0, RECALAGE_MAX, 0, out int iAcqVolt))
                return false;

            if (!_read_IntValue_In_GUI(txtbxPeriodeAcquisitionCond, L._T_("Periode d'Acquisition de la Conductivité"), true, true, 0, RECALAGE_MAX, 0, out int iAcqCond))
                return false;
            if (!_read_IntValue_In_GUI(txtbxPeriodeAcquisitionTemp, L._T_("Periode d'Acquisition de la Temp. d'Eau"), true, true, 0, RECALAGE_MAX, 0, out int iAcqTemp))
                return false;

            if (!_read_IntValue_In_GUI(edtbxMesurePressAtm, L._T_("Periode d'Acquisition de la Pression Atmosphérique"), true, true, 0, RECALAGE_MAX, 0, out int iAcqPressAtm))
                return false;
            if (!_read_IntValue_In_GUI(edtbxMesureAirTemp, L._T_("Periode d'Acquisition de la Temp. de l'Air"), true, true, 0, RECALAGE_MAX, 0, out int iAcqTempAir))
                return false;
            if (!_read_IntValue_In_GUI(edtbxMesurePresEau, L._T_("Periode d'Acquisition de la Pression de l'Eau"), true, true, 0, RECALAGE_MAX, 0, out int iAcqPressWater))
                return false;


            // SelectedValue holds the boxed int bound by fillCombo, and it unboxes directly to the
            // enum.
            EType_Compensation compType = (EType_Compensation)cboCompType.SelectedValue;
            ETemperature_Ref tempRef = (ETemperature_Ref)cboTempReference.SelectedValue;

            EMeasure_Type eMeasure_Type;
            if (radioNiveau.Checked)
                eMeasure_Type = EMeasure_Type.Niveau;
            else if (radioRabattement.Checked)
                eMeasure_Type = EMeasure_Type.Rabattement;
            else
            {
                string strMsg = L._T_("Erreur 'Type de mesure' inconnue");
                MessageBox.Show(this, strMsg, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Util_log.LogDebugMessage(strMsg, ELog_Level.Log_Error);
                return false;
            }

            // Cable length is accepted from 0 to 500 and is stored below in thousandths.
            if (!_read_DoubleValue_In_GUI(textBoxLongueurCable, L._T_("Longueur de cable"), true, true, 0, 500, 0, out double dLongeur_cable))
                return false;

            // Both alarm-mode values stay 0 unless their "Yes" radio is checked. Only a checked
            // radio causes the text box to be read and validated; the transmission period may go
            // up to 604800.
            int iVitesseCapteur = 0;
            int iIDS = 0;
            if (rdbtnReducAcqAlarmYes.Checked && (!_read_IntValue_In_GUI(txtbxReducAcqAlarm, L._T_("Periode d'Acquisition En Alarme"), true, true, 0, RECALAGE_MAX, 0, out iIDS)))
                return false;
            if (rdbtnReducTransAlarmYes.Checked && (!_read_IntValue_In_GUI(txtbxReducTransAlarm, L._T_("Periode de Transmission En Alarm"), true, true, 0, 604800, 0, out iVitesseCapteur)))
                return false;

            // Parametres
            dataLoggerParametersBean = new CDataLoggerParametersV2Bean()
            {
                IVersion = m_dataLoggerParameterBean.IVersion,
                identification = new CIdentification_Parametrage(),
                measure = new CMeasure_Parameters(true)
            };
            // The offset is not typed on this tab: the logger's current one (last read) is written
            // back, as set by the scaling or the air-gap entry.
            dataLoggerParametersBean.measure.IOffset_Measure = m_dataLoggerParameterBean.measure.IOffset_Measure;

            dataLoggerParametersBean.identification.StrName = strNom_Enregistreur;
            dataLoggerParametersBean.identification.StrCodeHydro = strCodeHydro;
            dataLoggerParametersBean.identification.StrCodeClient = strCodeClient;

            // For example, 06:30 gives a TimeSpan of 23400 total seconds, which is stored as the
            // measure start timestamp.
            TimeSpan timeMesureStart = new TimeSpan(iHeures, iMinutes, 0);
            dataLoggerParametersBean.measure.IStart_Timestamp = (int)timeMesureStart.TotalSeconds;

            dataLoggerParametersBean.measure.channelNiv.ILog_Interval = iAcqNi;
            dataLoggerParametersBean.measure.channelVolt.ILog_Interval = iAcqVolt;
            dataLoggerParametersBean.measure.channelCond.ILog_Interval = iAcqCond;
            dataLoggerParametersBean.measure.channelTempWater.ILog_Interval = iAcqTemp;
            dataLoggerParametersBean.measure.channelPressAtm.ILog_Interval = iAcqPressAtm;
            dataLoggerParametersBean.measure.channelTempAir.ILog_Interval = iAcqTempAir;
            dataLoggerParametersBean.measure.channelPressWater.ILog_Interval = iAcqPressWater;

            // Writes the transfer configuration into the measure part of the new bean; it runs
            // after the log intervals are set.
            SetTransferConfToXML(EType_SubXMLPart.Measure, dataLoggerParametersBean);

            dataLoggerParametersBean.measure.conductivity.ICompensation_Type = (int)compType;
            dataLoggerParametersBean.measure.conductivity.IReference_Temperature = (int)tempRef;
            dataLoggerParametersBean.measure.IWater_Density = iMasse;
            // For example, 12.345 becomes 12345 when truncated to int.
            dataLoggerParametersBean.measure.IVertical_Distance = (int)(dLongeur_cable * 1000);

            dataLoggerParametersBean.measure.IMeasure_Type = (int)eMeasure_Type;
            dataLoggerParametersBean.measure.IMeasure_Log_Alarm_IntervalMeasure = iIDS;
            dataLoggerParametersBean.measure.IMeasure_Transmission_Alarm_Interval = iVitesseCapteur;

            // Each collapsed alarm panel supplies alarms 0 and 1 for the channel it reports. If
            // either alarm fails to read, the whole preparation returns false.
            foreach (Control ctl in pnlOtherAlarms.Controls)
            {
                if (ctl is ControlLhV2CollapsedPanel)
                {
                    ControlLhV2CollapsedPanel controlLhV2CollapsedPanel = (ControlLhV2CollapsedPanel)ctl;
                    if (!controlLhV2CollapsedPanel.GetAlarm(0, out CAlarm alarm0))
                        return false;
                    if (!controlLhV2CollapsedPanel.GetAlarm(1, out CAlarm alarm1))
                        return false;

                    dataLoggerParametersBean.measure.channels[(int)controlLhV2CollapsedPanel.GetChannelIndex()].alarm[(int)EAlarm.alarm0] = alarm0;
                    dataLoggerParametersBean.measure.channels[(int)controlLhV2CollapsedPanel.GetChannelIndex()].alarm[(int)EAlarm.alarm1] = alarm1;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends the complete parameter bean in one command. bDisplayOk is passed to the command,
        /// and the result is true only on Cmd_Ok.
        /// </summary>
        private bool _ecrireParam1_Mesures(bool bDisplayOk, in CDataLoggerParametersV2Bean dataLoggerParametersBean)
        {
            Command_ParameterV2_Write_Set cmd = new Command_ParameterV2_Write_Set(this, m_appliMultiCanal, dataLoggerParametersBean);
            return cmd.ProcessCommand(bDisplayOk) == CommandDataLogger.ECommandError.Cmd_Ok;
        }

        private void BtnLireParam1Enregistreur_Click(object sender, EventArgs e)
        {
            // Pending edits go through the Continue choice before the GUI is overwritten with
            // values read from the logger. A failed read leaves the tabs as they were.
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Continue))
                return;

            CDataLoggerParametersV2Bean dataLoggerParametersBean = _parameters_Read();
            if (dataLoggerParametersBean != null)
                _remplitOngletsParametres(dataLoggerParametersBean);

        }


        private void ButtonSaisirTirantAir_Click(object sender, EventArgs e)
        {
            // Pending edits are saved without asking before the offset is changed. If that fails,
            // the air-gap entry does not open.
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Save_do_not_ask))
                return;

            // Refreshes the current measure so the entry form starts from the value just read into
            // the level/drawdown box.
            if (!_updateMesuresInstant())
            {
                _erreur_operation(this, EOperation.Op_TiranAir, L._T_("mesures courantes inconnues"));
                return;
            }

            FormSaisieVal.d_updateFormSaisieValue callback = _affecterTirantAir;
            // The entry form gets the displayed measure, the callback that applies the new value,
            // and the range -500 to 500. It only opens if CanUseLastMesasure accepts the last
            // measure.
            FormSaisieVal formSaisieVal = new FormSaisieVal(this, txtBoxDernieresMesures_NiveauOuRattement.Text, callback, -500, 500);
            if (formSaisieVal.CanUseLastMesasure())
                formSaisieVal.ShowDialog();
        }

        /// <summary>
        /// Callback from the entry form. It derives a new offset from the requested value and the
        /// current measure, writes only that offset to the logger, then re-reads the parameters.
        /// That re-read matters because _prepareParam1_Mesures writes back the offset of the last
        /// bean read.
        /// </summary>
        private bool _affecterTirantAir(double newValue_mm, ContainerControl parentControl)
        {
            // The old offset is captured before the parameters are re-read, for the log line
            // below.
            double offsetpresment = m_dataLoggerParameterBean.measure.IOffset_Measure;
            if (!_getCurrent_MeasureAndOffset(parentControl, EOperation.Op_TiranAir, newValue_mm, out double currentMeasure, out double newOffset))
                return false;

            Util_log.LogDebugMessage("Change tirant_air ancien=" + currentMeasure + " a " + newValue_mm + " mm, diff=" + (newValue_mm - currentMeasure), ELog_Level.Log_Info);
            Util_log.LogDebugMessage("Change offset ancien=" + offsetpresment + " a " + newOffset + " mm, diff=" + (newOffset - offsetpresment), ELog_Level.Log_Info);

            // appel de la commande d'ecriture
            Command_ParameterV2_Write_Single commandParameterV2_Write_Single = new Command_ParameterV2_Write_Single(parentControl,
                m_appliMultiCanal, Command_ParameterV2_Write_Single.EWriteCommand.offset, Math.Round(newOffset).ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (commandParameterV2_Write_Single.ProcessCommand(false) != CommandDataLogger.ECommandError.Cmd_Ok)
                return false;

            // reload de la data
            _parameters_Read();
            // After a successful write, the parameter re-read result is not checked before
            // _forceAndDisplayMeasure(false) runs, and the method returns true.
            _forceAndDisplayMeasure(false);
            return true;
        }

        private void RadioRabattement_CheckedChanged(object sender, EventArgs e)
        {
            _setMeasureType();
        }
        private void RadioNiveau_CheckedChanged(object sender, EventArgs e)
        {
            _setMeasureType();
        }
        /// <summary>
        /// Both radio handlers end here. The change is flagged as unsaved, and the choice is read
        /// from the drawdown radio.
        /// </summary>
        private void _setMeasureType()
        {
            SetSettingsChanged(true);
            _setMeasureType(radioRabattement.Checked ? EMeasure_Type.Rabattement : EMeasure_Type.Niveau);
        }

        /// <summary>
        /// The guard flag stops reentry. Setting the radios' Checked below raises CheckedChanged,
        /// which calls back into this method.
        /// </summary>
        private void _setMeasureType(EMeasure_Type eMeasure_Type)
        {
            if (m_bMeasureType_Updating)
                return;
            m_bMeasureType_Updating = true;

            m_eMeasure_Type = eMeasure_Type;
            string strRef_Measure = GetMeasure_Type_String(m_eMeasure_Type);

            labelDernieresMesures_NiveauOuTirantAir.Text = strRef_Measure;
            checkBoxMesuresHistoriques_NiveauOuRabattement.Text = strRef_Measure;
            // The second grid column shows the chosen measure in metres. Its header is renamed
            // only when that column exists.
            if (dataGridViewMesuresHistoriques_Tableau.Columns.Count > 1)
                dataGridViewMesuresHistoriques_Tableau.Columns[1].HeaderText = strRef_Measure + " (m)";

            radioNiveau.Checked = m_eMeasure_Type == EMeasure_Type.Niveau;
            radioRabattement.Checked = m_eMeasure_Type == EMeasure_Type.Rabattement;

            m_bMeasureType_Updating = false;
        }


        private void RbDistanceCable_CheckedChanged(object sender, EventArgs e)
        {
            _setDistanceType();
        }

        private void RbTirantAir_CheckedChanged(object sender, EventArgs e)
        {
            _setDistanceType();
        }

        private void _setDistanceType()
        {
        }

        /// <summary>
        /// Only records the distance type; the radio-button flag is not used here.
        /// </summary>
        private void _setDistanceType(EDistanceType eDistanceType, bool bSetRadioButtons)
        {
            m_eDistanceType = eDistanceType;
        }


        /// <summary>
        /// The help form is created once. Later clicks restore it from minimized and bring it to
        /// the front instead of opening a second one.
        /// </summary>
        private void ButtonLhAide_Click(object sender, EventArgs e)
        {
            if (!m_bFormLhAide_displayed)
            {
                m_formLhAide = new FormLhV2Aide(this, DataLogger.HelpFiles.HelpForgageGraph);
                m_formLhAide.Show();
                m_bFormLhAide_displayed = true;
            }
            else
            {
                m_formLhAide.WindowState = FormWindowState.Normal;
                m_formLhAide.Activate();
            }
        }

        private void ComboBoxProtocole_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo index is cast directly to the protocol enum, so item order must match
                // the enum values.
                DataLogger.Util_LH.EProtocol_Transmission iProtocol = (DataLogger.Util_LH.EProtocol_Transmission)comboBoxProtocole.SelectedIndex;
                // The control lists for this protocol are rebuilt first, then enabled and shown.
                // Any error is logged, and the settings are still marked as changed afterwards.
                _initList_Buttons(m_isLH_Communiquant, iProtocol, m_bConductivityAvailable);
                _initList_TextControls(m_isLH_Communiquant, iProtocol, m_bConductivityAvailable);
                _initList_TextControls_Protocol(m_isLH_Communiquant, iProtocol, m_bConductivityAvailable);
                _initList_GroupBoxes_Protocol(m_isLH_Communiquant, iProtocol, m_bConductivityAvailable);
                _enableTabPages(true, iProtocol);
                EnableButtons(true);
                _enableTexts(true);
                _enableTexts_Protocol(true);
                _enableTexts_Protocol_Visible();
                _enableGroupBoxes_Protocol();
                _enableGroupBoxes_Protocol_Visible();
            }
            catch (Exception e2)
            {
                Util_log.LogDebugMessage("ERREUR ComboBoxProtocole " + e2, ELog_Level.Log_Error);
            }
            SetSettingsChanged(true);
        }

        private void ButtonLireParam2Enregistreur_Click(object sender, EventArgs e)
        {
            // Same flow as the first read button: pending edits go through the Continue choice,
            // then the parameter tabs are refilled from a fresh read.
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Continue))
                return;

            CDataLoggerParametersV2Bean dataLoggerParametersBean = _parameters_Read();
            if (dataLoggerParametersBean != null)
                _remplitOngletsParametres(dataLoggerParametersBean);
        }

        /// <summary>
        /// Behaves like the first write button and calls Enregistrer_Parametres with true.
        /// </summary>
        private void ButtonEcrireParam2Enregistreur_Click(object sender, EventArgs e)
        {
            Enregistrer_Parametres(true);

        }


    }
}
