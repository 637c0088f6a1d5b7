/*
 * Drives a borehole data-logger tab: it reads parameters, the logger clock and current measures
 * through command objects sent over the shared multichannel link, shows them in the controls, and
 * checks and writes edited settings back. Two System.Timers timers poll in the background, one to
 * confirm the link and one to refresh the instantaneous measures while that tab is shown. Both
 * fall back to Deconnect_actions when the link is lost. The last parameters read are kept in
 * m_dataLoggerParameterBean and reused when building beans to write, so a read must succeed before
 * any write or offset change. Methods reached from timer threads hop to the UI thread through
 * Invoke or BeginInvoke before touching controls.
 */
using System;
using System.Windows.Forms;
using Lib_Translations;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using IHM_capteurs.Formes;
using IHM_capteurs.DataLogger;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.DataLogger.Command;
using IHM_capteurs.DataLogger.Bean.Parameters;
using IHM_capteurs.DataLogger.Bean.Measures;
using IHM_capteurs.Appli;
using static IHM_capteurs.DataLogger.Util_LH;
using System.Timers;

namespace IHM_capteurs
{
    public sealed partial class TabSondeForageControl : TabControlPere, IFormLocalizable
    {
        #region INIT_CONNEXION

        #region CONSTRUCTEUR

        /// <summary>
        /// Tears the tab down after a disconnection and returns false, changing nothing, when the
        /// pending-settings check refuses. Otherwise it returns true after stopping the workers and
        /// timers and resetting the controls.
        /// </summary>
        public override bool Deconnect_actions(bool bForce)
        {
            // Called from the timer threads as well, so the work runs on the UI thread.
            if (InvokeRequired)
                return (bool)Invoke(new Func<bool, bool>(Deconnect_actions), bForce);

            // A forced call maps to the Continue choice and a normal call to Cancel, so only a
            // non-forced disconnect can be aborted over unsaved settings.
            if (!CheckSettingsChanged(bForce ? ESettings_Modified_Choice.Continue:ESettings_Modified_Choice.Cancel))
                return false;

            // CancelAsync only requests cancellation, so each worker may still be finishing when
            // this method returns.
            if (ReadFileXmlWorker.IsBusy)
                ReadFileXmlWorker.CancelAsync();

            if (UpdateWorker.IsBusy)
                UpdateWorker.CancelAsync();

            if (ExportToFile_Worker.IsBusy)
                ExportToFile_Worker.CancelAsync();

            if (m_timerConnexion != null)
            {
                // Stop halts further Elapsed events and Close then releases the timer.
                m_timerConnexion.Stop();
                m_timerConnexion.Close();
            }

            if (m_timerMAJ_MesuresInstantanees != null)
            {
                m_timerMAJ_MesuresInstantanees.Stop();
                m_timerMAJ_MesuresInstantanees.Close();
            }

            // Passing aucun as the protocol along with false disables the tab pages as if no
            // transmission protocol were set.
            _enableTabPages(false, EProtocol_Transmission.aucun);

            Util_forms.SetMarcheArretColors(E3State.State_Off, in radioMarche, in radioArret);
            _enableRadiosMarcheArrete(false);
            labelEnregisteurNoSerie_Valeur.Text = "";

            // Both measure pages get their state labels cleared so no stale values remain after
            // the link drops.
            ResetLabelState((int)EPage.Mesures_instanannes);
            ResetLabelState((int)EPage.Mesures_historiques);

            return true;
        }

        /// <summary>
        /// Delegate used to marshal a single bool argument through BeginInvoke.
        /// </summary>
        internal delegate void d_enableBool(bool bEnabled);
        /// <summary>
        /// Enables or disables the on and off radio buttons together. From another thread the
        /// change is queued on the UI thread without waiting.
        /// </summary>
        private void _enableRadiosMarcheArrete(bool bEnabled)
        {
            if (InvokeRequired)
                BeginInvoke(new d_enableBool(_enableRadiosMarcheArrete), new object[] { bEnabled });
            else
                radioArret.Enabled = radioMarche.Enabled = bEnabled;
        }
        #endregion
        #endregion


        #region GLOBAL

