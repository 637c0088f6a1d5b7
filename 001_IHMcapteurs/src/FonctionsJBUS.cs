/*
 * Builds JBUS request frames, sends them through a `CAppliMultiC_JBUS` link and checks the
 * replies. Each public `SendCmd_JBUSn` method works the same way: it resets the shared buffers,
 * appends slave, function, address and data bytes plus a CRC with the `_add*` helpers, and calls
 * `appli.SendCmd_bytes` with a minimum reply length. It then validates the reply with
 * `_verification_Trame_Reponse`, which can also repair a frame with one extra byte at either end.
 * In teleprogramming mode, set by `SetContext`, function codes are shifted by 32, shorter replies
 * are accepted and JBUS exception replies are passed on as results. The `*Silence` wrappers retry
 * a command with a pause after each attempt. The PIC firmware update sequence and the error-text
 * popups also live here.
 */
using System;
using System.Windows.Forms;
using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using static IHM_capteurs.Utils.Util_forms;

namespace IHM_capteurs
{
    /// <summary>
    /// A single lazily created instance holds the request and reply buffers, the write index and
    /// the mode flag, so every command overwrites the state of the previous one.
    /// </summary>
    class FonctionsJBUS
    {
        /// <summary>
        /// Request buffer. The `_add*` helpers fill it at `m_idxTrameEmise`, which `_init_Trames`
        /// resets to 0 before each command.
        /// </summary>
        private readonly byte[] m_trameEmise;
        /// <summary>
        /// Reply buffer, filled by `appli.SendCmd_bytes`. `_verification_Trame_Reponse` may shift
        /// it left by one byte when it recovers a shifted frame.
        /// </summary>
        private readonly byte[] m_trameReponse;
        private const int LEN_TRAME_EMISE = 255;
        /// <summary>
        /// Number of request bytes passed to `SendCmd_bytes`. It is 0 for a listen-only `JBUS7` and
        /// when `_JBUS_lectureNMots` or `_JBUS_ecritureNMots` reject their parameters.
        /// </summary>
        private int m_longueurTrameEmise;
        internal const int LEN_TRAME_REPONSE = 300;

        /// <summary>
        /// Only the low byte of a slave number goes into the frame (`_addNumEsclave`), so slave
        /// numbers are expected within this range.
        /// </summary>
        internal const byte JBUS_SLAVE_MIN = 1;
        internal const byte JBUS_SLAVE_MAX = 255;

        internal const ushort COMMAND_NORMAL = 0x0000;
        internal const ushort COMMAND_VEILLE_CRUZOE = 0x0001;
        internal const ushort COMMAND_VEILLE_NRV485 = 0x0100;
        internal const ushort COMMAND_SENSIBILITE_AUTO_NRV = 0x4000;
        internal const ushort COMMAND_GAIN_MAX_NRV = 0x8000;

        /// <summary>
        /// In teleprogramming mode this is added to every base function code, e.g. `JBUS16` is sent
        /// as 16 + 32 = 48.
        /// </summary>
        private const byte TELEPROG_FCT_OFFSET = 32;
        /// <summary>
        /// `MASK1` extracts the function code from reply byte 1 and `MASK2` isolates the exception
        /// bit.
        /// </summary>
        private const short TELEPROG_FCT_MASK1 = 0x7F;
        private const short TELEPROG_FCT_MASK2 = 0x80;
        private const int SLEEP_JBUS_MILLISEC = 20;

        private bool m_bModeTeleprogrammation = false;
        private int m_idxTrameEmise;
        private static FonctionsJBUS m_instance;

        /// <summary>
        /// Shortest reply `_verification_Trame_Reponse` accepts before reporting a timeout: 5 bytes
        /// normally, 3 in teleprogramming mode (set by `SetContext`).
        /// </summary>
        private int m_minLongReponse = 5;

        private FonctionsJBUS()
        {
            m_trameEmise = new byte[LEN_TRAME_EMISE];
            m_trameReponse = new byte[LEN_TRAME_REPONSE];
        }

        /// <summary>
        /// Not created until first used. All callers then share this one object and its buffers.
        /// </summary>
        internal static FonctionsJBUS Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new FonctionsJBUS();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// The mode chosen here changes the function codes sent, the minimum reply length, how
        /// replies are judged and which errors callers may pass through. The tab control is
        /// forwarded to the `TeleProgrammationPIC` singleton.
        /// </summary>
        internal void SetContext( bool bTeleprogrammation, TabControlRadar tabControlRadar)
        {
            m_bModeTeleprogrammation = bTeleprogrammation;
            m_minLongReponse = (m_bModeTeleprogrammation) ? 3 : 5;
            TeleProgrammationPIC.Instance.SetContext(tabControlRadar);
        }

        /// <summary>
        /// Base function codes. `_getNumFctJBUS` turns them into the byte actually sent.
        /// </summary>
        enum EJbusFct : byte
        {
            JBUS3 = 3,
            JBUS5 = 5,
            JBUS6 = 6,
            JBUS7 = 7,
            JBUS16 = 16,
            JBUS25 = 25
        }

        /// <summary>
        /// Example: `JBUS3` gives 3 in normal mode and 3 + 32 = 35 in teleprogramming mode.
        /// `SendCmd_JBUS25` and `SendCmd_JBUS27` use fixed codes and bypass this method.
        /// </summary>
        private byte _getNumFctJBUS(EJbusFct eJusFct)
        {
            if (!m_bModeTeleprogrammation)
            {
                return (byte) eJusFct;
            }
            return  (byte) ((byte)eJusFct + TELEPROG_FCT_OFFSET);
        }

