/*
 * Drives JBUS exchanges over an optional command channel and an optional data channel. Each
 * channel is created only when its number is above zero, and its position in the channel list is
 * recorded. SendCmd_bytes writes a frame on the data channel and copies reply bytes into a buffer
 * the caller supplies, returning an ErrJBUS code. Bytes beyond the expected length stay buffered
 * for the next call. The JBUS3, JBUS6, JBUS25, JBUS27 and code-update methods hand this instance
 * to the FonctionsJBUS singleton.
 */
using System;
using MulticanalClient;
using IHM_capteurs.Utils;

namespace IHM_capteurs.Appli {
  internal class CAppliMultiC_JBUS : CAppliMultiC_Base {

        private readonly bool DO_LOG;
        /// <summary>
        /// The value -1 marks a channel that was not created; the ChannelCmd and ChannelBinary
        /// properties then return null.
        /// </summary>
        private readonly int  _idChannelCmd     = -1;
        private readonly int  _idChannelBinary  = -1;


        // c'est les identifiants dans la liste des canaux
        public CAppliMultiC_JBUS(byte noCanalCommand, byte noCanalData, string appli) : base(appli, 300)
        {
            setMulticanalHighSpeed(MULTICANAL_WAIT_MSEC_JBUS);

            // Counts list positions as channels are added. Example: (0, 13) puts data at 0; (7, 8)
            // puts the command at 0 and data at 1.
            int iChannel = 0;
            if (noCanalCommand > 0) {
              CChannelCmd channel = new CChannelCmd(MulticanalClient, noCanalCommand);
              channel.StringReceived += OnStringReceived;
              AddChannel(channel);
              _idChannelCmd = iChannel++;
            }

            if (noCanalData > 0) {
              CChannelData channel = new CChannelData(MulticanalClient, noCanalData);
              channel.dataReceived += OnBytesReceived;
              AddChannel(channel);
              _idChannelBinary = iChannel++;
            }
            // Binary mode is set even when only the command channel exists.
            setChanalType( EChanalType.chanal_Binary);
        }

        private CChannelCmd ChannelCmd
        {
            get {
                if (_idChannelCmd < 0)
                  return null;
                else
                return m_listChannel[_idChannelCmd] as CChannelCmd;
            }
        }
        private CChannelData ChannelBinary
        {
            get {
                if (_idChannelBinary < 0)
                    return null;
                else
                return m_listChannel[_idChannelBinary] as CChannelData;
            }
        }



        /// <summary>
        /// Each channel is unhooked and removed only if it was created, so a single-channel
        /// instance is handled too.
        /// </summary>
        ~CAppliMultiC_JBUS() {
            setChanalType( EChanalType._NotSetted );
            if (ChannelBinary != null) {
              ChannelBinary.dataReceived -= OnBytesReceived;
              if (ChannelBinary.MulticanalClient != null)
                ChannelBinary.MulticanalClient.RemoveChannel(ChannelBinary);
            }

            if (ChannelCmd != null) {
              ChannelCmd.StringReceived -= OnStringReceived;
              if (ChannelCmd.MulticanalClient != null)
                ChannelCmd.MulticanalClient.RemoveChannel(ChannelCmd);
            }
        }

