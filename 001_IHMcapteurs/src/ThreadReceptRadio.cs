/*
 * Receives hex-encoded radio frames as ASCII text on one channel of the multicanal client, decodes
 * them and pushes the values to the radio tab. lanceReception registers the channel and handler,
 * then blocks the calling thread until stopReception clears the wait flag. OnStringReceived
 * appends each accepted chunk to a shared buffer and calls traiteReception. Once at least 52 bytes
 * (104 hex characters) are buffered, traiteReception resets the buffer and decodes fixed offsets:
 * address, RSSI, timestamp, product ID, version and frame type, then either a data ('D') or a
 * command ('C') payload. Tab fields are updated only when the address and product ID match, while
 * the trace can still be written when the address filter is unchecked.
 */
using MulticanalClient;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace IHM_capteurs
{
    class ThreadReceptRadio
    {
        FormPrinc _myForm;
        TabRadiusControl _myTab;
        /// <summary>
        /// Keeps lanceReception's wait loop running; stopReception clears it to end the loop.
        /// </summary>
        bool _attenteRecept;
        /// <summary>
        /// Taken only around the reset of _dataReceived in traiteReception; the append in
        /// OnStringReceived does not take it.
        /// </summary>
        private readonly object _dataReceived_Locker = new object();
        /// <summary>
        /// Holds received hex text across callbacks, two characters per byte, until a complete
        /// frame is present.
        /// </summary>
        string _dataReceived;
        public const int PORT_RADIO = 8;
        /// <summary>
        /// Bottom of the RSSI scale: a raw RSSI byte of 0 maps to -120 dBm.
        /// </summary>
        const int RSSI_MAX = -120;
        public ThreadReceptRadio(FormPrinc frm, TabRadiusControl tab) { _myForm = frm; _myTab = tab; }

        public void lanceReception()
        {
            // Without a connected client there is no channel to add, so the method returns at once
            // without blocking.
            if (!_myForm.IsConnect || _myForm._multicanalClt == null)
                return;
            _attenteRecept = true;
            CChannelAscii asciiChannel = new CChannelAscii(_myForm._multicanalClt, PORT_RADIO);
            _myForm._multicanalClt.AddChannel(asciiChannel);
            // The handler is attached after the channel is added and detached after the loop, so
            // strings arrive only while the loop runs.
            asciiChannel.StringReceived += OnStringReceived;
            Console.WriteLine("Demarrage reception radio");
            // The flag is polled once per second, so a stop request can take up to a second to
            // take effect.
            while (_attenteRecept)
            {
                Thread.Sleep(1000);
            }
            Console.WriteLine("Arret reception radio ...");
            asciiChannel.StringReceived -= OnStringReceived;
            return;
        }
        public void stopReception()
        {
            _attenteRecept = false;
        }
        void OnStringReceived(IPAddress ip, string str)
        {
            if (ip.ToString() == IPAddress.None.ToString())
            {
                // An empty string adds nothing to the buffer but still triggers a parse attempt.
                if (0 != str.Length)
                    _dataReceived += str;
                traiteReception();
            }
        }
        void traiteReception()
        {
            // Decoding works on a copy so that the shared buffer can be reset while parsing
            // continues.
            string strCopieDataReceived = string.Copy(_dataReceived);

            string tempHexa = "";
            string radioAddress = "";
            byte[] bytes = new byte[12];
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // taille DATA = 52 ; une trame incomplète reste dans le tampon pour le paquet suivant
            if ((strCopieDataReceived.Length / 2) < 52)
            {
                Console.WriteLine("Longueur trame recue KO : longueur recue=" + (strCopieDataReceived.Length / 2) + " != " + 52);
                return;
            }
            // The whole buffer is cleared, so any characters beyond the 52-byte frame in the copy
            // are dropped with it.
            lock (_dataReceived_Locker)
            {
                _dataReceived = "";
            }

            // Bytes 0 to 11 (hex characters 0 to 23) are the radio address as ASCII, e.g. "41"
            // gives 0x41, which is 'A'.
            for (int i = 0; i < 12; i++)
            {
                tempHexa = "0x" + strCopieDataReceived[i * 2] + strCopieDataReceived[i * 2 + 1];
                bytes[i] = Convert.ToByte(tempHexa, 16);
                radioAddress += ((char)bytes[i]).ToString();
            }
            bool valide = true;
            // A wrong address does not stop decoding: it only blocks the tab updates guarded by
            // valide, and the trace can still be written.
            if (_myTab.AdresseRadio != radioAddress)
            {
                Console.WriteLine("---> reception trame ADRESSE RADIO inconnue :" + (radioAddress));
                valide = false;
            }
            tempHexa = strCopieDataReceived.Substring(24, 2);
            Int16 valueShort = Convert.ToInt16(tempHexa, 16);
            
            // Integer scaling of the raw byte at characters 24 to 25: raw 0x5A (90) gives -120 +
            // 9000/90 = -20 dBm, and raw 45 gives -120 + 50 = -70 dBm.
            int rssiValue = RSSI_MAX + (valueShort * 100) / 0x5A;
            Console.WriteLine("---> RSSI concentrateur : " + tempHexa + " (" + valueShort + ")");

            try
            {
                // Product ID at characters 34 to 37 must be 0x3005, otherwise valide is cleared; a
                // non-hex value goes to the catch, leaving valide as it was and skipping
                // updateProdID.
                tempHexa = strCopieDataReceived.Substring(34, 4);

                if (Convert.ToInt32(tempHexa, 16) != 0x3005)
                {
                    Console.WriteLine("ProductID recu=" + tempHexa + " n est le PID du radius " + (0x3005));
                    valide = false;
                }
                Console.WriteLine("---> PRODUCT ID :" + tempHexa);
                if (valide) _myTab.updateProdID("0x" + tempHexa);
            }
            catch (Exception e)
            {
                Console.WriteLine("ProductID recu=" + strCopieDataReceived[34] + strCopieDataReceived[34 + 1] + strCopieDataReceived[34 + 2] + strCopieDataReceived[34 + 3] + " n est le PID du radius " + (0x3005) + " : " + e.Message);
            }

            // Version at characters 38 to 41 is printed in decimal with a dot after the first
            // digit: 0x0083 = 131 gives "1.31", and 0x000D = 13 gives "1.3".
            String v1 = Convert.ToInt16(strCopieDataReceived.Substring(38, 4), 16).ToString();
            String sVersion = "";
            for (int i = 0; i < v1.Length; i++)
            {
                sVersion += v1[i];
                if (i == 0)
                    sVersion += ".";
            }

            if (valide) _myTab.updateVersion(sVersion);
            Console.WriteLine("---> VERSION :" + sVersion);

            tempHexa = strCopieDataReceived.Substring(26, 8);
            // Seconds since 1970-01-01 are read big-endian from characters 26 to 33, e.g.
            // "00000E10" = 3600 gives 01:00:00 on that day.
            epoch = epoch.AddSeconds(Convert.ToInt32(strCopieDataReceived.Substring(26, 8), 16));
            Console.WriteLine("---> EPOCH :" + tempHexa + " = " + epoch.ToLongDateString() + " " + epoch.ToLongTimeString());
           
            char typeTrame;
            // The frame type is the ASCII byte at characters 48 to 49: 0x44 is 'D' (data) and 0x43
            // is 'C' (command).
            typeTrame = (char)Convert.ToByte("0x" + strCopieDataReceived.Substring(48, 2), 16);
            if (typeTrame == 'D')
            {
                Console.WriteLine("---> TRAME : DATA :");

                tempHexa = strCopieDataReceived.Substring(50, 4);
                // Convert.ToInt16 in base 16 reads four hex digits as two's complement, so values
                // of 0x8000 and above come out negative; 0x04D2 = 1234 is shown as "1.234".
                Double d = Convert.ToInt16(tempHexa, 16);
                if (valide) _myTab.updateHauteurInst((d / 1000).ToString());

                tempHexa = strCopieDataReceived.Substring(54, 4);
                Int16 distNumerique = Convert.ToInt16(tempHexa, 16);
                d = distNumerique;
                if (valide) _myTab.updateTirantAirInst((d / 1000).ToString());
                Console.WriteLine("---> TIRANT AIR :" + tempHexa + "(=" + d/1000 + ")");

                tempHexa = strCopieDataReceived.Substring(58, 8);
                byte[] bytesFloat = new byte[4];
                string tmp = "";
                for (int indexOctetFloat = 0; indexOctetFloat < (tempHexa.Length / 2); indexOctetFloat++)
                {
                    tmp = "0x" + tempHexa[indexOctetFloat * 2] + tempHexa[indexOctetFloat * 2 + 1];
                    // The bytes are stored in reverse so that the big-endian wire order suits
                    // BitConverter on a little-endian host: "3F800000" becomes 00 00 80 3F, which
                    // is 1.0.
                    bytesFloat[3 - indexOctetFloat] = Convert.ToByte(tmp, 16);
                }
                float f = BitConverter.ToSingle(bytesFloat, 0);
                d = (double)f;
                d = Math.Round(d, 2);
                if (valide) _myTab.updateDebitInst(d.ToString());
                Console.WriteLine("---> DEBIT :" + tempHexa + "(=" + f + ") *** ");


                tempHexa = strCopieDataReceived.Substring(66, 4);
                // Power is decoded only for the console log.
                Int16 puissance = Convert.ToInt16(tempHexa, 16);
                Console.WriteLine("---> PUISSANCE :" + tempHexa + "(=" + puissance + ")");

                tempHexa = strCopieDataReceived.Substring(70, 4);
                Int16 temperature = Convert.ToInt16(tempHexa, 16);
                // Hundredths of a degree rounded to one decimal: 0x09C4 = 2500 gives 25.
                d = temperature; d = d / 100; d = Math.Round(d, 1); ;
                if (valide) _myTab.updateTemperatureInst(d.ToString());
                Console.WriteLine("---> TEMPERATURE :" + tempHexa + "(=" + temperature + ")");

                tempHexa = strCopieDataReceived.Substring(74, 4);
                Int16 tension = Convert.ToInt16(tempHexa, 16);
                d = tension;
                // Millivolts converted to volts and rounded to one decimal: 3600 gives 3.6.
                d = d / 1000;
                d = Math.Round(d, 1); ;
                if (valide) _myTab.updateTensionInst(d);
                Console.WriteLine("---> TENSION ALIM :" + tempHexa + "(=" + tension + ")");

                // The alert and fault bytes are logged but not decoded.
                tempHexa = strCopieDataReceived.Substring(78, 2);
                Console.WriteLine("---> Etat d'alerte ? " + tempHexa);
                tempHexa = strCopieDataReceived.Substring(80, 2);
                Console.WriteLine("---> Defaut ? " + tempHexa);

                //update trace radio
                string sD = String.Format("{0:0.0}", d);
                // Frames from unknown addresses are traced only when the address filter checkbox
                // is unchecked.
                if (valide || !_myTab.FILT_ADRAD.Checked)
                {
                    _myTab.updateTraceRadio(DateTime.Now.ToString() + "; " + radioAddress + "; " + rssiValue + "dBm; " + epoch + "; Piles=" + sD + "; Distance=" + distNumerique + "mm\n");
                }
            }
            else if (typeTrame == 'C')//commande -fonction
            {
                Console.WriteLine("---> TRAME : COMMANDE ");
                // The command code is compared as raw text, so only uppercase hex such as "0A"
                // matches its case.
                string commandReceived = strCopieDataReceived.Substring(50, 2);
                switch (commandReceived)
                {
                    case "01":
                        // Radius OK
                        _myTab.activeChpsParams(true, TYPE_CONNEX.RADIO);
                        tempHexa = strCopieDataReceived.Substring(56, 4);
                        Int16 sondDistanceDefautVal = Convert.ToInt16(tempHexa, 16);
                        Console.WriteLine("---> DISTANCE DEFAUT : " + (sondDistanceDefautVal));
                        if (valide) _myTab.updateDistDefaut(sondDistanceDefautVal);
                        // nb sec -> doit etre >= 60
                        tempHexa = strCopieDataReceived.Substring(60, 8);
                        Int32 sondPeriodeNormaleVal = Convert.ToInt32(tempHexa, 16);
                        Console.WriteLine("---> PERIODE M. NORMAL : " + (sondPeriodeNormaleVal));
                        if (valide) _myTab.updatePeriodeNormale((sondPeriodeNormaleVal));
                        tempHexa = strCopieDataReceived.Substring(68, 4);
                        // nb mn -> doit etre >= 1
                        Int16 sondTransmissNormalVal = Convert.ToInt16(tempHexa, 16);
                        Console.WriteLine("---> EMISSION RADIO M. NORMAL : " + (sondTransmissNormalVal));
                        if (valide) _myTab.updateTransmissNormal((sondTransmissNormalVal));
                        Double d = sondTransmissNormalVal;
                        // Adds the normal transmit period to the trace text, e.g. "01; 5mn".
                        commandReceived += "; " + d + "mn";

                        tempHexa = strCopieDataReceived.Substring(72, 2);
                        Int16 sondNbAcqNormaleVal = Convert.ToInt16(tempHexa, 16);
                        Console.WriteLine("---> NBRE ACQUIS M. NORMAL : " + (sondNbAcqNormaleVal));
                        if (valide) _myTab.updateNbAcqNormale((sondNbAcqNormaleVal));

                        tempHexa = strCopieDataReceived.Substring(74, 8);
                        Int32 sondPeriodeRapideVal = Convert.ToInt32(tempHexa, 16);
                        Console.WriteLine("---> PERIODE M. RAPIDE : " + (sondPeriodeRapideVal));
                        if (valide) _myTab.updatePeriodeRapide((sondPeriodeRapideVal));

                        tempHexa = strCopieDataReceived.Substring(82, 4);
                        Int16 sondTransmissRapideVal = Convert.ToInt16(tempHexa, 16);
                        Console.WriteLine("---> EMISSION RADIO M. RAPIDE : " + (sondTransmissRapideVal));
                        if (valide) _myTab.updateTransmissRapide((sondTransmissRapideVal));

                        tempHexa = strCopieDataReceived.Substring(86, 2);
                        Int16 sondNbAcqRapideVal = Convert.ToInt16(tempHexa, 16);
                        Console.WriteLine("---> NBRE ACQUIS M. RAPIDE : " + (sondNbAcqRapideVal));
                        if (valide) _myTab.updateNbAcqRapide((sondNbAcqRapideVal));

                        tempHexa = strCopieDataReceived.Substring(88, 4);
                        Int16 seuilTransmissRapide = Convert.ToInt16(tempHexa, 16);
                        d = seuilTransmissRapide;
                        Console.WriteLine("---> SEUIl RAPIDE :" + (seuilTransmissRapide));
                        if (valide) _myTab.updateSeuilRapide((d / 1000).ToString());

                        tempHexa = strCopieDataReceived.Substring(92, 4);
                        Int16 seuilTransmissNormal = Convert.ToInt16(tempHexa, 16);
                        d = seuilTransmissNormal;
                        Console.WriteLine("---> SEUIl NORMAL :" + (seuilTransmissNormal));
                        if (valide) _myTab.updateSeuilNormal((d / 1000).ToString());
                        
                        tempHexa = strCopieDataReceived.Substring(96, 2);
                        // The radio authorisation byte is parsed and logged but not passed to the
                        // tab.
                        Int16 autorisationRadio = Convert.ToInt16(tempHexa, 16);
                        Console.WriteLine("---> AUTORISE MAH RADIO :" + tempHexa);

                        // The echo threshold at characters 100 to 101 is read only when the
                        // decoded version enables the 1.3 functions.
                        if (_myTab.isFunctions_Version_1_3(sVersion) == E3State.State_On)
                        {
                            tempHexa = strCopieDataReceived.Substring(100, 2);
                            Byte seuilEcho = Convert.ToByte(tempHexa, 16);
                            Console.WriteLine("---> SEUIL ECHO VALIDE :" + (seuilEcho));
                            if (valide) _myTab.updateSeuilEchos(seuilEcho);
                        }
                        break;
                    case "0A":
                    case "17":
                        // Codes 0A and 17 share one layout of eight 3-byte echoes from character
                        // 52: entry i has its distance at 52+6i (4 hex chars) and its level at
                        // 56+6i (2 hex chars), so the last entry ends at character 99.
                        Dictionary<Int32, Int32> tabechos = new Dictionary<Int32, Int32>();
                        for (int i = 0; i < 8; i++)//8 echos possibles max
                        {
                            tempHexa = strCopieDataReceived.Substring(52 + i * 6, 4);
                            Int32 neweDistEcho = Convert.ToInt16(tempHexa, 16);

                            tempHexa = strCopieDataReceived.Substring(56 + i * 6, 2);
                            Int32 neweNivEcho = Convert.ToInt16(tempHexa, 16);

                            Console.WriteLine("---> ECHO " + i + " : " + (strCopieDataReceived.Substring(52 + i * 6, 4)) + "(" + neweDistEcho + ") " + (strCopieDataReceived.Substring(56 + i * 6, 2)) + "(" + neweNivEcho + ")");

                            // All-zero entries are skipped, and for a repeated distance only the
                            // first level is kept, because dictionary keys must be unique.
                            if ((neweDistEcho != 0 || neweNivEcho != 0) && !tabechos.ContainsKey(neweDistEcho))
                            {//pour eviter l'erreur lors de l'envoie des donnees sous la forme d'une dictionnaire (cle unique)
                                tabechos.Add(neweDistEcho, neweNivEcho);
                            }
                        }
                        if (valide)
                        {
                            // 0A fills the echo table and 17 fills the eight-echo list; both
                            // receive the same dictionary shape.
                            if (commandReceived == "0A")
                                _myTab.updateTableEchos(tabechos);
                            else
                                _myTab.updateTableListe8Echos(tabechos);
                        }
                        break;
                    // Any other command code decodes nothing, but it is still written to the
                    // trace.
                    default:
                        break;
                }
                if (valide || !_myTab.FILT_ADRAD.Checked)
                {
                    _myTab.updateTraceRadio(DateTime.Now.ToString() + "; " + radioAddress + "; " + rssiValue + "dBm; " + epoch + "; Commande " + commandReceived + "\n");
                }
            }
            else
            {
                if (valide || !_myTab.FILT_ADRAD.Checked)
                {
                    // An unrecognised type still leaves a trace line with its character, subject
                    // to the same address filter.
                    _myTab.updateTraceRadio(DateTime.Now.ToString() + "; " + radioAddress + "; " + rssiValue + "dBm; " + epoch + "; Trame_inconnue (" + typeTrame + ")\n");
                }
                Console.WriteLine("Type de trame = " + typeTrame + " non géré (géré=D ou C)");
            }
        }
    }
}
