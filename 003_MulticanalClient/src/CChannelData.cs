/*
 * Channel that passes payloads addressed to its own number to dataReceived subscribers, together
 * with the sender's address. Without subscribers, or for another number, the packet is dropped.
 */
using System.Net;

namespace MulticanalClient
{
    public class CChannelData : CChannel
    {
        public event DataReceivedHandler dataReceived;

        public CChannelData(CMulticanalClientCsharp multicanalClient, byte num)
            : base(multicanalClient, num)
        {
        }

        public override void ManageData(IPAddress ip, byte num, byte[] data)
        {
            if (num != Num)
                return;
            if(dataReceived != null)
                dataReceived(ip, data);
        }
    }
}
