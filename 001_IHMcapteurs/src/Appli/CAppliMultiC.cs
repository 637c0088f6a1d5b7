/*
 * Binds one multichannel number to an ASCII command channel and a binary data channel on the
 * shared client, at list positions 0 and 1. Incoming text and bytes are routed to the base
 * handlers OnStringReceived and OnBytesReceived, and SendCmd and SendCmd_bytes read their buffers
 * under the matching lockers. Each send clears its buffer, transmits, then polls until a reply
 * condition holds or the base execution timer expires. The finalizer unhooks both handlers and
 * removes both channels from their client.
 */
using System;
using MulticanalClient;
using IHM_capteurs.Utils;

namespace IHM_capteurs.Appli {
  internal class CAppliMultiC : CAppliMultiC_Base {
    private readonly string _reponse1;
    /// <summary>
    /// End markers: a text reply that ends with either one is complete.
    /// </summary>
    private readonly string _reponse2;
    /// <summary>
    /// Error text searched for in the reply; null turns the error check off.
    /// </summary>
    private readonly string _reponseErreur;
    /// <summary>
    /// When true, any reply that contains the sent command text ends the wait, which also stops on
    /// a bare echo.
    /// </summary>
    private readonly bool   _bTestResponse_ContainsCmd;
    private readonly bool   DO_LOG = false;

    public CAppliMultiC(byte noCanal, string appli, string reponseOK1, string reponseOK2, string reponseErreur = "erreur", bool bTestResponse_ContainCmd = true)  : base(appli, 300)
    {
      Util_log.LogDebugMessage("*** CAppliMultiC noCanal="+noCanal+" appli="+appli+" nbChanels="+NbChannel, ELog_Level.Log_Debug);

      _reponse1 = reponseOK1;
      _reponse2 = reponseOK2;
      _reponseErreur = reponseErreur;
      _bTestResponse_ContainsCmd = bTestResponse_ContainCmd;
      // Adding the ASCII channel first matters: ChannelCmd reads index 0 and ChannelBinary reads
      // index 1.
      CChannelAscii ascii = new CChannelAscii(MulticanalClient, noCanal);
      AddChannel(ascii);

      CChannelData binary = new CChannelData(MulticanalClient, noCanal);
      AddChannel(binary);

      // Subscribing comes after both AddChannel calls because the properties index the channel
      // list.
      ChannelCmd.StringReceived  += OnStringReceived;
      ChannelBinary.dataReceived += OnBytesReceived;

      setChanalType( EChanalType.chanal_ASCII );
    }


    private CChannelAscii ChannelCmd
    {
      get { return m_listChannel[0] as CChannelAscii; }
    }
    private CChannelData ChannelBinary
    {
      get { return m_listChannel[1] as CChannelData; }
    }

    ~CAppliMultiC() {
      setChanalType( EChanalType._NotSetted );
      ChannelBinary.dataReceived -= OnBytesReceived;
      if (ChannelBinary.MulticanalClient != null)
        ChannelBinary.MulticanalClient.RemoveChannel( ChannelBinary );

      ChannelCmd.StringReceived -=  OnStringReceived;
      if (ChannelCmd.MulticanalClient != null)
        ChannelCmd.MulticanalClient.RemoveChannel( ChannelCmd );
    }

    /// <summary>
    /// Returns "" when the channel is not connected, when the send fails, when noWaitResponse is
    /// set, or when nothing arrived before the timer ran out; otherwise it returns all the text
    /// gathered so far. Locking ChannelCmd lets only one command be in flight at a time.
    /// </summary>
    public String SendCmd(String cmd, bool noWaitResponse = false) {
      lock (ChannelCmd) {
        if (!ChannelConnected) {
          ErrorNonConnectedChannel();
          return "";
        }
        lock (_dataReceived_Locker) {
          // The buffer is emptied before sending so that text left by an earlier command cannot
          // satisfy this command's end test.
          _dataReceived = "";
        }

        Console.WriteLine( "Envoi chaine :" + cmd );
        if (!ChannelCmd.SendCmd( cmd ))
          return "";

        if (noWaitResponse)
          return "";

        resetDureeExecution();
        // The loop stops when waitForReception_string or testDureeExecution returns false, or when
        // a reply condition below matches.
        while (waitForReception_string()) {
          if (!testDureeExecution())
            break;
          lock (_dataReceived_Locker)
          {
            // With nothing received yet, continue goes back to the loop test, so the timer is
            // still checked.
            if (_dataReceived.Length == 0)
              continue;
            Util_log.LogDebugMessage("*** SendCmd(string) _dataReceived len="+_dataReceived.Length+" : " + _dataReceived, ELog_Level.Log_Debug);
            // Example: with cmd "ver" and the echo check on, a buffer "ver\r\n" already ends the
            // wait because it contains "ver".
            if (_dataReceived.EndsWith( _reponse1 ) || _dataReceived.EndsWith( _reponse2 ) ||
                (_bTestResponse_ContainsCmd && _dataReceived.Contains(cmd) )) {
              break;
            }
            // Example: cmd "ver" and buffer "ver erreur 3" become "erreur 3" after removal and
            // trimming, which starts with "erreur", so the wait stops.
            if (_reponseErreur != null) {
              if (_dataReceived.Contains( _reponseErreur )) {
                // Stops only when the text left after removing the command starts with
                // _reponseErreur.
                if (_dataReceived.Replace(cmd, "").Trim().StartsWith(_reponseErreur, StringComparison.Ordinal))
                  break;
              }
            }
          }
        }
        setDureeExecution();
        lock (_dataReceived_Locker)
        {
          // The text is read inside the locker so that it cannot change while the return value is
          // taken.
          return _dataReceived.Length > 0 ? string.Copy(_dataReceived) : "";
        }
      }
    }