        //=======================================================================
        // JBUS3               Lecture de N mots
        // Adresse de référence de lecture des N mots (après adresse automate) 
        public ErrJBUS SendCmd_JBUS3(CAppliMultiC_JBUS appli, ushort numEsclave, EJBUS_ADDRESS JBUS_address, ushort idxWordsToRead, ushort nbWordsToRead, ushort[] wordsToRead)
        {
            System.Console.WriteLine("ENTREE FonctionsJBUS.sendCmd_JBUS3 : numEsclave=" + numEsclave + " adresse=" + JBUS_address);

            // Must run before the frame is built, because `_add*` append at the current index and
            // the reply buffer must not hold bytes from an earlier exchange.
            _init_Trames();


            wordsToRead.clearArray<ushort>(0, (int)idxWordsToRead, (int) nbWordsToRead);

            byte Fc = _getNumFctJBUS(EJbusFct.JBUS3);   // variable JBUS fonction incrémentée ici 
            // Here `nbWordsToRead` is the word count sent after the start address. Slave 0 and
            // counts outside 1..125 are rejected before anything is sent.
            ErrJBUS errJBUS = _JBUS_lectureNMots(appli, numEsclave, Fc, (ushort)JBUS_address, nbWordsToRead, out int longReponse);
            // In teleprogramming mode, a link error does not stop processing here. The frame is
            // still checked, and a JBUS exception reply is returned as the result.
            if (!m_bModeTeleprogrammation && errJBUS != 0)
            {
                return errJBUS;
            }
            // With teleprogramming on, a rejected parameter leaves `longReponse` at 0. This check
            // then returns `ErrTRAME_TimeOut` because 0 is below the minimum of 3.
            errJBUS = _verification_Trame_Reponse(ref longReponse, numEsclave, Fc);
            if (errJBUS != ErrJBUS.Err_OK)
            {
                return errJBUS;
            }
            // Reply byte 2 is the data byte count. Example: reading 2 words expects 4, with the
            // words at bytes 3–4 and 5–6.
            if (m_trameReponse[2] != (2 * nbWordsToRead))
            {
                return ErrJBUS.ErrTRAME_NbOctets;
            }
            for (int i = 0; i < nbWordsToRead; i++)
            {
                // Word i is taken big-endian from reply bytes `3 + 2i` and `4 + 2i` and stored at
                // offset `idxWordsToRead` in the caller's array.
                wordsToRead[i + idxWordsToRead] = (ushort)_reponse_to_uint(3 + i * 2);
            }
            return ErrJBUS.Err_OK;
        }


        public ErrJBUS SendCmd_JBUS5(CAppliMultiC_JBUS appli, ushort numEsclave, EJBUS_ADDRESS JBUS_address, bool bitOn)
        {
            Util_log.LogDebugMessage("ENTREE FonctionsJBUS.sendCmd_JBUS5 : numEsclave="
                + numEsclave + " address=" + (ushort)JBUS_address + " bitOn=" + bitOn, ELog_Level.Log_Debug);

            _init_Trames();


            byte Fct = _getNumFctJBUS(EJbusFct.JBUS5);

            // The coil value sent is `0xFF00` for on and 0 for off. The slave echoes it in reply
            // bytes 4–5, which `_verification_Trame_Mot` checks.
            ushort bitToWrite = bitOn? (ushort)0xFF00 : (ushort)0;

            ErrJBUS ret = _JBUS_ecriture1Bit(appli, numEsclave, Fct, (ushort)JBUS_address, bitToWrite, out int longReponse);

            Util_log.LogDebugMessage( "sendCmd_JBUS5(1) _JBUS_ecriture1Bit=" + ret, ELog_Level.Log_Debug);
            if ( !m_bModeTeleprogrammation && ret != 0)
            {
                return ret;
            }
            // Slave 0 is sent with a minimum reply length of 0, so no reply frame is checked and
            // this fixed code is returned once the send succeeds.
            if (numEsclave == 0)
            {
                return ErrJBUS.ErrTRAME_NoTrameReturns;
            }
            ret = _verification_Trame_Reponse(ref longReponse, numEsclave, Fct);
            Util_log.LogDebugMessage("sendCmd_JBUS5(2) _verification_Trame_Reponse=" + ret, ELog_Level.Log_Debug);
            if (ret != 0)
            {
                return ret;
            }
            // A successful write reply echoes the request: address in bytes 2–3, value in bytes
            // 4–5. Both must match for `Err_OK`.
            if (!_verification_Trame_Adresse(JBUS_address))
            {
                ret = ErrJBUS.ErrTRAME_Adresse;
            }
            else if (!_verification_Trame_Mot(bitToWrite))
            {
                ret = ErrJBUS.ErrTRAME_Mot;
            }
            else
            {
                ret = ErrJBUS.Err_OK;
            }
            Util_log.LogDebugMessage("sendCmd_JBUS5 ret=" + ret, ELog_Level.Log_Debug);
            return ret;
        }
        public ErrJBUS SendCmd_JBUS6(CAppliMultiC_JBUS appli, ushort numEsclave, EJBUS_ADDRESS JBUS_address, ushort wordToWrite)
        {
            Console.WriteLine("ENTREE FonctionsJBUS.sendCmd_JBUS6 : numEsclave="
                + numEsclave + " address=" + JBUS_address + " wordToWrite=" + wordToWrite);

            _init_Trames();


            byte Fct = _getNumFctJBUS(EJbusFct.JBUS6);

            // Unlike the other commands, any send error returns here even in teleprogramming mode.
            ErrJBUS ret = _JBUS_ecriture1Mot(appli, numEsclave, Fct, (ushort)JBUS_address, wordToWrite, out int longReponse);
            if (ret != 0)
            {
                return ret;
            }
            if (numEsclave == 0)
            {
                return ErrJBUS.ErrTRAME_NoTrameReturns;
            }
            // For this address, the reply's slave byte is expected to equal the value written
            // rather than the number the request went to. That expectation only matters when
            // `_verification_Trame_Reponse` tries to recover a frame with a bad CRC.
            if (JBUS_address == EJBUS_ADDRESS.CRUZOE_NUM_ESCLAVE)
            {
				numEsclave  = wordToWrite;
			}

            ret = _verification_Trame_Reponse(ref longReponse, numEsclave, Fct);
            // In teleprogramming mode, some JBUS exception codes pass `_testReponseJBUS`. The echo
            // checks below then run on the exception reply.
            if (!_testReponseJBUS(ret))
            {
                return ret;
            }
			if (!_verification_Trame_Adresse(JBUS_address)) {
                ret = ErrJBUS.ErrTRAME_Adresse;
			}
			else if (!_verification_Trame_Mot(wordToWrite)) {
                ret = ErrJBUS.ErrTRAME_Mot;
			}
            else
            {
                ret = ErrJBUS.Err_OK;
            }
            return ret;
        }

