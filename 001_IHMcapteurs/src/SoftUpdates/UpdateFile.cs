/*
 * Loads an update file into memory, optionally first parsing a leading text header of
 * space-separated words that ends at a zero byte or end of file. The remaining bytes are kept as
 * the payload. Read has to run first: it sets the payload and the data type that convert_Bix2Hex
 * checks, and through _ReadBIXHeader it fills the product fields that GetBIX_Informations formats
 * via Localizer. convert_Bix2Hex pads a copy of the payload to a multiple of four bytes, passes it
 * to BixDecryption.Bix2hex, and marks the data as hex, so a second call returns false. Errors come
 * back as CParaErrModIHM codes.
 */
using System;
using System.IO;
using System.Globalization;
using System.Text;

using IHM_capteurs.Utils;
using IHM_capteurs.i18n;

namespace IHM_capteurs.SoftUpdates
{
    class UpdateFile
    {
        /// <summary>
        /// _eError is the state after a failed read, eBix means a header was parsed, and eHex means
        /// no header was read or the payload has been converted.
        /// </summary>
        enum EFileDataType
        {
            _eError = 0,
            eBix,
            eHex,
            eBin,
        }

        byte[] m_trame;
        string m_productName;   // Eg. "CAPT VODANEXT".
        string m_productVersion; // Eg. "2.6".
        double m_dProductVersion; // vesion double du produit.
        UInt16 m_productId;      // Eg. "0x44F1".
        DateTime m_compileDate;
        string m_numGitCommit;
        /// <summary>
        /// Eighth header word; it stays 0 when the header has fewer words, which hides the size
        /// line in GetBIX_Informations.
        /// </summary>
        int m_outFileSize;
        /// <summary>
        /// Only a failed open stores a message; header errors reset it to null.
        /// </summary>
        string m_lastErr;
        EFileDataType m_fileDataType;

        public UpdateFile()
        {
            m_lastErr = null;
        }

        // returns 0 ou neg if error.
        public int Read(string fileName, bool bReadBIXHeader = true)
        {
            // Reset first so that after a failed read convert_Bix2Hex refuses to run.
            m_fileDataType = EFileDataType._eError;
            FileStream file = null;
            try
            {
                file = File.OpenRead(fileName);
            }
            catch (Exception ex)
            {
                m_lastErr = String.Copy(ex.Message);
                return CParaErrModIHM.ERR_UPDATE_FILE; // Cant open file.			
            }

            // The header reader returns the bytes it consumed, including separators and the
            // terminating zero, or a negative error code; without a header the whole file is
            // payload.
            int totalReadLen = bReadBIXHeader ? _ReadBIXHeader(file) : 0; // if POSIXBIX0_kBlAppRecord._sBlAppRecord.record_type == 0x55) on ne doit pas lire de header.

            if (totalReadLen < 0)
            {
                file.Close();
                return totalReadLen;
            }

            // Positions at the payload start; for example a 5000-byte file with a 120-byte header
            // gives a 4880-byte m_trame.
            file.Seek(totalReadLen, SeekOrigin.Begin);
            m_trame = new byte[file.Length - totalReadLen];
            file.Read(m_trame, 0, (int)(file.Length - totalReadLen));
            file.Close();


            // Without a header the payload is treated as hex directly.
            m_fileDataType = bReadBIXHeader ? EFileDataType.eBix : EFileDataType.eHex;
            return 0;
        }