    /// <summary>
    /// Returns null when not connected, when the send fails, when noWaitResponse is set, or when no
    /// byte arrived; otherwise it returns every byte received. A negative lenAttempted returns
    /// whatever is already there once the timer check passes.
    /// </summary>
    public byte[] SendCmd_bytes(byte[] cmd, int lenAttempted, bool noWaitResponse = false)
    {
      byte[] bytesRet;
      lock (ChannelBinary) {
        if (!ChannelConnected) {
          ErrorNonConnectedChannel();
          return null;
        }

        lock (_bytesReceived_Locker)
        {
          // An empty cmd keeps the bytes already received, so a call can still collect data from
          // an earlier send.
          if (cmd.Length > 0) {
            Util_strings.clearArray( _bytesReceived, (byte)0);
            _nbTotalBytesReceived = _iByteReceived = 0;
          }
        }

        Util_log.LogDebugMessage("*** SendCmd_bytes (1) len="+cmd.Length+" lenAttempted="+lenAttempted, ELog_Level.Log_Debug);
        Util_log.LogDebugMessage("    SendCmd_bytes (1) cmd="+Util_strings.byteArrayToHexString( cmd, 0, (uint)cmd.Length), ELog_Level.Log_Debug);

        if (!ChannelBinary.SendData( cmd ))
          return null;

        if (noWaitResponse)
          return null;

        bytesRet = null;
        resetDureeExecution();
        bool bContinue;
        while (true) {
          // Waiting happens only while fewer than lenAttempted bytes are present. Example: with
          // lenAttempted 8, five bytes trigger a wait, but eight skip straight to the timer check.
          if (_nbTotalBytesReceived < lenAttempted)
             bContinue = waitForReception_bytes();
          else
             bContinue = true;

          if (bContinue)
            bContinue = testDureeExecution();

          lock (_bytesReceived_Locker) {
            if (!bContinue) {
              Util_log.LogDebugMessage("*** SendCmd_bytes (2:timeout) nbTotalBytesReceived="+_nbTotalBytesReceived, ELog_Level.Log_Debug);
              if (_nbTotalBytesReceived > 0) {
                bytesRet = new byte[_nbTotalBytesReceived];
                Array.Copy(_bytesReceived, 0, bytesRet, 0, _nbTotalBytesReceived);
                Util_log.LogDebugMessage("    SendCmd_bytes (2:timeout) bytesRet="+Util_strings.byteArrayToHexString( bytesRet, 0, (uint)_nbTotalBytesReceived), ELog_Level.Log_Debug);
              } else
                bytesRet = null;
              break;
            } else if ((lenAttempted < 0) || (_nbTotalBytesReceived >= lenAttempted)) {
              if (_nbTotalBytesReceived > 0) {
                bytesRet = new byte[_nbTotalBytesReceived];
                Array.Copy(_bytesReceived, 0, bytesRet, 0, _nbTotalBytesReceived);
                if (DO_LOG) {
                  Util_log.LogDebugMessage("*** SendCmd_bytes (2:all_received) _nbTotalBytesReceived="+_nbTotalBytesReceived, ELog_Level.Log_Debug);
                  Util_log.LogDebugMessage("    SendCmd_bytes (2:all_received) bytesRet="+Util_strings.byteArrayToHexString( bytesRet, 0, (uint)_nbTotalBytesReceived), ELog_Level.Log_Debug);
                }
              }
              break;
            }
            if (DO_LOG) {
              Util_log.LogDebugMessage("*** SendCmd_bytes (2:in_progress) _nbTotalBytesReceived="+_nbTotalBytesReceived, ELog_Level.Log_Debug);
            }
          }
        }
        // Records the time this exchange took, even after a timeout.
        setDureeExecution();
      }
      return bytesRet;
    }
  }
}
