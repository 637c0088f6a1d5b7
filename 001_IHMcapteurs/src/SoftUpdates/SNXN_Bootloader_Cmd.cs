/*
 * Drives the STM8 serial bootloader. SNXN_Bootloader_Cmd holds the memory layout, the command
 * frames and the reply codes, BootloaderVersion holds the accepted version bounds, and STM8 sends
 * frames through FormPrinc.sendCommand and checks the replies. Every exchange goes through
 * _bootloader_SendCmd, which counts replies that come back null; the retry loops reset that count,
 * and bootloader_SendProgram raises NbAttemptsFailed_Max from it. The expected order is a sync, a
 * version read, bootloader_SendProgram for each block, then bootloader_go. STM8 keeps one address
 * buffer, and each program or go call overwrites it before sending.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.SNXN;
using System;
using System.Windows.Forms;

namespace IHM_capteurs.SoftUpdates
{
    internal static class SNXN_Bootloader_Cmd
    {
        #region Constantes

        /// <summary>
        /// Size of an address frame: four address bytes followed by their XOR checksum, as built by
        /// _bootloader_FormatAddress.
        /// </summary>
        internal const int ADDR_LEN = 5;

        /*BIX specification v1.3 */
        internal const UInt32 CODE_START = 0x9000;
        /// <summary>
        /// The update code passes this layout, with PAD, to UpdateFile_bin.Convert_Hex2Bin.
        /// CODE_START is also the base that code offsets are added to when programming, and the
        /// address that bootloader_go jumps to after an update.
        /// </summary>
        internal const UInt32 DATA_START = 0x1000;
        internal const UInt32 DATA_LEN = 0x0400;
        internal const UInt32 OPTION_START = 0x4800;
        internal const UInt32 OPTION_LEN = 0x0010;
        internal const Byte PAD = 0x00;

        /* bootloader commands */
        internal static Byte[] BL_SYNC_CMD = { 0x7F };
        /// <summary>
        /// In each two-byte command frame the second byte is the bitwise complement of the first,
        /// e.g. 0x31 ^ 0xFF = 0xCE; the sync frame is a single byte.
        /// </summary>
        internal static Byte[] BL_GET_VERSION_CMD = { 0x00, 0xFF };
        internal static Byte[] BL_PROGRAM_CMD = { 0x31, 0xCE };
        internal static Byte[] BL_GO_CMD = { 0x21, 0xDE };
        /// <summary>
        /// 128 bytes per program frame, the same size as the literal 128 that the update code uses
        /// when splitting its code and option buffers.
        /// </summary>
        internal const UInt32 CHUNK = 0x80;

        /* bootloader return expected size */
        internal const int BL_DONT_CARE_RET_LEN = -1;
        /// <summary>
        /// Reply lengths passed to _bootloader_SendNCmd: a version reply must reach 8 bytes to end
        /// the retries early, and an acknowledge is a single byte.
        /// </summary>
        internal const int BL_GET_VERSION_RET_LEN = 8;
        internal const int BL_PROGRAM_ACK_LEN = 1;

        /* response */
        internal const byte ACK = 0x79;
        /// <summary>
        /// Kept as a string because it is compared against the ASCII reply of the application's
        /// version command, not against a binary bootloader reply.
        /// </summary>
        internal const String NACK = "\x1F";


        /// <summary>
        /// Attempt count for _bootloader_SendNCmd; the program and go loops use their own literal
        /// 6. REBOOT_WAIT_MS is the pause after a successful go, before the application is queried.
        /// </summary>
        internal const int NB_ATTEMPTS_SEND = 6;
        internal const int REBOOT_WAIT_MS = 500;

        #endregion


    }


    /// <summary>
    /// Bootloader version informations
    /// </summary>
    class BootloaderVersion
    {
        /// <summary>
        /// 420 : min version
        /// </summary>
        internal const int BootloaderVersion_min = 17;
        /// <summary>
        /// 420 : current version
        /// </summary>
        internal const int BootloaderVersion_curr = 18;
        /// <summary>
        /// Error during getting version informations
        /// </summary>
        internal const int BootloaderVersion_error = -1;
        /// <summary>
        /// Bootloader is too old
        /// </summary>
        internal const int BootloaderVersion_TooOld = -2;
    }

    /// <summary>
    /// Commandes import/export data from STM8
    /// </summary>
    class STM8
    {
        #region Propriétés
        /// <summary>
        /// Link used for every exchange; each frame is handed to its sendCommand together with the
        /// expected reply length.
        /// </summary>
        private FormPrinc m_formPrinc;
        /// <summary>
        /// Owner control for the error message box shown when an acknowledge is missing.
        /// </summary>
        private readonly Control m_parentControl;
        /// <summary>
        /// Shared address frame, rewritten by each bootloader_SendProgram or bootloader_go call
        /// before it is sent.
        /// </summary>
        private readonly Byte[] m_bytesAddr = new byte[SNXN_Bootloader_Cmd.ADDR_LEN];

        /// <summary>
        /// Retourne le nombre d'essai infrutueux de retransmission par transacation
        /// </summary>
        internal int NbAttemptsFailed
        {
            get
            {
                return m_nbAttemptsFailed;
            }
        }

        /// <summary>
        /// Number of exchanges whose reply came back null. It is reset to 0 at the start of
        /// _bootloader_SendNCmd, bootloader_SendProgram and bootloader_go, so it only covers the
        /// latest of those calls.
        /// </summary>
        int m_nbAttemptsFailed;
        /// <summary>
        /// Highest failure count from any bootloader_SendProgram call that needed more than one
        /// attempt. This class only ever raises it, so callers set it to 0 before a programming
        /// run.
        /// </summary>
        int m_nbAttemptsFailed_Max;
        internal int NbAttemptsFailed_Max
        {
            get
            {
                return m_nbAttemptsFailed_Max;
            }
            set
            {
                m_nbAttemptsFailed_Max = value;
            }
        }

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Communication with the STM8 bootloader
        /// </summary>
        /// <param name="formPrinc"></param>
        /// <param name="parentControl"></param>
        internal STM8(FormPrinc formPrinc, Control parentControl)
        {
            m_formPrinc = formPrinc;
            m_parentControl = parentControl;
        }

        #endregion

        #region Bootloader_private

        /// <summary>
        /// Send a command to the STM8
        /// </summary>
        /// <param name="bytesCmd"></param>
        /// <returns></returns>
        private Byte[] _bootloader_SendCmd(Byte[] bytesCmd, int lenAttempted)
        {
            // A null reply means the exchange failed and is counted; a reply with any content, a
            // NACK included, is not counted here.
            Byte[] arrByte = m_formPrinc.sendCommand(bytesCmd, lenAttempted);
            if (arrByte == null)
            {
                m_nbAttemptsFailed++;
            }
            return arrByte;
        }

        /// <summary>
        /// Send a command a n attempts
        /// </summary>
        /// <param name="bytesCmd"></param>
        /// <param name="nbAttemptsToDo"></param>
        /// <returns></returns>
        private Byte[] _bootloader_SendNCmd(Byte[] bytesCmd, int lenAttempted, int nbAttemptsToDo)
        {
            Byte[] bytesRetVal;
            m_nbAttemptsFailed = 0;
            for (int iAttempt = 0; iAttempt < nbAttemptsToDo; iAttempt++)
            {
                bytesRetVal = _bootloader_SendCmd(bytesCmd, lenAttempted);
                if (bytesRetVal != null)
                {
                    // Returns the first non-null reply that reaches lenAttempted bytes. On the
                    // last attempt any non-null reply is returned even if it is short, so callers
                    // still check the length. Null comes back only when every attempt got null.
                    if (bytesRetVal.Length == SNXN_Bootloader_Cmd.BL_DONT_CARE_RET_LEN
                        || bytesRetVal.Length >= lenAttempted
                        || iAttempt >= nbAttemptsToDo - 1)
                    {
                        return bytesRetVal;
                    }
                }
            }

            return null;
        }

        bool _bootloader_SendCmd_andCheckAck(Byte[] bytesCmd, Boolean bDisplayError)
        {
            // Expects exactly one byte equal to ACK. This call adds to the failure count without
            // resetting it, so the count builds up over a whole program or go sequence.
            Byte[] bytesRetVal = _bootloader_SendCmd(bytesCmd, 1);
            return _checkAck(bytesRetVal, true, bDisplayError);
        }
        #endregion

        #region Bootloader_public

        /// <summary>
        /// Synchronize the bootloader on USART
        /// </summary>
        internal void bootloader_SendSync()
        {
            // The sync reply is not checked; only the version read that follows shows whether the
            // bootloader answered.
            _bootloader_SendNCmd(SNXN_Bootloader_Cmd.BL_SYNC_CMD, SNXN_Bootloader_Cmd.BL_PROGRAM_ACK_LEN, SNXN_Bootloader_Cmd.NB_ATTEMPTS_SEND);
        }

        /// <summary>
        /// Read the bootloader version
        /// </summary>
        /// <param name="sVersion"></param>
        internal int bootloader_ReadVersion(ref String sVersion)
        {
            // Up to NB_ATTEMPTS_SEND tries for an 8-byte reply, whose first byte must then be ACK.
            Byte[] bytesRetVal = _bootloader_SendNCmd(SNXN_Bootloader_Cmd.BL_GET_VERSION_CMD, SNXN_Bootloader_Cmd.BL_GET_VERSION_RET_LEN, SNXN_Bootloader_Cmd.NB_ATTEMPTS_SEND);

            // The length check ensures bytesRetVal[2] can be read below.
            if (bytesRetVal != null
                && bytesRetVal.Length >= 3
                && _checkAck(bytesRetVal, false, false))
            {
                if (sVersion != null)
                {
                    // Hex text of every byte after the acknowledge. It is filled only when the
                    // caller passes a non-null string, as _send_bootloader does with an empty one.
                    sVersion = Utils.Util_strings.byteArrayToHexString(bytesRetVal, 1, (uint)(bytesRetVal.Length - 1));
                }
                //420 : version=0x12
                int iVersion = (int)bytesRetVal[2];
                // The version is the third reply byte. 0x12 gives 18, equal to
                // BootloaderVersion_curr, while 16 gives TooOld (-2). Both error codes are
                // negative, so they can never equal a byte value.
                if (iVersion < BootloaderVersion.BootloaderVersion_min)
                {
                    return BootloaderVersion.BootloaderVersion_TooOld;
                }
                else
                {
                    return iVersion;
                }
            }
            else
            {
                // A null reply, a reply shorter than 3 bytes or a missing ACK clears sVersion and
                // returns -1.
                sVersion = null;
                return BootloaderVersion.BootloaderVersion_error;
            }
        }

        /// <summary>
        /// Send a programm to the device chucked to 128bytes
        /// </summary>
        /// <param name="start"></param>
        /// <param name="offset"></param>
        /// <param name="data"></param>
        /// <param name="dataLenght"></param>
        /// <returns></returns>
        internal Boolean bootloader_SendProgram(UInt32 start, UInt32 offset, Byte[] data,
            UInt32 dataLenght)
        {
            Boolean bSendSuccess = false;

            /*send the programm command */
            _bootloader_FormatAddress(start + offset, m_bytesAddr);

            /*format the data to be sent */
            Byte[] bytesData = new Byte[dataLenght + 2];

            // The checksum starts from the count byte N-1 and XORs in each data byte: for data
            // {0x01,0x02,0x04}, N-1 = 2 and 2^1^2^4 = 5. The frame is [N-1][N data
            // bytes][checksum], so data must hold at least offset+N bytes or Array.Copy throws.
            Byte checksum = _checksum_xor(data, (int)dataLenght - 1, offset, dataLenght);
            bytesData[0] = (Byte)(dataLenght - 1);
            Array.Copy(data, offset, bytesData, 1, dataLenght);
            bytesData[dataLenght + 1] = checksum;

            // A failure at any of the three steps restarts from the program command, for up to 6
            // full sequences.
            m_nbAttemptsFailed = 0;
            int iAttempt;
            for (iAttempt = 0; iAttempt < 6; iAttempt++)
            {
                if (_bootloader_SendCmd_andCheckAck(SNXN_Bootloader_Cmd.BL_PROGRAM_CMD, false))
                {
                    /* send the address */
                    if (_bootloader_SendCmd_andCheckAck(m_bytesAddr, false))
                    {

                        /*send the data */
                        if (_bootloader_SendCmd_andCheckAck(bytesData, false))
                        {
                            bSendSuccess = true;
                            break;
                        }
                    }
                }
            }

            if(!bSendSuccess)
            {
                // Only the final failure shows the message box; the checks inside the loop only
                // log.
                _displayErrorAck(null, true);
            }
            else
            {
                // iAttempt is the index of the sequence that succeeded. A value above 0 means
                // retries were needed, so the failure count is folded into the maximum.
                if(iAttempt != 0)
                {
                    m_nbAttemptsFailed_Max = Math.Max(m_nbAttemptsFailed_Max, m_nbAttemptsFailed);
                    Utils.Util_log.LogDebugMessage(
                        "bootloader_SendProgram with iAttempt=" + iAttempt,
                        Utils.ELog_Level.Log_Debug);
                }
            }
                

            bytesData = null;

            return bSendSuccess;
        }

        /// <summary>
        /// boot the mod420
        /// </summary>
        /// <param name="uAddr"></param>
        /// <returns></returns>
        internal Boolean bootloader_go(UInt32 uAddr)
        {
            Boolean bSendSuccess = false;

            // Only the low 16 bits of uAddr go into the frame. The go command and the address are
            // each acknowledged, and the pair is tried up to 6 times.
            _bootloader_FormatAddress(uAddr, m_bytesAddr);

            m_nbAttemptsFailed = 0;
            int iAttempt;
            for (iAttempt = 0; iAttempt < 6; iAttempt++)
            {
                if (_bootloader_SendCmd_andCheckAck(SNXN_Bootloader_Cmd.BL_GO_CMD, false))
                {
                    /* send the address */
                    if (_bootloader_SendCmd_andCheckAck(m_bytesAddr, false))
                    {
                        bSendSuccess = true;
                        break;
                    }
                }
            }
            if (!bSendSuccess)
            {
                _displayErrorAck(null, true);
            }
            Utils.Util_log.LogDebugMessage(
                "bootloader_go ok with iAttempt=" + iAttempt,
                Utils.ELog_Level.Log_Debug);

            return bSendSuccess;
        }

        #endregion

        #region Utils_private

        private void _bootloader_FormatAddress(UInt32 uAddr, Byte[] bytesAddress)
        {
            // Frame layout is [0][0][high byte][low byte][XOR of the four]; for 0x9000 it is 00 00
            // 90 00 90.
            bytesAddress[0] = bytesAddress[1] = 0;
            bytesAddress[2] = (Byte)(uAddr >> 8);
            bytesAddress[3] = (Byte)(uAddr & 0xFF);
            bytesAddress[4] = _checksum_xor(bytesAddress, 0, 0, 4);
        }

        private Byte _checksum_xor(Byte[] bValues, int withNbElem, UInt32 offset, UInt32 length)
        {
            Byte cs;

            // A positive withNbElem seeds the XOR with its low byte, and zero or a negative value
            // seeds 0. The loop then XORs bValues[offset] through bValues[offset+length-1].
            cs = (Byte)(withNbElem > 0 ? withNbElem : 0);
            for (UInt32 i = offset; i < offset + length; i++)
            {
                cs ^= bValues[i];
            }

            return cs;
        }

        /// <summary>
        /// Check ack from bytes
        /// </summary>
        /// <param name="resp"></param>
        /// <returns></returns>
        private Boolean _checkAck(Byte[] resp, Boolean checkLengthOf1, Boolean bDisplayMsgbox)
        {
            // Failure is a null reply, a length other than 1 when checkLengthOf1 is set, or a
            // first byte other than ACK; the received bytes are then logged.
            if (resp == null
                || ((checkLengthOf1 && resp.Length != 1)
                    || resp[0] != SNXN_Bootloader_Cmd.ACK))
            {
                _displayErrorAck(resp, bDisplayMsgbox);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Show an error message corresponding to the error
        /// </summary>
        private void _displayErrorAck(Byte[] resp, Boolean bDisplayMsgbox)
        {
            // The message box shows only the base text; the logged text adds the hex of the reply
            // when there is one.
            String sMessage = i18n.L._T_("Erreur, pas de ACK reçu");
            if (bDisplayMsgbox)
            {
                Utils.Util_forms.Invoke_ShowMessageBox(m_parentControl, sMessage,
                    i18n.L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if(resp != null)
            {
                sMessage += " : Reception de " + Utils.Util_strings.byteArrayToHexString(resp);
            }
            Utils.Util_log.LogDebugMessage(sMessage, Utils.ELog_Level.Log_Error);
        }

        #endregion
    }
}