        public ErrJBUS SendCmd_JBUS16(CAppliMultiC_JBUS appli, ushort numEsclave, EJBUS_ADDRESS JBUS_address, ushort idxWordsToWrite, ushort nbWordsToWrite, ushort[] wordsToWrite)
        {
            Util_log.LogDebugMessage("ENTREE FonctionsJBUS.sendCmd_JBUS16 : numEsclave="
                + numEsclave + " address=" + JBUS_address + " nbWordsToWrite=" + nbWordsToWrite, ELog_Level.Log_Debug);

            _init_Trames();
            

            byte Fct = _getNumFctJBUS(EJbusFct.JBUS16);

            // Example with 2 words: the frame is slave, function, address (2), count 0x0002, byte
            // count 4, four data bytes and the CRC, 13 bytes in all.
            ErrJBUS ret = _JBUS_ecritureNMots(appli, numEsclave, Fct, (ushort)JBUS_address, idxWordsToWrite, nbWordsToWrite, wordsToWrite, out int longReponse);
            Util_log.LogDebugMessage("sendCmd_JBUS16(1) : _JBUS_ecritureNMots=" + ret, ELog_Level.Log_Debug);
            // A rejected word count is returned even in teleprogramming mode. Otherwise the
            // zero-length reply would reach the frame checks.
            if (ret == ErrJBUS.ErrPARAM_NbMotsAEcrire || (!m_bModeTeleprogrammation && ret != 0))
            {
                return ret;
            }
            if (numEsclave == 0)
            {
                return ErrJBUS.ErrTRAME_NoTrameReturns;
            }

            ret = _verification_Trame_Reponse(ref longReponse, numEsclave, Fct);
            Util_log.LogDebugMessage("sendCmd_JBUS16(2) : _verification_Trame_Reponse=" + ret, ELog_Level.Log_Debug);
            if (! _testReponseJBUS(ret))
            {
                return ret;
            }
			if (! _verification_Trame_Adresse (JBUS_address)) {
                ret = ErrJBUS.ErrTRAME_Adresse;
			}
            else if (!_verification_Trame_Mot(nbWordsToWrite))
            {
                ret = ErrJBUS.ErrTRAME_Mot;
            }
            else
            {
                ret = ErrJBUS.Err_OK;
            }
            Util_log.LogDebugMessage("sendCmd_JBUS16(3) : ret=" + ret, ELog_Level.Log_Debug);
            return ret;
        }
        
        public ErrJBUS SendCmd_JBUS7(CAppliMultiC_JBUS appli, ushort numEsclave, out byte octet, bool interrogation)
        {

            Util_log.LogDebugMessage("ENTREE FonctionsJBUS.sendCmd_JBUS7 : numEsclave="
                + numEsclave + " interrogation=" + interrogation , ELog_Level.Log_Debug);

            _init_Trames();

            // Set before any exit, so `octet` is 0 on every error return.
            octet=0;

            byte Fc = _getNumFctJBUS(EJbusFct.JBUS7);
            // With `interrogation` false, nothing is sent and the link only waits for a reply.
            ErrJBUS ret= _JBUS_lectureRapide(appli, numEsclave, Fc, interrogation, out int longReponse);
            if (ret != 0)
            {
                return ret;
            }
            ret=_verification_Trame_Reponse(ref longReponse, numEsclave, Fc);
            Util_log.LogDebugMessage("FonctionsJBUS.sendCmd_JBUS7 : _verification_Trame_Reponse=" + ret + " longReponse=" + longReponse, ELog_Level.Log_Debug);
			if (! _testReponseJBUS(ret)) {
				return ret;
			}

			// The single status byte follows the slave and function bytes.
			octet = m_trameReponse [2];

			return ret;
		}
		
		public ErrJBUS SendCmd_JBUS25(CAppliMultiC_JBUS appli, ushort numEsclave, ushort adresse, ushort data)
		{
            Util_log.LogDebugMessage("ENTREE FonctionsJBUS.sendCmd_JBUS25 : numEsclave="
                + numEsclave + adresse + data, ELog_Level.Log_Debug);

            _init_Trames();

            // Fixed code, unaffected by teleprogramming mode. The frame uses the same layout as a
            // single-bit write: address, then data word.
            byte Fc = 25;
            ErrJBUS ret = _JBUS_ecriture1Bit(appli, numEsclave, Fc, adresse, data, out int longReponse);
            // A 5-byte reply is still examined even when the link reports an error, so a short
            // exception reply can be decoded. Only the frame check decides the result; there is no
            // echo comparison.
            if (ret != 0 && longReponse != 5)
            {
                return ret;
            }
            ret = _verification_Trame_Reponse(ref longReponse, numEsclave, Fc);
            Util_log.LogDebugMessage("FonctionsJBUS.sendCmd_JBUS25 : _verification_Trame_Reponse=" + ret + " longReponse=" + longReponse, ELog_Level.Log_Debug);
            return ret;
		}

        public ErrJBUS SendCmd_JBUS27(CAppliMultiC_JBUS appli, ushort numEsclave)
        {
            Util_log.LogDebugMessage("ENTREE FonctionsJBUS.sendCmd_JBUS27 : numEsclave="
                + numEsclave, ELog_Level.Log_Debug);

            _init_Trames();

            // Sent as a bare slave + function + CRC request through the retrying
            // `_JBUS_lectureRapide`. This code is fixed and does not depend on the mode.
            byte Fc = 39;
            ErrJBUS ret = _JBUS_lectureRapide(appli, numEsclave, Fc, true, out int longReponse);

            if (ret != 0 && longReponse != 5)
            {
                return ret;
            }

            ret = _verification_Trame_Reponse(ref longReponse, numEsclave, Fc);
            Util_log.LogDebugMessage("FonctionsJBUS.sendCmd_JBUS27 : _verification_Trame_Reponse=" + ret + " longReponse=" + longReponse, ELog_Level.Log_Debug);
            if (!_testReponseJBUS(ret))
            {
                return ret;
            }

            byte octVersionSW = m_trameReponse[2];

            return ret;
        }