        // si taill size-max == 1000 bytes.
        private int _ReadBIXHeader(FileStream file)
        {
            // One word is collected here at a time; the guard in the inner loop caps a word at 998
            // bytes, while the total header length has no cap.
            byte[] dataRead = new byte[1000];
            int totalReadLen = 0;
            int nByteRead;
            int wordCount = 0;
            int nSize;
            string word;

            while (true)
            {
                nByteRead = 0;
                nSize = 0;
                // Reads one word byte by byte: spaces before a word are skipped, a space after it
                // ends the word, and a zero byte ends the whole header.
                while (true)
                {
                    nByteRead = file.ReadByte();
                    // This check runs before the byte is examined, so even a separator arriving
                    // with 999 bytes buffered returns CParaErrModIHM.ERR_READ_HEADER_FILE.
                    if (nSize >= (1000 - 1))
                    {
                        m_lastErr = null;
                        return CParaErrModIHM.ERR_READ_HEADER_FILE;
                    }

                    // At end of file a pending word is still processed; with nothing pending the
                    // header ends here with the bytes counted so far.
                    if (nByteRead == -1)
                    {
                        if (nSize > 0)
                            break;
                        return totalReadLen;
                    }

                    // Counted before classifying, so separating spaces and the terminating zero
                    // are part of the returned header length.
                    totalReadLen++;
                    if ((nByteRead == ' ') || (nByteRead == 0))
                    {
                        if (nSize == 0)
                        {
                            if (nByteRead == 0)
                                return totalReadLen;

                            continue;
                        }
                        break;
                    }
                    dataRead[nSize++] = (byte)nByteRead;
                }

                word = Encoding.ASCII.GetString(dataRead, 0, nSize);


                // Words are positional: 0 fixed marker, 1 product name, 2 hex id, 3 version, 4
                // date, 5 time, 6 commit, 7 size; any later words are read and ignored.
                switch (wordCount)
                {
                    case 0:
                        // Case-sensitive comparison, so the first word has to match exactly or the
                        // header is rejected.
                        if (String.Compare(word, "SELTATRA_COPYRIGHT") != 0)
                        {
                            m_lastErr = null;
                            return CParaErrModIHM.ERR_READ_HEADER_FILE;
                        }
                        break;
                    case 1:
                        m_productName = word;
                        break;
                    case 2:
                        try
                        {
                            // Base-16 parse, for example "44F1" gives 0x44F1; non-hex text or a
                            // value above 0xFFFF rejects the header.
                            m_productId = Convert.ToUInt16(word, 16);
                        }
                        catch (Exception)
                        {
                            m_lastErr = null;
                            return CParaErrModIHM.ERR_READ_HEADER_FILE;
                        }
                        break;
                    case 3:
                        // Parsed with en-US rules so the decimal separator is a dot whatever the
                        // PC culture; an unparsable version only zeroes dProductVersion and does
                        // not reject the header.
                        m_productVersion = Util.GetVersion(word);
                        try
                        {
                            m_dProductVersion = Double.Parse(m_productVersion, CultureInfo.GetCultureInfo("en-US"));
                        }
                        catch (Exception)
                        {
                            m_dProductVersion = 0.0;
                        }

                        break;
                    case 4:
                        try
                        {
                            // Date only, format yyyy-MM-dd; the next word supplies the time of
                            // day.
                            m_compileDate = DateTime.ParseExact(word, "yyyy-MM-dd", null);
                        }
                        catch (Exception)
                        {
                            m_lastErr = null;
                            return CParaErrModIHM.ERR_READ_HEADER_FILE;
                        }
                        break;
                    case 5:
                        try
                        {
                            // Adds an hh:mm:ss TimeSpan to whatever date word 4 stored.
                            m_compileDate = m_compileDate.Add(TimeSpan.ParseExact(word, "hh\\:mm\\:ss", null));
                        }
                        catch (Exception)
                        {
                            m_lastErr = null;
                            return CParaErrModIHM.ERR_READ_HEADER_FILE;
                        }
                        break;
                    case 6:
                        m_numGitCommit = word;
                        break;
                    case 7:
                        try
                        {
                            // Decimal byte count, shown by GetBIX_Informations only when it is
                            // non-zero.
                            m_outFileSize = Convert.ToInt32(word);
                        }
                        catch (Exception)
                        {
                            m_lastErr = null;
                            return CParaErrModIHM.ERR_READ_HEADER_FILE;
                        }
                        break;
                }
                // A zero byte right after a word ends the header; for "SELTATRA_COPYRIGHT X"
                // followed by a zero, the count is 21 bytes and the product name is "X".
                if (nByteRead == 0)
                    return totalReadLen;

                wordCount++;
            }
        }

        public string GetBIX_Informations()
        {
            // Both format strings go through Localizer.Translate, so NGettext_Initialize has to
            // have run; the id is printed in lowercase hex without padding, for example "44f1".
            string sExtra = (m_outFileSize != 0) ? string.Format(Localizer.Translate("\nTaille du programme : {0}"), m_outFileSize) : "";
            return string.Format(Localizer.Translate("- Information du fichier de mise à jour :\nNom du produit : {0}\nId du produit : 0x{1}\nVersion du programme : {2}\nDate de compilation : {3}\nN° de commit : {4}{5}"), ProductName, Convert.ToString(ProductId, 16), ProductVersion, CompileDate, NumGitCommit, sExtra);
        }


        // convert vers Hex si besoin. Vire modif si changement d'algo pour chiffrer le BIX.
        public bool convert_Bix2Hex(out byte[] trameOut)
        {
            // Only a header-parsed payload is converted; after a success the type becomes eHex, so
            // a repeated call returns false.
            if (m_fileDataType != EFileDataType.eBix)
            {
                trameOut = null;
                return false;
            }

            int nbBytesTotalRounded;
            // Rounds up to a multiple of 4: length 10 gives 10 + 4 - 2 = 12, and length 12 stays
            // 12.
            if (m_trame.Length % 4 == 0)
            {
                nbBytesTotalRounded = m_trame.Length;
            }
            else
            {
                nbBytesTotalRounded = m_trame.Length + 4 - (m_trame.Length % 4);
            }

            trameOut = new byte[nbBytesTotalRounded];
            // The padding bytes after the copied payload are zero.
            Util_strings.clearArray(trameOut, ((byte)0));
            Array.Copy(m_trame, trameOut, m_trame.Length);

            // Conversion works on trameOut only; m_trame keeps the unconverted bytes even though
            // the type now reads eHex.
            BixDecryption.Bix2hex.convert_Bix2Hex(trameOut);

            m_fileDataType = EFileDataType.eHex;

            return true;
        }


        #region getters
        public string LastErr
        {
            get
            {
                return m_lastErr;
            }
        }

        public string ProductName
        {
            get
            {
                return m_productName;
            }
        }

        public string ProductVersion
        {
            get
            {
                return m_productVersion;
            }
        }

        public double dProductVersion
        {
            get
            {
                return m_dProductVersion;
            }
        }

        public UInt16 ProductId
        {
            get
            {
                return m_productId;
            }
        }

        public DateTime CompileDate
        {
            get
            {
                return m_compileDate;
            }
        }

        public string NumGitCommit
        {
            get
            {
                return m_numGitCommit;
            }
        }

        public int OutFileSize
        {
            get
            {
                return m_outFileSize;
            }
        }

        public byte[] Trame
        {
            get
            {
                return m_trame;
            }
        }
       
        #endregion
    }
}