        /// <summary>
        /// READ ALL !
        /// </summary>
        private bool _parameters_Read_All()
        {
            // Only a failed parameter read makes this return false. A failed current-measure read
            // that follows is ignored.
            if (_parameters_Read() == null)
                return false;

            _currentMesure_Read();

            return true;
        }

        private CDataLoggerParametersBean _parameters_Read()
        {
            // Each read builds a fresh command bound to this control and the multichannel
            // application, and false asks ProcessCommand not to report success.
            Command_Parameter_Read parameter_Read = new Command_Parameter_Read(this, m_appliMultiCanal);
            if (parameter_Read.ProcessCommand(false) != CommandDataLogger.ECommandError.Cmd_Ok)
                return null;

            // The field is overwritten only on success, so after a failed read it still holds the
            // previous parameters while the method returns null.
            m_dataLoggerParameterBean = parameter_Read.GetDataLoggerBean();

            return m_dataLoggerParameterBean;
        }

        private CDataLoggerMeasuresBean _currentMesure_Read()
        {
            // Reads the live measures. On success it fills m_MeasureNiveau_m and
            // m_MeasureRabattement_m through the out arguments and caches the whole bean, and on
            // failure it returns null and leaves both untouched.
            Command_Measure_Current_Read currentMeasureCmd = new Command_Measure_Current_Read(this, m_appliMultiCanal);
            if (currentMeasureCmd.ProcessCommand(false) != CommandDataLogger.ECommandError.Cmd_Ok)
                return null;

            Util_log.LogDebugMessage("GetDataLogger _currentMesureRead ", ELog_Level.Log_Debug);
            currentMeasureCmd.GetDataLoggerBean().Get_Mesure_Courante(out m_MeasureNiveau_m, out m_MeasureRabattement_m);
            Util_log.LogDebugMessage("End _currentMesureRead ", ELog_Level.Log_Debug);

            m_dataLoggerCurrentMeasuresBean = currentMeasureCmd.GetDataLoggerBean();

            return m_dataLoggerCurrentMeasuresBean;
        }

        private String _getDateHeureEnregistreur()
        {
            // Returns null when the command fails. Otherwise it returns the logger's local time as
            // the current culture's short date and short time joined by one space.
            Command_Date_Read readDate = new Command_Date_Read(this, m_appliMultiCanal);
            if (readDate.ProcessCommand(false) != CommandDataLogger.ECommandError.Cmd_Ok)
                return null;

            DateTime instant = readDate.GetLH_DateTime_Local();
            return instant.ToShortDateString() + " " + instant.ToShortTimeString();
        }

        /// <summary>
        /// Timer callback running on a pool thread. It skips a tick while disconnected or busy, and
        /// does the full disconnect when the socket to the server has dropped.
        /// </summary>
        private void OnTimedEvent_MesuresInstant(Object source, ElapsedEventArgs e)
        {
            if (!m_formPrinc.IsConnect || _isBusy())
                return;

            // Verif socket ok
            if (!m_formPrinc._multicanalClt.IsConnectToServer)
            {
                m_formPrinc.deconnexionBoitier();
                // true forces the teardown so the settings prompt cannot cancel it from a timer
                // thread.
                Deconnect_actions(true);
                return;
            }

            // The tab-enter handler starts the timer at 100 ms for a quick first refresh, and this
            // raises the interval to 10000 ms so later refreshes run ten seconds apart.
            m_timerMAJ_MesuresInstantanees.Interval = 10000;
            _updateMesuresInstant();
        }

        /// <summary>
        /// Connection watchdog tick: skipped while busy, and a false result from RefreshInfoProduit
        /// (called with 2000) disconnects the box and forces the tab teardown.
        /// </summary>
        private void OnTimedEvent_Connexion(Object source, ElapsedEventArgs e)
        {
            if (_isBusy())
                return;

            if (!m_formPrinc._multicanalClt.AppliManager.RefreshInfoProduit(2000))
            {
                m_formPrinc.deconnexionBoitier();
                Deconnect_actions(true);
            }
        }

