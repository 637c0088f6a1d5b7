/*
 * Base for a numbered channel on a multicanal client. It keeps the channel number and the owning
 * client, sends data tagged with that number through the client's Send, and leaves each subclass
 * to decide in ManageData which incoming packets concern it.
 */
using System.Net;

namespace MulticanalClient
{
    public abstract class CChannel
    {
        private byte _num;
        private CMulticanalClientCsharp _multicanalClient;
        
        protected CChannel(CMulticanalClientCsharp multicanalClient, byte num)
        {
            _multicanalClient = multicanalClient;
            _num = num;
        }

        public byte Num
        {
            get { return _num; }
            // Changing Num also changes the number used by later sends.
            set { _num = value; }
        }

        public CMulticanalClientCsharp MulticanalClient
        {
            get { return _multicanalClient; }
            set { _multicanalClient = value; }
        }

        public bool SendData(byte[] data)
        {
            return SendData(data, 0, data.Length);
        }

        public bool SendData(byte[] data,int offset,int size)
        {
            return _multicanalClient.Send(_num, data,offset,size);
        }

        public abstract void ManageData(IPAddress ip, byte num, byte[] data);
    }
}
