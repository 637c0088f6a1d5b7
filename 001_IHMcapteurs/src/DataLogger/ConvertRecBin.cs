using System;
using System.Collections.Generic;
using System.Globalization;

namespace IHM_capteurs.DataLogger
{
    /// <summary>
    /// Lecture des enregistrements bruts d'un fichier FFS (commande read_rec_brut) :
    /// chaque enregistrement est précédé de sa longueur (uint16 petit-boutiste), les champs sont en
    /// petit-boutiste, une date est un uint32 de secondes depuis le 01/01/1970 UTC.
    /// </summary>
    internal static class ConvertRecBin
    {
        /// <summary>
        /// Taille de l'entête de longueur d'un enregistrement
        /// </summary>
        public const int REC_HEADER_SIZE = 2;

        /// <summary>
        /// Format de la colonne date rendue par RecBinToString (lue par Util_mesures.String_To_DateTime)
        /// </summary>
        public const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Enregistrement suivant à partir de offset ; null si l'enregistrement est vide ou tronqué.
        /// nbBytesRead : nombre d'octets consommés (entête compris).
        /// </summary>
        public static byte[] ReadNextRecBin(ref byte[] buf, int offset, out int nbBytesRead)
        {
            int iRemaining = buf.Length - offset;
            if (iRemaining < REC_HEADER_SIZE)
            {
                nbBytesRead = Math.Max(iRemaining, 0);
                return null;
            }
            int iLength = buf[offset] | (buf[offset + 1] << 8);
            if (iLength == 0)
            {
                nbBytesRead = REC_HEADER_SIZE;
                return null;
            }
            if (iLength > iRemaining - REC_HEADER_SIZE)
            {
                nbBytesRead = iRemaining;
                return null;
            }
            byte[] rec = new byte[iLength];
            Array.Copy(buf, offset + REC_HEADER_SIZE, rec, 0, iLength);
            nbBytesRead = REC_HEADER_SIZE + iLength;
            return rec;
        }

        /// <summary>
        /// Une colonne par champ, séparées par une tabulation ; un champ "buffer_uint8" donne bufLen colonnes.
        /// La lecture s'arrête au premier champ qui dépasse l'enregistrement.
        /// </summary>
        public static string RecBinToString(byte[] rec, string[] fieldTypes, int bufLen)
        {
            List<string> columns = new List<string>(fieldTypes.Length + bufLen);
            int i = 0;
            foreach (string sType in fieldTypes)
            {
                int iSize = _fieldSize(sType, bufLen);
                if (iSize < 0 || i + iSize > rec.Length)
                    break;
                switch (sType)
                {
                    case "date":
                        long lEpoch = BitConverter.ToUInt32(_le(rec, i, 4), 0);
                        columns.Add(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(lEpoch).ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
                        break;
                    case "uint8": columns.Add(rec[i].ToString(CultureInfo.InvariantCulture)); break;
                    case "int8": columns.Add(((sbyte)rec[i]).ToString(CultureInfo.InvariantCulture)); break;
                    case "uint16": columns.Add(BitConverter.ToUInt16(_le(rec, i, 2), 0).ToString(CultureInfo.InvariantCulture)); break;
                    case "int16": columns.Add(BitConverter.ToInt16(_le(rec, i, 2), 0).ToString(CultureInfo.InvariantCulture)); break;
                    case "uint32": columns.Add(BitConverter.ToUInt32(_le(rec, i, 4), 0).ToString(CultureInfo.InvariantCulture)); break;
                    case "int32": columns.Add(BitConverter.ToInt32(_le(rec, i, 4), 0).ToString(CultureInfo.InvariantCulture)); break;
                    case "buffer_uint8":
                        for (int j = 0; j < bufLen; j++)
                            columns.Add(rec[i + j].ToString(CultureInfo.InvariantCulture));
                        break;
                }
                i += iSize;
            }
            return string.Join("\t", columns);
        }

        private static int _fieldSize(string sType, int bufLen)
        {
            switch (sType)
            {
                case "uint8":
                case "int8": return 1;
                case "uint16":
                case "int16": return 2;
                case "date":
                case "uint32":
                case "int32": return 4;
                case "buffer_uint8": return bufLen;
                default: return -1;
            }
        }

        /// <summary>
        /// Octets du champ dans l'ordre de la machine (les champs sont en petit-boutiste).
        /// </summary>
        private static byte[] _le(byte[] rec, int offset, int size)
        {
            byte[] b = new byte[size];
            Array.Copy(rec, offset, b, 0, size);
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(b);
            return b;
        }
    }
}
