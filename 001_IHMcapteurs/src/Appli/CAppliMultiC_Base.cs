/*
 * Provides the shared receive side for multichannel applications. Incoming strings or byte packets
 * are only accepted when they match the channel type set by setChanalType, and they are appended
 * to buffers guarded by locks. Each append signals an AutoResetEvent that derived classes wait on
 * through waitForReception_string or waitForReception_bytes. The wait time and the stopwatch limit
 * are chosen together by setMulticanalHighSpeed, and a polling loop can use resetDureeExecution
 * before testDureeExecution to stop after that limit.
 */
using IHM_capteurs.Utils;
using MulticanalClient;
using System;
using System.Diagnostics;
using System.Net;
using System.Threading;

namespace IHM_capteurs.Appli
{
    public class CAppliMultiC_Base : CAppli
    {
        protected const int BYTES_INITIAL_LEN = 300;
        protected const int SIZE_DATA_MAX = 512;

        // lock channel Lock
        private readonly object _chanalTypeLock = new object();
        private EChanalType _ChanalType = EChanalType._NotSetted;

        /// <summary>
        /// Received strings are concatenated here; nothing in this class clears it.
        /// </summary>
        protected string _dataReceived = "";
        protected readonly object _dataReceived_Locker = new object();

        /// <summary>
        /// The byte buffer starts at the size given to the constructor and grows when the total
        /// received goes past its length.
        /// </summary>
        protected byte[] _bytesReceived;
        protected readonly object _bytesReceived_Locker = new object();

        protected int _nbTotalBytesReceived;
        /// <summary>
        /// This is the next write position in _bytesReceived, and it advances by each packet's
        /// length.
        /// </summary>
        protected int _iByteReceived; // user pour le jbus

        // fin lock channel

        private AutoResetEvent _dataReceivedEvent;
        private AutoResetEvent _bytesReceivedEvent;

        private bool _channelConnected;
        protected bool ChannelConnected { get { return _channelConnected; } }

        internal const int MULTICANAL_WAIT_MSEC = 10000;    // 2S trop court pour certains message de lecture AltiCorr...
        /// <summary>
        /// These two values always change as a pair in setMulticanalHighSpeed: the wait time for
        /// one reception, and the stopwatch limit used by testDureeExecution.
        /// </summary>
        private int _multicanalWait = MULTICANAL_WAIT_MSEC;

        private const int MULTICANAL_MAX_STOP_WATCH_MSEC = 11000;
        private int _multicanalWaitMaxForStop = MULTICANAL_MAX_STOP_WATCH_MSEC;


        internal const int MULTICANAL_WAIT_MSEC_FAST = 2000;  //délai attente suffisant pour la protection des flics (echo radius)
        private const int MULTICANAL_MAX_STOP_WATCH_MSEC_FAST = 2100;

        // Protocol Jbus, service de flood
        internal const int MULTICANAL_WAIT_MSEC_JBUS = 1000;

        private Stopwatch _stopWatch;
        private string _duree_execution;

        public CAppliMultiC_Base(string appli, int byteBuffersize) : base(appli)
        {
            _bytesReceived = new byte[byteBuffersize];
            _dataReceivedEvent = new AutoResetEvent(false);
            _bytesReceivedEvent = new AutoResetEvent(false);
            _stopWatch = new Stopwatch();
            _channelConnected = true;
        }
        ~CAppliMultiC_Base()
        {
            _channelConnected = false;
            _bytesReceived = null;
        }

        internal void setChanalType(EChanalType newChanalType)
        {
            lock (_chanalTypeLock)
            {
                _ChanalType = newChanalType;
            }
        }

        protected void resetDureeExecution()
        {
            _stopWatch.Restart();
        }

        /// <summary>
        /// Formats the elapsed time as seconds.milliseconds; for example, 2 s and 45 ms gives
        /// "2.045".
        /// </summary>
        protected void setDureeExecution()
        {
            _stopWatch.Stop();

            TimeSpan ts = _stopWatch.Elapsed;
            _duree_execution = String.Format("{0:0}.{1:000}", ts.Seconds, ts.Milliseconds);
        }

        /// <summary>
        /// Meant to be polled in a loop after resetDureeExecution. It returns false once the
        /// elapsed time passes the current limit; otherwise it sleeps 10 ms and returns true.
        /// </summary>
        protected bool testDureeExecution()
        {
            if (_stopWatch.ElapsedMilliseconds > _multicanalWaitMaxForStop)
            {
                return false;
            } else
            {
                Thread.Sleep(10);
                return true;
            }

        }
        /// <summary>
        /// A Set that came before the wait is kept until one wait uses it, so a reply that came
        /// early is not lost.
        /// </summary>
        protected bool waitForReception_string()
        {
            return _dataReceivedEvent.WaitOne(_multicanalWait);
        }

        protected bool waitForReception_bytes()
        {
            return _bytesReceivedEvent.WaitOne(_multicanalWait);
        }

