/*
 * Converts the transmission settings typed into this tab into up to three logger parameter beans,
 * writes them to the data logger, and handles the buttons for forcing a transmission, scanning for
 * network operators and showing automatic MQTT information. _prepareParam2_Transmission validates
 * the modem, schedule, content and protocol fields and builds one bean per section; its outputs
 * are then passed to _ecrireParam2_Transmission, which sends them in order with
 * Command_Parameter_Write_Set and stops at the first failed write. The operator scan starts a
 * search, then shows a modal WaitForm while ScanOperators_Worker polls for results. The form and
 * the worker share that WaitForm and its AutoReset event, which the worker signals on every exit.
 */
using System;
using System.Windows.Forms;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using IHM_capteurs.Appli;
using static IHM_capteurs.DataLogger.Util_LH;
using IHM_capteurs.DataLogger.Bean.Parameters;
using IHM_capteurs.DataLogger.Command;
using IHM_capteurs.Formes;
using IHM_capteurs.JSON;
using System.Threading;

namespace IHM_capteurs
{
#pragma warning disable CA1001 // Disposer les types propriétaires
    public sealed partial class TabSondeForageControl : TabControlPere, IFormLocalizable
#pragma warning restore CA1001 // Disposer les types propriétaires
    {
        #region Déclaration méthodes
        #region Déclaration méthodes privées

        /// <summary>
        /// fonction de préparation et de vérification des paramètres de transmission saisis par l'utilisateur
        /// </summary>
        /// <returns>true si les paramètres sont corrects sinon false</returns>
        private bool _prepareParam2_Transmission(out CDataLoggerParametersBean dataLoggerParametersBean_modem,
                                                 out CDataLoggerParametersBean dataLoggerParametersBean_transmission,
                                                 out CDataLoggerParametersBean dataLoggerParametersBean_protocol)
        {
            // All three out beans start as null, so every early "return false" leaves them null
            // and the caller should use them only after a true result.
            dataLoggerParametersBean_protocol = null;
            CDataLoggerParametersBean dataLoggerParametersBean_dummy = null;
            dataLoggerParametersBean_modem = dataLoggerParametersBean_transmission = dataLoggerParametersBean_dummy;

            // A SelectedIndex of -1 means no protocol is chosen. The index is cast straight to
            // EProtocol_Transmission and later stored unchanged in IProtocol, so the combo box
            // items must stay in enum order.
            int iSelectedProtocol = comboBoxProtocole.SelectedIndex;
            if (iSelectedProtocol == -1)
            {
                return false;
            }

            var eProtocol = (EProtocol_Transmission)iSelectedProtocol;
            // bNotNone is passed as the flag argument for the period, day, hour, minute and depth
            // checks, so those checks depend on a protocol being chosen. bNotNoneAndNotSMS does
            // the same for the APN, which SMS does not use.
            bool bNotNone = (eProtocol != EProtocol_Transmission.aucun);
            bool bNotNoneAndNotSMS = bNotNone && (eProtocol != EProtocol_Transmission.sms);

            // The APN may be 0 to 255 characters long. The modem login below must be 1 to 63
            // characters, and the modem password 0 to 63.
            if (!Util_forms._read_StringValue_In_GUI(textBoxAPN, "APN", bNotNoneAndNotSMS, true, 0, 255, out string sAPN))
            {
                return false;
            }

            if (!Util_forms._read_StringValue_In_GUI(textBoxLogin, L._T_("login du modem"), false, true, 1, 63, out string sLogin))
            {
                return false;
            }

            if (!Util_forms._read_StringValue_In_GUI(textBoxMotDePasse, L._T_("mot de passe du modem"), false, true, 0, 63, out string sPassword))
            {
                return false;
            }

            // période transmission
            int iPeriods_Transmission_s = _readPeriodeTransfert_Seconds(bNotNone, true);
            // _readPeriodeTransfert_Seconds returns a negative value when the period is rejected,
            // and the whole preparation is then abandoned.
            if (iPeriods_Transmission_s < 0)
            {
                return false;
            }

            // The Unix epoch, 1970-01-01 00:00 UTC, fell on a Thursday, so epochDayOfWeek is
            // DayOfWeek.Thursday (4). This value anchors the weekday arithmetic below.
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DayOfWeek epochDayOfWeek = epoch.DayOfWeek;

            // Jour référence transmission
            DateTime localLoggingDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);

            int selectedDayOfTransfert = comboBoxJour.SelectedIndex;
            if (selectedDayOfTransfert == -1)
            {
                return false;
            }

            // (index + 1) % 7 maps combo index 0 to DayOfWeek 1 (Monday) and index 6 to 0
            // (Sunday). Thursday is then subtracted, and 7 is added when the result would be
            // negative, which keeps dayToAdd in 0..6. Example: Monday gives 1 - 4 = -3, then +7 =
            // 4, which is 5 January 1970, a Monday. Sunday gives 0 - 4 + 7 = 3, which is 4
            // January.
            int dayToAdd = (selectedDayOfTransfert + 1) % 7 - (int)epochDayOfWeek;
            if ((selectedDayOfTransfert + 1) % 7 < (int)epochDayOfWeek)
            {
                dayToAdd += 7;
            }

            // Heure/Minute référence transmission
            if (!Util_forms._read_IntValue_In_GUI(textBoxHeure, L._T_("Heure"), bNotNone, true, 0, 24, 0, out int iTransfert_hour))
            {
                return false;
            }

            if (!Util_forms._read_IntValue_In_GUI(textBoxMinute, L._T_("Minute"), bNotNone, true, 0, 59, 0, out int iTransfert_minutes))
            {
                return false;
            }

            localLoggingDate = localLoggingDate.AddDays(dayToAdd);
            localLoggingDate = localLoggingDate.AddHours(iTransfert_hour);
            localLoggingDate = localLoggingDate.AddMinutes(iTransfert_minutes);
            // ToUniversalTime applies the machine's local time zone rules to this 1970 date.
            // Example in UTC+1: Monday 08:30 local is 07:30 UTC on 5 January, giving 4 × 86400 +
            // 27000 = 372600 s. Thursday 00:30 local is 23:30 UTC on 31 December 1969, giving
            // -1800 s.
            DateTime utcLoggingDate = localLoggingDate.ToUniversalTime();
            TimeSpan ts = utcLoggingDate.Subtract(epoch);
            // Convert.ToInt32 rounds the double number of seconds. The result is the weekly
            // reference offset stored in IReference.
            int iReferencePointOffset_s = Convert.ToInt32(ts.TotalSeconds);

            // profondeur max transmission
            if (!Util_forms._read_IntValue_In_GUI(textBoxProfMaxTransfert, L._T_("Profondeur maximum du transfert"), bNotNone, true, 1, 255, 1, out int iProf_Max_Transfert))
            {
                return false;
            }

            // contenu transfert
            bool bSend_Measure = checkBoxMesure.Checked;
            bool bSend_Atmospheric_Pressure = checkBoxPressionAthmo.Checked;
            bool bSend_Water_Temp = checkBoxTemperatureEau.Checked;
            bool bSend_Air_Temp = checkBoxTemperatureAir.Checked;
            bool bSend_Battery_Voltage = checkBoxTensionPiles.Checked;
            bool bSend_Water_Pressure = checkBoxPressionEau.Checked;
            // When a protocol is chosen, at least one content box must be ticked. With no
            // protocol, an empty selection is accepted.
            if(bNotNone && !(bSend_Measure || bSend_Atmospheric_Pressure || bSend_Water_Temp || 
                             bSend_Air_Temp || bSend_Battery_Voltage || bSend_Water_Pressure) 
            )
            {
                MessageBox.Show(this, L._T_("Sélectionner au moins une mesure dans le contenu du transfert"),
                                        L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // protocols
            string sHostName = "";
            string sLogin2 = "";
            string sPassword2 = "";
            int iPortProtocol_Transmission = -1;
            string sDestination = "";
            string sFile = "";
            bool bCompression = false;
            bool bPassif = false;
            bool bRetain = false;
            bool bJson = false;
            string sTopic_Atmospheric_Pressure = "";
            string sTopic_Battery = "";
            string sTopic_Air_Temp = "";
            string sTopic_Water_Temp = "";
            string sTopic_Water_Pressure = "";
            string sTopic_Measure_Niveau = "";
            string sTopic_Measure_Rabattement = "";
            string sTopic_Cell_Info = "";
            // Used only by FTP. It is overwritten from comboBoxFTPFormat in the FTP branch.
            var eFTPFormatFichier = EExportFileType.xml;
            string sPhoneNumber = "";

            // Only ftp, mqtt and sms read extra fields here. Any other value, including aucun,
            // falls through with nothing read and later gets no protocol bean.
            switch (eProtocol)
            {
                case EProtocol_Transmission.ftp:
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP_IP, L._T_("Adresse IP"), true, true, 1, 255, out sHostName))
                    {
                        return false;
                    }

                    if (!Util_forms._read_IntValue_In_GUI(textBoxFTP_NoPort, L._T_("No de port"), true, true, 1, PORT_MAX, 0, out iPortProtocol_Transmission))
                    {
                        return false;
                    }

                    // The destination directory must be at least 1 character long. Its maximum
                    // length is the TRANSMISSION_FTP_DEST_FOLDER constant.
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP_Repertoire, L._T_("Répertoire de destination"), true, true, 1, TRANSMISSION_FTP_DEST_FOLDER, out sDestination))
                    {
                        return false;
                    }