        /// <summary>
        /// Every `SendCmd_JBUSn` calls this first. The frame builders append at `m_idxTrameEmise`
        /// and do not reset it themselves.
        /// </summary>
        private void _init_Trames()
        {
            m_idxTrameEmise = 0;
            m_trameEmise.clearArray<byte>(0);
            m_trameReponse.clearArray<byte>(0);
        }
        /// <summary>
        /// Decides whether a verified reply may go on to the echo checks. In normal mode only
        /// `Err_OK` passes. In teleprogramming mode, exception results from `ErrJBUS_CodeAcces`
        /// through `ErrJBUS_DonneeInvalide` in enum order, and `ErrJBUS_Inconnue`, also pass.
        /// </summary>
        bool _testReponseJBUS(ErrJBUS errJBUS)
        {
            if (!m_bModeTeleprogrammation)
            {
                return errJBUS ==  ErrJBUS.Err_OK; 
            }
            if ( errJBUS == ErrJBUS.Err_OK
                || (errJBUS >= ErrJBUS.ErrJBUS_CodeAcces && errJBUS <= ErrJBUS.ErrJBUS_DonneeInvalide)
                || errJBUS== ErrJBUS.ErrJBUS_Inconnue )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Big-endian: the byte at `index` is the high byte. Bytes `0x01`, `0x2C` give 300.
        /// </summary>
        uint _reponse_to_uint(int index)
        {
            return ( ((uint)m_trameReponse[index] << 8) + m_trameReponse[index + 1]);
        }

        /// <summary>
        /// Despite its name, `nbBytes` is a word count. The frame is slave, function, address,
        /// count and CRC, 8 bytes in all.
        /// </summary>
        ErrJBUS _JBUS_lectureNMots(CAppliMultiC_JBUS appli, ushort numEsclave, byte numFct, ushort adresse, ushort nbBytes, out int longReponse)
        {
            m_longueurTrameEmise = 0;
            longReponse = 0;

            if (numEsclave == 0)
            {
                return ErrJBUS.ErrPARAM_NoEsclave;
            }
            // The upper limit is (255 − 5) / 2 = 125 words, keeping a 5-byte overhead plus 2 bytes
            // per word within the 255-byte buffer size.
            if (nbBytes == 0 || (nbBytes > ((LEN_TRAME_EMISE - 5) / 2)))
            {
                return ErrJBUS.ErrPARAM_NbMotsALire;
			}

            _addNumEsclave(numEsclave);
            _addJBUSFunction(numFct);
            _addAddress(adresse);
            _addWord(nbBytes);
            _addCRC();
            m_longueurTrameEmise = m_idxTrameEmise;

            // Expected reply: slave, function, byte count, 2 bytes per word and a 2-byte CRC.
            // Example: 3 words gives 5 + 6 = 11.
            int longReponseMin = (numEsclave == 0) ?  0: (int) (5 + 2 * nbBytes);
            return appli.SendCmd_bytes(m_trameEmise, (int)m_longueurTrameEmise,
                m_trameReponse, longReponseMin , out longReponse);

        }

        ErrJBUS _JBUS_lectureRapide(CAppliMultiC_JBUS appli, ushort numEsclave, byte numFct, bool interrogation, out int longReponse)
        {
            
            // The request is built only when `interrogation` is set. Otherwise the length is 0 and
            // the call just listens for a reply.
            if (interrogation)
            {
                _addNumEsclave(numEsclave);
                _addJBUSFunction(numFct);
                _addCRC();
                m_longueurTrameEmise = m_idxTrameEmise;
            }
            else
            {
                m_longueurTrameEmise = 0;
            }

            int longReponseMin = (numEsclave == 0) ?  0: 5;
            ErrJBUS errJBUS = ErrJBUS.ErrTRAME_TimeOut;
            ErrJBUS errJBUS_Previous= errJBUS;
            // Repeats while the link returns an error other than timeout. It stops on success, on
            // a timeout, when the port is not connected or when the send fails. When it ends on a
            // timeout, the result of the attempt before it is returned instead. That result is
            // TimeOut when the very first attempt times out.
            do 
            {
                errJBUS_Previous = errJBUS;
                // Each retry sends the same frame again; the buffer is not rebuilt between
                // attempts.
                errJBUS= appli.SendCmd_bytes(m_trameEmise, (int)m_longueurTrameEmise,
                m_trameReponse, longReponseMin, out longReponse);
                Util_log.LogDebugMessage("_JBUS_lectureRapide appli.SendCmd_bytes=" + errJBUS + " longReponse=" + longReponse, ELog_Level.Log_Debug);
                } while (errJBUS != ErrJBUS.ErrTRAME_TimeOut && errJBUS != 0 && errJBUS != ErrJBUS.ErrCOM_NonConnecte && errJBUS != ErrJBUS.__ErrJBUS_First_Error__);
            if ( errJBUS == ErrJBUS.ErrTRAME_TimeOut)
            {
                errJBUS = errJBUS_Previous;
            }
            Util_log.LogDebugMessage("_JBUS_lectureRapide ret=" + errJBUS, ELog_Level.Log_Debug);

            return errJBUS;
        }

        /// <summary>
        /// Request: slave, function, address, value and CRC, 8 bytes. A normal reply echoes the
        /// same 8 bytes, hence the minimum of 8.
        /// </summary>
        ErrJBUS _JBUS_ecriture1Mot(CAppliMultiC_JBUS appli, ushort numEsclave, byte numFct, ushort adresse, ushort valueToWrite, out int longReponse)
        {
            _addNumEsclave(numEsclave);
            _addJBUSFunction(numFct);
            _addAddress(adresse);
            _addWord(valueToWrite);
            _addCRC();
            m_longueurTrameEmise = m_idxTrameEmise;

            int minLongReponse = (numEsclave == 0) ? 0 : 8;
            longReponse = 0;
            return appli.SendCmd_bytes(m_trameEmise, (int)m_longueurTrameEmise, m_trameReponse, minLongReponse, out longReponse);
        }

        /// <summary>
        /// Same layout and minimum reply as `_JBUS_ecriture1Mot`. Used for function 5 with a
        /// `0xFF00`/0 value and for the fixed function 25 with any data word.
        /// </summary>
        ErrJBUS _JBUS_ecriture1Bit(CAppliMultiC_JBUS appli, ushort numEsclave, byte numFct, ushort adresse, ushort bitToWrite, out int longReponse)
        {
            _addNumEsclave(numEsclave);
            _addJBUSFunction(numFct);
            _addAddress(adresse);
            _addWord(bitToWrite);
            _addCRC();
            m_longueurTrameEmise = m_idxTrameEmise;

            int minLongReponse = (numEsclave == 0) ? 0 : 8;
            longReponse = 0;
            return appli.SendCmd_bytes(m_trameEmise, (int)m_longueurTrameEmise, m_trameReponse, minLongReponse, out longReponse);
        }


        ErrJBUS _JBUS_ecritureNMots(CAppliMultiC_JBUS appli, ushort numEsclave, byte numFct, ushort adresse, ushort idxWordsToWrite, ushort nbWordsToWrite, ushort[] wordsToWrite, out int longReponse)
        {
            m_longueurTrameEmise = 0;
            longReponse = 0;
            // Limit (255 − 9) / 2 = 123 words: slave, function, address (2), count (2) and byte
            // count take 7 bytes, the CRC 2 more. Slave 0 is not rejected here.
            if (nbWordsToWrite== 0 || nbWordsToWrite > ( (LEN_TRAME_EMISE - 9) / 2) )
            {
                return ErrJBUS.ErrPARAM_NbMotsAEcrire;
            }
            // At most 2 × 123 = 246, so the byte count fits in one byte.
            byte nbBytes = (byte)(2 * nbWordsToWrite);

            _addNumEsclave(numEsclave);
            _addJBUSFunction(numFct);
            _addAddress(adresse);
            _addWord(nbWordsToWrite);
            _addByte(nbBytes);
            for (uint i = 0; i < nbWordsToWrite; i++)
            {
                _addWord(wordsToWrite[i + idxWordsToWrite]);
            }
            _addCRC();
            m_longueurTrameEmise = m_idxTrameEmise;

			int minLongReponse = (numEsclave == 0) ? 0 : 8;
			return appli.SendCmd_bytes (m_trameEmise, (int) m_longueurTrameEmise, m_trameReponse, minLongReponse, out longReponse);
		}

        /// <summary>
        /// Returns `Err_OK`, a frame error, or the JBUS exception carried by the reply. On a CRC
        /// failure that it can repair, it shifts `m_trameReponse` and updates `longReponse` through
        /// `ref`.
        /// </summary>
        ErrJBUS _verification_Trame_Reponse(ref int longReponse, ushort numEsclave, byte Fonction)
        {
            // A link error usually leaves a short or zero length, which is reported as a timeout
            // here.
            if (longReponse < m_minLongReponse)
            {
                return ErrJBUS.ErrTRAME_TimeOut;
            }
            // A failed CRC is followed by up to three repair attempts: drop a leading byte and a
            // trailing 0; drop only a leading byte; drop only a trailing 0. The first attempt
            // whose CRC matches wins.
            if (!_verifCRC(0, longReponse))
            {
                ErrJBUS ret = ErrJBUS.ErrTRAME_CRC;

                // True when the first byte differs from the expected slave, which suggests an
                // extra leading byte.
                bool IsNumEsclave = m_trameReponse[0] != numEsclave;
                bool CRCInversion = m_trameReponse[longReponse - 1] == 0;

                int numEsclaveLength = 0;
                int adjustedLongReponse = longReponse;
                // check for CRC inversion (using little-endian order)
                if (IsNumEsclave && CRCInversion && longReponse >= m_minLongReponse - 2)
                {
                    // CRC checked over bytes 1 to `len − 2`, i.e. without the stray first byte and
                    // the trailing 0. A failure here leaves `ErrTRAME_NumEsclave` as the result
                    // unless a later attempt matches.
                    numEsclaveLength = 1;
                    adjustedLongReponse = longReponse - 2;
                    if (_verifCRC(numEsclaveLength, adjustedLongReponse))
                    { 
                        ret = ErrJBUS.Err_OK;
                    }
                    else
                    {
                        ret = ErrJBUS.ErrTRAME_NumEsclave;
                    }
                }

                // check for numEsclave in answer
                if (ret != 0 & IsNumEsclave && longReponse >= m_minLongReponse - 1)
                {
                    // Example: 6 bytes `X 03 07 2A lo hi` with X ≠ 3. The CRC over bytes 1–5
                    // matches, and the frame becomes `03 07 2A lo hi` with length 5.
                    numEsclaveLength = 1;
                    adjustedLongReponse = longReponse - 1;
                    if (_verifCRC(numEsclaveLength, adjustedLongReponse))
                    {
                        ret = ErrJBUS.Err_OK;
                    }
                }
                // check for CRC inversion (using little-endian order)
                if (ret != 0 & CRCInversion && longReponse >= m_minLongReponse - 1)
                {
                    // Keeps byte 0 and ignores only the final 0 byte.
                    numEsclaveLength = 0;
                    adjustedLongReponse = longReponse - 1;
                    if (_verifCRC(numEsclaveLength, adjustedLongReponse))
                    {
                        ret = ErrJBUS.Err_OK;
                    }
                }
                if (ret != 0)
                {
                    return ret;
                }
                // Removes the skipped leading byte so the fields sit at their usual offsets for
                // all later checks.
                for (int i = 0; i < adjustedLongReponse; i++)
                {
                    m_trameReponse[i] = m_trameReponse[i + numEsclaveLength]; 
                }
                longReponse = adjustedLongReponse;
            }
            if (m_bModeTeleprogrammation)
            {
                // Bit 7 is masked off before comparing, so a reply with the exception bit set
                // still matches here.
                if ((m_trameReponse[1] & TELEPROG_FCT_MASK1) != Fonction)
                {
                    return ErrJBUS.ErrJBUS_CodeFonction;
                }
                // Bit 7 clear means a normal reply.
                if ((m_trameReponse[1] & TELEPROG_FCT_MASK2) == 0)
                {
                   return ErrJBUS.Err_OK;
                }
            }
            else 
            { 
                if (m_trameReponse[1] == Fonction)
                {
                    return ErrJBUS.Err_OK;
                }
            }
            // An exception reply has bit 7 of the function byte set, and byte 2 holds the
            // exception code. Example: function 6 answered with 0x86 and code 2 gives
            // `ErrJBUS_AdresseInvalide`.
            if (m_trameReponse[1] == (Fonction ^ 0x80))
            {
                switch (m_trameReponse[2])
                {
                    case 0:
                        return ErrJBUS.ErrJBUS_CodeAcces;
                    case 1:
                        return ErrJBUS.ErrJBUS_CodeFonction;
                    case 2:                                // adresse jbus incorrecte
                        return ErrJBUS.ErrJBUS_AdresseInvalide;
                    case 3:
                        return ErrJBUS.ErrJBUS_DonneeInvalide;
                    case 4:                                // periode active
                        return ErrJBUS.ErrJBUS_AutomateNonPret;
                    case 8:
                        return ErrJBUS.ErrJBUS_DefautEcriture;

                    case 9:
                        return ErrJBUS.ErrJBUS_ChevauchementZone;

                    default:
                        return ErrJBUS.ErrJBUS_Inconnue;
                }
            }
            else
            {
                return ErrJBUS.ErrTRAME_Fonction;
            }
        }

		/// <summary>
		/// Compares reply bytes 2–3, read big-endian, with the address that was sent.
		/// </summary>
		bool _verification_Trame_Adresse( EJBUS_ADDRESS JBUS_address) {
			return (((m_trameReponse[2] << 8) + m_trameReponse[3]) == (ushort)JBUS_address);
		}
		
		/// <summary>
		/// Compares reply bytes 4–5, read big-endian, with the expected word, and logs both on a
		/// mismatch.
		/// </summary>
		bool _verification_Trame_Mot( ushort mot) {
            ushort wordsVerif = (ushort)((m_trameReponse[4] << 8) + m_trameReponse[5]);
			if ( wordsVerif != mot ) {
			    Util_log.LogDebugMessage("_verification_Trame_Mot> m_trameReponse[4]="+ m_trameReponse[4]+" m_trameReponse[5]="+ m_trameReponse[5] + " motVerif="+wordsVerif +" mot="+mot, ELog_Level.Log_Error);
            }
            return wordsVerif == mot;
		}

		/// <summary>
		/// Only the low byte is kept, so 256 would be sent as 0.
		/// </summary>
		void _addNumEsclave (ushort  uNumEsclave) {
			m_trameEmise [m_idxTrameEmise++] = (byte) uNumEsclave;
		}
		
		void _addJBUSFunction (byte numFct) {
			m_trameEmise [m_idxTrameEmise++] =   numFct;
		}
		
		/// <summary>
		/// Address and data words are sent high byte first, e.g. `0x0123` as `0x01`, `0x23`.
		/// </summary>
		void _addAddress (ushort address) {
			m_trameEmise [m_idxTrameEmise++] = (byte) (address >> 8);
			m_trameEmise [m_idxTrameEmise++] = (byte) (address & 0xFF);
		}

        void _addWord(ushort  word) {
			m_trameEmise [m_idxTrameEmise++] = (byte) (word >> 8);
			m_trameEmise [m_idxTrameEmise++] = (byte) (word & 0xFF);
		}

		void _addByte (byte b) {
			m_trameEmise [m_idxTrameEmise++] = b;
		}
		
		/// <summary>
		/// The CRC covers every byte appended so far and is stored low byte first. Example:
		/// `0x1234` is sent as `0x34`, `0x12`.
		/// </summary>
		void _addCRC ()  {
			UInt16 crc = _calculCRC (m_trameEmise, 0, (int)m_idxTrameEmise);

			m_trameEmise [m_idxTrameEmise++] = (byte) (crc & 0xFF);
			m_trameEmise [m_idxTrameEmise++] = (byte) (crc >> 8);
		}

		/// <summary>
		/// CRC-16 with start value `0xFFFF` and the reflected polynomial `0xA001`, processing each
		/// byte least significant bit first over `longueur` bytes from `offset`.
		/// </summary>
		UInt16 _calculCRC (byte [] trame, int offset, int longueur)  {
		    UInt16 crc = 0xFFFF;
			for (int i = offset; i < offset + longueur; i ++) {
				crc = (UInt16) (trame [i] ^ crc);

				for (int j = 0; j < 8; j ++) {
					if ((crc & 0x01) != 0) {
						crc = (UInt16) (crc >> 1 ^ 0xA001);
					}
					else {
						crc = (UInt16) (crc >> 1);
					}
				}
			}
			return (crc);
		}

        /// <summary>
        /// Checks a frame of `longueur` bytes starting at `offset` in the reply buffer, whose last
        /// 2 bytes are the CRC. A frame shorter than 2 bytes fails.
        /// </summary>
        bool _verifCRC(int offset, int longueur)
        {
            if (longueur < 2)
            {
                return false;
            }
            ushort crc_calcule = _calculCRC(m_trameReponse, offset, longueur - 2);
            // Low byte first, as `_addCRC` writes it. Example: offset 1 and length 5 compute the
            // CRC over bytes 1–3 and read it from bytes 4 (low) and 5 (high).
            ushort crc = (ushort) (m_trameReponse[longueur + offset - 2] + (m_trameReponse[longueur + offset - 1] << 8));

            return (crc_calcule == crc);
		}
		
		/// <summary>
		/// Firmware update: activate download, program, verify, deactivate programming, then
		/// deactivate download. Failures become `ETELE` codes cast to `ErrJBUS`. `strError` is
		/// filled only when the programming step returns a teleprogramming-range error.
		/// </summary>
		public ErrJBUS SendMAJ_Code_JBUS (CAppliMultiC_JBUS appli, ushort numEsclave, byte[] buffToWrite, out string strError) {
			Util_log.LogDebugMessage ("ENTREE FonctionsJBUS.sendMAJ_Code_JBUS : numEsclave=" + numEsclave, ELog_Level.Log_Debug);

			// If activation fails, its error is returned and no other step runs.
			ErrJBUS errJBUS = TeleProgrammationPIC.Instance.ActiveTelechargement (appli, numEsclave); 
			System.Console.WriteLine ("RETOUR ACTIVE TLCH :" + errJBUS);

			string strFileName = "";
			strError = null;
            if (errJBUS == ErrJBUS.Err_OK) {
				ETELE eTele = (ETELE) TeleProgrammationPIC.Instance.ProgrammeCode (appli, numEsclave, buffToWrite, strFileName);
				if ( eTele == ETELE.Err_OK) {
					eTele = (ETELE) TeleProgrammationPIC.Instance.VerifierCode (appli, numEsclave, buffToWrite, strFileName);
					System.Console.WriteLine ("RETOUR VERIF CODE :" + (int) eTele );
					if ( eTele == ETELE.Err_OK) { 
						errJBUS=TeleProgrammationPIC.Instance.DesactiveProgrammationCode (appli,  numEsclave);
						System.Console.WriteLine ("RETOUR DESACTIVE PROG :" + (int) eTele);
						if (errJBUS != ErrJBUS.Err_OK) {
							errJBUS = (ErrJBUS) ETELE.ErrMAJ_Code;
						}
					}
					else {
						errJBUS = (ErrJBUS) ETELE.ErrMAJ_Verif_Code;
					}
				}
				else {
                    // Errors below `ErrJBUS_CopieConfig` give only `ErrMAJ_Code`.
                    // Teleprogramming-range errors also pass their text out through `strError`.
                    if (!_IsTeleErrorString(eTele)) {
						
						System.Console.WriteLine ("RETOUR PROG CODE :" + (int) eTele);
						errJBUS = (ErrJBUS) ETELE.ErrMAJ_Code;
					}
					else {
						System.Console.WriteLine ("RETOUR PROG CODE pour erreur non JBUS :" + (int) eTele);
						strError = GetTeleErrorString (eTele);
						errJBUS = (ErrJBUS) ETELE.ErrMAJ_Code;
					}
				}
				// Runs whenever activation succeeded, whatever happened in the later steps.
				TeleProgrammationPIC.Instance.DesactiveTelechargement (appli, numEsclave);
			}
			return errJBUS;
		}
		
		/// <summary>
		/// Up to 2 attempts of `SendCmd_JBUS7`, returning on the first success or else the last
		/// error.
		/// </summary>
		internal ErrJBUS LectureRapideSilence_JBUS (CAppliMultiC_JBUS appli, ushort numEsclave, bool interrogation, out byte octet)
        {
            Util_log.LogDebugMessage("lectureRapideSilence_JBUS(0) numEsclave="+ numEsclave + " interrogation="+interrogation, ELog_Level.Log_Debug);

            octet = (byte) LEN_TRAME_EMISE;
            ErrJBUS ret = ErrJBUS.Err_OK;

			int nbEssai = 2;
			while (nbEssai -- > 0) {		
				ret = SendCmd_JBUS7 (appli, numEsclave, out octet, interrogation); 
				// The pause follows every attempt, including a successful one, before returning.
				System.Threading.Thread.Sleep (SLEEP_JBUS_MILLISEC);
				if (ret == 0) {
					return ret;
				}
			}

			return ret;
		}

		/// <summary>
		/// Up to 3 attempts of `SendCmd_JBUS3` with a pause after each. The result of the last
		/// attempt is returned.
		/// </summary>
		internal ErrJBUS LectureNMotsSilence_JBUS (CAppliMultiC_JBUS appli, ushort numEsclave, ushort adresse, ushort idxWordsToWrite, ushort nbWordsToRead, ushort [] wordsToRead)
		{
			ErrJBUS ret = ErrJBUS.Err_OK;
			int nbEssai = 3;
			while (nbEssai -- > 0) {		
				ret = SendCmd_JBUS3  (appli, numEsclave, (EJBUS_ADDRESS) adresse, idxWordsToWrite, nbWordsToRead, wordsToRead);  
				System.Threading.Thread.Sleep (SLEEP_JBUS_MILLISEC);
                if (ret == 0)
                {
                    return ret;
                }
			}
			return ret;
		}

		/// <summary>
		/// Up to 2 attempts of `SendCmd_JBUS5` with a pause after each.
		/// </summary>
		internal ErrJBUS Ecriture1BitSilence_JBUS (CAppliMultiC_JBUS appli, ushort numEsclave, EJBUS_ADDRESS JBUS_address, bool bitOn) { 
            Util_log.LogDebugMessage("ecriture1BitSilence_JBUS(0) numEsclave=" + numEsclave
                + " JBUS_address=" + (ushort)JBUS_address + " bitOn=" + bitOn, ELog_Level.Log_Debug);
			ErrJBUS ret = ErrJBUS.Err_OK;
			int nbEssai = 2;
			while (nbEssai -- > 0) {		
				ret = SendCmd_JBUS5  (appli, numEsclave, JBUS_address, bitOn);  
				System.Threading.Thread.Sleep (SLEEP_JBUS_MILLISEC);
                if (ret == 0)
                {
                    return ret;
                }
            }
			return ret;
		}
		
		/// <summary>
		/// Up to 3 attempts of `SendCmd_JBUS16`. The word count is a byte here, so at most 255 can
		/// be requested, and `_JBUS_ecritureNMots` limits it further to 123.
		/// </summary>
		internal ErrJBUS EcritureNMotsSilence (CAppliMultiC_JBUS appli, ushort numEsclave, ushort adresse, ushort idxWordsToWrite, byte nbWordsToWrite, ushort [] wordsToWrite) { 
			ErrJBUS ret = ErrJBUS.Err_OK;
            int nbEssai = 3;
			while (nbEssai --  > 0) {		
				ret = SendCmd_JBUS16  (appli, numEsclave, (EJBUS_ADDRESS) adresse, idxWordsToWrite, nbWordsToWrite, wordsToWrite); 
				System.Threading.Thread.Sleep (SLEEP_JBUS_MILLISEC);
                if (ret == 0)
                {
                    return ret;
                }
                // An address echo mismatch stops the retries at once instead of resending.
                if (ret == ErrJBUS.ErrTRAME_Adresse)
                {
                    return ret;
                }
            }
			return ret;
		}

        /// <summary>
        /// Shows an error popup and returns `errJBUS` unchanged so callers can write `return
        /// DisplayErrorJBUS(...)`.
        /// </summary>
        internal ErrJBUS DisplayErrorJBUS(Form parent, ErrJBUS errJBUS, bool bDisplayErrors, string strError = null)
        {
            // No popup for success, when display is off, or for `ErrTRAME_NoTrameReturns`, the
            // normal result of a slave-0 command.
            if (errJBUS == 0 || !bDisplayErrors || errJBUS == ErrJBUS.ErrTRAME_NoTrameReturns)
            {
                return errJBUS;
            }
            string strPopup;
            string strMessage;

            // Codes below `ErrJBUS_CopieConfig` get JBUS error text. Higher codes are read as
            // `ETELE` values, such as those `SendMAJ_Code_JBUS` returns.
            if (errJBUS < ErrJBUS.ErrJBUS_CopieConfig) {
                strPopup = string.Format(L._T_("Erreur : {0}"), _getJBUSErrorString(errJBUS));
                if (strError != null)
                {
                    strPopup += "; " + strError;
                    strMessage = strPopup + "; code=" + errJBUS;
                }
                else { 
                    strMessage = strPopup + "; code=" + errJBUS;
                }
            }
            else {
                strPopup = GetTeleErrorString((ETELE) errJBUS);
                if (strError != null) {
                    strPopup += "; " + strError;
                    strMessage = strPopup + "; code=" + (ETELE) errJBUS;
                }
                else
                {
                    strMessage = strPopup + "; code=" + (ETELE)errJBUS;
                }
             }
            System.Console.WriteLine(strMessage);
            Invoke_ShowMessageBox(parent, strPopup, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);

            return errJBUS;
        }



        /// <summary>
        /// `ETELE` and `ErrJBUS` share one numbering, and `ErrJBUS_CopieConfig` is where
        /// teleprogramming codes begin.
        /// </summary>
        bool _IsTeleErrorString(ETELE eTele)
        {
            return (ushort)eTele >= (ushort) ErrJBUS.ErrJBUS_CopieConfig;
		}
        
        /// <summary>
        /// Returns text for a known teleprogramming code. Anything else, including a code below the
        /// threshold, falls through to a generic message.
        /// </summary>
        internal string GetTeleErrorString(ETELE eTele)
        {
            if (_IsTeleErrorString(eTele))
            {
				switch (eTele) {
				    case ETELE.Err_OK					: return null;
				    case ETELE.ErrMAJ_Code				: return L._T_("erreur de mise à jour du code");
				    case ETELE.ErrMAJ_Verif_Code			: return L._T_("erreur de vérification du code");
				    case ETELE.ErrTele_Protect			: return L._T_("pic protégé en écriture");
				    case ETELE.ErrTele_ZoneConf1			: return L._T_("zone de configuration incorrecte (pic)");
				    case ETELE.ErrTele_ZoneConf2			: return L._T_("zones de configuration incompatible");
				    case ETELE.ErrTele_ZoneTele			: return L._T_("zones de téléchargement incompatibles");
				    case ETELE.ErrTele_Modele				: return L._T_("programmes pic non compatibles (modèle)");
				    case ETELE.ErrTele_FichCode			: return L._T_("fichier de code non trouvé");
				    case ETELE.ErrTele_FichIncompatible	: return L._T_("fichier de code incompatible");
				}
			}
            // The fallback formats the value as an `ErrJBUS`, giving its name when one exists and
            // its number otherwise.
            return string.Format(L._T_("Erreur {0}"), (ErrJBUS) eTele);
        }

        /// <summary>
        /// Gives `null` for `Err_OK` and, for the listed codes, the text `L._T_` returns for the
        /// message.
        /// </summary>
        string _getJBUSErrorString(ErrJBUS eETELE)
        {
			switch (eETELE) {
                case ErrJBUS.Err_OK:									return null;
                case ErrJBUS.__ErrJBUS_First_Error__:                   return L._T_("Emission");
                case ErrJBUS.ErrCOM_NonConnecte:						return L._T_("De communication, non connecté");
                case ErrJBUS.ErrJBUS_CodeAcces:							return L._T_("Code d'accès invalide");
                case ErrJBUS.ErrJBUS_CodeFonction:     					return L._T_("Code fonction JBUS invalide");
                case ErrJBUS.ErrJBUS_AdresseInvalide:					return L._T_("Adresse JBUS invalide");
                case ErrJBUS.ErrJBUS_DonneeInvalide:					return L._T_("Donnée invalide");
                case ErrJBUS.ErrJBUS_AutomateNonPret:					return L._T_("Automate non prêt");
                case ErrJBUS.ErrJBUS_NonSupporte:						return L._T_("Fonction JBUS non supportée");
                case ErrJBUS.ErrJBUS_Inconnue:							return L._T_("Retour JBUS inconnu");
                case ErrJBUS.ErrJBUS_DefautEcriture:					return L._T_("Ecriture");
                case ErrJBUS.ErrJBUS_ChevauchementZone:					return L._T_("Chevauchement de zone");
                case ErrJBUS.ErrTRAME_NumEsclave:						return L._T_("Numéro d'esclave retourné incorrect");
                case ErrJBUS.ErrTRAME_Fonction:							return L._T_("Retour de fonction");
                case ErrJBUS.ErrTRAME_Adresse:							return L._T_("Adresse en retour");
                case ErrJBUS.ErrTRAME_NbOctets:							return L._T_("Nombre d'octets retournés incorrect");
                case ErrJBUS.ErrTRAME_Mot:								return L._T_("Mot incorrect");
                case ErrJBUS.ErrTRAME_CRC:								return L._T_("CRC incorrect");
                case ErrJBUS.ErrTRAME_TimeOut:							return L._T_("TimeOut, pas de réponse du radar");
                case ErrJBUS.ErrTRAME_NoTrameReturns:					return L._T_("Pas de trame retour");
			}
            // Codes without a case are shown by enum name, or by number if none exists.
            return string.Format("{0}", eETELE);
		}
    }
}
