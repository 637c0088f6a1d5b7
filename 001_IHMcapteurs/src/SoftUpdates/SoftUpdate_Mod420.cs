/*
 * Runs a firmware update of the device on a BackgroundWorker thread. SUpdate_AppliMod420 asks for
 * a .bix file (or .hex in debug mode) through a dialog invoked on the UI thread, reads and checks
 * it, and splits it into code, data and option buffers. If needed it then connects the secondary
 * multichannel application. _activ_bootloader switches the running application into bootloader
 * mode with a password built from its identifier. _send_bootloader writes the buffers and jumps to
 * the application through STM8 on a binary channel. Finally _restartAppli_ModeNormal switches back
 * to ASCII and reads the application version. Each stage runs only while iError is still 0, and a
 * non-empty message returned by a helper marks failure.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.SNXN;
using IHM_capteurs.Utils;
using IHM_capteurs.i18n;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IHM_capteurs.SoftUpdates
{
    /// <summary>
    /// Software update du mod420 2048bits et 392bits
    /// </summary>
    internal static class SoftUpdate_Mod420
    {
        #region Propriétés

        /// <summary>
        /// Display string for each context
        /// </summary>
        /// <param name="eContext"></param>
        /// <returns></returns>
        private static String _getContextMessage(EContext eContext)
        {
            // Erreur_envoi_du_programme has no case here, so it maps to an empty prefix.
            switch(eContext)
            {
                case EContext.Envoi_du_programme:
                    return L._T_("Envoi du programme");
                case EContext.Reboot_en_mode_bootloader:
                    return L._T_("Reboot en mode bootloader");
                case EContext.Mise_a_jour:
                    return L._T_("Mise à jour");
                case EContext.Relecture_version_application:
                    return L._T_("Relecture de la version de l'application");
                default:
                    return "";
            }
        }

        #endregion

        #region Constantes

        /// <summary>
        /// version du mod420 avant le passage à 196bits
        /// </summary>
        private const double OLD_VERSION_REETALONNER = 2.3;
        /// <summary>
        /// version du mod420 après le passage à 196bits
        /// </summary>
        private const double NEW_VERSION_REETALONNER = 3.0;

        /// <summary>
        /// Delegate to invoke Dialog from from a threads
        /// </summary>
        /// <returns></returns>
        private delegate DialogResult ShowDialogDelegate();

        /// <summary>
        /// Etapes de la mise à jour
        /// </summary>
        private enum EContext
        {
            /// <summary>
            /// These values only select the prefix text built by _getContextMessage for
            /// _reportProgress.
            /// </summary>
            Envoi_du_programme = 0,
            Erreur_envoi_du_programme = 1,
            Reboot_en_mode_bootloader = 2,
            Mise_a_jour = 3,
            Relecture_version_application = 4
        }

        #endregion


        #region Methodes Publiques

        #region Upgrade Appli 420

        /// <summary>
        /// Procedure de mise à jour de l'appli 420
        /// Methode appelée en mode async
        /// </summary>
        /// <param name="tabControl"></param>
        /// <param name="idSensor"></param>
        /// <param name="worker"></param>
        public static void SUpdate_AppliMod420(TabControlPere tabControl, int idSensor,
            BackgroundWorker worker,
            FormPrinc.EMulticanal_Appli eMulticanal_Appli_Update,
            CAppliMultiC_Base appliMC_Update,
            bool bCheckVersion,
            ref Boolean _bBootloader_AtInit)
        {
            int iError = 0;
            string sMsgBox = null;
            Boolean bRebootOk = false;
            Boolean do_reprog = false;

            OpenFileDialog opnfil = new OpenFileDialog();
            opnfil.Filter = "(*.bix)|*.bix";

            if (Util_log.IsDebug)
            {
                //suppor of hex file in debug
                opnfil.Filter += "|(*.hex)|*.hex";
            }

            opnfil.CheckFileExists = false;
            // The dialog has to run on the UI thread, so it is shown through tabControl.Invoke.
            // Cancelling re-enables the buttons and ends the update before anything is sent.
            if ((DialogResult)tabControl.Invoke(new ShowDialogDelegate(opnfil.ShowDialog)) != DialogResult.OK)
            {
                //reactivation buttons
                tabControl.EnableButtons(true);
                return;
            }
            // Case-insensitive suffix test; any other chosen file is treated as hex text.
            Boolean bFormatBix = opnfil.FileName.EndsWith("bix", true, null);



            //lecture du fichier 
            tabControl.SetLabelState(idSensor, L._T_("Lecture du fichier"), Color.Black);
            int iFreadResult;
            byte[] trame; //trame a envoyer
            UpdateFile updateFile = new UpdateFile();
            // Read returns 0 on success. Otherwise it returns an error code that GetErrorName
            // turns into text, with LastErr appended when it is set.
            iFreadResult = updateFile.Read(opnfil.FileName, bFormatBix);
            if (iFreadResult != 0)
            {
                sMsgBox = CParaErrModIHM.GetErrorName(iFreadResult);
                if (updateFile.LastErr != null)
                {
                    sMsgBox += "\n" + updateFile.LastErr;
                }
                _updateWorker_errorAndResume(tabControl, idSensor, iFreadResult, sMsgBox, sMsgBox);
                return;
            }

            //The file has teh right format
            if(bFormatBix)
            {
                // The confirmation text sets the file's BIX information beside the version the
                // sensor reports.
                sMsgBox = CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_VERSIONS,
                    updateFile.GetBIX_Informations(),
                    tabControl.GetVersionCapteur_String(idSensor));

                // A BIX file whose ProductId is not 0xC5 is refused before any exchange with the
                // device.
                if (updateFile.ProductId != 0xC5)
                {
                    iFreadResult = CParaErrModIHM.ERR_UPDATE_FILE_INCOMPATIBLE;
                    sMsgBox += "\n\n- " + CParaErrModIHM.GetErrorName(iFreadResult);
                    _updateWorker_errorAndResume(tabControl, idSensor, iFreadResult, sMsgBox, sMsgBox);
                    return;
                }

                Boolean bOkToContinue = false;
                // A sensor version of 0 is treated as unknown and allowed. A sensor at or below
                // 2.3 with a file at or above 3.0 is flagged: 2.3 to 3.0 gives false, while 2.4 to
                // 3.0 gives true. Any other pair passes, and with bCheckVersion false the gate
                // always passes.
                if (bCheckVersion)
                {
                    if (tabControl.GetVersionCapteur(idSensor) == 0)
                    {
                        //version inconnue
                        bOkToContinue = true;
                    }
                    else if (tabControl.GetVersionCapteur(idSensor) <= OLD_VERSION_REETALONNER && updateFile.dProductVersion >= NEW_VERSION_REETALONNER)
                    {
                        //version n'est pas à jour
                        bOkToContinue = false;
                    }
                    else
                    {
                        //les versions sont compatibles
                        bOkToContinue = true;
                    }
                }
                else
                {
                    //pas de check de version forcé
                    bOkToContinue = true;
                }


                // The gate result only changes the flag handed to ConfirmBIX_Infos; the update
                // goes on whenever that call returns true.
                if (Util_forms.ConfirmBIX_Infos(tabControl, sMsgBox, bOkToContinue == false))
                {
                    //on continu
                }
                else
                {
                    //on arrete
                    _updateWorker_errorAndResume(tabControl, idSensor, 0, null, null);
                    return;
                }
            }

            byte[] buffCode, buffOptions;
            Dictionary<uint, byte[]> dicData;
            buffCode = buffOptions = null;
            dicData = null;
            Boolean bSecondaryConnected = false;

            try
            {
                // The progress bar is reset before reading starts.
                worker.ReportProgress(0);

                //lire le fichier
                int nbStep;
                if (bFormatBix)
                {
                    // Number of steps shown in the label: a BIX file first needs a BIX-to-hex
                    // conversion, so it takes three steps against two for hex.
                    nbStep = 3;
                    tabControl.SetLabelState(idSensor,
                        string.Format(L._T_("Lecture des données - Etape {0}/{1}"), 1, nbStep),
                        Color.Black);
                    // A failed conversion sets iError, which makes every later stage in this try
                    // block skip.
                    if (updateFile.convert_Bix2Hex(out trame) == false)
                    {
                        iError = CParaErrModIHM.ERR_UPDATE_CONVERT_BIX2HEX;
                    }
                }
                else
                {
                    nbStep = 2;
                    // A hex file is used as read, with no conversion.
                    trame = updateFile.Trame;
                }
                sMsgBox = null;


                //lecture du code, des données et des options
                if (iError == 0)
                {
                    tabControl.SetLabelState(idSensor,
                        string.Format(L._T_("Lecture des données - Etape {0}/{1}"), 2, nbStep),
                        Color.Black);
                    // Convert_Hex2Bin gets the layout constants and returns three buffers for
                    // _send_bootloader. buffCode is written at CODE_START plus its offset, each
                    // dicData entry at its key address, and buffOptions at OPTION_START plus its
                    // offset.
                    if (!UpdateFile_bin.Convert_Hex2Bin(trame,
                        SNXN_Bootloader_Cmd.CODE_START, SNXN_Bootloader_Cmd.DATA_START, SNXN_Bootloader_Cmd.DATA_LEN,
                        SNXN_Bootloader_Cmd.OPTION_START, SNXN_Bootloader_Cmd.OPTION_LEN,
                        SNXN_Bootloader_Cmd.PAD,
                        out buffCode, out dicData, out buffOptions))
                    {
                        // The assignment inside the argument sets iError to the conversion error
                        // and also builds its text.
                        sMsgBox = CParaErrModIHM.GetErrorName(iError = CParaErrModIHM.ERR_UPDATE_CONVERT_HEX2BIN);
                    }
                }



                //* Envoi du soft


                //get the device curently connected

                FormPrinc frmPrinc = tabControl.GetFormPrinc();

                if (iError == 0)
                {
                    Util_log.LogDebugMessage("Start reprog Bootloader_AtInit=" + _bBootloader_AtInit.ToString(), ELog_Level.Log_Info);
                    // For the secondary application the USB link is opened and selected before any
                    // command. bSecondaryConnected lets the finally block restore Main and
                    // disconnect, even after an exception.
                    if (eMulticanal_Appli_Update == FormPrinc.EMulticanal_Appli.Secondary)
                    {
                        Boolean bSuccess = frmPrinc.ConnexionUSB_Multicanal_Secondary(appliMC_Update);
                        if(!bSuccess)
                        {
                            iError = CParaErrModIHM.ERR_UPDATE_COM_APPLI;
                        }
                        else
                        {
                            frmPrinc.Select_Multicanal_Appli(eMulticanal_Appli_Update);
                            bSecondaryConnected = true;
                        }
                        Util_log.LogDebugMessage("EMulticanal_Appli.Secondary connected=" + bSuccess.ToString(), ELog_Level.Log_Info);
                    }
                }

                // When _bBootloader_AtInit is set, no switch command is sent and programming
                // starts directly with the bootloader sync.
                if (iError == 0
                    && _bBootloader_AtInit == false)
                {
                    //on active le mode bootloader
                    sMsgBox = _activ_bootloader(frmPrinc, idSensor, tabControl);
                    if (string.IsNullOrEmpty(sMsgBox) == false)
                    {
                        iError = CParaErrModIHM.ERR_UPDATE_ACTIVATE_BOOTLOADER;
                    }
                }

                

                //on envoi nouveau SOFT
                if (iError == 0)
                {
                    // _send_bootloader sends the go command whatever the outcome.
                    // _restartAppli_ModeNormal then runs even after a failed send, so the link
                    // returns to ASCII mode after any send attempt.
                    sMsgBox = _send_bootloader(frmPrinc, idSensor, tabControl, worker,
                        buffCode, dicData, buffOptions,
                        out do_reprog, out bRebootOk);

                    if (string.IsNullOrEmpty(sMsgBox) == false)
                    {
                        iError = CParaErrModIHM.ERR_UPDATE_SEND_PROG;
                    }

                    //Restart the device on App
                    var appliReinit= _restartAppli_ModeNormal(frmPrinc, idSensor, tabControl, true);
                    Util_log.LogDebugMessage("ReprogOk=" + do_reprog.ToString() +
                        " RebootOk=" + bRebootOk.ToString() + 
                        " RestartAppli=" + appliReinit.ToString()
                        , ELog_Level.Log_Info);

                    // The success box appears only when all three stages went through: the
                    // reprogramming, the jump to the application and the version read-back.
                    // Otherwise the update is reported as failed: not programmed (bootloader too
                    // old and refused), or programmed but not restarted.
                    if (bRebootOk && appliReinit && do_reprog)
                    {
                        Util_forms.Invoke_ShowMessageBox(tabControl, 
                            L._T_("La sonde a bien redémarré en mode normal"),
                            L._T_("Information"), 
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    else if (iError == 0)
                    {
                        // Set only when no earlier error is recorded, so a send error code from
                        // above is kept.
                        iError = do_reprog ? CParaErrModIHM.ERR_UPDATE_RESTART_TIME_OUT : CParaErrModIHM.ERR_UPDATE_ABORT;
                    }

                }
            }
            catch (Exception except)
            {
                // The text names the error recorded before the exception; iError is then replaced
                // by the generic exception code.
                sMsgBox = CParaErrModIHM.GetErrorName(iError) + " : " + except.ToString();
                iError = CParaErrModIHM.ERR_EXCEPTION;
            }
            finally
            {
                if (bSecondaryConnected)
                {
                    FormPrinc frmPrinc = tabControl.GetFormPrinc();
                    frmPrinc.Select_Multicanal_Appli(FormPrinc.EMulticanal_Appli.Main);
                    Boolean bSuccess = frmPrinc.DeconnexionUSB_Multicanal_Secondary();
                    Util_log.LogDebugMessage("EMulticanal_Appli.Secondary disconnected=" + bSuccess.ToString(), ELog_Level.Log_Info);
                }
            }




            // References are dropped and the data dictionary emptied once the exchange with the
            // device is over.
            trame = null;
            if (buffOptions != null)
            {
                buffOptions = null;
            }
            if (buffCode != null)
            {
                buffCode = null;
            }
            if (dicData != null)
            {
                dicData.Clear();
                dicData = null;
            }


            //affiche error label state
            if (iError < 0)
            {
                // The error name is both the label text and the message box text. The box and the
                // log entry appear only when sMsgBox holds detail text; with null detail, only the
                // label turns red and the buttons come back.
                _updateWorker_errorAndResume(tabControl, idSensor, iError,
                    CParaErrModIHM.GetErrorName(iError),
                    sMsgBox);

            }
            else
            {
                tabControl.SetLabelState(idSensor,
                    CParaErrModIHM.GetErrorName(CParaErrModIHM.INFO_UPDATE_RESTART_SUCCESS),
                    Color.Green);
                // After an update started from bootloader mode at init, the connect actions run
                // and the caller's flag is cleared through the ref parameter. The buttons are
                // re-enabled only on the other branch.
                if(_bBootloader_AtInit)
                {
                    tabControl.Connect_actions(true);
                    _bBootloader_AtInit = false;
                }
                else
                {
                    tabControl.EnableButtons(true);
                    tabControl.Connect_actions(true);
                }
            }
            worker.ReportProgress(0);
        }

        #endregion

        #region Bootloader_function
        /// <summary>
        /// Returns null when the device is in bootloader mode or is assumed to be; otherwise
        /// returns the error text that the caller turns into ERR_UPDATE_ACTIVATE_BOOTLOADER. If the
        /// application gives no version or a NACK, the user is told and null is still returned, so
        /// programming is tried anyway.
        /// </summary>
        private static String _activ_bootloader(FormPrinc frmPrinc, int idSensor, TabControlPere tabControl)
        {
            // A bare carriage return goes out before the version query, and its reply is
            // discarded.
            _sendCommand(frmPrinc, "");

            //on relit la version du soft dans le logement
            _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme, L._T_("Lecture de la version de l'application"), true);
            String sVersion = _sendCommand(frmPrinc, CCommandSNXN.CMD_VERSION_LOG);
            if (String.IsNullOrEmpty(sVersion) || String.Compare(sVersion, SNXN_Bootloader_Cmd.NACK, false) == 0)
            {
                if (String.IsNullOrEmpty(sVersion))
                {
                    Util_log.LogDebugMessage("activ_bootloader : Get version returns nothing", ELog_Level.Log_Error);
                }
                else if (String.Compare(sVersion, SNXN_Bootloader_Cmd.NACK, false) == 0)
                {
                    Util_log.LogDebugMessage("activ_bootloader : Get version returns NACK", ELog_Level.Log_Error);
                }
                //appli can't answer -> activate bootloader without passwd
                _reportError(tabControl, L._T_("Erreur de communication avec l'application; tente le mode bootloader"), false);
            }
            else
            {
                //on calcul le password

                _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme,
                    String.Format(L._T_("Lecture de la version de l'application={0}"), sVersion), true);
                _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme,
                    L._T_("Lecture de l'identifiant de l'application"), true);
                String sId_app = _sendCommand(frmPrinc, CCommandSNXN.CMD_IDENTIFIANT);
                if (String.IsNullOrEmpty(sId_app))
                {
                    //can't read id_app -> bootloader mode failed
                    Util_log.LogDebugMessage("activ_bootloader : Get id returns nothing", ELog_Level.Log_Error);
                    return L._T_("Erreur de lecture de l'identifiant de l'application");
                }
                else
                {
                    _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme,
                        String.Format(L._T_("Lecture de l'identifiant de l'application={0}"), sId_app), true);
                    _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme,
                        L._T_("Activation du mode bootloader"), true);
                    // A password of zero is treated as a failure to derive it from the identifier.
                    uint nPasswd = CCommandSNXN.getPassword(sId_app);
                    if(nPasswd == 0)
                    {
                        //can't compute passwd
                        Util_log.LogDebugMessage("activ_bootloader : Cannot compute passwd", ELog_Level.Log_Error);
                        return L._T_("Erreur de lecture de l'identifiant de l'application (password incorrect)");
                    }
                    else
                    {
                        // The password is appended to the bootloader command as decimal text.
                        var cmdBootloader = CCommandSNXN.CMD_BOOTLOADER + nPasswd;
                        // Only the exact reply OK, after CR and LF are stripped, counts as
                        // accepted.
                        if(_sendCommand(frmPrinc, cmdBootloader).CompareTo("OK") != 0)
                        {
                            //'Cannot activate bootloader mode
                            Util_log.LogDebugMessage("activ_bootloader : bootloader activation failed", ELog_Level.Log_Error);
                            return L._T_("Erreur d'activation du mode bootloader");
                        }
                        else
                        {
                            //tout c'est bien passé
                            _reportProgress(tabControl, idSensor, EContext.Reboot_en_mode_bootloader, "", true);

                            // The reboot is sent without waiting for a reply.
                            _sendCommand(frmPrinc, CCommandSNXN.CMD_REBOOT, true);
                        }
                    }
                }
            }

            // Pause before the caller switches to the binary channel and sends the bootloader
            // sync.
            Thread.Sleep(500);
            return null;
        }

        private static String _sendCommand(FormPrinc frmPrinc, String strCmd, Boolean noWaitResponse = false)
        {
            // Every command ends with a carriage return, and all CR and LF characters are removed
            // from the reply, not only the trailing ones.
            return frmPrinc.sendCommand(strCmd + "\r", noWaitResponse).Replace("\n", "").Replace("\r", "");
        }

        /// <summary>
        /// Envoi trame du bootloader
        /// </summary>
        /// <returns></returns>
        private static String _send_bootloader(FormPrinc _frmPrinc, int idSensor, TabControlPere tabControl,
            BackgroundWorker worker,
            byte[] buffCode, Dictionary<uint, byte[]> dicData, byte[] buffOptions,
            out Boolean do_reprog, out Boolean bRebootOk)
        {
            // Bootloader frames are raw bytes, so the channel is switched to binary and the speed
            // setting changed before the first sync. _restartAppli_ModeNormal reverses both later.
            STM8 stm8 = new STM8(_frmPrinc, tabControl);
            _frmPrinc.setChanalType(EChanalType.chanal_Binary);
            _frmPrinc.setMulticanalHighSpeed(2000);


            String sMsgBox = null;


            // do_reprog starts false, so an exception during the sync or version read leaves
            // programming off.
            do_reprog = false;
            try
            {
                _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme,
                    L._T_("Envoi la synchro du bootloader"), true);
                stm8.bootloader_SendSync();
                _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme,
                    L._T_("Lecture de la version du bootloader"), true);
                String sBootloaderVersion = "";
                int iBootloaderVersion = stm8.bootloader_ReadVersion(ref sBootloaderVersion);
                // There are three outcomes. An unreadable version stops programming with a
                // message. A version that is too old (below 17) asks Yes/No and continues only on
                // Yes. Otherwise programming goes ahead. Answering No leaves sMsgBox null, and the
                // caller then records the update as aborted.
                if (iBootloaderVersion == BootloaderVersion.BootloaderVersion_error)
                {
                    _reportError(tabControl,
                        L._T_("Erreur de lecture de la version du bootloader. Programmation impossible, tente le redémarrage de la sonde"), false);
                    sMsgBox = L._T_("Erreur, programmation impossible");
                    do_reprog = false;
                }
                else if (iBootloaderVersion == BootloaderVersion.BootloaderVersion_TooOld)//<17
                {
                    Boolean bContinue = _reportError(tabControl,
                        L._T_("Erreur de lecture de la version du bootloader. Le bootloader de cette sonde "
                              + "est trop ancien, tente le redémarrage de la sonde"), true);
                    if (bContinue)
                    {
                        do_reprog = true;
                    }
                }
                else
                {
                    do_reprog = true;
                }

                if (do_reprog)
                {
                    _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme,
                        String.Format(L._T_("Lecture de la version du bootloader={0}"), sBootloaderVersion), true);
                }
            }
            catch (Exception except)
            {
                _reportError(tabControl, string.Format(L._T_("Exception communication avec le bootloader :\n{0}"), except), false);
                sMsgBox = L._T_("Erreur, programmation impossible");
            }



            // Reset so that the count logged after programming covers only this run.
            stm8.NbAttemptsFailed_Max = 0;
            //charge la page des codes 128bits
            try
            {
                if (do_reprog)
                {
                    uint nbChunk, iChunk;
                    UInt32 bytesToSend, startAddress;
                    // The chunk count is the length divided by 128, rounded up, with a minimum of
                    // 1. 300 bytes give 2 + 1 = 3 chunks of 128, 128 and 44 bytes; 256 bytes give
                    // exactly 2.
                    nbChunk = (uint)buffCode.LongLength / 128;
                    if (nbChunk == 0
                        || buffCode.LongLength % 128 != 0)
                    {
                        nbChunk++;
                    }

                    for (iChunk = 0; iChunk < nbChunk; iChunk++)
                    {
                        //Attention drapeau synchro software !!!
                        worker.ReportProgress((int)((iChunk * 100) / nbChunk));
                        _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme,
                            String.Format(L._T_("Code {0}/{1} - {2}%"), iChunk, nbChunk, (int)((iChunk * 100) / nbChunk)), true);

                        // startAddress is an offset into buffCode and is also added to CODE_START,
                        // so chunk 2 lands at 0x9000 + 256 = 0x9100.
                        startAddress = iChunk * 128;
                        if (startAddress + 128 <= buffCode.LongLength)
                        {
                            bytesToSend = 128;
                        }
                        else
                        {
                            bytesToSend = (uint)(buffCode.LongLength - iChunk * 128);
                        }
                        if (!stm8.bootloader_SendProgram(
                            SNXN_Bootloader_Cmd.CODE_START,
                            startAddress,
                            buffCode, bytesToSend))
                        {
                            // The first failed chunk stops all later code, data and option writes.
                            do_reprog = false;
                            sMsgBox = L._T_("Erreur envoi du programme : Du code");
                            break;
                        }
                    }
                }

                //Envoi les data
                if (do_reprog)
                {

                    //* Envoi les data
                    _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme,
                        L._T_("Des données"), true);

                    // Each data entry goes out whole, in one frame at its key address with offset
                    // 0. The frame's count byte holds the length minus 1, so one frame carries at
                    // most 256 bytes.
                    foreach (uint addr in dicData.Keys)
                    {
                        byte[] dataChunk;
                        if (!dicData.TryGetValue(addr, out dataChunk))
                        {
                            _reportError(tabControl, String.Format(
                            L._T_("Erreur de lecture 'dicData addr={0}'"), addr), false);
                        }
                        else
                        {
                            if (!stm8.bootloader_SendProgram(addr, 0,
                                dataChunk, (uint)dataChunk.Length))
                            {
                                do_reprog = false;
                                sMsgBox = L._T_("Erreur d'envoi du programme : Des données");
                                break;
                            }
                        }
                    }
                }

                if (do_reprog)
                {
                    //* Envoi les options
                    UInt32 nbChunk, iChunk, bytesToSend, offset;
                    // Same rounding as for the code buffer; options go to OPTION_START plus the
                    // chunk offset.
                    nbChunk = (uint)buffOptions.LongLength / 128;
                    if (nbChunk == 0
                        || buffOptions.LongLength % 128 != 0)
                    {
                        nbChunk++;
                    }

                    for (iChunk = 0; iChunk < nbChunk; iChunk++)
                    {
                        _reportProgress(tabControl, idSensor, EContext.Envoi_du_programme,
                            String.Format(L._T_("Options {0}/{1}"), iChunk, nbChunk), true);
                        offset = iChunk * 128;

                        if (offset + 128 <= buffOptions.LongLength)
                        {
                            bytesToSend = 128;
                        }
                        else
                        {
                            bytesToSend = (UInt32)(buffOptions.LongLength - iChunk * 128);
                        }
                        if (!stm8.bootloader_SendProgram(SNXN_Bootloader_Cmd.OPTION_START, offset,
                            buffOptions, bytesToSend))
                        {
                            do_reprog = false;
                            sMsgBox = L._T_("Erreur d'envoi du programme : Des options");
                            break;
                        }
                    }
                }
            }
            catch(Exception except)
            {
                 _reportError(tabControl, string.Format(L._T_("Exception programmation avec le bootloader :\n{0}"), except), false);
                sMsgBox = L._T_("Erreur, programmation impossible");
                do_reprog = false;
            }


            if (do_reprog)
            {
                Util_log.LogDebugMessage("Reprog complete, NbAttemptsFailed=" + stm8.NbAttemptsFailed + " NbAttemptsFailed_Max=" + stm8.NbAttemptsFailed_Max,
                    ELog_Level.Log_Info);
            }
            else
            {
                //send bootloader sync for future comms if do_reprog is false and a chunk has been sent
                stm8.bootloader_SendSync();
                // After a failure the bootloader is synchronised again and its version read before
                // the go command; both results are ignored.
                String sBootloaderVersion = null;
                stm8.bootloader_ReadVersion(ref sBootloaderVersion);
            }
            // The go command is sent whether or not programming succeeded, so bRebootOk reports
            // only the jump to the application.
            bRebootOk = _reboot_ModeNormal(idSensor, tabControl, stm8, true);
            stm8 = null;

            return sMsgBox;
        }

        private static Boolean _reboot_ModeNormal(int idSensor, TabControlPere tabControl, STM8 stm8, Boolean bSetLabelState)
        {
            _reportProgress(tabControl, idSensor, EContext.Mise_a_jour,
                    String.Format(L._T_("Relancement de l'application en 0x{0}"), SNXN_Bootloader_Cmd.CODE_START.ToString("X")), bSetLabelState);
            // Jumps to CODE_START and, on acknowledge, waits REBOOT_WAIT_MS before returning true.
            if (!stm8.bootloader_go(SNXN_Bootloader_Cmd.CODE_START))
            {
                _reportError(tabControl, L._T_("Erreur de redémarrage de la sonde"), false);
                return false;
            }
            else
            {
                Thread.Sleep(SNXN_Bootloader_Cmd.REBOOT_WAIT_MS);
                return true;
            }
        }

        private static bool _restartAppli_ModeNormal(FormPrinc frmPrinc, int idSensor, TabControlPere tabControl, Boolean bSetLabelState)
        {
            // Back to the ASCII channel and its speed setting for application commands.
            frmPrinc.setChanalType(EChanalType.chanal_ASCII);
            frmPrinc.setMulticanalHighSpeed(10000);
            //affiche la version de la trame
            _reportProgress(tabControl, idSensor, EContext.Relecture_version_application, "", bSetLabelState);
            // The version is asked for at most twice, and any non-empty reply counts as a
            // restarted application.
            String sVersion = _sendCommand(frmPrinc, CCommandSNXN.CMD_VERSION_LOG);
            if(string.IsNullOrEmpty(sVersion))
            {
                //one more try
                sVersion = _sendCommand(frmPrinc, CCommandSNXN.CMD_VERSION_LOG);
            }
            _reportProgress(tabControl, idSensor, EContext.Relecture_version_application, sVersion, bSetLabelState);
            return (string.IsNullOrEmpty(sVersion) == false);
        }

        #endregion

        #endregion

        #region Methodes Privees

        /// <summary>
        /// Affiche l'erreur et réactive les boutons si on ne continue pas
        /// </summary>
        /// <returns>true si l'utilisateur choisit de continuer</returns>
        private static Boolean _updateWorker_errorAndResume(TabControlPere tabControl, int idSensor,
            int errLabelState, String sMsgBox, String sMsgLog, Boolean bChoiceContinue = false)
        {
            Boolean bContinue = false;
            // A nonzero code puts its name on the label in red.
            if (errLabelState != 0)
            {
                tabControl.SetLabelState(idSensor, CParaErrModIHM.GetErrorName(errLabelState), Color.Red);
            }
            // The log entry and the message box both depend on sMsgLog, while the box shows
            // sMsgBox. With bChoiceContinue false the box has only OK, so the result is false and
            // the buttons are re-enabled.
            if (!String.IsNullOrEmpty(sMsgLog))
            {
                Util_log.LogDebugMessage(sMsgLog, ELog_Level.Log_Error);
                bContinue = _reportError(tabControl, sMsgBox, bChoiceContinue);
            }
            if (!bContinue)
            {
                tabControl.EnableButtons(true);
            }
            return bContinue;
        }

        #endregion


        #region Report Worker

        /// <summary>
        /// Report progress during async execution
        /// </summary>
        private static void _reportProgress(TabControlPere tabControl, int idSensor, EContext eContext,
            String sMsgDetail, Boolean bSetLabelState)
        {
            // Label and log text is the context prefix, a colon and the detail, e.g. "Mise à jour
            // : " followed by the detail.
            String sMessage = _getContextMessage(eContext) + " : " + sMsgDetail;
            Util_log.LogDebugMessage(sMessage, ELog_Level.Log_Info);
            // Every message is logged; the label changes only when bSetLabelState is set.
            if (bSetLabelState)
            {
                tabControl.SetLabelState(idSensor, sMessage, Color.Black);
            }
        }

        /// <summary>
        /// Report error during async execution
        /// </summary>
        /// <returns>true si l'utilisateur choisit de continuer</returns>
        private static Boolean _reportError(TabControlPere tabControl, String sMsgBox, Boolean bChoiceContinue)
        {
            Util_log.LogDebugMessage(sMsgBox, ELog_Level.Log_Error);
            MessageBoxButtons buttons;
            String sMessage;
            // A Yes/No box gets a question appended and returns true only on Yes; an OK-only box
            // always returns false.
            if (bChoiceContinue)
            {
                buttons = MessageBoxButtons.YesNo;
                sMessage = sMsgBox + L._T_("\n\nVoulez-vous quand même continuer ?");
            }
            else
            {
                buttons = MessageBoxButtons.OK;
                sMessage = sMsgBox;
            }
            return DialogResult.Yes == Util_forms.Invoke_ShowMessageBox(tabControl, sMessage,
                L._T_("Erreur"), buttons, MessageBoxIcon.Error);
        }

        #endregion


    }
}