        /// <summary>
        /// bytesRet must hold lenAttempted bytes, or all pending bytes when lenAttempted is
        /// negative or the timer runs out. lenOut_Read receives the number copied. The result is
        /// ErrCOM_NonConnecte when not connected, __ErrJBUS_First_Error__ when sending fails,
        /// ErrTRAME_NoTrameReturns for lenAttempted 0, ErrTRAME_TimeOut on expiry, and Err_OK
        /// otherwise.
        /// </summary>
        public    ErrJBUS   SendCmd_bytes( byte[] cmd, int lenIn, byte[] bytesRet, int lenAttempted, out int lenOut_Read )
        {
          lenOut_Read = 0;
          // Locking the data channel lets only one frame exchange run at a time.
          lock (ChannelBinary) {
            if (!ChannelConnected) {
              ErrorNonConnectedChannel();
              return ErrJBUS.ErrCOM_NonConnecte;
            }

            // bloc l'appel à la callback OnBytesReceived pour qu'elle ne nous ajoute pas les infos qui sont reçues
            // à la fin de la trame précédente.
            if (lenIn > 0) {
              lock (_bytesReceived_Locker) {
                Util_strings.clearArray( _bytesReceived, (byte)0);
                _nbTotalBytesReceived = _iByteReceived = 0;
              }
            }

           Util_log.LogDebugMessage("*** SendCmd_bytes (1) len="+lenIn+" lenAttempted="+lenAttempted, ELog_Level.Log_Debug);
           Util_log.LogDebugMessage("    SendCmd_bytes (1) cmd="+Util_strings.byteArrayToHexString( cmd, 0, (uint)lenIn), ELog_Level.Log_Debug);
           // With lenIn 0 nothing is sent and leftover bytes are kept, so the call just reads what
           // is still pending or still arriving.
           if ((lenIn > 0) &&  !ChannelBinary.SendData( cmd, 0, lenIn ))
              return ErrJBUS.__ErrJBUS_First_Error__;
           resetDureeExecution();

           ErrJBUS errJBUS;
           // When no reply is expected, the method returns without waiting, after recording the
           // duration.
           if (lenAttempted == 0 ) {
             errJBUS = ErrJBUS.ErrTRAME_NoTrameReturns;
           }
           else {
              errJBUS = ErrJBUS.ErrTRAME_TimeOut;
              while (true)
              {
                bool bContinue;
                if (_nbTotalBytesReceived < lenAttempted)
                   bContinue = waitForReception_bytes();
                else
                   bContinue = true;

                if (bContinue)
                  bContinue = testDureeExecution();
                lock (_bytesReceived_Locker) {
                  if (!bContinue) {
                    Util_log.LogDebugMessage("*** SendCmd_bytes (2:timeout) nbTotalBytesReceived="+_nbTotalBytesReceived, ELog_Level.Log_Debug);
                    // On expiry, partial bytes are handed back and the count is reset, but the
                    // result stays ErrTRAME_TimeOut.
                    if (_nbTotalBytesReceived > 0) {
                      lenOut_Read = _nbTotalBytesReceived;
                      Array.Copy(_bytesReceived, 0, bytesRet, 0, _nbTotalBytesReceived);
                      Util_log.LogDebugMessage("    SendCmd_bytes (2:timeout) bytesRet="+Util_strings.byteArrayToHexString( bytesRet, 0, (uint)_nbTotalBytesReceived), ELog_Level.Log_Debug);
                      _nbTotalBytesReceived = 0;
                    }
                    break;
                  }
                  else if ((lenAttempted < 0) || (_nbTotalBytesReceived >= lenAttempted)) {
                    if (DO_LOG) {
                       Util_log.LogDebugMessage("*** SendCmd_bytes (2:all_received) _nbTotalBytesReceived="+_nbTotalBytesReceived, ELog_Level.Log_Debug);
                       Util_log.LogDebugMessage("    SendCmd_bytes (2:all_received) _bytesReceived="+Util_strings.byteArrayToHexString( _bytesReceived, 0, (uint)_nbTotalBytesReceived), ELog_Level.Log_Debug);
                    }
                    // Example: with lenAttempted 8 and 11 bytes received, 8 are copied out, the
                    // last 3 move to the buffer start, and both counters drop by 8, leaving 3 for
                    // the next call.
                    int lenCopied = (lenAttempted < 0) ? _nbTotalBytesReceived : lenAttempted;
                    Array.Copy(_bytesReceived, 0, bytesRet, 0, lenCopied);
                    Array.Copy( _bytesReceived, lenCopied, _bytesReceived, 0, _nbTotalBytesReceived-lenCopied );
                    lenOut_Read           = lenCopied;
                    _nbTotalBytesReceived-= lenCopied;
                    _iByteReceived       -= lenCopied;

                    if (DO_LOG) {
                      Util_log.LogDebugMessage("    SendCmd_bytes (2:all_received) lenOut_Read="+lenOut_Read, ELog_Level.Log_Debug);
                      Util_log.LogDebugMessage("    SendCmd_bytes (2:all_received) _bytesRet="+Util_strings.byteArrayToHexString( bytesRet, 0, (uint)lenOut_Read), ELog_Level.Log_Debug);
                    }
                    if (_nbTotalBytesReceived > 0) {
                      Util_log.LogDebugMessage("    SendCmd_bytes (2:all_received) _nbTotalBytesReceived(reste)="+_nbTotalBytesReceived, ELog_Level.Log_Debug);
                      Util_log.LogDebugMessage("    SendCmd_bytes (2:all_received) _bytesReceived(reste)="+Util_strings.byteArrayToHexString( _bytesReceived, 0, (uint)_nbTotalBytesReceived), ELog_Level.Log_Debug);
                    }
                    errJBUS = ErrJBUS.Err_OK;
                    break;
                  }

                  if (DO_LOG) {
                     Util_log.LogDebugMessage("*** SendCmd_bytes (2:in_progress) _nbTotalBytesReceived="+_nbTotalBytesReceived, ELog_Level.Log_Debug);
                  }
                }
              }
            }
            // The duration is recorded on every path that reaches here, whatever the result.
            setDureeExecution();
            return errJBUS;
          }
        }

        public ErrJBUS SendCmd_JBUS3(ushort numEsclave, EJBUS_ADDRESS JBUS_address, ushort nbWordsToRead, ushort[] wordsRead) {
          // The fixed 0 goes in the fourth argument of FonctionsJBUS.SendCmd_JBUS3.
          return FonctionsJBUS.Instance.SendCmd_JBUS3(this, numEsclave, JBUS_address, 0,  nbWordsToRead, wordsRead);
        }


        public ErrJBUS SendCmd_JBUS6(ushort numEsclave, EJBUS_ADDRESS JBUS_address, ushort wordToWrite)
        {
          return FonctionsJBUS.Instance.SendCmd_JBUS6(this, numEsclave, JBUS_address, wordToWrite);
        }

        public ErrJBUS SendMAJ_Code_JBUS(TabControlRadar tabControlRadar, ushort numEsclave, byte[] buffToWrite, out String strError)
        {
            // The context is switched on with the tab only for the duration of the update call and
            // switched off again afterwards.
            FonctionsJBUS.Instance.SetContext(true, tabControlRadar);
            ErrJBUS errorCode = FonctionsJBUS.Instance.SendMAJ_Code_JBUS( this, numEsclave, buffToWrite, out strError );
            FonctionsJBUS.Instance.SetContext(false, null);

            return errorCode;
        }

        public ErrJBUS SendCmd_JBUS25(ushort numEsclave, ushort adresse, ushort data) {
            return FonctionsJBUS.Instance.SendCmd_JBUS25(this, numEsclave, adresse, data);
        }
        public ErrJBUS SendCmd_JBUS27(ushort numEsclave) {
            return FonctionsJBUS.Instance.SendCmd_JBUS27(this, numEsclave);
        }



  }
}