        /// <summary>
        /// Refreshes the instantaneous page and returns false when disconnected or when either read
        /// fails, in which case the display keeps its old values.
        /// </summary>
        private Boolean _updateMesuresInstant()
        {
            if (!m_formPrinc.IsConnect)
                return false;

            // The lock serializes this refresh between the timer thread and UI-triggered calls
            // such as the air-draught button, so two reads never run at once on the link. The
            // display update is only queued inside it and may run after the lock is released.
            lock (m_currrentMeassure_Locker)
            {
                // The clock is read first, and a failure there stops the method before any measure
                // read.
                String sDateHeure_Local = _getDateHeureEnregistreur();
                if (sDateHeure_Local == null)
                    return false;

                if (_currentMesure_Read() == null)
                    return false;

                _rempliOngletMesuresInstannees(m_dataLoggerCurrentMeasuresBean, sDateHeure_Local);
            }
            return true;
        }

        /// <summary>
        /// Entering the tab starts polling at 100 ms so the first refresh comes almost at once. The
        /// tick handler then sets the interval to ten seconds.
        /// </summary>
        private void TabMesInstant_Enter(object sender, EventArgs e)
        {
            m_timerMAJ_MesuresInstantanees.Interval = 100;
            m_timerMAJ_MesuresInstantanees.Start();
        }

        /// <summary>
        /// Polling runs only while this tab is active.
        /// </summary>
        private void TabMesInstant_Leave(object sender, EventArgs e)
        {
            m_timerMAJ_MesuresInstantanees.Stop();
        }

        /// <summary>
        /// Delegate matching the fill method's signature so it can be queued through BeginInvoke.
        /// </summary>
        internal delegate void d_rempliOngletMesuresInstannees(in CDataLoggerMeasuresBean dataLoggerMeasuresBean, String sDateTime_Local);
        /// <summary>
        /// Writes each channel's first measure into the text box chosen by its discriminant. A null
        /// date leaves the date box unchanged.
        /// </summary>
        private void _rempliOngletMesuresInstannees(in CDataLoggerMeasuresBean dataLoggerMeasuresBean, String sDateTime_Local)
        {
            if (InvokeRequired)
                BeginInvoke(new d_rempliOngletMesuresInstannees(_rempliOngletMesuresInstannees), new object[] { dataLoggerMeasuresBean, sDateTime_Local });
            else
            {
                if (sDateTime_Local != null)
                    txtBoxDernieresMesures_DateHeure.Text = sDateTime_Local;

                // Each channel is handled inside its own try, so one failing channel is logged and
                // the remaining ones are still shown.
                foreach (CVoieBean voie in dataLoggerMeasuresBean.ListVoies)
                {
                    try
                    {
                        TextBox tbTextBox_Detail;
                        EVoie_Discriminant iDiscriminant = (EVoie_Discriminant)voie.IDiscriminant;
                        switch (iDiscriminant)
                        {
                            case EVoie_Discriminant.pression_atmospherique: tbTextBox_Detail = txtBoxDernieresMesures_PressionAthmo; break;
                            case EVoie_Discriminant.tension_batterie:       tbTextBox_Detail = textBoxDernieresMesures_TensionPiles; break;
                            case EVoie_Discriminant.temperature_air:        tbTextBox_Detail = textBoxDernieresMesures_TemperatureAir; break;
                            case EVoie_Discriminant.temperature_eau:        tbTextBox_Detail = txtBoxDernieresMesures_TemperatureEau; break;
                            case EVoie_Discriminant.pression_eau:           tbTextBox_Detail = txtBoxDernieresMesures_PressionEau; break;
                            // Level and drawdown share one text box, so when both channels are
                            // present the one later in ListVoies is what stays displayed.
                            case EVoie_Discriminant.niveau_eau:             tbTextBox_Detail = txtBoxDernieresMesures_NiveauOuRattement; break;
                            case EVoie_Discriminant.rabattement:            tbTextBox_Detail = txtBoxDernieresMesures_NiveauOuRattement; break;
                            // An unknown discriminant is logged and its channel is skipped without
                            // touching any control.
                            default:
                                tbTextBox_Detail = null;
                                Util_log.LogDebugMessage("ERREUR voie discriminant inconnu : " + iDiscriminant, ELog_Level.Log_Error);
                                break;
                        }
                        if (tbTextBox_Detail != null)
                            PSetMeasureDouble(tbTextBox_Detail, voie.ListMeasure.Count == 0 ? (Nullable<double>)null : voie.ListMeasure[0].DValeur);

                    }
                    catch (Exception e)
                    {
                        Util_log.LogDebugMessage("ERREUR parse voie " + (voie != null && !String.IsNullOrEmpty(voie.StrDesignation) ? "'" + voie.StrDesignation + "' " : "") + e, ELog_Level.Log_Error);
                    }
                }
            }
        }


