using System.Net;
using System.Text;

namespace MulticanalClient
{
    public delegate void StringReceivedHandler(IPAddress ip, string str);

    /// <summary>
    /// Canal texte : chaque paquet reçu sur son numéro est rendu tel quel en texte par
    /// StringReceived ; SendCmd envoie le texte tel quel. Le texte passe octet pour octet
    /// (ISO-8859-1), ce qui garde aussi les octets hors ASCII.
    /// </summary>
    public class CChannelAscii : CChannel
    {
        internal static readonly Encoding EncodingTexte = Encoding.GetEncoding("ISO-8859-1");

        public event StringReceivedHandler StringReceived;

        public CChannelAscii(CMulticanalClientCsharp multicanalClient, byte num)
            : base(multicanalClient, num)
        {
        }

        public bool SendCmd(string cmd)
        {
            return SendData(EncodingTexte.GetBytes(cmd));
        }

        public override void ManageData(IPAddress ip, byte num, byte[] data)
        {
            if (num != Num)
                return;
            if (StringReceived != null)
                StringReceived(ip, EncodingTexte.GetString(data));
        }
    }
}
