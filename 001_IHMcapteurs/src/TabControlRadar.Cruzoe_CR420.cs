/*
 * Handles the Cruzoe, CR420 and NRV radar variants inside the radar tab. It loads and saves XML
 * parameter files chosen by m_iProductId, enables and clears the form controls, reads settings
 * from the radar with m_formPrinc.SendCommand_JBUS3, and writes them with SendCommand_JBUS6,
 * always addressed to m_numEsclave. Writes validate the form first, then send the slave number,
 * the no-echo distance, the usable range and the NRV sensitivity in that order, and stop at the
 * first failure. m_bRadarActivated is shared state that each JBUS helper sets from its result. The
 * static fields hold full scale, range bounds and current distance, and every instance of the
 * class shares them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using IHM_capteurs.i18n;
using IHM_capteurs.Radars;

namespace IHM_capteurs
{
    /// <summary>
    /// Classe/Contrôle des radars Cruzoe/CR420
    /// </summary>
    public sealed partial class TabControlRadar : TabControlPere, IFormLocalizable
    {
        #region _Members

        /// <summary>
        /// Evaluates to 23, the largest of the three counts, which is also the register count read
        /// when echoes are displayed.
        /// </summary>
        private static readonly int SIZE_TABJBUS_MEASURES = Math.Max(Math.Max(23, 21), 10);

        // Pleine échelle (Cruzoe-CR420 : 4-20mA)
        private static int m_uPleineEchelleMax      = 12000;
        // Tirant d'air (CR420 : 4-20mA)
        private static int m_uPlageMin              = 0;
        /// <summary>
        /// These fields are static, so every TabControlRadar instance shares them. Loading an NRV
        /// 4-20mA file or writing the settings overwrites m_uPlageMin and m_uPlageMax for all of
        /// them.
        /// </summary>
        private static int m_uPlageMax              = 12000;
        // Mesure
        private static int m_uCurrentDistance       = 12000;
        #endregion _Members

        #region _Enums

        /// <summary>
        /// The member names, not their numbers, matter: they are compared through ToString() with
        /// the _selection_echelle and _type_mesure strings of a loaded XML file, so renaming a
        /// member changes which files are accepted.
        /// </summary>
        private enum EBean
        {
            SELECTION_TIRANT_AIR        = 0,
            SELECTION_PLEINE_ECHELLE    = 1,
            TYPE_NIVEAU                 = 2,
            TYPE_RABATTEMENT            = 3,
        }

        /// <summary>
        /// Each bit asks for one part of the display to be refreshed, and OnlyCalculate (0) asks
        /// for none. The _is* members merge the Measures and Echoes bit of the same item, so one
        /// mask test covers both screens.
        /// </summary>
        [Flags]
        private enum EDISPLAY_MEASURES : short
        { // Valeurs des flags
            OnlyCalculate               = 0x0000,

            Measures_Table              = 0x0001,
            Measures_CurrentMeasure     = 0x0002,
            Measures_Temperature        = 0x0004,
            Measures_Voltage            = 0x0008,
            Echoes_Table_And_Graph      = 0x0010,
            Echoes_CurrentMeasure       = 0x0020,
            Echoes_Temperature          = 0x0040,
            Echoes_Voltage              = 0x0080,

            // Requêtes liées à Cruzoe
            _CRUZOE_Measures            = Measures_Table | Measures_CurrentMeasure | Measures_Temperature | Measures_Voltage,
            /// <summary>
            /// _CRUZOE_Measures works out to 0x000F and _CRUZOE_Echoes to
            /// 0x0010|0x0020|0x0040|0x0080 = 0x00F0.
            /// </summary>
            _CRUZOE_Echoes              = Echoes_Table_And_Graph | Echoes_CurrentMeasure | Echoes_Temperature | Echoes_Voltage,

            // Requêtes liées à CR420
            _CR420_Measures             = Measures_Table | Measures_CurrentMeasure | Measures_Temperature,
            /// <summary>
            /// The CR420 sets leave out the voltage bits: _CR420_Measures is 0x0007 and
            /// _CR420_Echoes is 0x0070.
            /// </summary>
            _CR420_Echoes               = Echoes_Table_And_Graph | Echoes_CurrentMeasure | Echoes_Temperature,

            /// <summary>
            /// 0x0001|0x0010 = 0x0011. A test against this mask is true when either table flag is
            /// set.
            /// </summary>
            _isMeasuresTable            = Measures_Table | Echoes_Table_And_Graph,
            _isCurrentMeasure           = Measures_CurrentMeasure | Echoes_CurrentMeasure,
            _isTemperature              = Measures_Temperature | Echoes_Temperature,
            _isVoltage                  = Measures_Voltage | Echoes_Voltage,
        }

        /// <summary>
        /// Readings from _MESURE_FIRST_ERROR (65500) upward are status codes rather than distances.
        /// DISTANCE_WITHOUT_ECHO also stands for an empty distance box in the form: an empty box
        /// converts to 65533 and 65533 converts back to an empty box.
        /// </summary>
        private enum EDISTANCE : ushort
        { // Valeurs saturées pour les tirants d'air
            DISTANCE_MIN                            = 0,
            DISTANCE_MAX                            = CRUZOE_TIRANT_AIR_MAX,     // Distance max. = Pleine échelle max. du Cruzoe

            _MESURE_FIRST_ERROR                     = 65500,    // [65500 : 65535)
            MESURE_EN_COURS_REVEIL                  = 0xFFFF,   // 65535
            MESURE_EN_COURS_RECALAGE                = 0xFFFE,   // 65534
            DISTANCE_WITHOUT_ECHO                   = 0xFFFD,   // 65533 (valeur actuelle : référencée dans radar)
            CRUZOE_DISTANCE_WITHOUT_ECHO_DEFAULT    = 0xFFFD,   // 65533
            ALIM_FAIBLE                             = 0xFFFC,   // 65532
            ECHO_DEBUT_CYCLE                        = 0xFFFB,   // 65531
            ECHO_FILTRE                             = 0xFFFA,   // 65530
            ECHO_MAUVAISE_FORME                     = 0xFFF9,   // 65529
            ECHO_HORS_PLAGE                         = 0xFFF8,   // 65528
        }

        /// <summary>
        /// eDefaultMode is an alias of eTirantAir (0), so asking for the default mode shows the
        /// air-draught layout.
        /// </summary>
        private enum EMode_CR420
        {
            eTirantAir = 0,
            eDefaultMode = eTirantAir,
            eNiveau = 1,
            eRabattement = 2,
        }

        /// <summary>
        /// Column indices run from 0 to 5, and _MAX_NB_COLONNES comes out at 6, the column count.
        /// </summary>
        private enum ERADARS_COLONNES : int
        {
            COL_MOYENNE = 0,
            COL_DISTANCE,
            COL_AMPLITUDE,
            COL_NB_ECHOS_PARASITES_SUPPR,
            COL_NB_ECHOS,
            COL_BOOST,
            _MAX_NB_COLONNES
        }

        #endregion _Enums

        #region _Delegates

        private delegate void d_SetLabelState(int id, string str, Color color);
        private delegate DialogResult d_ShowDialog();
        private delegate void d_setCursor(System.Windows.Forms.Cursor cursor);
        private delegate void d_updateEnabled(bool bEnabled);
        private delegate void d_updateGraph(List<double[]> lstPts);
        private delegate void d_updateInteger(int iLevel);
        private delegate void d_updateTable(List<object[]> rows, EDISPLAY_MEASURES displayMeasures);
        private delegate void d_updateTexte(string text, EDISPLAY_MEASURES displayMeasures);
        private delegate void d_updateValue(ushort uValue, EDISPLAY_MEASURES displayMeasures);
        private delegate void d_update_Infos(string sPid, string sVersion);
        private delegate void d_update_ModeCheckboxes(EMode_CR420 eMode_CR420);

        #endregion _Delegates

        /// <summary>
        /// Chargement d'un fichier de paramètres pour le CR420 ou le NRV 4-20mA
        /// </summary>
        private bool _chargeFile_CR420(string strFile)
        {
            // Pleine échelle ou tirant d'air
            CRadar420_AbstractBean radarBean;
            // A null value means success. Any message stored here makes the method show it at the
            // end and return false.
            string sErreur = null;
            try
            {
                // (1) Chargement
                StreamReader textReader;
                // The product id picks the XML bean type: CR420 reads a CCR420Bean, and NRV70 CR
                // 420 reads a CNRV_420_Bean. Any other id returns false at once and shows no
                // message.
                switch (m_iProductId)
                {
                    case (int)IHM_capteurs.EID_de_RADAR_V2.RADAR_CR420_ID:
                        textReader = new StreamReader(strFile);
                        radarBean = (CCR420Bean)(new System.Xml.Serialization.XmlSerializer(typeof(CCR420Bean)).Deserialize(textReader));
                        break;
                    case (int)IHM_capteurs.EID_de_RADAR_V2.RADAR_NRV70_CR_420_ID:
                        textReader = new StreamReader(strFile);
                        radarBean = (CNRV_420_Bean)(new System.Xml.Serialization.XmlSerializer(typeof(CNRV_420_Bean)).Deserialize(textReader));
                        break;
                    default:
                        return false;
                }
                // The reader is closed before the form is updated, so the file is released however
                // the display step ends.
                textReader.Close();
                // (2) Affichage
                if (m_iProductId == (int)IHM_capteurs.EID_de_RADAR_V2.RADAR_CR420_ID)
                {
                    // In the CR420 branch, values go straight into the text boxes. A null
                    // identifier or version becomes an empty string. These boxes are filled before
                    // the mode is checked, so they change even when the file is then rejected.
                    label_IDENTIFIANT.Text = radarBean._Ident ?? "";
                    label_VERSION.Text = radarBean._Version ?? "";
                    txtBoxTempsDefaut420.Text     = radarBean._uTempo_defaut.ToString();
                    txtBoxCourantDefaut420.Text   = radarBean._uCourant_defaut.ToString();
                    txtBoxProfondeur420.Text      = radarBean._uProfondeur_lissage.ToString();

                    // par défaut (EMode_CR420.eDefaultMode), toute valeur de _selection_echelle est acceptée ; ex : on peut avoir été en mode rabbattement et choisir un XML avec sélection du type "SELECTION_PLEINE_ECHELLE" pour conserver le type d'affichage (rab.), mais être conscient qu'on "lit" un XML pour un autre mode ; dans ce cas le mode continue d'être affiché (rabb./nivvx). De même, s'il y a des erreurs dans les valeurs "tirant d'air", ce n'est pas bloquant.
                    if (radarBean._selection_echelle == EBean.SELECTION_TIRANT_AIR.ToString() ||
                        radarBean._selection_echelle == _SELECTION_DEFAULT)
                    { // CR420 : Sélection par ...
                        // Both the air-draught selection and _SELECTION_DEFAULT lead here. The
                        // rules for the current mode are explained in the comment above.
                        _displayMode_CR420(TabControlRadar.EMode_CR420.eTirantAir);
                    }
                    else
                    {
                        // Full scale needs a known measure type. For example, selection
                        // "SELECTION_PLEINE_ECHELLE" with type "TYPE_RABATTEMENT" shows
                        // eRabattement, while any other type string sets an error.
                        if (radarBean._selection_echelle == EBean.SELECTION_PLEINE_ECHELLE.ToString())
                        { // Pleine échelle
                            if (radarBean._type_mesure == EBean.TYPE_NIVEAU.ToString())
                            { // Niveau
                                _displayMode_CR420(TabControlRadar.EMode_CR420.eNiveau);
                            }
                            else
                            {
                                if (radarBean._type_mesure == EBean.TYPE_RABATTEMENT.ToString())
                                { // Rabattement
                                    _displayMode_CR420(TabControlRadar.EMode_CR420.eRabattement);
                                }
                                else
                                { // ERREUR !
                                    sErreur = L._T_("Erreur XML : type_mesure invalide");
                                }
                            }
                        }
                        else
                        { // ERREUR !
                            sErreur = L._T_("Erreur XML : selection_echelle invalide");
                        }
                    }

                    // The 4 mA and 20 mA boxes are filled only when the mode was recognised. On an
                    // error they keep their previous text, but the identifier, delay, current and
                    // depth boxes have already been replaced.
                    if (sErreur == null)
                    {
                        txtBoxTirantAir4mA420.Text  = radarBean._iEchelle_1.ToString();
                        txtBoxTirantAir20mA420.Text = radarBean._iEchelle_2.ToString();
                    }
                    // Plage utile de mesure : 0 => Plus de plage ...
                    if (m_bPlageDeMesuresSupportee)
                    {
                        // The usable range is loaded even when the mode check stored an error, so
                        // a file that is reported as invalid still changes these two boxes.
                        textBox_PlageValMin_CR420.Text = _plageToString((ushort)radarBean._Plage_Utile_min);
                        textBox_PlageValMax_CR420.Text = _plageToString((ushort)radarBean._Plage_Utile_max);
                    }
                }
                else
                {
                    // Unlike the CR420 branch, this branch stores the bean in fields, and the
                    // three refresh calls then rebuild the radio buttons, text boxes and sliders
                    // from those fields. The fields must therefore be set first. This branch never
                    // validates the mode, so only an exception can make it fail.
                    if (m_iProductId == (int)IHM_capteurs.EID_de_RADAR_V2.RADAR_NRV70_CR_420_ID)
                    {
                        label_IDENTIFIANT.Text = radarBean._Ident ?? "";
                        label_VERSION.Text = radarBean._Version ?? "";

                        m_uTempo_defaut_radar_420       = radarBean._uTempo_defaut;
                        m_uCourant_de_defaut_radar_420  = radarBean._uCourant_defaut;
                        m_uProfondeur_lissage_radar_420 = radarBean._uProfondeur_lissage;
                        m_uTirant_air_4ma_CR420         = radarBean._iEchelle_1;
                        m_uTirant_air_20ma_CR420        = radarBean._iEchelle_2;
                        m_uPlageMin                     = (ushort)radarBean._Plage_Utile_min;
                        m_uPlageMax                     = (ushort)radarBean._Plage_Utile_max;
                        m_uSensibilite_NRV              = radarBean._SensibiliteNRV;

                        Positionne_RadioButton();
                        Maj_des_textBox();
                        Maj_sliders();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing file, malformed XML or an unexpected root
                // element, becomes the message shown to the user.
                sErreur = string.Format(L._T_("Exception : {0}"), ex.Message);
            }
            if (sErreur == null)
            {
                return true;
            }
            else
            {
                _msg_LoadFileError(sErreur); // Affichage du message d'erreur
                return false;
            }
        }

        #region _Methods_Cruzoe_CR420

        #region _Enableloader

        /// <summary>
        /// The measurement tables are reinitialised on every call, whatever the value of bEnable.
        /// </summary>
        private void _enableTabs_Cruzoe(bool bEnable)
        {
            _enableTabParam_Cruzoe(bEnable);
            _enableTabParam_Plage_Cruzoe(bEnable);
            _initTablesMeasures();
        }

        private void _enableTabParam_Cruzoe(bool bEnable)
        {
            // With the default full scale, the label reads "[0-12000] :".
            labelPortee.Text            = string.Format("[0-{0}] :", m_uPleineEchelleMax);
            labelDistCruzoe.Enabled     = bEnable;
            labelPortee.Enabled         = bEnable;
            txtBoxDistanceCruzoe.Enabled= bEnable;
            labelMmCruzoe.Enabled       = bEnable;
            buttonValDefautCruzoe.Enabled=bEnable;
            // The chained assignment enables or disables both the read and write parameter buttons
            // together.
            buttonLireParamCruzoe.Enabled=
            buttonEcrireParamCruzoe.Enabled=bEnable;
            // The read button and the slave number box stay enabled even when the rest is
            // disabled, so the user can still enter a slave number and query the radar.
            buttonLireCruzoe.Enabled    = true;
            txtBoxNoEsclaveCruzoe.Enabled=true;
            buttonGraphique_Cruzoe.Enabled  = bEnable;
            label_echelleSensibilite420.Enabled  = bEnable;
            // The sensitivity controls are changed only for the CNRV RS485. For other products
            // their state is left as it was.
            if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CNRV_RS485_ID)
            {
                labelNRV485_Sensibility.Enabled             = bEnable;
                trackBarNRV485_Sensibility.Enabled          = bEnable;
                labelNRV485_Sensibility_moins.Enabled       = bEnable;
                labelNRV485_Sensibility_plus.Enabled        = bEnable;
                buttonReglageAutoNRV485.Enabled             = bEnable;
                label_echelleSensibilite485.Enabled         = bEnable;
            }
        }

        private void _enableTabParam_Plage_Cruzoe(bool bEnable)
        {
            // The range group is enabled only when the caller asks for it and the device supports
            // a usable range.
            bEnable &= m_bPlageDeMesuresSupportee;
            groupBox_PlageUtile_Cruzoe.Enabled  = bEnable;
            // Valeur mini
            label_PlageMin_Cruzoe.Enabled       = bEnable;
            textBox_PlageValMin_Cruzoe.Enabled  = bEnable;
            label1_PlageMM_Cruzoe.Enabled       = bEnable;
            // Valeur maxi
            label_PlageMax_Cruzoe.Enabled       = bEnable;
            textBox_PlageValMax_Cruzoe.Enabled  = bEnable;
            label2_PlageMM_Cruzoe.Enabled       = bEnable;
        }

        private void _resetFormItems_Cruzoe(bool bFirstInit)
        {
            // The slave number is filled only on first initialisation. The ushort.MaxValue marker
            // is shown as "1".
            if (bFirstInit)
            {
                // Ceci est conscient d'avoir 1 en valeur par défaut
                txtBoxNoEsclaveCruzoe.Text          = (m_numEsclave != ushort.MaxValue) ? m_numEsclave.ToString() : "1";    // m_numEsclave : "1" (cas MaxValue : RAZ numesclave)
            }
            // The chained assignment clears all three boxes. An empty distance box is later read
            // as DISTANCE_WITHOUT_ECHO.
            txtBoxDistanceCruzoe.Text           =
            textBox_PlageValMin_Cruzoe.Text     =
            textBox_PlageValMax_Cruzoe.Text     = "";
            // The sensitivity slider exists only for the CNRV RS485, so it is reset only for that
            // product.
            if(m_iProductId == (int)EID_de_RADAR_V2.RADAR_CNRV_RS485_ID)
                trackBarNRV485_Sensibility.Value = 0;
        }

        #endregion _Enableloader

        private void _readAndDisplayInitialSettings_Cruzoe()
        {
            // Nothing is read unless there is a connection and the radar is marked active.
            // Otherwise the form keeps its current content.
            if (m_formPrinc.IsConnect && m_bRadarActivated)
            {
                _readAndDisplay_Settings_Cruzoe();
            }
        }

        private void _readAndDisplay_Settings_Cruzoe()
        {
            // The no-echo distance read doubles as a reachability check. The range is read only if
            // it succeeded, but the NRV sensitivity is read either way.
            if (_readAndDisplay_DistanceWhenNoEcho_Cruzoe())
            {
                _read_PlageDeMesure();
                _displaySettings_PlageDeMesure();
            }
            if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CNRV_RS485_ID)
            {
                _readAndDisplay_Sensibility_NRV_RS485();
            }
            // The flag is set even when the reads above failed.
            m_bSettingsRead = true;
        }

        private void _DistanceWhenNoEcho_ValueToGui(ushort uDistance)
        {
            // For example, a distance of 65533 empties the box, while 5000 shows "5000".
            txtBoxDistanceCruzoe.Text = (uDistance != (ushort)EDISTANCE.DISTANCE_WITHOUT_ECHO) ? uDistance.ToString() : "";
        }

        private ushort _DistanceWhenNoEcho_GuiToValue()
        {
            // Convert.ToUInt16 throws on text that is not a number or is above 65535, for example
            // "70000", so callers wrap this call in a try block.
            return (txtBoxDistanceCruzoe.Text.Length != 0) ?
                    Convert.ToUInt16(txtBoxDistanceCruzoe.Text) : (ushort)EDISTANCE.DISTANCE_WITHOUT_ECHO;
        }

        /// <summary>
        /// Ecriture des paramètres du Cruzoe (numéro d'esclave + distance sans écho)
        /// </summary>
        private void _writeSettings_Cruzoe()
        {
            byte bNumSlave;
            try
            {
                // Text that is not a byte, such as "300" or "abc", falls back to 0, which the
                // 1..255 slave check below then rejects.
                bNumSlave = Convert.ToByte(txtBoxNoEsclaveCruzoe.Text);
            }
            catch (Exception)
            {
                bNumSlave = 0;  // ERREUR ...
            }
            ushort uDistanceWhenNoEcho;
            try
            {
                uDistanceWhenNoEcho = _DistanceWhenNoEcho_GuiToValue();
            }
            catch (Exception)
            {
                // The 65535 fallback differs from the no-echo value 65533, so bad text still goes
                // through the distance range check instead of being taken as "no echo".
                uDistanceWhenNoEcho = ushort.MaxValue;  // ERREUR ...
            }
            // Contrôle des paramètres de saisie
            uint uPlageUtileMin;
            uint uPlageUtileMax;
            // The checks run in this order: range, then slave number, then distance. Each failing
            // check returns before any frame is sent.
            if (!_getFormSettings_PlageDeMesure_AndCheck_CR420 (out uPlageUtileMin, out uPlageUtileMax, true))
            {
                return;
            }
            if (!_checkNumSlave_Cruzoe(bNumSlave, txtBoxNoEsclaveCruzoe))
            {
                return;
            }
            // The no-echo value skips the range check, so an empty distance box writes 65533 to
            // the radar.
            if ((uDistanceWhenNoEcho != (ushort)EDISTANCE.DISTANCE_WITHOUT_ECHO) &&
                !_checkValueEntered(uDistanceWhenNoEcho, 0, CRUZOE_TIRANT_AIR_MAX, L._T_("Distance"), txtBoxDistanceCruzoe, true))
            {
                return;
            }

            // If the slave-number write fails, this stays false. After that, the distance write
            // sets the flag from its own result, and a later range or sensitivity failure returns
            // with the flag left true.
            m_bRadarActivated = false;

            // Enregistrement du nouveau numéro d'esclave et distance sans écho ...
            if (_writeSlaveNumber_Cruzoe(m_numEsclave, bNumSlave) != ErrJBUS.Err_OK)
            {
                return;
            }
            // The number is stored only after the radar accepted it, so the later writes address
            // the radar under its new number. When the number has not changed, no frame is sent.
            m_numEsclave = bNumSlave;
            if (!_writeDistanceWhenNoEcho_Cruzoe(uDistanceWhenNoEcho))
            {
                return;
            }

            if (m_bPlageDeMesuresSupportee)
            {
                // The minimum is written and stored in the static field before the maximum is
                // sent, so a failure on the maximum leaves the new minimum already in place on
                // both sides.
                if (m_formPrinc.SendCommand_JBUS6(m_numEsclave, EJBUS_ADDRESS.CR420_TIRANT_AIR_PLAGE_MIN, (ushort)(uPlageUtileMin), true) != ErrJBUS.Err_OK)
                { // => une erreur est apparue ... ==> le message d'erreur accompagnant l'erreur a été affiché par la fiche principale
                    return;
                }
                m_uPlageMin = (int)uPlageUtileMin;
                if (m_formPrinc.SendCommand_JBUS6(m_numEsclave, EJBUS_ADDRESS.CR420_TIRANT_AIR_PLAGE_MAX, (ushort)(uPlageUtileMax), true) != ErrJBUS.Err_OK)
                { // => une erreur est apparue ... ==> le message d'erreur accompagnant l'erreur a été affiché par la fiche principale
                    return;
                }
                m_uPlageMax = (int)uPlageUtileMax;
            }
            // Sensibilité N.R.V RS485
            if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CNRV_RS485_ID)
            {
                ushort sensibilite       = (ushort)trackBarNRV485_Sensibility.Value;
                // The sensitivity goes in the high byte. For example, a slider value of 5 becomes
                // 0x0500 = 1280, which matches the high-byte extraction used when reading it back.
                ushort valeur_sensi_prog = (ushort)(sensibilite << 8); // Valeur à programmer dans le radar
                if (m_formPrinc.SendCommand_JBUS6(m_numEsclave, EJBUS_ADDRESS.NRV_SENSIBILITE, valeur_sensi_prog, true) != ErrJBUS.Err_OK)
                { // => une erreur est apparue ... ==> le message d'erreur accompagnant l'erreur a été affiché par la fiche principale
                    return;
                }
                // Mémorisation des nouvelles valeurs
                m_uSensibilite_NRV = sensibilite;
            }

            m_bRadarActivated = true;

            // The confirmation is shown only when every write above succeeded.
            _msgbox_SettingsRecorded();
        }

        private bool _checkNumSlave_Cruzoe(ushort numSlave, Control focusIfEror)
        {
            // Accepted slave numbers are 1 to 255, so the 0 produced by a parse failure is
            // refused.
            return _checkValueEntered(numSlave, 1, 255, L._T_("Numéro d'esclave"), focusIfEror, true);
        }

        /// <summary>
        /// Réinitialisation du numéro d'esclave (par défaut) lorsque celui-ci n'est indiqué ni au Cruzoe, ni lors d'une lecture automatique
        /// </summary>
        /// <returns>Vrai, si toute l'opération s'est ben déroulée</returns>
        private bool _resetNumSlave_Cruzoe()
        {
            string sMsg = string.Format(L._T_("Le numéro d'esclave n'est pas indiqué : souhaitez-vous le réinitialiser à la valeur par défaut ({0}) ?"), 1);
            bool bReturn = false;
            // The radar is marked inactive before the question, so answering No returns false and
            // leaves it inactive.
            m_bRadarActivated = false;
            if (MessageBox.Show(this, sMsg, L._T_("Numéro d'esclave"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor.Current = Cursors.WaitCursor;
                // Slave 0 differs from 1, so the frame is always sent, asking for number 1.
                ErrJBUS trameJbus = _writeSlaveNumber_Cruzoe(0, 1);
                if (trameJbus != ErrJBUS.Err_OK)
                {
                    // Only the "no frame returned" error gets a retry: after waiting 2 s, a read
                    // at slave 1 decides the result. Any other error returns false.
                    if (trameJbus == ErrJBUS.ErrTRAME_NoTrameReturns)
                    { // Le numéro d'esclave peut avoir été mis à jour après l'écriture (puisque pas de retour de trame) : on essaie de relire avec la valeur 1 ...
                        // REMARQUE : ce code peu recommandable et pour corriger dans le sens où en attendant 100ms entre l'envoi d'une trame et la réception de la seconde, les trames de RAZ sont perdues
                        //      => attente de plus de 2s
                        Thread.Sleep(2000);
                        if (_readSlaveNumber_Cruzoe(1))
                        {
                            m_numEsclave = 1;
                            txtBoxNoEsclaveCruzoe.Text = m_numEsclave.ToString();
                            m_bRadarActivated = true;
                            bReturn = true;
                        }
                    }
                }
                else
                {
                    m_bRadarActivated = true;
                    bReturn = true;
                }
                Cursor.Current = Cursors.Default;
            }
            // Focus : remarque = sans ces lignes, il y a 1 "beep" dû à la stylisation de la fiche fille
            tabsControlRadar.SelectedTab = tabsControlRadar.TabPages[0];
            txtBoxNoEsclaveCruzoe.Focus();

            return bReturn;
        }

        /// <summary>
        /// Retourne la mesure en mm
        /// </summary>
        private int _getMeasure_Cruzoe()
        {
            // For example, with a full scale of 12000 and a distance of 3500, the method returns
            // 8500 mm. Both values come from the static fields.
            return m_uPleineEchelleMax - m_uCurrentDistance;
        }

        private bool _getMeasure_Cruzoe_String(out string sMeasure)
        {
            // When the current distance equals the no-echo distance last read from the radar, an
            // error text is returned with false. Otherwise the raw distance is formatted, for
            // example "3500 mm", rather than the measure computed by _getMeasure_Cruzoe.
            if (m_uCurrentDistance == m_DistanceWhenNoEcho)
            {
                sMeasure = L._T_("Tirant d'air incorrect");
                return false;
            }
            sMeasure = m_uCurrentDistance.ToString() + " mm";
            return true;
        }

        private bool _readAndDisplayMeasures_Cruzoe(EDISPLAY_MEASURES eDisplayMeasures)
        {
            // The register count depends on m_displayingEchoes: 23 registers from
            // REGISTRE_DE_MESURES when echoes are shown, 9 otherwise.
            byte nbRegistersAll = m_displayingEchoes ? (byte)23 : (byte)9;
            return _readAndDisplayMeasures(EJBUS_ADDRESS.REGISTRE_DE_MESURES, nbRegistersAll, CRUZOE_LIGNES_MOYENNES, eDisplayMeasures);
        }

        private bool _readSlaveNumber_Cruzoe(ushort slaveNumber)
        {
            ushort nbNumRadar;
            // The value read is discarded. The call only tests whether a radar answers at this
            // address, and it sets m_bRadarActivated from the outcome.
            if (m_formPrinc.SendCommand_JBUS3(slaveNumber, EJBUS_ADDRESS.CRUZOE_LIRE_NB_RADAR, out nbNumRadar, false) != ErrJBUS.Err_OK)
            {
                return m_bRadarActivated = false;   // Non-affectation de "m_bRadarActivated" par "true" : sinon, problèmes dans les méthodes de lecture des paramètres ... (si la lecture du radar sur le numéro d'esclave échoue, c'est mort pour la suite !)
            }
            // OK !
            return m_bRadarActivated = true;
        }

        /// <summary>
        /// Tries addresses in this order: the typed number if it is between 1 and 255, then the
        /// current m_numEsclave, then a scan of 1 to 255 that skips those two. Returns 0 when
        /// nothing answers or no connection could be made.
        /// </summary>
        private ushort _findSlaveNumber_Cruzoe()
        {
            ushort uNumRadar;
            try
            {
                uNumRadar = Convert.ToUInt16(txtBoxNoEsclaveCruzoe.Text);
                if (uNumRadar < 1 || uNumRadar > 255)
                {
                    // A value such as 0 or 300 becomes the MaxValue marker, so the first probe is
                    // skipped.
                    uNumRadar = ushort.MaxValue;
                }
            }
            catch (Exception)
            {
                uNumRadar = ushort.MaxValue; // si le numéro saisi n'est pas un entier compris entre 0 et 65535
            }
            Cursor.Current = Cursors.WaitCursor;
            bool isConnected = false;
            // Non connecté : on se connecte pour voir s'il n'y a pas d'erreur ... (et on se déconnectera ensuite)
            if (!m_formPrinc.IsConnect)
            {
                // The connection is opened quietly, and isConnected records that this method
                // opened it.
                m_formPrinc.Connect(false); // Pas d'affichage de msg en cas d'erreur ...
                if (m_formPrinc.IsConnect)
                {
                    isConnected = true;
                }
            }
            ushort uNumRadarReturn = 0;
            if (m_formPrinc.IsConnect)
            {
                // The marker value is never probed, because it lies outside the 1..255 slave
                // range.
                if (uNumRadar != ushort.MaxValue && // Sinon, cursus "massif" interminable et stupide !
                    _readSlaveNumber_Cruzoe(uNumRadar))
                {
                    uNumRadarReturn = uNumRadar;
                }
                else if (_readSlaveNumber_Cruzoe(m_numEsclave))
                {
                    uNumRadarReturn = m_numEsclave;
                }
                else
                {
                    // Recherche d'un radar "au hasard" [réorganisation en ordre naturel]
                    for (ushort bSlave = 1; bSlave <= 255; ++bSlave)
                    {
                        // Addresses already probed are skipped, so the scan sends at most 253
                        // frames after the two first attempts.
                        if (bSlave != m_numEsclave && bSlave != uNumRadar)  // Pour optimiser !
                        {
                            if (_readSlaveNumber_Cruzoe(bSlave))
                            {
                                uNumRadarReturn = bSlave;
                                break;
                            }
                        }
                    }
                }
                // On se déconnecte si l'on s'est connecté depuis cette fonction
                if (isConnected)
                {
                    // The connection is closed only when this method opened it, so a connection
                    // that already existed stays open.
                    m_formPrinc.Disconnect();
                }
            }
            Cursor.Current = Cursors.Default;
            return uNumRadarReturn;
        }

        private bool _readAndDisplay_DistanceWhenNoEcho_Cruzoe()
        {
            ushort uDistance         = ushort.MaxValue;
            // On success, the distance is kept in m_DistanceWhenNoEcho, which
            // _getMeasure_Cruzoe_String compares against, and it is also shown in the form.
            if (m_formPrinc.SendCommand_JBUS3(m_numEsclave, EJBUS_ADDRESS.CRUZOE_READ_MESURE_EN_ABSENCE_ECHO, out uDistance, true) != ErrJBUS.Err_OK)
            { // => une erreur est apparue ...
                return m_bRadarActivated = false;
            }
            // Distance sans écho
            m_bRadarActivated = true;
            m_DistanceWhenNoEcho = uDistance;
            _DistanceWhenNoEcho_ValueToGui(uDistance);
            return true;
        }

        private bool _readAndDisplay_Sensibility_NRV_RS485()
        {
            ushort sensibilite_NRV_et_Cap ;
            if (m_formPrinc.SendCommand_JBUS3(m_numEsclave, EJBUS_ADDRESS.NRV_READ_SENSIBILITE, out sensibilite_NRV_et_Cap, true) != ErrJBUS.Err_OK)
            { // => une erreur est apparue ...
                return m_bRadarActivated = false;
            }
            // Sensibilité
            m_uSensibilite_NRV = (ushort)((sensibilite_NRV_et_Cap & 0xff00) >> 8);
            // The sensitivity is the high byte of the register; for example, 0x0A3C gives 10.
            // Clamping to the slider Maximum avoids the ArgumentOutOfRangeException that a
            // TrackBar throws for a larger value. The gain-max button is updated only if its read
            // succeeds, and the method returns true either way.
            trackBarNRV485_Sensibility.Value = Math.Min((int)m_uSensibilite_NRV, trackBarNRV485_Sensibility.Maximum);
            if (_Read_Command_GainMax(out m_bNRV_GainMax))
            { // Etat du bouton : mise à jour / Radar
                _UpdateBtn_GainMax(m_bNRV_GainMax);
            }
            return true;
        }

        private ErrJBUS _writeSlaveNumber_Cruzoe(ushort currentSlave, ushort newSlave)
        {
            // An unchanged number sends nothing and reports Err_OK.
            if (newSlave != currentSlave)
            {
                return m_formPrinc.SendCommand_JBUS6(currentSlave, EJBUS_ADDRESS.CRUZOE_NUM_ESCLAVE, newSlave, true);
            }
            return ErrJBUS.Err_OK;
        }

        private bool _writeDistanceWhenNoEcho_Cruzoe(ushort distance)
        {
            // m_bRadarActivated follows the write result.
            if (m_formPrinc.SendCommand_JBUS6(m_numEsclave, EJBUS_ADDRESS.CRUZOE_MESURE_EN_ABSENCE_ECHO, distance, true) != ErrJBUS.Err_OK)
            {
                return m_bRadarActivated = false;
            }
            return m_bRadarActivated = true;
        }

        private bool _saveFile_Cruzoe(string strFile)
        {
            // The writer is declared outside the try block so the catch block can close it.
            TextWriter textWriter = null;
            try
            {
                // (1) Initialisation du beau
                CRadarRS485_AbstractBean radarBean;
                System.Type type;
                // CRUZOE saves a CCruzoeBean and CNRV_RS485 saves a CNRV_RS485_Bean. Any other id
                // returns false without a message or a file.
                switch (m_iProductId)
                {
                    case (int)IHM_capteurs.EID_de_RADAR_V2.RADAR_CRUZOE_ID:
                        radarBean = new CCruzoeBean();
                        type = typeof(CCruzoeBean);
                        break;
                    case (int)IHM_capteurs.EID_de_RADAR_V2.RADAR_CNRV_RS485_ID:
                        radarBean = new CNRV_RS485_Bean();
                        type = typeof(CNRV_RS485_Bean);
                        break;
                    default:
                        return false;
                }
                // Remplissage du bean
                radarBean._Ident = label_IDENTIFIANT.Text;
                radarBean._Version = label_VERSION.Text;
                // An empty distance box is saved as 65533, and text that is not a number throws
                // into the catch block.
                radarBean._dAbsEcho = _DistanceWhenNoEcho_GuiToValue();
                // A slave number that is not a byte throws here, before the StreamWriter is
                // created, so no file is written.
                radarBean._noEsclave = Convert.ToByte(txtBoxNoEsclaveCruzoe.Text);
                if (m_bPlageDeMesuresSupportee)
                {
                    // When the range is not supported, the bean keeps its own default range
                    // values.
                    radarBean._Plage_Utile_min = _stringToPlage(textBox_PlageValMin_Cruzoe.Text);
                    radarBean._Plage_Utile_max = _stringToPlage(textBox_PlageValMax_Cruzoe.Text);
                }
                // Sensibilité N.R.V RS485
                if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CNRV_RS485_ID)
                {
                    // The raw slider value is saved, unlike the radar write, which shifts it into
                    // the high byte.
                    radarBean._SensibiliteNRV            = (ushort)trackBarNRV485_Sensibility.Value;
                }
                // (2) Sauvegarde
                XmlSerializer serializer = new XmlSerializer(type);
                textWriter = new StreamWriter(strFile);
                serializer.Serialize(textWriter, radarBean);
                textWriter.Close();
                return true;
            }
            catch (Exception ex)
            {
                _msg_SaveFileError(ex);
                if (textWriter != null)
                {
                    textWriter.Close();
                }
                return false;
            }
        }

        private bool _chargeFile_Cruzoe(string strFile)
        {
            try
            {
                // (1) Chargement
                CRadarRS485_AbstractBean radarBean;
                // The same product id mapping as in saving picks the bean type to read.
                switch (m_iProductId)
                {
                    case (int)IHM_capteurs.EID_de_RADAR_V2.RADAR_CRUZOE_ID:
                        StreamReader textReader = new StreamReader(strFile);
                        radarBean = (CCruzoeBean)(new System.Xml.Serialization.XmlSerializer(typeof(CCruzoeBean)).Deserialize(textReader));
                        textReader.Close();
                        break;
                    case (int)IHM_capteurs.EID_de_RADAR_V2.RADAR_CNRV_RS485_ID:
                        textReader = new StreamReader(strFile);
                        radarBean = (CNRV_RS485_Bean)(new System.Xml.Serialization.XmlSerializer(typeof(CNRV_RS485_Bean)).Deserialize(textReader));
                        textReader.Close();
                        break;

                    default:
                        return false;
                }
                // (2) Chargement dans l'IHM
                label_IDENTIFIANT.Text              = radarBean._Ident ?? "";
                // A stored 65533 empties the distance box.
                _DistanceWhenNoEcho_ValueToGui((ushort)radarBean._dAbsEcho);
                if (m_bPlageDeMesuresSupportee)
                {
                    textBox_PlageValMin_Cruzoe.Text     = _plageToString((ushort)radarBean._Plage_Utile_min);
                    textBox_PlageValMax_Cruzoe.Text     = _plageToString((ushort)radarBean._Plage_Utile_max);
                }
                if (m_iProductId == (int)EID_de_RADAR_V2.RADAR_CNRV_RS485_ID)
                {
                    // The value is clamped to the slider Maximum for the same reason as when
                    // reading from the radar.
                    trackBarNRV485_Sensibility.Value        = Math.Min((int)radarBean._SensibiliteNRV, trackBarNRV485_Sensibility.Maximum);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception shows its message and returns false. Controls filled before the
                // exception keep their new values.
                _msg_LoadFileError(L._T_("Exception : ") + ex.Message);
                return false;
            }
        }
        #endregion _Methods_Cruzoe_CR420
    }
}