        #endregion

        #region TAB_CONFIGURATION

        /// <summary>
        /// Mise a jour de l'autonomie de la memoire
        /// </summary>
        private void calculAutonomieMemoire()
        {
            // An empty or non-numeric period stays 0 after TryParse, so both shown figures come
            // out as 0.
            int iPeriode_minutes = 0;
            int.TryParse(txtBoxPeriodeAcquisition.Text, out iPeriode_minutes);

            // The period is clamped to PERIODE_ACQUISITION_MINS_MAX before computing, so a
            // too-large entry shows the autonomy of the maximum period.
            if (iPeriode_minutes > PERIODE_ACQUISITION_MINS_MAX)
                iPeriode_minutes = PERIODE_ACQUISITION_MINS_MAX;

            int iTotalMinutes = ALARME_HYSTERESIS_MM_MAX * iPeriode_minutes / 60 / NOM_CODECLIENT_SIZE_MAX / 365;

            // The months figure is the fractional part of the 500000-based value minus the whole
            // figure, times 12 and reduced modulo 12.
            int iMonths = (int)(((500000.0 * iPeriode_minutes / 60.0 / 24.0 / 365.0) - iTotalMinutes)*12) % 12;
            textBoxAutonomieMemoire.Text = String.Format(L._T_("{0} an(s) {1} mois"), iTotalMinutes, iMonths); 
        }

        #region PARAM_1_MESURE

        #region EVENT

        private void ButtonEcrireParam1Enregistreur_Click(object sender, EventArgs e)
        {
            // Both write buttons call the same Enregistrer_Parametres with true.
            Enregistrer_Parametres(true);
        }
        