        // mettre toutes les communications de l'appli en mode fast
        internal void setMulticanalHighSpeed( int iWaitMs)
        {
            // 10000 selects a 10 s wait with an 11 s limit, and 2000 selects 2 s with 2.1 s. Any
            // value up to 1000, zero and negatives included, gives a 1 s wait with the 11 s limit.
            // Other values, such as 1500 or 5000, leave the current settings unchanged.
            if (iWaitMs == MULTICANAL_WAIT_MSEC)
            {
                _multicanalWait = MULTICANAL_WAIT_MSEC;
                _multicanalWaitMaxForStop = MULTICANAL_MAX_STOP_WATCH_MSEC;
                return;
            }

            if (iWaitMs == MULTICANAL_WAIT_MSEC_FAST)
            {
                _multicanalWait = MULTICANAL_WAIT_MSEC_FAST;
                _multicanalWaitMaxForStop = MULTICANAL_MAX_STOP_WATCH_MSEC_FAST;
                return;
            }

            // cas special pour JBUS
            if (iWaitMs <= MULTICANAL_WAIT_MSEC_JBUS)
            {
                _multicanalWait = MULTICANAL_WAIT_MSEC_JBUS;
                _multicanalWaitMaxForStop = MULTICANAL_MAX_STOP_WATCH_MSEC;
                return;
            }

        }
        protected void OnStringReceived(IPAddress ip, string str)
        {
            lock (_chanalTypeLock)
            {
                // Strings are ignored unless the string channel type is selected.
                if (EChanalType.chanal_String != _ChanalType)
                {
                    return;
                }
            }
            // Only packets whose address is IPAddress.None are accepted; packets from any other
            // address are dropped silently.
            if (ip.ToString() == IPAddress.None.ToString())
            {
                if (string.IsNullOrEmpty(str))
                {
                    Util_log.LogDebugMessage("1a> OnStringReceived empty!", ELog_Level.Log_Debug);
                }
                else
                {
                    lock (_dataReceived_Locker)
                    {
                        _dataReceived += str;
                    }
                    Util_log.LogDebugMessage("1a> OnStringReceived : " + str, ELog_Level.Log_Debug);
                }
                // The event is signalled even for an empty string, so a waiter wakes up even
                // though nothing was appended.
                _dataReceivedEvent.Set();
            }
        }

        protected void OnBytesReceived(IPAddress ip, byte[] bytes)
        {
            lock (_chanalTypeLock)
            {
                if (EChanalType.chanal_Binary != _ChanalType)
                {
                    return;
                }
            }
            if (ip.ToString() == IPAddress.None.ToString())
            {
                lock (_bytesReceived_Locker)
                {
                    if (bytes != null)
                    {
                        _nbTotalBytesReceived += bytes.Length;
                        Util_log.LogDebugMessage("1b> OnBytesReceived, len=" + bytes.Length + " nbTotalBytesReceived=" + _nbTotalBytesReceived + " : [" + Util_strings.byteArrayToHexString(bytes) + "]", ELog_Level.Log_Debug);
                        // For example, with a 300-byte buffer that already holds 290 bytes, a
                        // 20-byte packet brings the total to 310, so the buffer grows to 310 and
                        // the packet is copied at position 290.
                        if (_nbTotalBytesReceived > _bytesReceived.Length)
                        {
                            Array.Resize(ref _bytesReceived, _nbTotalBytesReceived);
                        }
                        Array.Copy(bytes, 0, _bytesReceived, _iByteReceived, bytes.Length);
                        _iByteReceived += bytes.Length;
                        _bytesReceivedEvent.Set();
                    } else {
                        Util_log.LogDebugMessage("1b> OnBytesReceived null !!", ELog_Level.Log_Error);
                    }
                    
                }

            }
        }
        protected void ErrorNonConnectedChannel()
        {
            Console.WriteLine("Erreur canal non connecte : faire initAppliMultiC !");
        }

        // Setter et Getter canaux
        public void SetChannel_Number(EChanalType eChanalType, byte iNum)
        {
            // Only enum values that are not _NotSetted and whose numeric value is 0 or 1 are used,
            // and that value is the index into m_listChannel. A list that is too short makes the
            // call do nothing.
            if ((eChanalType != EChanalType._NotSetted) && ((uint)eChanalType <= 1))
            {
                if (m_listChannel.Count > (int)eChanalType)
                {
                    m_listChannel[(int)eChanalType].Num = iNum;
                }
            }
        }

        public byte GetChannel_Number(EChanalType eChanalType)
        {
            // Returns 0 for an unsupported type or a missing channel, the same result as a channel
            // whose number is 0.
            if ((eChanalType != EChanalType._NotSetted) && ((uint)eChanalType <= 1))
            {
                if (m_listChannel.Count > (int)eChanalType)
                {
                    return m_listChannel[(int)eChanalType].Num;
                }
                else
                {
                    return 0;
                }
            }
            return 0;
        }
    }
}
