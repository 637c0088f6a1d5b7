/*
 * Runs the data logger's two ASCII channels on one multicanal client and turns each command into a
 * blocking request and reply exchange. The single shared instance opens channel 10 for commands
 * and channel 11 for parameters, and both report to the base class handler OnStringReceived.
 * _sendCmd reads replies from the base's _dataReceived buffer. SendCmd chooses the channel.
 * _sendCmd then clears the buffer, sends the text in pieces, and polls until the reply ends with a
 * success marker, contains the error marker, or the base's duration check ends the wait. Close
 * detaches both channels.
 */
using System;
using IHM_capteurs.DataLogger.Command;
using IHM_capteurs.Utils;

using MulticanalClient;

namespace IHM_capteurs.Appli
{
    public class CAppliDataLogger : CAppliMultiC_Base
    {
        /****************************************************************************************************/
        public enum EChannelDataLogger
        {
            ID_CHANNEL_CMD,
            ID_CHANNEL_PARAM,
        }

        /// <summary>
        /// The reply markers passed here are "commande_ok\n" for plain commands, "&lt;/LH&gt;\n"
        /// from the parameter commands and "&lt;/flux_mesures&gt;\n" from the current-measure read
        /// as the XML endings, and "erreur_" as the error marker.
        /// </summary>
        static private readonly CAppliDataLogger m_instance = new CAppliDataLogger(10, 11,
                "commande_ok\n",
                Command_Parameter_Write_Single.CMD_PARAMETRAGE_END_RET, "</flux_mesures>\n",
                "erreur_"
                );

        /****************************************************************************************************/
        /****************************************************************************************************/
        private readonly string m_sReponseOk1;
        private readonly string m_sReponseXmlOk1;
        private readonly string m_sReponseXmlOk2;
        /// <summary>
        /// The success markers must end the reply, but this one is matched anywhere in it.
        /// </summary>
        private readonly string m_sReponseErreur;

        /*********************************************/
        private CAppliDataLogger(byte noCanalCmd, byte noCanalParam,
            string sReponseOk1, string sReponseXmlOk1, string sReponseXmlOk2, string sReponseErreur)
            : base("DATALOGGER", 300)
        {
            m_sReponseOk1 = sReponseOk1;
            m_sReponseXmlOk1 = sReponseXmlOk1;
            m_sReponseXmlOk2 = sReponseXmlOk2;
            m_sReponseErreur = sReponseErreur;
            // Channels are added command first, then parameter, so ChannelCmd and ChannelParam
            // read list slots 0 and 1.
            CChannelCmd channelCmd = new CChannelCmd(MulticanalClient, noCanalCmd);
            channelCmd.StringReceived += OnStringReceived;

            AddChannel(channelCmd);
            CChannelCmd channelParam = new CChannelCmd(MulticanalClient, noCanalParam);
            channelParam.StringReceived += OnStringReceived;
            AddChannel(channelParam);
            setChanalType(EChanalType.chanal_ASCII);
        }

        public CChannelCmd ChannelCmd { get { return m_listChannel[0] as CChannelCmd; } }

        public CChannelCmd ChannelParam { get { return m_listChannel[1] as CChannelCmd; } }

        /// <summary>
        /// Returns the raw reply text. It returns an empty string when the channel value is
        /// unknown, the link is down, a send fails, no reply is awaited, or nothing arrived before
        /// the wait ended, so callers cannot tell these cases apart from the string alone.
        /// </summary>
        public string SendCmd(EChannelDataLogger eChanelDataLogger, string sCmd, bool noWaitResponse = false)
        {
            switch (eChanelDataLogger)
            {
                case EChannelDataLogger.ID_CHANNEL_CMD:
                    // Both channels share one reply buffer, so one lock keeps a single exchange at
                    // a time across the two channels.
                    lock (this.ChannelCmd)
                    {
                        return _sendCmd(this.ChannelCmd, sCmd, noWaitResponse);
                    }

                case EChannelDataLogger.ID_CHANNEL_PARAM:
                    lock (this.ChannelCmd)
                    {
                        return _sendCmd(this.ChannelParam, sCmd, noWaitResponse);
                    }

                default:
                    break;
            }

            return "";
        }