        /// <summary>
        /// Prépare l'onglet Param1, si erreur retourn false.
        /// </summary>
        private Boolean _prepareParam1_Mesures(out CDataLoggerParametersBean dataLoggerParametersBean)
        {
            // Set to null first so every early false return leaves the out value null.
            dataLoggerParametersBean = null;

            // Texte
            String sNomEnregistreur;
            // Validates the fields in order and stops at the first that fails, so only that first
            // problem is reported. The name is read with the bounds 2 and 63.
            if (!Util_forms._read_StringValue_In_GUI(txtBoxNomEnregistreur,
                                           L._T_("Nom de l'enregistreur"),
                                           false,
                                           true,
                                           2,
                                           63,
                                           out sNomEnregistreur))
                return false;

            // The hydro code becomes mandatory only when a transmission protocol other than aucun
            // is selected.
            Boolean bCodeHydroMandatory = comboBoxProtocole.SelectedIndex != (int)EProtocol_Transmission.aucun;

            String sCodeHydro;
            if (!Util_forms._read_StringValue_In_GUI(txtBoxCodeHydro,
                                           L._T_("Code hydro"),
                                           bCodeHydroMandatory,
                                           true,
                                           2,
                                           NOM_CODEHYDRO_SIZE_MAX,
                                           out sCodeHydro))
                return false;

            String sCodeClient;
            if (!Util_forms._read_StringValue_In_GUI(txtBoxCodeClient, L._T_("Code client"), false, true, 0, NOM_CODECLIENT_SIZE_MAX, out sCodeClient))
                return false;


            int iPeriodeAcquisition_minutes;
            if (!Util_forms._read_IntValue_In_GUI(txtBoxPeriodeAcquisition, L._T_("Période d'acquisition"), true, true, 1, PERIODE_ACQUISITION_MINS_MAX, 0, out iPeriodeAcquisition_minutes))
                return false;

            int iMasseVolumique;
            if (!Util_forms._read_IntValue_In_GUI(textBoxMasseVolumique, L._T_("Masse volumique"), true, true, MASSE_VOLUMIQUE_MIN, MASSE_VOLUMIQUE_MAX, 0, out iMasseVolumique))
                return false;

            // One of the two measure-type radios should always be checked, and the else branch
            // catches the case where neither is, showing and logging an error.
            EMeasure_Type eMeasure_Type;
            if (radioNiveau.Checked)            eMeasure_Type = EMeasure_Type.Niveau;
            else if (radioRabattement.Checked)  eMeasure_Type = EMeasure_Type.Rabattement;
            else
            {
                String sMsg = L._T_("Erreur 'Type de mesure' inconnue");
                MessageBox.Show(this, sMsg, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Util_log.LogDebugMessage(sMsg, ELog_Level.Log_Error);
                return false;
            }

            double dVerticalDistanceCable;
            if (!Util_forms._read_DoubleValue_In_GUI(textBoxLongueurCable, L._T_("Longueur de cable"), true, true, 0, 500, 0, out dVerticalDistanceCable))
                return false;

            // Requires a prior successful parameter read, because IVersion and the offset are
            // copied from m_dataLoggerParameterBean. The new bean carries only identification and
            // measure sections.
            dataLoggerParametersBean = new CDataLoggerParametersBean()
            {
                IVersion = m_dataLoggerParameterBean.IVersion
                ,
                identification = new CIdentification_Parametrage()
                ,
                measure = new CMeasure_Parameters()
            };

            // Recopie non saisies sur cet onglet :
            dataLoggerParametersBean.measure.IOffset_Measure = m_dataLoggerParameterBean.measure.IOffset_Measure;

            // Affectation saisies onglet Param1
            dataLoggerParametersBean.identification.StrName = sNomEnregistreur;
            dataLoggerParametersBean.identification.StrCodeHydro = sCodeHydro;
            dataLoggerParametersBean.identification.StrCodeClient = sCodeClient;
            // The period is entered in minutes but stored in seconds, so 15 becomes 900.
            dataLoggerParametersBean.measure.IPeriod_Measure = iPeriodeAcquisition_minutes * 60;
            dataLoggerParametersBean.measure.IWater_Density = iMasseVolumique;
            // The cable length is entered in metres and stored in whole millimetres, so 12.3456 m
            // becomes 12346.
            dataLoggerParametersBean.measure.IVertical_Distance = (int)Math.Round(dVerticalDistanceCable * 1000);
            dataLoggerParametersBean.measure.IMeasure_Type = (int)eMeasure_Type;

            return true;
        }

        private Boolean _ecrireParam1_Mesures(bool bDisplayOk, in CDataLoggerParametersBean dataLoggerParametersBean)
        {
            Command_Parameter_Write_Set parameter_Write = new Command_Parameter_Write_Set(this, m_appliMultiCanal, dataLoggerParametersBean);
            // true only when the write command returns Cmd_Ok, and bDisplayOk is passed on to
            // ProcessCommand.
            return parameter_Write.ProcessCommand(bDisplayOk) == CommandDataLogger.ECommandError.Cmd_Ok ? true : false;
        }

        private void BtnLireParam1Enregistreur_Click(object sender, EventArgs e)
        {
            // Continue lets the user keep or drop pending edits before a read would overwrite the
            // controls, and false aborts the read.
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Continue))
                return;
            
            if (_parameters_Read() != null)
                _remplitOngletsParametres(m_dataLoggerParameterBean);
        }


