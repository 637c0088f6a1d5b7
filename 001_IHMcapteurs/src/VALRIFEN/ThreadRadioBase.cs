/*
 * Listens on multicanal channel 8 for radio frames sent as hexadecimal text and passes the decoded
 * values to the base radio tab. lanceReception blocks its calling thread until stopReception
 * clears the flag from elsewhere, so it has to run on its own thread. Received text builds up in
 * _dataReceived until a whole frame is present. traiteReception then takes the radio address from
 * the first 12 bytes. For a frame whose type byte is 68, it decodes height, distance, flow,
 * temperature and supply voltage.
 */
using MulticanalClient;
using System;
using System.Net;
using System.Threading;

namespace IHM_capteurs.VALRIFEN
{
    internal class ThreadRadioBase
    {
        private readonly FormPrinc _myForm;
        private readonly TabBaseRadioControl _myTab;
        private bool _attenteRecept = false;
        private string _dataReceived;
        private readonly Object _dataReceived_Locker = new Object();


        public ThreadRadioBase(FormPrinc frm, TabBaseRadioControl tab)
        {
            _myForm = frm;
            _myTab = tab;
        }

        public void lanceReception()
        {
            // Returns at once when there is no connected client, leaving the flag false.
            if (!_myForm.IsConnect || _myForm._multicanalClt == null)
                return;
            _attenteRecept = true;
            CChannelAscii myChannel = new CChannelAscii(_myForm._multicanalClt, 8);
            myChannel.MulticanalClient.AddChannel(myChannel);
            myChannel.StringReceived += OnStringReceived;

            Console.WriteLine("Demarrage reception radio");
            while (_attenteRecept)
            {
                Thread.Sleep(1000);
            }
            Console.WriteLine("Arret reception radio ...");
            // Only the handler is detached; the channel stays added to the client.
            myChannel.StringReceived -= OnStringReceived;
        }

        public void stopReception()
        {
            _attenteRecept = false;
        }

        private void OnStringReceived(IPAddress ip, string str)
        {
            // Text is accepted only when the sender address equals IPAddress.None. Each accepted
            // call, even one with empty text, triggers a parse attempt.
            if (ip.ToString() == IPAddress.None.ToString())
            {
                if (str.Length > 0)
                {
                    _dataReceived += str;
                }

                traiteReception();
            }
        }

        //----------- traitement des trames recues ----------
        private void traiteReception()
        {
            int _longtabBrute = 12 + 40;
            // The buffer is cleared only once a whole frame is there, so an incomplete frame is
            // kept for the next chunk.
            string l_dataStr = string.Copy(_dataReceived);
            string tempVal = "";
            string IDrdd = "";
            byte[] addrRdd = new byte[12];
            // Each byte takes two hex characters, so a frame needs 104 characters. Once that
            // length is reached the whole buffer is cleared, so anything beyond the decoded part
            // is dropped.
            if (l_dataStr.Length / 2 < _longtabBrute)
            {
                Console.WriteLine("Longueur trame recue KO : longueur recue=" + (l_dataStr.Length / 2) + " != " + _longtabBrute);
                return;
            }
            lock (_dataReceived_Locker)
            {
                _dataReceived = "";
            }
            //----------- extraction de l'adresse radio
            for (int i = 0; i < 12; i++)
            {
                // Characters 0–23 give the 12 address bytes, and each byte becomes one char of
                // IDrdd.
                tempVal = "0x" + l_dataStr[i * 2] + l_dataStr[i * 2 + 1];
                addrRdd[i] = Convert.ToByte(tempVal, 16);
                IDrdd += ((char)addrRdd[i]);
            }

            // Byte 24, at characters 48–49, selects the frame type; a frame with any other value
            // is discarded after the buffer was cleared.
            if (Convert.ToByte("0x" + l_dataStr.Substring(48, 2), 16) == 68)
            {
                string s;
                double val_rep;
                Console.WriteLine("---> TRAME : DATA :");
                //--------- hauteur
                s = l_dataStr.Substring(50, 4);
                // Convert.ToInt16 with base 16 reads four hex digits as a signed value, so "04D2"
                // is 1234 and is shown as 1.234, while "FFFF" is -1.
                val_rep = Convert.ToInt16(s, 16);
                _myTab.updateHauteur(IDrdd, (val_rep / 1000).ToString());
                Console.WriteLine("---> HAUTEUR :" + s + "(=" + val_rep / 1000 + ")");
                //--------- distance
                s = l_dataStr.Substring(54, 4);
                val_rep = Convert.ToInt16(s, 16);
                _myTab.updateDistance(IDrdd, (val_rep / 1000).ToString());
                Console.WriteLine("---> DISTANCE :" + s + "(=" + val_rep / 1000 + ")");
                //--------- debit
                s = l_dataStr.Substring(58, 8);
                byte[] MyVal = new byte[4];
                string myb = "";
                for (int k = 0; k < s.Length / 2; k++)
                {
                    myb = "0x" + s[k * 2] + s[k * 2 + 1];
                    // The four bytes are stored in reverse order, so the first hex pair lands in
                    // the last slot. On a little-endian machine, "3F800000" becomes 00 00 80 3F
                    // and decodes to 1.0, which is then rounded to two decimals.
                    MyVal[3 - k] = Convert.ToByte(myb, 16);
                }
                float myfloat = BitConverter.ToSingle(MyVal, 0);
                val_rep = myfloat;
                val_rep = Math.Round(val_rep, 2);
                _myTab.updateDebit(IDrdd, (val_rep).ToString());
                Console.WriteLine("---> DEBIT :" + s + "(=" + myfloat + ") *** ");
                //--------- puissance Soleil
                s = l_dataStr.Substring(66, 4);
                // This value is only logged and is not sent to the tab.
                short val = Convert.ToInt16(s, 16);
                Console.WriteLine("---> PUISSANCE :" + s + "(=" + val + ")");

                //--------- temperature
                s = l_dataStr.Substring(70, 4);
                val = Convert.ToInt16(s, 16);
                val_rep = val;
                val_rep /= 100;
                // Hundredths rounded to one decimal: "0961" is 2401, which gives 24.01 and then
                // 24.
                val_rep = Math.Round(val_rep, 1);
                _myTab.updateTemperature(IDrdd, (val_rep).ToString());
                Console.WriteLine("---> TEMPERATURE :" + s + "(=" + val + ")");
                //--------- tension alimentation
                s = l_dataStr.Substring(74, 4);
                val = Convert.ToInt16(s, 16);
                val_rep = val;
                val_rep /= 1000;
                // Thousandths rounded to one decimal: "2F3A" is 12090, which gives 12.09 and then
                // 12.1. Unlike the other values, it is passed to the tab as a number.
                val_rep = Math.Round(val_rep, 1);
                _myTab.updateTension(IDrdd, val_rep);
                Console.WriteLine("---> TENSION ALIM :" + s + "(=" + val + ")");
            }
        }
    }
}