                    // The file name and the FTP password may be left empty (minimum 0). The FTP
                    // host and login need at least 1 character.
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP_NomFichier, L._T_("Nom du fichier"), true, true, 0, 255, out sFile))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP_Login, L._T_("Login FTP"), true, true, 1, 63, out sLogin2))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP_Pwd, L._T_("Mot de passe FTP"), false, true, 0, 63, out sPassword2))
                    {
                        return false;
                    }

                    bCompression = checkBoxFTP_LZO.Checked;
                    bPassif = checkBoxFTPPassif.Checked;
                    // The format combo index is cast directly to EExportFileType and later
                    // narrowed to a byte. The combo order must therefore match the enum values.
                    eFTPFormatFichier = (EExportFileType)comboBoxFTPFormat.SelectedIndex;
                    break;

                case EProtocol_Transmission.mqtt:
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_IP, L._T_("Adresse IP"), true, true, 1, 255, out sHostName))
                    {
                        return false;
                    }

                    if (!Util_forms._read_IntValue_In_GUI(textBoxMQTT_NoPort, L._T_("No de port"), true, true, 1, PORT_MAX, 0, out iPortProtocol_Transmission))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_Login, L._T_("Login MQTT"), true, true, 1, 63, out sLogin2))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_Pwd, L._T_("Mot de passe MQTT"), false, true, 0, 63, out sPassword2))
                    {
                        return false;
                    }

                    bRetain = checkBoxRetain.Checked;
                    bJson = checkBoxJSON.Checked;

                    // Every MQTT topic is read with a minimum length of 0, so each one may be
                    // blank on its own. The cross-check below then demands a topic for each
                    // content item that is ticked.
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_PressionAthmo, L._T_("Topic pression athmosphérique"), false, true, 0, 255, out sTopic_Atmospheric_Pressure))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_TensionPiles, L._T_("Topic tension des piles"), false, true, 0, 255, out sTopic_Battery))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_TemperatureAir, L._T_("Topic température de l'air"), false, true, 0, 255, out sTopic_Air_Temp))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_TemperatureEau, L._T_("Topic température de l'eau"), false, true, 0, 255, out sTopic_Water_Temp))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_PressionEau, L._T_("Topic pression de l'eau"), false, true, 0, 255, out sTopic_Water_Pressure))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_MesureNiveau, L._T_("Topic mesure de niveau"), false, true, 0, 255, out sTopic_Measure_Niveau))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_MesureRabattement, L._T_("Topic mesure de rabattement"), false, true, 0, 255, out sTopic_Measure_Rabattement))
                    {
                        return false;
                    }

                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_Cellule, L._T_("Topic information sur la cellule"), false, true, 0, 255, out sTopic_Cell_Info))
                    {
                        return false;
                    }

                    // Each missing topic is added to sNoTopic as a "\n- " line. focusedTextBox
                    // keeps only the first missing field, in the order checked, so the focus goes
                    // to the earliest gap.
                    TextBox focusedTextBox = null;
                    string sNoTopic = "";
                    if (bSend_Atmospheric_Pressure && string.IsNullOrEmpty(sTopic_Atmospheric_Pressure))
                    {
                        sNoTopic += "\n- " + L._T_("Topic pression athmosphérique");
                        focusedTextBox = (focusedTextBox == null)? textBoxMQTT_PressionAthmo : focusedTextBox;
                    }

                    if (bSend_Battery_Voltage && string.IsNullOrEmpty(sTopic_Battery))
                    {
                        sNoTopic += "\n- " + L._T_("Topic tension des piles");
                        focusedTextBox = (focusedTextBox == null)? textBoxMQTT_TensionPiles : focusedTextBox;
                    }

                    if (bSend_Air_Temp && string.IsNullOrEmpty(sTopic_Air_Temp))
                    {
                        sNoTopic += "\n- " + L._T_("Topic température de l'air");
                        focusedTextBox = (focusedTextBox == null)? textBoxMQTT_TemperatureAir : focusedTextBox;
                    }

                    if (bSend_Water_Temp && string.IsNullOrEmpty(sTopic_Water_Temp))
                    {
                        sNoTopic += "\n- " + L._T_("Topic température de l'eau");
                        focusedTextBox = (focusedTextBox == null)? textBoxMQTT_TemperatureEau : focusedTextBox;
                    }

                    if (bSend_Water_Pressure && string.IsNullOrEmpty(sTopic_Water_Pressure))
                    {
                        sNoTopic += "\n- " + L._T_("Topic pression de l'eau");
                        focusedTextBox = (focusedTextBox == null)? textBoxMQTT_PressionEau : focusedTextBox;
                    }

                    // The measure topic that is required depends on the radio buttons: level
                    // (niveau) or drawdown (rabattement). If neither is checked, no measure topic
                    // is demanded. The cell-info topic is never required by this check.
                    if(radioNiveau.Checked)
                    {
                        if (bSend_Measure && string.IsNullOrEmpty(sTopic_Measure_Niveau))
                        {
                            sNoTopic += "\n- " + L._T_("Topic mesure de niveau");
                            focusedTextBox = (focusedTextBox == null)? textBoxMQTT_MesureNiveau : focusedTextBox;
                        }
                    }
                    else if (radioRabattement.Checked)
                    {
                        if (bSend_Measure && string.IsNullOrEmpty(sTopic_Measure_Rabattement))
                        {
                            sNoTopic += "\n- " + L._T_("Topic mesure de rabattement");
                            focusedTextBox = (focusedTextBox == null)? textBoxMQTT_MesureRabattement : focusedTextBox;
                        }
                    }

                    // All missing topics are reported together in one error message. The first
                    // offending text box then gets the focus.
                    if (sNoTopic.Length > 0)
                    {
                        MessageBox.Show(this, String.Format(L._T_("Renseigner tous les topics correspondants au contenu du transfert : {0}"), sNoTopic),
                                                L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        if (focusedTextBox != null)
                        {
                            focusedTextBox.Focus();
                        }

                        return false;
                    }

                    break;

                case EProtocol_Transmission.sms:
                    // The phone number field must be at least 1 character long. Its maximum length
                    // is the TRANSMISSION_SMS_PHONES constant.
                    if (!Util_forms._read_StringValue_In_GUI(textBoxSMS_NoTelephone, L._T_("No de téléphone"), true, true, 1, TRANSMISSION_SMS_PHONES, out sPhoneNumber))
                    {
                        return false;
                    }

                    break;
            }

            // Each bean carries the IVersion of m_dataLoggerParameterBean and fills exactly one
            // section. The modem bean and the transmission bean are built for every protocol,
            // including none.
            dataLoggerParametersBean_modem = new CDataLoggerParametersBean() {
                IVersion = m_dataLoggerParameterBean.IVersion,
                modem =  new CModem()
            };
            dataLoggerParametersBean_modem.modem.StrAPN = sAPN;
            dataLoggerParametersBean_modem.modem.StrLogin_Modem = sLogin;
            dataLoggerParametersBean_modem.modem.StrPassword_Modem = sPassword;

            dataLoggerParametersBean_transmission = new CDataLoggerParametersBean() {
                IVersion = m_dataLoggerParameterBean.IVersion,
                transmission = new CTransmission_Parameters()
            };
            dataLoggerParametersBean_transmission.transmission.IPeriod_Transmission = iPeriods_Transmission_s;
            dataLoggerParametersBean_transmission.transmission.IMaximum_Depth = iProf_Max_Transfert;
            dataLoggerParametersBean_transmission.transmission.IReference = iReferencePointOffset_s;
            // IProtocol receives the raw combo index, which equals the enum value cast above.
            dataLoggerParametersBean_transmission.transmission.IProtocol = iSelectedProtocol;
            dataLoggerParametersBean_transmission.transmission.BSend_Atmospheric_Pressure = bSend_Atmospheric_Pressure;
            dataLoggerParametersBean_transmission.transmission.BSend_Battery_Voltage = bSend_Battery_Voltage;
            dataLoggerParametersBean_transmission.transmission.BSend_Air_Temp = bSend_Air_Temp;
            dataLoggerParametersBean_transmission.transmission.BSend_Water_Temp = bSend_Water_Temp;
            dataLoggerParametersBean_transmission.transmission.BSend_Water_Pressure = bSend_Water_Pressure;
            dataLoggerParametersBean_transmission.transmission.BSend_Measure = bSend_Measure;

            // A protocol bean is created only for ftp, mqtt or sms. For any other protocol it
            // stays null, and _ecrireParam2_Transmission treats that as "skip the third write".
            switch (eProtocol)
            {
                case EProtocol_Transmission.ftp:
                    dataLoggerParametersBean_protocol = new CDataLoggerParametersBean() {
                        IVersion = m_dataLoggerParameterBean.IVersion,
                        ftp = new CFTP()
                    };
                    dataLoggerParametersBean_protocol.ftp.StrHostName_FTP = sHostName;
                    dataLoggerParametersBean_protocol.ftp.StrLogin_FTP = sLogin2;
                    dataLoggerParametersBean_protocol.ftp.StrPassword_FTP = sPassword2;
                    dataLoggerParametersBean_protocol.ftp.IPort_FTP = iPortProtocol_Transmission;
                    dataLoggerParametersBean_protocol.ftp.StrDirectory = sDestination;
                    dataLoggerParametersBean_protocol.ftp.StrFileName = sFile;
                    dataLoggerParametersBean_protocol.ftp.BCompression = bCompression;
                    dataLoggerParametersBean_protocol.ftp.BPassive = bPassif;
                    dataLoggerParametersBean_protocol.ftp.Ifile_format = (byte)eFTPFormatFichier;
                    break;

                case EProtocol_Transmission.mqtt:
                    dataLoggerParametersBean_protocol = new CDataLoggerParametersBean() {
                        IVersion = m_dataLoggerParameterBean.IVersion,
                        mqtt = new CMQTT()
                    };
                    dataLoggerParametersBean_protocol.mqtt.StrHostName_MQTT = sHostName;
                    // The port is narrowed to ushort for the MQTT bean, while the FTP bean keeps
                    // it as an int.
                    dataLoggerParametersBean_protocol.mqtt.IPort_MQTT = (ushort)iPortProtocol_Transmission;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Atmospheric_Pressure = sTopic_Atmospheric_Pressure;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Battery = sTopic_Battery;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Air_Temp = sTopic_Air_Temp;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Water_Temp = sTopic_Water_Temp;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Water_Pressure = sTopic_Water_Pressure;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Measure_Niveau = sTopic_Measure_Niveau;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Measure_Rabattement = sTopic_Measure_Rabattement;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Cell_Info = sTopic_Cell_Info;
                    dataLoggerParametersBean_protocol.mqtt.BRetain = bRetain;
                    dataLoggerParametersBean_protocol.mqtt.BJson = bJson;
                    dataLoggerParametersBean_protocol.mqtt.StrLogin_MQTT = sLogin2;
                    dataLoggerParametersBean_protocol.mqtt.StrPassword_MQTT = sPassword2;
                    break;

                case EProtocol_Transmission.sms:
                    dataLoggerParametersBean_protocol = new CDataLoggerParametersBean() {
                        IVersion = m_dataLoggerParameterBean.IVersion,
                        sms = new CSMS()
                    };
                    dataLoggerParametersBean_protocol.sms.StrPhone_number = sPhoneNumber;
                    break;
            }

            return true;
        }

        /// <summary>
        /// fonction qui écrit les paramètres de transmission
        /// </summary>
        /// <returns>true si tout est OK sinon false</returns>
        private bool _ecrireParam2_Transmission(bool bDisplayOk,  
                                                in CDataLoggerParametersBean dataLoggerParametersBean_modem,
                                                in CDataLoggerParametersBean dataLoggerParametersBean_transmission,
                                                in CDataLoggerParametersBean dataLoggerParametersBean_protocol)
        {
            // A null protocol bean means only the modem and transmission sections are written.
            bool bProtocol_parameters_given = (dataLoggerParametersBean_protocol != null);

            // Modem
            Command_Parameter_Write_Set cmd_Param_Write_Set = new Command_Parameter_Write_Set(this, m_appliMultiCanal, dataLoggerParametersBean_modem);
            // The modem section is written first, with the display flag set to false. If it fails,
            // nothing else is sent. A later failure leaves the earlier sections already written on
            // the logger.
            var eCmdRes = cmd_Param_Write_Set.ProcessCommand(false);
            if (eCmdRes != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                return false;
            }

            // Transmission
            cmd_Param_Write_Set = new Command_Parameter_Write_Set(this, m_appliMultiCanal, dataLoggerParametersBean_transmission);
            // The display flag is true only for whichever write comes last. Here that is the
            // transmission write when no protocol bean exists. Otherwise it is the protocol write
            // at the end.
            eCmdRes = cmd_Param_Write_Set.ProcessCommand(!bProtocol_parameters_given & bDisplayOk);
            if (eCmdRes != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                return false;
            }
            if (!bProtocol_parameters_given)
            {
                return true;
            }

            // Protocole
            cmd_Param_Write_Set = new Command_Parameter_Write_Set(this, m_appliMultiCanal, dataLoggerParametersBean_protocol);
            
            return cmd_Param_Write_Set.ProcessCommand(bDisplayOk) == CommandDataLogger.ECommandError.Cmd_Ok;
        }
        #endregion Déclaration méthodes privées
        #region Déclaration méthodes de gestion des évènements
        #region Evènementiels

        /// <summary>
        /// force la transmission des données
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonDernieresMesures_ForceTransmission_Click(object sender, EventArgs e)
        {
            // m_bEnMarche false means the logger is stopped. The user is warned and no command is
            // sent.
            if (!m_bEnMarche)
            {
                _msgLH_Stopped();
                return;
            }

            // Pending edits on the tab are handled first through CheckSettingsChanged with
            // Save_and_Continue. A false result cancels the forced transmission.
            if (!CheckSettingsChanged(ESettings_Modified_Choice.Save_and_Continue))
            {
                return;
            }

            // The transmission request is sent as a Command_Start with the Journal_Transmissions
            // data type.
            Command_Start cmd_Start = new Command_Start(this, m_appliMultiCanal, EType_Data.Journal_Transmissions);

            if (cmd_Start.ProcessCommand(true) != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                // On failure, the cursor is reset to the default and no success message is shown.
                Cursor.Current = Cursors.Default;
                return;
            }

            MessageBox.Show(this, L._T_("Demande de transmission des mesures réussie"), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// affichage du message au cas ou l'enregistreur est arrêté
        /// </summary>
        private void _msgLH_Stopped()
        {
            // Shared warning used when a command needs the logger running.
            MessageBox.Show(this, L._T_("L'enregistreur est arrêté : Le remettre en route pour envoyer la commande"), L._T_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ButtonScanOperateurs_Click(object sender, EventArgs e)
        {
            _scanOperateurs();
        }

        /// <summary>
        /// Two commands are involved: Command_Search_Operators starts the scan, then
        /// Command_Get_Operators is polled by the background worker until the logger returns a
        /// result, an error code, or the user cancels.
        /// </summary>
        private void _scanOperateurs()
        {
            Command_Search_Operators cmd_Scan_Operateurs = new Command_Search_Operators(this, m_appliMultiCanal);
            if (cmd_Scan_Operateurs.ProcessCommand(true) != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                return;
            }

            string sRequete = L._T_("Scan des opérateurs");

            WaitForm waitFormRecherche = new WaitForm(this, true)
            {
                Text = sRequete
            };
            waitFormRecherche.LabelWait.Text = waitFormRecherche.Text + " ...";

            Command_Get_Operators cmd_Get_Operateurs = new Command_Get_Operators(this, m_appliMultiCanal);
            // The array order is a contract with ScanOperators_Worker_DoWork, which casts element
            // 0 to WaitForm and element 1 to Command_Get_Operators.
            object[] oData = new object[2] { waitFormRecherche, cmd_Get_Operateurs };
            
            bool bOk = true;
            ScanOperators_Worker.RunWorkerAsync(oData);
            // The worker closes the modal dialog by setting DialogResult to OK. Cancel means the
            // user pressed the button while the worker was still polling.
            if (waitFormRecherche.ShowDialog() == DialogResult.Cancel)
            {
                bOk = false;
                // After cancelling, the form is shown again without its Cancel button. WaitOne
                // then blocks the UI thread until the worker sees CancellationPending and sets
                // AutoReset, so the worker has stopped before the form is closed.
                ScanOperators_Worker.CancelAsync();
                waitFormRecherche.LabelWait.Text = L._T_("Recherche annulée...");
                waitFormRecherche.ButtonCancel.Hide();
                waitFormRecherche.Show();
                waitFormRecherche.Update();
                waitFormRecherche.AutoReset.WaitOne();
            }
            // A nonzero ReturnCode is one of the error codes set by the worker. It is cast back to
            // EOperator_Codes so the search command can display the matching error.
            if(waitFormRecherche.ReturnCode != 0)
            {
                bOk = false;
                cmd_Scan_Operateurs.DisplayError((EOperator_Codes)waitFormRecherche.ReturnCode);
            }
            waitFormRecherche.Close();
            if (bOk)
            {
                string strReturned = cmd_Get_Operateurs.GetReturnedString(true);
                // String.Split always returns at least one element, so the empty-result case is
                // detected through the first element being an empty string.
                string[] operators = strReturned.Split('\n');
                if(operators.Length == 0 || operators[0].Length == 0)
                {
                    Util_forms.Invoke_ShowMessageBox(this, L._T_("Aucun opérateur trouvé"), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The results window is opened non-modally with the current date and time in its
                // subtitle. The raw returned string is parsed by LoadTable_Operators using
                // m_json_loader.
                var displayTableForm = new FormDisplayTable(GetFormPrinc(), sRequete,
                                                    string.Format(L._T_("Date de recherche : {0}"), Util_mesures.DateTime_To_string_DD_MM_YYYY_hh_mm_ss(DateTime.Now)),
                                                    true, true);
                displayTableForm.LoadTable_Operators(ref m_json_loader, strReturned);
                displayTableForm.Show(this);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Every exit path sets wfForm.AutoReset, which the UI thread
        /// may be waiting on after a cancel.
        /// </summary>
        private void ScanOperators_Worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            object[] data = e.Argument as object[];
            WaitForm wfForm = (WaitForm)data[0];
            Command_Get_Operators cmd_Get_Operateurs = (Command_Get_Operators)data[1];
            int progress = 0;
            bool bNoError = true;
            while (true)
            {
                if (worker.CancellationPending)
                {
                    wfForm.AutoReset.Set();
                    return;
                }
                // A successful get means the scan has finished. ReturnCode 0 tells _scanOperateurs
                // to display the results, and setting DialogResult closes the modal wait dialog.
                if (cmd_Get_Operateurs.ProcessCommand(true) == CommandDataLogger.ECommandError.Cmd_Ok)
                {
                    wfForm.ReturnCode = 0;
                    wfForm.AutoReset.Set();
                    wfForm.DialogResult = DialogResult.OK;
                    return;
                }

                // When the get fails, the returned text is parsed as an EOperator_Codes value;
                // Enum.TryParse accepts a member name or a numeric string. Text that cannot be
                // parsed just leads to another poll.
                if (Enum.TryParse(cmd_Get_Operateurs.GetReturnedString(false), out EOperator_Codes eOperatorCode))
                {
                    switch (eOperatorCode)
                    {
                        // _Ok here means the logger is still scanning, so polling continues.
                        case EOperator_Codes._Ok:
                            // Enregistreur toujours en cours de scan
                            break;
                        case EOperator_Codes.erreur_network_busy:
                        case EOperator_Codes.erreur_no_search_start:
                        case EOperator_Codes.erreur_modem_operator_search:
                            // Error returned
                            wfForm.ReturnCode = (int)eOperatorCode;
                            bNoError = false;
                            break;
                        case EOperator_Codes._Unknown_error:
                        default:
                            break;
                    }
                }
                // Cancellation is checked again after the possibly slow command, before sleeping.
                if (worker.CancellationPending)
                {
                    wfForm.AutoReset.Set();
                    return;
                }
                if (!bNoError)
                {
                    wfForm.AutoReset.Set();
                    wfForm.DialogResult = DialogResult.OK;
                    return;
                }
                // Polls every 4 seconds. Progress climbs by 3 and wraps: 3, 6, … 99, then 102
                // exceeds 100 and resets to 3. The bar is therefore only an activity indicator,
                // not a true percentage.
                Thread.Sleep(4000);

                progress += 3;
                if(progress > 100)
                    progress = 3;
                wfForm.MajProgessBar(progress);
            }
            
        }

        private void ButtonInfoMQTTAuto_Click(object sender, EventArgs e)
        {
            // If the command fails, the method returns without opening any window.
            var cmd = new Command_MQTT_Automatic_Infos(this, m_appliMultiCanal);
            if (cmd.ProcessCommand(true) != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                return;
            }
            var strRetour = cmd.GetReturnedString(true);

            // The dialog has an empty subtitle. The returned string is loaded under a
            // "Paramètre=Valeur" heading and shown modally over this tab.
            var formDisplayTable = new FormDisplayTable(GetFormPrinc(), L._T_("Informations MQTT automatique"), 
                                                        "", false,  false);

            formDisplayTable.LoadTable_MQTT_Infos(L._T_("Paramètre=Valeur"), strRetour);
            formDisplayTable.ShowDialog(this);
        }

        #endregion Evènementiels
        #endregion Déclaration méthodes de gestion des évènements
        #endregion Déclaration méthodes
    }
}