        private void ButtonSaisirTirantAir_Click(object sender, EventArgs e)
        {
            // Pending settings are saved without asking first, and the action stops if that fails.
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Save_do_not_ask))
                return;

            // Fresh measures are needed because the dialog starts from the value in the level or
            // drawdown text box.
            if (!_updateMesuresInstant())
            {
                _erreur_operation(this, EOperation.Op_TiranAir, L._T_("mesures courantes inconnues"));
                return;
            }

            FormSaisieVal.d_updateFormSaisieValue fnValueUpdated = new FormSaisieVal.d_updateFormSaisieValue(_affecterTirantAir);
            // The dialog calls back _affecterTirantAir with the entered value, limited to the
            // range -500 to 500.
            FormSaisieVal formSaisieValue = new FormSaisieVal(this
                        , txtBoxDernieresMesures_NiveauOuRattement.Text
                        , fnValueUpdated
                        , -500
                        , 500
                        );
            // The dialog is shown only when it accepts the last measure it was given.
            if (formSaisieValue.CanUseLastMesasure())
                formSaisieValue.ShowDialog();
        }

        /// <summary>
        /// Turns an entered air-draught value in mm into a new measure offset and writes it alone
        /// to the logger. It returns false if the offset cannot be computed or the write fails.
        /// </summary>
        private Boolean _affecterTirantAir(double newValue_mm, ContainerControl parentControl)
        {
            // The old offset is kept only for the log line that compares it with the new one.
            Double dOffsetCurrent = m_dataLoggerParameterBean.measure.IOffset_Measure;

            // Calcul de la future valeur de l'offset
            double dMeasure_CourantActuel; // tirant actuel
            double dOffsetNew;
            if (!_getCurrent_MeasureAndOffset(parentControl, EOperation.Op_TiranAir, newValue_mm, out dMeasure_CourantActuel, out dOffsetNew))
                return false;

            Util_log.LogDebugMessage("Change tirant_air ancien=" + dMeasure_CourantActuel + " a " + newValue_mm + " mm, diff=" + (newValue_mm - dMeasure_CourantActuel), ELog_Level.Log_Info);
            Util_log.LogDebugMessage("Change offset ancien=" + dOffsetCurrent + " a " + dOffsetNew + " mm, diff=" + (dOffsetNew - dOffsetCurrent), ELog_Level.Log_Info);

            // The offset is rounded to a whole number and written with the invariant culture, so
            // 1234.6 is sent as "1235" whatever the UI culture.
            Command_Parameter_Write_Single parameter_Write_Single = new Command_Parameter_Write_Single(parentControl, m_appliMultiCanal, Command_Parameter_Write_Single.EWriteCommand.offset, Math.Round(dOffsetNew).ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (parameter_Write_Single.ProcessCommand(false) != CommandDataLogger.ECommandError.Cmd_Ok)
                return false;

            // Re-Lecture des parametres, car l'offset a été modifiée
            _parameters_Read();
            // Forcage et relecture valeur brute apres affectation offset
            _forceAndDisplayMeasure(false);
            return true;
        }

        #endregion
        #endregion

        #region TOUTE_CONFIG


        private void RadioRabattement_CheckedChanged(object sender, EventArgs e)
        {
            _setMeasureType();
        }

        private void RadioNiveau_CheckedChanged(object sender, EventArgs e)
        {
            _setMeasureType();
        }
        /// <summary>
        /// Marks the settings as changed and applies the type chosen by the radios, with drawdown
        /// if its radio is checked and level otherwise.
        /// </summary>
        private void _setMeasureType()
        {
            SetSettingsChanged(true);
            _setMeasureType(radioRabattement.Checked ? EMeasure_Type.Rabattement : EMeasure_Type.Niveau);
        }
        private void _setMeasureType(EMeasure_Type eMeasure_Type)
        {
            // Setting the radios below raises CheckedChanged, which calls back into this method,
            // and the flag makes those nested calls return at once.
            if (!m_bMeasureType_Updating)
            {
                m_bMeasureType_Updating = true;

                m_eMeasure_Type = eMeasure_Type;

                // The same label text is pushed to every control that names the level or drawdown
                // measure.
                String sTexte = Util_LH.GetMeasure_Type_String(m_eMeasure_Type);

                labelDernieresMesures_NiveauOuTirantAir.Text = sTexte;
                checkBoxMesure.Text = sTexte;
                checkBoxMesuresHistoriques_NiveauOuRabattement.Text = sTexte;

                // Column 1 is renamed only when the grid has at least two columns, so an unbuilt
                // grid is left alone.
                if (dataGridViewMesuresHistoriques_Tableau.Columns.Count > 1)
                    dataGridViewMesuresHistoriques_Tableau.Columns[1].HeaderText = sTexte + " (m)";

                radioNiveau.Checked = m_eMeasure_Type == EMeasure_Type.Niveau;
                radioRabattement.Checked = m_eMeasure_Type == EMeasure_Type.Rabattement;

                m_bMeasureType_Updating = false;
            }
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
            // Handlers pass false so the radio that raised the event is not set again from inside
            // its own handler.
            _setDistanceType(rbDistanceCable.Checked ? EDistanceType.LongueurCable : EDistanceType.TiranAir, false);
        }
        /// <summary>
        /// Cable-length mode enables the length text box and disables the air-draught button, and
        /// air-draught mode does the reverse.
        /// </summary>
        private void _setDistanceType(EDistanceType eDistanceType, Boolean bSetRadioButtons)
        {
            m_eDistanceType = eDistanceType;
            bool bLongeurCabl = m_eDistanceType == EDistanceType.LongueurCable;
            buttonSaisirTirantAir.Enabled = !bLongeurCabl;
            textBoxLongueurCable.Enabled = bLongeurCabl;

            if (bSetRadioButtons)
            {
                rbDistanceCable.Checked = bLongeurCabl;
                rbTirantAir.Checked = !bLongeurCabl;
            }
        }

        #endregion

        private void ButtonLhAide_Click(object sender, EventArgs e)
        {
            // Keeps one help window: the first click creates and shows it, and later clicks
            // restore it if minimized and bring it to the front.
            if (!m_bFormLhAide_displayed)
            {
                m_formLhAide = new FormLhAide(this);
                m_formLhAide.Show();

                m_bFormLhAide_displayed = true;
            }
            else
            {
                m_formLhAide.WindowState = FormWindowState.Normal; // Si minimise
                m_formLhAide.Activate(); // Voir au premier plan
            }
        }

        #endregion

        #region TAB_CONFIG_2

        private void ComboBoxProtocole_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected index is cast straight to the protocol enum, so the combo items
                // must follow the enum order.
                EProtocol_Transmission eProtocol_Transmission = (EProtocol_Transmission)comboBoxProtocole.SelectedIndex;

                _initList_Buttons(m_isLH_Communiquant, eProtocol_Transmission);
                _initList_TextControls(m_isLH_Communiquant, eProtocol_Transmission);
                _initList_TextControls_Protocol(m_isLH_Communiquant, eProtocol_Transmission);
                _initList_GroupBoxes_Protocol(m_isLH_Communiquant, eProtocol_Transmission);
            
                // Tab pages are enabled only after the control lists have been rebuilt for the new
                // protocol.
                _enableTabPages(true, eProtocol_Transmission); // Important : appeler après lancement _initList_TextControls et _initList_TextControls_Protocol


                EnableButtons(true);

                _enableTexts(true);
                _enableTexts_Protocol(true);
                _enableTexts_Protocol_Visible();

                _enableGroupBoxes_Protocol();
                _enableGroupBoxes_Protocol_Visible();
            }
            catch (Exception ex) { Util_log.LogDebugMessage("ERREUR ComboBoxProtocole " + ex, ELog_Level.Log_Error); }
            // Outside the try, so the settings are marked changed even when rebuilding the
            // controls throws.
            SetSettingsChanged(true);
        }


        private void ButtonLireParam2Enregistreur_Click(object sender, EventArgs e)
        {
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Continue))
                return;
            
            // The controls are refilled only when the read succeeds, and a failed read leaves them
            // as they were.
            if (_parameters_Read() != null)
                _remplitOngletsParametres(m_dataLoggerParameterBean);
        }

        private void ButtonEcrireParam2Enregistreur_Click(object sender, EventArgs e)
        {
            Enregistrer_Parametres(true);
        }

        /// <summary>
        /// Maps the unit combo to EIndex_TimeUnit, returning _error when nothing is selected (index
        /// -1). Otherwise the index is cast directly.
        /// </summary>
        private EIndex_TimeUnit _getPeriodeTransfert_Unit()
        {
            int iComboIndex = comboBoxPeriodeTransfert.SelectedIndex;
            if (iComboIndex == -1)
                return EIndex_TimeUnit._error;

            return (EIndex_TimeUnit)iComboIndex;
        }

        /// <summary>
        /// Shows the span covered by the maximum transfer depth, in total hours split into a
        /// quotient and remainder by NOM_CODECLIENT_SIZE_MAX. A zero or negative period clears the
        /// box.
        /// </summary>
        private void _setTextBoxSoit(int iMaxDepth_inPeriods, int iPeriodTransfert_Hours)
        {
            if (iPeriodTransfert_Hours > 0)
            {
                int iHeures = iMaxDepth_inPeriods * iPeriodTransfert_Hours;

                int iJours = iHeures / NOM_CODECLIENT_SIZE_MAX;
                int iHoursRemaining = iHeures % NOM_CODECLIENT_SIZE_MAX;

                textBoxSoit.Text = String.Format(L._T_("{0} jour(s) {1} heures"), iJours, iHoursRemaining);
            }
            else
                textBoxSoit.Text = "";
        }

        internal delegate void d_updateNoArgs();
        /// <summary>
        /// Recomputes the summary box from the current period and depth, clearing it whenever
        /// either input is invalid.
        /// </summary>
        private void _setTextBoxSoit()
        {
            if (InvokeRequired)
                BeginInvoke(new d_updateNoArgs(_setTextBoxSoit));
            else
            {
                // Read silently, neither mandatory nor showing an error, because this runs on
                // every keystroke or value change.
                int iPeriodTransfert_Seconds = _readPeriodeTransfert_Seconds(false, false);
                if (iPeriodTransfert_Seconds < 0)
                {
                    textBoxSoit.Text = "";
                    return;
                }

                // Integer division drops partial hours, so 5400 seconds counts as 1 hour.
                int iPeriodTransfert_Hours = iPeriodTransfert_Seconds / 3600;

                int iMaxDepth_inPeriods;
                // The depth must be between 1 and 255, and an empty box is read as 1.
                if (!Util_forms._read_IntValue_In_GUI(textBoxProfMaxTransfert, L._T_("Profondeur maximum du transfert"), false, false, 1, 255, 1, out iMaxDepth_inPeriods))
                {
                    textBoxSoit.Text = "";
                    return;
                }

                _setTextBoxSoit(iMaxDepth_inPeriods, iPeriodTransfert_Hours);
            }
        }

        /// <summary>
        /// Lecture en secondes, retourne -1 si erreur
        /// </summary>
        private int _readPeriodeTransfert_Seconds(Boolean bMandatory, Boolean bDisplayError)
        {
            // Returns the transfer period in seconds, or -1 if no unit is selected or the value is
            // out of range or invalid. The allowed maximum depends on the unit.
            EIndex_TimeUnit eTransfertUnit = _getPeriodeTransfert_Unit();
            int iMinHours;
            int iMaxHours;

            switch (eTransfertUnit)
            {
                case EIndex_TimeUnit.Hours: iMinHours = 1; iMaxHours = PERIODE_TRANSFERT_HOURS_MAX; break;
                case EIndex_TimeUnit.Days:  iMinHours = 1; iMaxHours = PERIODE_TRANSFERT_DAYS_MAX; break;
                case EIndex_TimeUnit._error:
                default:
                    return -1;
            }
            int iPeriodeTransfert_Unit;
            if (!Util_forms._read_IntValue_In_GUI(numericUpDownPeriodeTransfert, L._T_("période de transfert"), bMandatory, bDisplayError, iMinHours, iMaxHours, 0, out iPeriodeTransfert_Unit))
                return -1;

            int iPeriodTransfert_Hours;
            switch (eTransfertUnit)
            {
                // Despite the variable name, the result is in seconds, so 2 hours gives 7200.
                case EIndex_TimeUnit.Hours: iPeriodTransfert_Hours = iPeriodeTransfert_Unit * 60 * 60 ; break;
                // In days, 3 becomes 259200 seconds.
                case EIndex_TimeUnit.Days:  iPeriodTransfert_Hours = iPeriodeTransfert_Unit * 60 * 60 * 24; break;
                default:
                    return -1;
            }

            return iPeriodTransfert_Hours;
        }

        private void NumericUpDownPeriodeTransfert_ValueChanged(object sender, EventArgs e)
        {
            // Each of these three input handlers refreshes the summary box and then marks the
            // settings as changed.
            _setTextBoxSoit();
            SetSettingsChanged(true);
        }

        private void TextBoxProfMaxTransfert_TextChanged(object sender, EventArgs e)
        {
            _setTextBoxSoit();
            SetSettingsChanged(true);
        }

        private void ComboBoxPeriodeTransfert_SelectedIndexChanged(object sender, EventArgs e)
        {
            _setTextBoxSoit();
            SetSettingsChanged(true);
        }
        #endregion
    }
}
