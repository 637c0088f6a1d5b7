/*
 * Gives a single shared client for a device file system: it lists volumes and files, opens,
 * deletes, rewinds and closes files, and reads or writes raw file data. Text commands and replies
 * go through ChannelCmd keys, each with a parser that turns the reply string into a typed value.
 * Raw file bytes arrive on a second, data channel. OnDataReceived copies those bytes into the
 * buffer that Read has just set, and signals an event that Read waits on. Because that buffer, its
 * write position and its byte count are instance fields shared by Read and the receive callback,
 * only one Read should run at a time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MulticanalClient;
using System.Net;
using IHM_capteurs.Utils;

namespace IHM_capteurs.Appli
{
    /// <summary>
    /// The constructor is private, so Instance is the only object; every caller shares the same key
    /// table, file list and receive buffer.
    /// </summary>
    class CAppliFFS : CAppliCmd
    {
        private const int TIME_OUT_CMD = 2000;

        private static readonly CAppliFFS m_instance = new CAppliFFS();

        /// <summary>
        /// Describes one file on a volume: its sector count, its maximum sector count and the
        /// record type the device reports for it.
        /// </summary>
        public class CFile
        {
            private int _nbSector;
            private int _nbSectorMax;
            private typeFFS_data _recType;
            private int _numVol;
            private string _filename;

            public CFile(int numVol, string filename)
                : this(numVol, filename, 0, 0, typeFFS_data.typeFFS_subType)
            {
            }
            public CFile(int numVol, string filename, int nbSector, int nbSectorMax, typeFFS_data recType)
            {
                _numVol = numVol;
                _filename = filename;
                _nbSector = nbSector;
                _nbSectorMax = nbSectorMax;
                _recType = recType;
            }
            public int NumVol
            {
                get { return _numVol; }
            }
            public string Filename
            {
                get { return _filename; }
            }
            override public string ToString()
            {
                return _filename + " " + _nbSector + "/" + _nbSectorMax;
            }

            /// <summary>
            /// Parses the reply to "open" as "&lt;volume&gt; &lt;name&gt;", for example "3 log.bin"
            /// gives volume 3 and name log.bin. The sector counts are left at 0 and the type at
            /// typeFFS_subType. A first token that is not a number makes Convert.ToInt32 throw.
            /// </summary>
            public static CFile ToCFile(string str)
            {
                int numVol = 0;
                string filename = "";

                string[] listStr = str.Split(' ');
                if (listStr.Length >= 1)
                {
                    numVol = Convert.ToInt32(listStr[0]);
                }
                if (listStr.Length >= 2)
                {
                    filename = listStr[1];
                }

                return new CFile(numVol, filename);
            }

            public int NbSector
            {
                get
                {
                    return _nbSector;
                }
                set
                {
                    _nbSector = value;
                }
            }
            public int NbSectorMax
            {
                get
                {
                    return _nbSectorMax;
                }
                set
                {
                    _nbSectorMax = value;
                }
            }
            public typeFFS_data RecType
            {
                get
                {
                    return _recType;
                }
                set
                {
                    _recType = value;
                }
            }
        }

        /// <summary>
        /// Holds the sector usage of one volume, as reported by the info_ffs command.
        /// </summary>
        public class FFS
        {
            public int fat_nbSector;
            public int fat_nbSectorMax;
            public int journal_nbSector;
            public int journal_nbSectorMax;
            public int reserved_nbSector;
            public int nbSectorEmpty;
            public int nbSectorToErase;
            public int nbSectorTotal;
            public int nbSectorUsed;
            /// <summary>
            /// Needs exactly 16 space-separated tokens, in the form "FAT a b JOURNAL c d RESERVED e
            /// EMPTY f TO_ERASE g USED h TOTAL i". A null input, a different token count or any
            /// label out of place gives null. A non-numeric value where a number is expected throws
            /// instead.
            /// </summary>
            public static FFS ToFFS(string str)
            {
                int i = 0;
                if (str == null)
                {
                    return null;
                }

                string[] listStr = str.Split(' ');
                if (listStr.Length != 16)
                {
                    return null;
                }

                FFS ffs = new FFS();

                if(listStr[i++] != "FAT")
                {
                    return null;
                }
                ffs.fat_nbSector = Convert.ToInt32(listStr[i++]);
                ffs.fat_nbSectorMax = Convert.ToInt32(listStr[i++]);

                if (listStr[i++] != "JOURNAL")
                {
                    return null;
                }
                ffs.journal_nbSector = Convert.ToInt32(listStr[i++]);
                ffs.journal_nbSectorMax = Convert.ToInt32(listStr[i++]);

                if (listStr[i++] != "RESERVED")
                {
                    return null;
                }
                ffs.reserved_nbSector = Convert.ToInt32(listStr[i++]);

                if (listStr[i++] != "EMPTY")
                {
                    return null;
                }
                ffs.nbSectorEmpty = Convert.ToInt32(listStr[i++]);

                if (listStr[i++] != "TO_ERASE")
                {
                    return null;
                }
                ffs.nbSectorToErase = Convert.ToInt32(listStr[i++]);

                if (listStr[i++] != "USED")
                {
                    return null;
                }
                ffs.nbSectorUsed = Convert.ToInt32(listStr[i++]);

                if (listStr[i++] != "TOTAL")
                {
                    return null;
                }
                ffs.nbSectorTotal = Convert.ToInt32(listStr[i++]);

                return ffs;
            }
        }

        public class ReadState
        {
            public enum EnumState
            {
                START,
                FINISH
            }
            private EnumState _state;
            /// <summary>
            /// Holds the byte count announced by the device, which is returned as NbRec.
            /// </summary>
            private int _nbByte;
            public ReadState(EnumState state, int nbRec)
            {
                _state = state;
                _nbByte = nbRec;
            }
            public EnumState State
            {
                get
                {
                    return _state;
                }
            }
            public int NbRec
            {
                get
                {
                    return _nbByte;
                }
            }
            /// <summary>
            /// Parses the read_rec_brut reply. "12 start" gives START with 12, and "12 end" gives
            /// FINISH with 12. A single token such as "12" gives FINISH with 0, because the count
            /// is only read when there are at least two tokens.
            /// </summary>
            public static ReadState ToReadState(string str)
            {
                EnumState state = EnumState.FINISH;
                int nbRec = 0;

                string[] listStr = str.Split(' ');
                if (listStr.Length >= 2)
                {
                    nbRec = Convert.ToInt32(listStr[0]);

                }
                if (listStr.Length >= 2 && listStr[1] == "start")
                {
                    state = EnumState.START;
                }

                return new ReadState(state, nbRec);
            }
        }
        /// <summary>
        /// Starts with an empty receive buffer, so OnDataReceived drops every non-empty packet
        /// until Read supplies a buffer. A _numVolFfs of -1 means that RefreshFfs has not run yet.
        /// </summary>
        private CAppliFFS() : base("FFS")
        {
            _fileReceived = new byte[0];
            _listFile = new List<CFile>();
            _numVolFfs = -1;

            // These keys are registered once and have no parameters. Per-volume keys such as "dir
            // N" or "info_file N name" are added on demand, because their names contain the
            // arguments.
            this.ChannelCmd.AddKeyString("rewind");
            this.ChannelCmd.AddKeyString("close");
            this.ChannelCmd.AddKeyString("del");
            this.ChannelCmd.AddKeyInt32("nb_vol");
            this.ChannelCmd.AddKey("read_rec_brut", ReadState.ToReadState);
            this.ChannelCmd.AddKey("open", CFile.ToCFile);

            // The data channel is added after the command channel, and its dataReceived event
            // feeds OnDataReceived.
            CChannelData channelData = new CChannelData(MulticanalClient, 0);
            channelData.dataReceived += OnDataReceived;
            AddChannel(channelData);

            dataReceived = new AutoResetEvent(false);

        }
        /// <summary>
        /// Reads the second entry of m_listChannel. The as cast yields null if that entry is not a
        /// CChannelData.
        /// </summary>
        protected CChannelData ChannelData
        {
            get
            {
                return (m_listChannel[1] as CChannelData);
            }
        }
        /// <summary>
        /// Remembers the volume so that Ffs later looks up the same "info_ffs N" key, then
        /// registers that key with FFS.ToFFS and asks the device for a value.
        /// </summary>
        public bool RefreshFfs(int numVol)
        {
            _numVolFfs = numVol;

            this.ChannelCmd.AddKey("info_ffs " + numVol, FFS.ToFFS);
            return this.ChannelCmd.RefreshKey("info_ffs " + numVol, "", TIME_OUT_CMD);
        }
        /// <summary>
        /// Fetches the sorted file names of a volume, then asks for info_file on each name to
        /// rebuild ListFile.
        /// </summary>
        public bool RefreshDir(int numVol)
        {
            this.ChannelCmd.AddKey("dir " + numVol, ToListStr);
            bool ret = this.ChannelCmd.RefreshKey("dir " + numVol, "", TIME_OUT_CMD);
            if (ret == false)
            {
                return ret;
            }
            var keyDir = this.ChannelCmd.GetKeyValue<string[]>("dir " + numVol);
            // The list is cleared before the loop. If one info_file query fails, the method
            // returns false and the list holds only the files fetched before it.
            _listFile.Clear();
            foreach (string filename in keyDir.Value)
            {
                CFile file = GetFile( numVol, filename);
                if (file == null)
                {
                    return false;
                }
                _listFile.Add(file);
            }
            return ret;
        }
        /// <summary>
        /// Returns null if the query times out, or if ToListInt rejected the reply because it had a
        /// non-numeric token.
        /// </summary>
        public CFile GetFile(int numVol, string filename)
        {
            this.ChannelCmd.AddKey("info_file " + numVol + " " + filename, ToListInt);
            if (this.ChannelCmd.RefreshKey("info_file " + numVol + " " + filename, "", TIME_OUT_CMD) == false)
            {
                return null;
            }
            var keyFile = this.ChannelCmd.GetKeyValue<int[]>("info_file " + numVol + " " + filename);
            if (keyFile.Value == null)
            {
                return null;
            }
            // The reply is read as "<sectors> <max sectors> <type code>", and the type code is
            // cast straight to typeFFS_data.
            return new CFile( numVol, filename, keyFile.Value[0], keyFile.Value[1], (typeFFS_data)keyFile.Value[2]);
        }

        public bool RefreshNbVol()
        {
            int TIME_OUT = 2000;
            return this.ChannelCmd.RefreshKey("nb_vol", "", TIME_OUT);
        }

        /// <summary>
        /// Sends "open" with "&lt;volume&gt; &lt;name&gt;" as its argument. The reply is parsed by
        /// CFile.ToCFile and can be read through KeyOpenFile.
        /// </summary>
        public bool OpenFile(int numVol, string filename)
        {
            return ChannelCmd.RefreshKey("open", (numVol) + " " + filename, TIME_OUT_CMD);
        }
        public bool DeleteFile(int numVol, string filename)
        {
            return ChannelCmd.RefreshKey("del", (numVol) + " " + filename, TIME_OUT_CMD);
        }

        public bool Rewind()
        {
            return ChannelCmd.RefreshKey("rewind", "", TIME_OUT_CMD);
        }

        public bool Close()
        {
            return ChannelCmd.RefreshKey("close", "", TIME_OUT_CMD);
        }

        /// <summary>
        /// Fills data from position index with the next chunk of raw bytes. It asks for up to
        /// nbByteToRead bytes, waits until the device reports FINISH, and then waits until the
        /// announced NbRec bytes have arrived. Returns false on any timeout, and in that case
        /// nbByteRead stays 0.
        /// </summary>
        public bool Read(byte[] data, int index, int nbByteToRead, out int nbByteRead)
        {
            // These fields must be set before the request is sent, because OnDataReceived may
            // start writing into the buffer as soon as the device replies.
            _fileReceived = data;
            _fileReceivedIndex = index;
            _fileReceivedNbByteRead = 0;

            nbByteRead = 0;
            
            if (ChannelCmd.RefreshKey("read_rec_brut", nbByteToRead.ToString(), TIME_OUT_CMD) == false)
            {
                return false;
            }
            var ret = ChannelCmd.GetKeyValue<ReadState>("read_rec_brut");
            bool finished = false;
            do
            {
                // Clearing Refresh before checking the state lets WaitRefreshKey detect the next
                // reply. The loop keeps going while a new reply comes within 500 ms or a data
                // packet within 10 ms; if both wait calls time out before FINISH, the read fails.
                ret.Refresh = false;
                if (ret.Value.State == ReadState.EnumState.FINISH)
                {
                    finished = true;
                    break;
                }
            } while (ret.WaitRefreshKey(500) || dataReceived.WaitOne(10));

            if (finished == false)
            {
                return false;
            }
            //on attend que l'ensemble des données passent
            while (_fileReceivedNbByteRead != ret.Value.NbRec)
            {
                // Each packet gets up to 1 s to arrive, so a pause longer than that fails the read
                // even when some bytes have already come in. The loop needs the byte count to
                // match NbRec exactly.
                if (dataReceived.WaitOne(1000) == false)
                {
                    return false;
                }
            }

            nbByteRead = _fileReceivedNbByteRead;
            return true; 
        }
        /// <summary>
        /// Sends raw bytes on the data channel and waits up to 1 s for the "write" key to be
        /// refreshed.
        /// </summary>
        public bool Write(byte[] data, int offset, int size)
        {

            CKey cmd = ChannelCmd.GetKey("write");
            // Refresh is cleared before sending, so the wait that follows only succeeds on a
            // refresh that comes after this send.
            cmd.Refresh = false;
            if (ChannelData.SendData(data, offset, size) == false)
            {
                return false;
            }
            return cmd.WaitRefreshKey(1000);
        }
        public bool Write(byte[] data)
        {
            return Write(data, 0, data.Length);
        }
        public CKeyVal<string[]> GetKeyDir(int NumVol)
        {
            return ChannelCmd.GetKeyValue<string[]>("dir " + NumVol);
        }
        public CKeyVal<int> KeyNbVol
        {
            get
            {
                return ChannelCmd.GetKeyValue<int>("nb_vol");
            }

        }

        public CKeyVal<CFile> KeyOpenFile
        {
            get
            {
                return ChannelCmd.GetKeyValue<CFile>("open");
            }

        }
        public CKeyVal<string> KeyRewind
        {
            get
            {
                return ChannelCmd.GetKeyValue<string>("rewind");
            }

        }
        public CKeyVal<string> KeyClose
        {
            get
            {
                return ChannelCmd.GetKeyValue<string>("close");
            }

        }

        /// <summary>
        /// Splits on spaces, dropping empty tokens, and sorts with the default string comparer. For
        /// example, "b.log  a.log" gives {"a.log", "b.log"}.
        /// </summary>
        static string[] ToListStr(string str)
        {
            string[] listStr = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            Array.Sort(listStr);
            return listStr;
        }

        /// <summary>
        /// Turns a space-separated reply into integers, for example "12 64 29" gives {12, 64, 29}.
        /// Any non-integer token makes the whole result null, and an empty reply gives an empty
        /// array.
        /// </summary>
        static int[] ToListInt(string str)
        {
            string[] listStr = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            int[] listInt = new int[listStr.Length];

            try
            {
                for (int i = 0; i < listStr.Length; i++)
                {
                    listInt[i] = Convert.ToInt32(listStr[i]);
                }
            }
            catch (Exception)
            {
                return null;
            }
            return listInt;
        }
        public List<CFile> ListFile
        {
            get
            {
                return _listFile;
            }
        }
        public FFS Ffs
        {
            get
            {
                // Uses the volume last given to RefreshFfs; before any call, the key looked up is
                // "info_ffs -1".
                var key = ChannelCmd.GetKeyValue<FFS>("info_ffs "+ _numVolFfs);
                if (key == null)
                {
                    return null;
                }
                return key.Value;
            }
        }

        public static CAppliFFS Instance
        {
            get { return m_instance; }
        }
        List<CFile> _listFile;

        /// <summary>
        /// This is the receive buffer chosen by Read, together with the next write position in it
        /// and the number of bytes copied since Read began.
        /// </summary>
        byte[] _fileReceived;
        int _fileReceivedIndex;
        int _fileReceivedNbByteRead;
        int _numVolFfs;

        AutoResetEvent dataReceived;
        /// <summary>
        /// Runs when packets arrive on the data channel. A packet that does not fit whole in the
        /// remaining buffer is dropped and not cut, so it neither counts toward the bytes read nor
        /// signals the event.
        /// </summary>
        void OnDataReceived(IPAddress ip, byte[] data)
        {
            if (_fileReceived == null)
            {
                return; //pas prêt pour la réception
            }
            if (data.Length + _fileReceivedIndex > _fileReceived.Length)
            {
                return; //pas assez de place dans le buffer
            }
            Array.Copy(data, 0, _fileReceived, _fileReceivedIndex, data.Length);

            _fileReceivedNbByteRead += data.Length;
            _fileReceivedIndex += data.Length;

            // Each Set releases at most one wait in Read, because the event is an AutoResetEvent.
            dataReceived.Set();
        }

        //types simples
        public enum typeFFS_data
        {
            /// <summary>
            /// Values count up from 0 in declaration order. GetFile casts the third info_file
            /// integer to this type, so inserting or reordering members changes how every received
            /// type code is read.
            /// </summary>
            typeFFS_fat = 0,
            typeFFS_journal,
            typeFFS_subType,

            typeFFS_int8,
            typeFFS_uint8,
            typeFFS_int16,
            typeFFS_uint16,
            typeFFS_int32,
            typeFFS_uint32,
            typeFFS_float,
            typeFFS_double,
            typeFFS_BOOL,

            typeFFS_buffer_int8,
            typeFFS_buffer_uint8,
            typeFFS_buffer_int16,
            typeFFS_buffer_uint16,
            typeFFS_buffer_int32,
            typeFFS_buffer_uint32,
            typeFFS_buffer_float,
            typeFFS_buffer_double,
            typeFFS_buffer_BOOL,

            typeFFS_string,

            typeFFS_Radius_Echo,
            typeFFS_Radius_Surverse_bak,
	        typeFFS_Base_Radius,
            typeFFS_Serial_Spy,
	        typeFFS_plq,
            typeFFS_plq_paratonic,
            typeFFS_plq_collecte,
            typeFFS_log,
	        typeFFS_Radius_Surverse,
	        typeFFS_LH_measure,
	        typeFFS_LH_Log_JT
        }
    }
}