        private string _sendCmd(CChannelCmd channel, string sCmd, bool noWaitResponse)
        {
            if (!ChannelConnected)
            {
                ErrorNonConnectedChannel();
                return "";
            }

            lock (_dataReceived_Locker)
            {
                // Emptying the buffer before sending stops leftover text from an earlier exchange
                // from matching a marker and ending this wait early.
                _dataReceived = "";
            }

            Util_log.LogDebugMessage("Envoi chaine :" + sCmd, ELog_Level.Log_Info);
            int l_lenghtData = sCmd.Length;
            int l_lenghtRestant=l_lenghtData;//permet de determiner l'etat du bufferEmission
            int numCar = 0;//compteur du nb car envoyes 
            //--------- est-ce que l'envoi peut se faire en 1 fois ??
            while (numCar < l_lenghtData)
            {
                // Cuts the command into pieces of at most SIZE_DATA_MAX characters. With a limit
                // of 100, a 250-character command goes out as characters 0–99, 100–199 and
                // 200–249, and the last length comes from l_lenghtRestant.
                string sTemp = sCmd.Substring(numCar, Math.Min(l_lenghtRestant, SIZE_DATA_MAX));

                if (!channel.SendCmd(sTemp))
                {
                    Console.WriteLine("Erreur SendCmd");
                    return "";
                }

                numCar += (SIZE_DATA_MAX);
                l_lenghtRestant -= (SIZE_DATA_MAX);

            }

            if (noWaitResponse)
            {
                return "";
            }

            this.resetDureeExecution();

            while (waitForReception_string())
            {
                if (!testDureeExecution())
                {
                    break;
                }

                lock (_dataReceived_Locker)
                {
                    // If nothing has been received yet, continue releases the lock and polls
                    // again.
                    if (this._dataReceived.Length == 0)
                        continue;

                    Util_log.LogDebugMessage("*** _sendCmd _dataReceived =" + _dataReceived, ELog_Level.Log_Debug);

                    // A success marker only counts at the very end of the buffer, so a reply split
                    // across several receptions keeps the loop going until its last piece arrives.
                    if (_dataReceived.EndsWith(m_sReponseOk1))
                        break;
                    if (_dataReceived.EndsWith(m_sReponseXmlOk1) || _dataReceived.EndsWith(m_sReponseXmlOk2))
                        break;
                    if (_dataReceived.Contains(m_sReponseErreur))
                        break;
                }
            }

            setDureeExecution();

            string sReturn;
            lock (_dataReceived_Locker)
            {
                // Returns whatever arrived, even when the wait ended without any marker.
                sReturn = (this._dataReceived.Length > 0) ? string.Copy(this._dataReceived) : "";
            }

            Util_log.LogDebugMessage("**** End _sendCmd ", ELog_Level.Log_Debug);
            return sReturn;
        }

        /// <summary>
        /// Hides the base Close instead of overriding it, so only calls made through a
        /// CAppliDataLogger reference reach this code. It returns at once when no channel was
        /// added. Otherwise it unsubscribes each channel and removes it from its client, parameter
        /// channel first.
        /// </summary>
        public new void Close()
        {
            if (this.NbChannel == 0)
                return;
            setChanalType(EChanalType._NotSetted);
            if (this.ChannelParam != null)
            {
                this.ChannelParam.StringReceived -= this.OnStringReceived;
                if (this.ChannelParam.MulticanalClient != null)
                    this.ChannelParam.MulticanalClient.RemoveChannel(this.ChannelParam);
            }
            if (this.ChannelCmd != null)
            {

                this.ChannelCmd.StringReceived -= this.OnStringReceived;

                if (this.ChannelCmd.MulticanalClient != null)
                    this.ChannelCmd.MulticanalClient.RemoveChannel(this.ChannelCmd);
            }
        }

        /// <summary>
        /// Every caller shares this one instance, and with it its channels, lock and reply buffer.
        /// </summary>
        static public CAppliDataLogger Instance
        {
            get
            {
                return m_instance;
            }
        }
    }
}
