/*
 * Reads the transmission settings of this tab into parameter beans, writes them to the logger, and
 * handles the tab's buttons for forcing a transmission, scanning mobile operators and showing
 * automatic MQTT information. _prepareParam2_Transmission validates the GUI fields and builds up
 * to three beans: modem, transmission schedule and protocol. _ecrireParam2_Transmission then sends
 * them in that order, each through its own write command, and stops at the first failure. The
 * operator scan splits work between the UI thread, which shows a modal WaitForm, and
 * ScanOperators_Worker, which polls the logger; the two share the WaitForm's ReturnCode,
 * DialogResult and AutoReset event. Each button handler stops as soon as a logger command does not
 * return Cmd_Ok.
 */
#define __DTS
#undef __MULTICANAL_110_DE_136

using IHM_capteurs.DataLogger.Bean.ParametersV2;
using System.Windows.Forms;
using System;
using System.ComponentModel;
// définitions aliases
using IHM_capteurs.Formes;
using IHM_capteurs.Utils;
using static IHM_capteurs.DataLogger.Util_LH;
using Lib_Translations;
using IHM_capteurs.DataLogger.Command;
using IHM_capteurs.i18n;
using Microsoft.Win32;

namespace IHM_capteurs
{
    public sealed partial class TabSondeForageControlV2 : TabControlPere, IFormLocalizable
    {
        #region "*** Paramètre 2 : Transmission  et protocoles ***"
        //------------------------------------------------------------------------
        // Conversion GUI vers structure local.
        // Si ko affiche le message d'erreur si souhaité et met le focus en erreur
        private bool _prepareParam2_Transmission(
                        // les beans lus par cette méthode
                out CDataLoggerParametersV2Bean dataLoggerParametersBean_modem,
                out CDataLoggerParametersV2Bean dataLoggerParametersBean_transmission,
                out CDataLoggerParametersV2Bean dataLoggerParametersBean_protocol
                        )
        {
            // variables de travail
            int iIndex;
            int iIndexJour;
            EProtocol_Transmission protocol;

            // données transmission
            bool bCtrlFtpActif;
            bool bCtrlSmsActif;
            string strAPN;
            string strLogin_Modem;
            string strPassword_Modem;

            // wakeup
            int iWakeupBeginHour;
            int iWakeupBeginMinute;
            int iWakeupEndHour;
            int iWakeupEndMinute;

            // heures                
            DateTime datetimeStamp;
            DayOfWeek codeNowDayOfWeek;
            DateTime datetimeTemp;
            int iDayOfWeekOffsetFromNow;

            int iHour_Temp;
            int iMinus_Temp;
            DateTime dateTimeReference;
            TimeSpan tsReference;
            int iReferenceSec;

            int iMaximum_Depth;

            // variables def output
            string strHostname_FTP_1;
            string strHostname_FTP_2;
            string strFileName_FTP;
            int iPort_FTP_1;
            int iPort_FTP_2;
            string strDirectory_1;
            string strDirectory_2;
            string strLogin_FTP_1;
            string strLogin_FTP_2;
            string strPassword_FTP_1;
            string strPassword_FTP_2;
            string strPhoneNumber_FTP_1;
            string strPhoneNumber_FTP_2;
            string strText_FTP_1;
            string strText_FTP_2;
            bool bCompression;
            bool bPassive_1;
            bool bPassive_2;
            EExportFileType ifile_format;

            string strHostname_MQTT;
            int iPort_MQTT;
            bool brRetain;
            bool bJson;
            string strTopic_Atmospheric_Pressure;
            string strTopic_Battery;
            string strTopic_Air_Temp;
            string strTopic_Water_Temp;
            string strTopic_Water_Pressure;
            string strTopic_Measure_Niveau;
            string strTopic_Measure_Rabattement;
            string strTopic_Cell_Info;
            string strLogin_MQTT;
            string strPassword_MQTT;

            string strPhoneNumber;

            //recup ref locale
            dataLoggerParametersBean_modem = null;
            dataLoggerParametersBean_transmission = null;
            dataLoggerParametersBean_protocol = null;

            // 1) modem                        
            // -----------
            // protocole à utiliser
            iIndex = comboBoxProtocole.SelectedIndex;
            // With no protocol selected (index -1), the method returns false without reading any
            // field.
            if (iIndex == -1)
            {
                return false;
            }
            // The combo index is cast straight to EProtocol_Transmission, and the same raw index
            // is later stored as IProtocol, so the combo items must stay in the enum's order.
            protocol = (EProtocol_Transmission)iIndex;

            // détermine si FTP debut en cours
            bCtrlFtpActif = (protocol != EProtocol_Transmission.aucun);
            // bCtrlFtpActif is true for every protocol except aucun, including SMS and the
            // automatic ones, and it is passed as the third argument when the transmission hour
            // and minute are read.
            bCtrlSmsActif = (protocol == EProtocol_Transmission.sms);

            // lecture inputs
            if (!Util_forms._read_StringValue_In_GUI(textBoxAPN, "APN", bCtrlFtpActif & !bCtrlSmsActif, true, 0, 255, out strAPN)) return false;
            // The APN above gets true as its third argument only when a transmitting protocol
            // other than SMS is chosen. The modem login and password get false; the login's bounds
            // start at 1 and the password's at 0.
            if (!Util_forms._read_StringValue_In_GUI(textBoxLogin, s_("login du modem"), false, true, 1, 63, out strLogin_Modem)) return false;
            if (!Util_forms._read_StringValue_In_GUI(textBoxMotDePasse, s_("mot de passe du modem"), false, true, 0, 63, out strPassword_Modem)) return false;

            // The four wakeup fields are read whatever the protocol, with bounds 0–23 for hours
            // and 0–59 for minutes. A wakeup value the reader rejects therefore makes the whole
            // preparation fail, even when the protocol is aucun.
            if (!Util_forms._read_IntValue_In_GUI(txtbxWakeupBeginHour, s_("Wakeup - Heures de Début"), true, true, 0, 23, 0, out iWakeupBeginHour)) return false;
            if (!Util_forms._read_IntValue_In_GUI(txtbxWakeupBeginMinute, s_("Wakeup - Minutes de Début"), true, true, 0, 59, 0, out iWakeupBeginMinute)) return false;
            if (!Util_forms._read_IntValue_In_GUI(txtbxWakeupEndHour, s_("Wakeup - Heures de Fin"), true, true, 0, 23, 0, out iWakeupEndHour)) return false;
            if (!Util_forms._read_IntValue_In_GUI(txtbxWakeupEndMinute, s_("Wakeup - Minutes de Fin"), true, true, 0, 59, 0, out iWakeupEndMinute)) return false;

            // uTC 01/01/1970 c'est un jeudi
            datetimeStamp = new DateTime(1970, 01, 01, 0, 0, 0, DateTimeKind.Utc);
            // This is the Unix epoch in UTC, a Thursday (DayOfWeek value 4). codeNowDayOfWeek
            // holds the epoch's weekday, not today's.
            codeNowDayOfWeek = datetimeStamp.DayOfWeek;

            // 2) transmission
            datetimeTemp = new DateTime(1970, 01, 01, 0, 0, 0, DateTimeKind.Local);

            // premiere heure a inclure en prenant le jeudi de reference en compte
            iIndexJour = comboBoxJour.SelectedIndex;
            // With no day selected, the method returns false the same way as with no protocol.
            if (iIndexJour == -1)
            {
                return false;
            }
            // Maps the day combo to a DayOfWeek value: index 0 gives 1 (Monday), and index 6 wraps
            // to 0 (Sunday). The offset counts the days from Thursday 1 January 1970 forward to
            // that weekday, in the range 0..6. For index 0: 1 − 4 = −3, plus 7 = 4, which is
            // Monday 5 January.
            int iIndex2 = (iIndexJour + 1) % 7;
            iDayOfWeekOffsetFromNow = iIndex2 - (int)codeNowDayOfWeek;
            if (iIndex2 < (int)codeNowDayOfWeek)
            {
                iDayOfWeekOffsetFromNow += 7;
            }

            // lectures data Transmission
            if (!Util_forms._read_IntValue_In_GUI(textBoxHeure, s_("Heure"), bCtrlFtpActif, true, 0, 23, 0, out iHour_Temp)) return false;
            // Hour and minute get bCtrlFtpActif as their third argument, so with aucun they are
            // passed false.
            if (!Util_forms._read_IntValue_In_GUI(textBoxMinute, s_("Minute"), bCtrlFtpActif, true, 0, 59, 0, out iMinus_Temp)) return false;

            // stocke dans variable locale
            datetimeTemp = datetimeTemp.AddDays(iDayOfWeekOffsetFromNow);
            // Worked example: day index 0 at 08:30 on a PC at UTC+1 in 1970. Local 5 January 08:30
            // becomes 07:30 UTC, so IReference = 4 × 86400 + 7 × 3600 + 30 × 60 = 372600 seconds
            // after the epoch.
            datetimeTemp = datetimeTemp.AddHours(iHour_Temp);
            datetimeTemp = datetimeTemp.AddMinutes(iMinus_Temp);
            // The schedule is built in local time on the epoch date and only then converted. The
            // stored reference therefore carries the PC's UTC offset as it applied in 1970.
            dateTimeReference = datetimeTemp.ToUniversalTime();

            tsReference = (TimeSpan)(dateTimeReference.Subtract(datetimeStamp));
            // Convert.ToInt32 rounds TotalSeconds. A Thursday time earlier than the local UTC
            // offset, such as 00:30 at UTC+1, falls before the epoch and gives −1800.
            iReferenceSec = Convert.ToInt32(tsReference.TotalSeconds);

            // The maximum depth is not read from the GUI; it copies m_NbPeriodMaxTransfert as it
            // stands when this method runs.
            iMaximum_Depth = m_NbPeriodMaxTransfert;

            // intialise les données a retourner
            strHostname_FTP_1 = "";
            // These defaults give every output variable a definite assignment. The first switch
            // sets only the chosen protocol's variables, but the compiler needs them all assigned
            // before the second switch reads them.
            strHostname_FTP_2 = "";
            strFileName_FTP = "";
            iPort_FTP_1 = -1;
            iPort_FTP_2 = -1;
            strDirectory_1 = "";
            strDirectory_2 = "";
            strLogin_FTP_1 = "";
            strLogin_FTP_2 = "";
            strPassword_FTP_1 = "";
            strPassword_FTP_2 = "";
            strPhoneNumber_FTP_1 = "";
            strPhoneNumber_FTP_2 = "";
            strText_FTP_1 = "";
            strText_FTP_2 = "";
            bPassive_1 = false;
            bPassive_2 = false;
            bCompression = false;
            ifile_format = EExportFileType.xml;

            strHostname_MQTT = "";
            iPort_MQTT = -1;
            brRetain = false;
            bJson = false;
            strTopic_Atmospheric_Pressure = "";
            strTopic_Battery = "";
            strTopic_Air_Temp = "";
            strTopic_Water_Temp = "";
            strTopic_Water_Pressure = "";
            strTopic_Measure_Niveau = "";
            strTopic_Measure_Rabattement = "";
            strTopic_Cell_Info = "";
            strLogin_MQTT = "";
            strPassword_MQTT = "";

            strPhoneNumber = "";

            // les en fonction du protocole choisi
            switch (protocol)
            {
                case EProtocol_Transmission.ftp:
                    // FTP serveur 1
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP1_IP, s_("Serveur FTP 1 - Adresse IP"), chkbxServerFTP1Enabled.Checked, true, 1, 255, out strHostname_FTP_1)) return false;
                    // Each FTP 1 field is passed chkbxServerFTP1Enabled.Checked as its third
                    // argument. Host, port, directory and login have bounds starting at 1;
                    // password, phone number and SMS text start at 0.
                    if (!Util_forms._read_IntValue_In_GUI(textBoxFTP1_NoPort, s_("Serveur FTP 1 - No de port"), chkbxServerFTP1Enabled.Checked, true, 1, PORT_MAX, 0, out iPort_FTP_1)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP1_Repertoire, s_("Serveur FTP 1 - Répertoire de destination"), chkbxServerFTP1Enabled.Checked, true, 1, TRANSMISSION_FTP_DEST_FOLDER, out strDirectory_1)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP1_Login, s_("Serveur FTP 1 - Login"), chkbxServerFTP1Enabled.Checked, true, 1, 63, out strLogin_FTP_1)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP1_Pwd, s_("Serveur FTP 1 - Mot de passe"), chkbxServerFTP1Enabled.Checked, true, 0, 63, out strPassword_FTP_1)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(txtbxFTP1PhoneNumber, s_("Serveur FTP 1 - Numéro de Téléphone"), chkbxServerFTP1Enabled.Checked, true, 0, 255, out strPhoneNumber_FTP_1)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(txtbxFTP1MessageSMS, s_("Serveur FTP 1 - Message du SMS"), chkbxServerFTP1Enabled.Checked, true, 0, 63, out strText_FTP_1)) return false;
                    bPassive_1 = checkBoxFTP1Passif.Checked;
                    // FTP serveur 2
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP2_IP, s_("Serveur FTP 2 - Adresse IP"), chkbxServerFTP2Enabled.Checked, true, 1, 255, out strHostname_FTP_2)) return false;
                    // For server 2, only host, port, directory and login follow
                    // chkbxServerFTP2Enabled. The password, phone number and SMS text below are
                    // passed false regardless of the checkbox.
                    if (!Util_forms._read_IntValue_In_GUI(textBoxFTP2_NoPort, s_("Serveur FTP 2 - No de port"), chkbxServerFTP2Enabled.Checked, true, 1, PORT_MAX, 0, out iPort_FTP_2)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP2_Repertoire, s_("Serveur FTP 2 - Répertoire de destination"), chkbxServerFTP2Enabled.Checked, true, 1, TRANSMISSION_FTP_DEST_FOLDER, out strDirectory_2)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP2_Login, s_("Serveur FTP 2 - Login FTP"), chkbxServerFTP2Enabled.Checked, true, 1, 63, out strLogin_FTP_2)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP2_Pwd, s_("Serveur FTP 2 - Mot de passe FTP"), false, true, 0, 63, out strPassword_FTP_2)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(txtbxFTP2PhoneNumber, s_("Serveur FTP 2 - Numéro de Téléphone"), false, true, 0, 255, out strPhoneNumber_FTP_2)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(txtbxFTP2MessageSMS, s_("Serveur FTP 2 - Message du SMS"), false, true, 0, 63, out strText_FTP_2)) return false;
                    bPassive_2 = checkBoxFTP2Passif.Checked;
                    // fichier
                    if (!Util_forms._read_StringValue_In_GUI(textBoxFTP_NomFichier, s_("Nom du fichier"), true, true, 0, 255, out strFileName_FTP)) return false;
                    // The file name above is passed true for every FTP selection, whether or not
                    // either server is enabled.
                    bCompression = checkBoxFTP_LZO.Checked;
                    // The export format is the combo index cast to EExportFileType and later
                    // narrowed to byte, so the combo order must match the enum.
                    ifile_format = (EExportFileType)comboBoxFTPFormat.SelectedIndex;
                    break;

                case EProtocol_Transmission.mqtt:
                    // For MQTT, host, port and login are passed true and the password false. All
                    // eight topics are passed false with bounds 0 to 255.
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_IP, s_("Adresse IP"), true, true, 1, 255, out strHostname_MQTT)) return false;
                    if (!Util_forms._read_IntValue_In_GUI(textBoxMQTT_NoPort, s_("No de port"), true, true, 1, PORT_MAX, 0, out iPort_MQTT)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_Login, s_("Login MQTT"), true, true, 1, 63, out strLogin_MQTT)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_Pwd, s_("Mot de passe MQTT"), false, true, 0, 63, out strPassword_MQTT)) return false;
                    brRetain = checkBoxRetain.Checked;
                    bJson = checkBoxJSON.Checked;

                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_PressionAthmo, s_("Topic pression athmosphérique"), false, true, 0, 255, out strTopic_Atmospheric_Pressure)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_TensionPiles, s_("Topic tension des piles"), false, true, 0, 255, out strTopic_Battery)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_TemperatureAir, s_("Topic température de l'air"), false, true, 0, 255, out strTopic_Air_Temp)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_TemperatureEau, s_("Topic température de l'eau"), false, true, 0, 255, out strTopic_Water_Temp)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_PressionEau, s_("Topic pression de l'eau"), false, true, 0, 255, out strTopic_Water_Pressure)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_MesureNiveau, s_("Topic mesure de niveau"), false, true, 0, 255, out strTopic_Measure_Niveau)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_MesureRabattement, s_("Topic mesure de rabattement"), false, true, 0, 255, out strTopic_Measure_Rabattement)) return false;
                    if (!Util_forms._read_StringValue_In_GUI(textBoxMQTT_Cellule, s_("Topic information sur la cellule"), false, true, 0, 255, out strTopic_Cell_Info)) return false;
                    break;

                case EProtocol_Transmission.sms:
                    // SMS reads a single phone field whose upper bound is TRANSMISSION_SMS_PHONES.
                    if (!Util_forms._read_StringValue_In_GUI(textBoxSMS_NoTelephone, s_("No de téléphone"), true, true, 1, TRANSMISSION_SMS_PHONES, out strPhoneNumber)) return false;
                    break;

                // aucun and the automatic protocols read no protocol fields. Their transmission
                // bean still records the protocol index, and no protocol bean is built for them.
                case EProtocol_Transmission.aucun:
                case EProtocol_Transmission.mqtt_automatique:
                case EProtocol_Transmission.ftp_automatique:
                default:
                    break;
            }

            // Copie des variables dans les bean
            // -----
            // modem    
            dataLoggerParametersBean_modem = new CDataLoggerParametersV2Bean
            {
                IVersion = m_dataLoggerParameterBean.IVersion,
                modem = new CModem(bInit: true)
            };
            // Each of the three beans gets the version of m_dataLoggerParameterBean and fills only
            // its own section, which is what lets _ecrireParam2_Transmission send them as separate
            // write commands.
            dataLoggerParametersBean_modem.modem.StrAPN = strAPN;
            dataLoggerParametersBean_modem.modem.StrLogin_Modem = strLogin_Modem;
            dataLoggerParametersBean_modem.modem.StrPassword_Modem = strPassword_Modem;



            // wakeup
            if (rdbtnWakeupEnabled.Checked)
            {
                // The enable flag follows the radio button, but the start and end times below are
                // stored whether or not it is set.
                dataLoggerParametersBean_modem.modem.wakeup.BEnable = true;
            }
            else
            {
                dataLoggerParametersBean_modem.modem.wakeup.BEnable = false;
            }
            // Start and end are each encoded as seconds within the day plus the day combo index
            // times RECALAGE_MAX. For example, 07:15 gives 26100 seconds, to which index ×
            // RECALAGE_MAX is added.
            TimeSpan tsWakeupStart = new TimeSpan(iWakeupBeginHour, iWakeupBeginMinute, 0);
            dataLoggerParametersBean_modem.modem.wakeup.IStart = ((int)tsWakeupStart.TotalSeconds) + (cboWakeupBeginDay.SelectedIndex * RECALAGE_MAX);

            TimeSpan tsWakeupEnd = new TimeSpan(iWakeupEndHour, iWakeupEndMinute, 0);
            dataLoggerParametersBean_modem.modem.wakeup.IEnd = ((int)tsWakeupEnd.TotalSeconds) + (cboWakeupEndDay.SelectedIndex * RECALAGE_MAX);

            // transmission
            dataLoggerParametersBean_transmission = new CDataLoggerParametersV2Bean
            {
                IVersion = m_dataLoggerParameterBean.IVersion,
                transmission = new CTransmission_Parameters()
            };
            dataLoggerParametersBean_transmission.transmission.IMaximum_Depth = iMaximum_Depth;
            dataLoggerParametersBean_transmission.transmission.IReference = iReferenceSec;
            // IProtocol stores the raw combo index, the same number as the cast enum. The finished
            // transmission bean is then handed to SetTransferConfToXML for the Transmission part,
            // before any protocol bean is built.
            dataLoggerParametersBean_transmission.transmission.IProtocol = iIndex;
            // porte R/W
            // recopie des daies correspondantes des données communes.
            this.SetTransferConfToXML(EType_SubXMLPart.Transmission, dataLoggerParametersBean_transmission);

            // c'est la partie en cours qui est enregistrée en cours, donc en premier
            // ** FTP**
            switch (protocol)
            {
                case EProtocol_Transmission.ftp:
                    // Only FTP, MQTT and SMS produce a protocol bean. CFTP(bInit: true) is used
                    // with server slots 0 and 1, which receive the FTP 1 and FTP 2 values.
                    dataLoggerParametersBean_protocol = new CDataLoggerParametersV2Bean
                    {
                        IVersion = m_dataLoggerParameterBean.IVersion,
                        ftp = new CFTP(bInit: true)
                    };

                    // The enable flags come straight from the checkboxes, so a disabled server is
                    // still sent with whatever its fields held.
                    dataLoggerParametersBean_protocol.ftp.servers[0].BIs_Enable = chkbxServerFTP1Enabled.Checked;
                    dataLoggerParametersBean_protocol.ftp.servers[0].StrHostName_FTP = strHostname_FTP_1;
                    dataLoggerParametersBean_protocol.ftp.servers[0].StrLogin_FTP = strLogin_FTP_1;
                    dataLoggerParametersBean_protocol.ftp.servers[0].StrPassword_FTP = strPassword_FTP_1;
                    dataLoggerParametersBean_protocol.ftp.servers[0].IPort_FTP = iPort_FTP_1;
                    dataLoggerParametersBean_protocol.ftp.servers[0].StrDirectory = strDirectory_1;
                    dataLoggerParametersBean_protocol.ftp.servers[0].BPassive = bPassive_1;
                    dataLoggerParametersBean_protocol.ftp.servers[0].StrPhone_numbers = strPhoneNumber_FTP_1;
                    dataLoggerParametersBean_protocol.ftp.servers[0].StrText = strText_FTP_1;

                    dataLoggerParametersBean_protocol.ftp.servers[1].BIs_Enable = chkbxServerFTP2Enabled.Checked;
                    dataLoggerParametersBean_protocol.ftp.servers[1].StrHostName_FTP = strHostname_FTP_2;
                    dataLoggerParametersBean_protocol.ftp.servers[1].StrLogin_FTP = strLogin_FTP_2;
                    dataLoggerParametersBean_protocol.ftp.servers[1].StrPassword_FTP = strPassword_FTP_2;
                    dataLoggerParametersBean_protocol.ftp.servers[1].IPort_FTP = iPort_FTP_2;
                    dataLoggerParametersBean_protocol.ftp.servers[1].StrDirectory = strDirectory_2;
                    dataLoggerParametersBean_protocol.ftp.servers[1].BPassive = bPassive_2;
                    dataLoggerParametersBean_protocol.ftp.servers[1].StrPhone_numbers = strPhoneNumber_FTP_2;
                    dataLoggerParametersBean_protocol.ftp.servers[1].StrText = strText_FTP_2;

                    dataLoggerParametersBean_protocol.ftp.StrFileName = strFileName_FTP;
                    dataLoggerParametersBean_protocol.ftp.BCompression = bCompression;
                    // The enum value is narrowed to byte for the bean's file format field.
                    dataLoggerParametersBean_protocol.ftp.Ifile_format = (byte)ifile_format;
                    break;

                case EProtocol_Transmission.mqtt:
                    dataLoggerParametersBean_protocol = new CDataLoggerParametersV2Bean
                    {
                        IVersion = m_dataLoggerParameterBean.IVersion,
                        mqtt = new CMQTT()
                    };
                    dataLoggerParametersBean_protocol.mqtt.StrHostName_MQTT = strHostname_MQTT;
                    dataLoggerParametersBean_protocol.mqtt.IPort_MQTT = (ushort)iPort_MQTT;

                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Atmospheric_Pressure = strTopic_Atmospheric_Pressure;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Battery = strTopic_Battery;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Air_Temp = strTopic_Air_Temp;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Water_Temp = strTopic_Water_Temp;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Water_Pressure = strTopic_Water_Pressure;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Measure_Niveau = strTopic_Measure_Niveau;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Measure_Rabattement = strTopic_Measure_Rabattement;
                    dataLoggerParametersBean_protocol.mqtt.StrTopic_Cell_Info = strTopic_Cell_Info;
                    dataLoggerParametersBean_protocol.mqtt.BRetain = brRetain;
                    dataLoggerParametersBean_protocol.mqtt.BJson = bJson;
                    dataLoggerParametersBean_protocol.mqtt.StrLogin_MQTT = strLogin_MQTT;
                    dataLoggerParametersBean_protocol.mqtt.StrPassword_MQTT = strPassword_MQTT;
                    break;

                case EProtocol_Transmission.sms:
                    dataLoggerParametersBean_protocol = new CDataLoggerParametersV2Bean
                    {
                        IVersion = m_dataLoggerParameterBean.IVersion,
                        sms = new CSMS()
                    };
                    dataLoggerParametersBean_protocol.sms.StrPhone_number = strPhoneNumber;
                    break;

                case EProtocol_Transmission.aucun:
                case EProtocol_Transmission.mqtt_automatique:
                case EProtocol_Transmission.ftp_automatique:
                default:
                    break;
            }

            // Reaching here means every read succeeded; the protocol bean may still be null.
            return true;
        }


        // ---------------------------------
        // Conversion local vers GUI
        private bool _ecrireParam2_Transmission(
                                bool bDisplayOk, // affiche OK si fini avec succes
                        in CDataLoggerParametersV2Bean dataLoggerParametersBean_modem,
                        in CDataLoggerParametersV2Bean dataLoggerParametersBean_transmission,
                        in CDataLoggerParametersV2Bean dataLoggerParametersBean_protocol
                              )
        {
            // Sends the beans built by _prepareParam2_Transmission in the order modem,
            // transmission, protocol. It returns false at the first command that is not Cmd_Ok, so
            // no later section is written after a failure. A null protocol bean means the sequence
            // ends after the transmission write.
            bool b_write_Protocol = dataLoggerParametersBean_protocol != null;

            // modem
            Command_ParameterV2_Write_Set cmd_write_modem = new Command_ParameterV2_Write_Set(
                this, m_appliMultiCanal,
                dataLoggerParametersBean_modem
            );
            // The modem write is always given false, so it never shows the OK message; only the
            // last write of the sequence is given bDisplayOk.
            if (cmd_write_modem.ProcessCommand(false) != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                return false;
            }

            // transmission
            Command_ParameterV2_Write_Set cmd_write_transmission = new Command_ParameterV2_Write_Set(
                this, m_appliMultiCanal, 
                dataLoggerParametersBean_transmission
            );
            // The transmission write shows OK only when it is the last write, that is, when there
            // is no protocol bean. With bDisplayOk true and a null protocol bean, the message
            // comes from here; otherwise it comes from the protocol write.
            if (cmd_write_transmission.ProcessCommand(bDisplayOk & !b_write_Protocol) != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                return false;
            }

            // Without a protocol bean, success of the two writes above is the whole result.
            if(!b_write_Protocol)
            {
                // pas dutest de plus forcemment OK
                return true;
            }

            // protocol
            Command_ParameterV2_Write_Set cmd_write_protocol = new Command_ParameterV2_Write_Set(
                this, m_appliMultiCanal, 
                dataLoggerParametersBean_protocol
            );
            // The protocol write's outcome becomes the method's result.
            return cmd_write_protocol.ProcessCommand(bDisplayOk) == CommandDataLogger.ECommandError.Cmd_Ok;
        }

        //#########################################################
        // Transmission : actions utilisateur
        private void ButtonDernieresMesures_ForceTransmission_Click(object sender, EventArgs e)
        {
            // stoppé
            if (!m_bEnMarche) // control applicatif ?
            {
                // When m_bEnMarche is false, only this warning is shown and no command reaches the
                // logger.
                _msgLH_Stopped();
                return;
            }

            // on enclenche la transmission juste à partir du dernier envoi + periode en cours
            // si pas de periode en cours on utilise la periode paramétrée.
            // le logger recalcule la date en fonction de l'heure de référence et de repet.
            // il peut transmettre facilement des résultats dans le future par ses commandes habituelles.
            // pour eviter cela, on n'ecrit pas la donnée transmission paramétrée qui restera dans le passé, elle sera écrasée par le prochain txmtSonde.

            if (!CheckSettingsChanged(ESettings_Modified_Choice.Save_and_Continue)) return;

            // uniquement sur derniers tirs si aucun périodique en cours
            Command_Start c = new Command_Start(this, m_appliMultiCanal, EType_Data.Journal_Transmissions);

            // Pending edits are first handled through CheckSettingsChanged with Save_and_Continue,
            // and a false result cancels the request. Command_Start with Journal_Transmissions
            // then asks the logger to transmit, and the success box appears only after Cmd_Ok.
            if (c.ProcessCommand(true) != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                // On failure the cursor is set back to Default before returning.
                Cursor.Current = Cursors.Default;
                return;
            }

            MessageBox.Show(this, s_("Demande de transmission des mesures réussie"), s_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }


        /// <summary>
        /// This is the warning shown by the force-transmission button when m_bEnMarche is false.
        /// </summary>
        private void _msgLH_Stopped()
        {
            MessageBox.Show(this, s_("L'enregistreur est arrêté : Le remettre en route pour envoyer la commande"), s_("Avertissement"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #region "Operateurs stuff"
        private void ButtonScanOperateurs_Click(object sender, EventArgs e)
        {
            _scanOperateurs();
        }

        /// <summary>
        /// Two-step scan: Command_Search_Operators starts the search, then Command_Get_Operators is
        /// polled on ScanOperators_Worker while a modal WaitForm blocks the UI. If the start
        /// command fails, nothing else runs.
        /// </summary>
        private void _scanOperateurs()
        {
            Command_Search_Operators c_search = new Command_Search_Operators(this, m_appliMultiCanal);
            if (c_search.ProcessCommand(bDisplayOk: true) != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                return;
            }
            string message = s_("Scan des opérateurs");
            WaitForm _waitForm = new WaitForm(this, true)
            {
                Text = message
            };
            _waitForm.LabelWait.Text = _waitForm.Text + " ...";

            Command_Get_Operators c_operators = new Command_Get_Operators(this, m_appliMultiCanal);
            // The worker unpacks this array by position, WaitForm at 0 and the command at 1, so
            // both sides must keep that order.
            object[] _param = new object[2] { _waitForm, c_operators };

            bool bOk = true;

            // The worker starts before ShowDialog. The dialog returns with OK when the worker sets
            // DialogResult, or with Cancel.
            ScanOperators_Worker.RunWorkerAsync(_param);
            if (_waitForm.ShowDialog() == DialogResult.Cancel)
            {
                bOk = false;
                // After a cancel, the form is shown again without a cancel button, and Update
                // paints the new text before the UI thread blocks below.
                ScanOperators_Worker.CancelAsync();
                // termine l'opération en cours
                _waitForm.LabelWait.Text = s_("Recherche annulée...");
                _waitForm.ButtonCancel.Hide();

                _waitForm.Show();
                _waitForm.Update();

                // Blocks the UI thread until the worker signals. Every exit of the worker loop
                // calls AutoReset.Set, which releases this wait.
                _waitForm.AutoReset.WaitOne();
            }
            // The worker stores 0 on success and an operator error code for the three search
            // errors. Any non-zero value is cast back to EOperator_Codes for DisplayError and
            // suppresses the list.
            if (_waitForm.ReturnCode != 0)
            {
                bOk = false;
                c_search.DisplayError((EOperator_Codes)_waitForm.ReturnCode);
            }

            _waitForm.Close();

            // gestion fin de recherche normale
            if (bOk)
            {
                // affiche la liste
                string strOperatorsFound = c_operators.GetReturnedString(bOnlyStartingPart: true);
                // The starting part of the reply is split into one operator per line. An empty
                // reply splits into a single empty string, which the first-element check reports
                // as no operator found.
                string[] sListOP = strOperatorsFound.Split('\n');
                if ((sListOP.Length == 0) || (sListOP[0].Length == 0))
                {
                    Util_forms.Invoke_ShowMessageBox(this, s_("Aucun opérateur trouvé"), s_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // affiche
                FormDisplayTable f = new FormDisplayTable(this.GetFormPrinc(), message, string.Format(s_("Date de recherche : {0}"), Util_mesures.DateTime_To_string_DD_MM_YYYY_hh_mm_ss(DateTime.Now)), true, true);
                // The table receives the raw reply, not the split lines, with m_json_loader passed
                // by reference.
                f.LoadTable_Operators(ref m_json_loader, strOperatorsFound);
                f.Show(this);
            }
        }

        /// <summary>
        /// Polls the logger about every 4 seconds until the operator list arrives, an operator
        /// error is reported, or cancellation is requested. Every exit signals AutoReset so a UI
        /// thread waiting after a cancel is released. Success and errors also set DialogResult to
        /// OK, which closes the modal WaitForm.
        /// </summary>
        private void ScanOperators_Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            object[] _param = e.Argument as object[];
            WaitForm _waitForm = (WaitForm)_param[0];
            Command_Get_Operators c_operators = (Command_Get_Operators)_param[1];

            int _percent = 0;
            bool bFini = true;

            while (true)
            {
                // cancel?
                if (worker.CancellationPending)
                {
                    _waitForm.AutoReset.Set();
                    break;
                }

                // A Cmd_Ok reply ends the loop with ReturnCode 0.
                if (c_operators.ProcessCommand(bDisplayOk: true) == CommandDataLogger.ECommandError.Cmd_Ok)
                {
                    // pas de erreur
                    _waitForm.ReturnCode = 0;
                    _waitForm.AutoReset.Set();
                    _waitForm.DialogResult = DialogResult.OK;
                    break;
                }

                // test l'erreur potentielle ou pas
                EOperator_Codes operator_Code;
                // A failed poll returns a text that Enum.TryParse matches against EOperator_Codes
                // names or numbers. _Ok, _Unknown_error, other codes and unparsable text all leave
                // the loop polling.
                if (Enum.TryParse(c_operators.GetReturnedString(bOnlyStartingPart: false), out operator_Code))
                {
                    switch (operator_Code)
                    {
                        case EOperator_Codes._Ok:
                        case EOperator_Codes._Unknown_error:
                            break;

                        // on indique l'erreur, fera fini le thread.
                        case EOperator_Codes.erreur_network_busy:
                        case EOperator_Codes.erreur_no_search_start:
                        case EOperator_Codes.erreur_modem_operator_search:
                            _waitForm.ReturnCode = (int)operator_Code;
                            // Here bFini false means stop: the error code stays in ReturnCode, and
                            // the loop exits at the check below.
                            bFini = false;
                            break;
                        default:
                            break;
                    }
                }

                // cancel?
                if (worker.CancellationPending)
                {
                    // Cancellation is checked a second time after the poll, so a cancel that
                    // arrived during ProcessCommand is seen before the sleep.
                    _waitForm.AutoReset.Set();
                    break;
                }

                if (!bFini)
                {
                    _waitForm.AutoReset.Set();
                    _waitForm.DialogResult = DialogResult.OK;
                    break;
                }

                // The worker waits 4 seconds between polls; a cancel is noticed only at the checks
                // before and after ProcessCommand.
                System.Threading.Thread.Sleep(4000);

                // Maj progressBar
                _percent += 3;
                // The bar advances by 3 per poll and wraps back to 3 once it passes
                // MASSE_VOLUMIQUE_MIN.
                if (_percent > MASSE_VOLUMIQUE_MIN) _percent = 3;
                _waitForm.MajProgessBar(_percent);
            }
        }
        #endregion

        #region  "MQTT Automatique"
        /// <summary>
        /// Fetches the automatic MQTT information from the logger and shows it in a modal table. A
        /// failing command returns before any form is created.
        /// </summary>
        private void ButtonInfoMQTTAuto_Click(object sender, EventArgs e)
        {
            Command_MQTT_Automatic_Infos c_mqtt_automatic_infos = new Command_MQTT_Automatic_Infos(this, m_appliMultiCanal);

            CommandDataLogger.ECommandError iRet;
            string stream_rep;
            iRet = c_mqtt_automatic_infos.ProcessCommand(bDisplayOk: true);
            if (iRet != CommandDataLogger.ECommandError.Cmd_Ok)
            {
                return;
            }

            // récupère le parametres MQTT sous forme JSON
            stream_rep = c_mqtt_automatic_infos.GetReturnedString(bOnlyStartingPart: true);

            // ouvre la base form et processe le résultat pour etre affiché
            FormDisplayTable f = new FormDisplayTable(this.GetFormPrinc(), s_("Informations MQTT automatique"), "", false /*no progress bar*/, false);
            // The table gets the header text "Paramètre=Valeur" and the starting part of the
            // reply, with no progress bar.
            f.LoadTable_MQTT_Infos(s_("Paramètre=Valeur"), stream_rep);

            // affiche
            f.ShowDialog(this);
        }
        #endregion
        #endregion
    }
}
