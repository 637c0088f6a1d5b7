using System;
using System.Globalization;
using System.Text;
using IHM_capteurs.i18n;

namespace IHM_capteurs.Utils
{
    /// <summary>
    /// Petites fonctions sur les chaînes et les tableaux (traces hexadécimales, valeurs inconnues).
    /// </summary>
    public static class Util_strings
    {
        /// <summary>
        /// La valeur, ou le mot "inconnu" de la langue en cours si elle est vide.
        /// </summary>
        public static string CheckUnknownValue(string sValue)
        {
            if (string.IsNullOrWhiteSpace(sValue))
                return Util_strings_Translatable.GetMot_Inconnu();
            return sValue;
        }

        public static string byteArrayToHexString(byte[] bytes)
        {
            if (bytes == null)
                return "";
            return byteArrayToHexString(bytes, 0, (uint)bytes.Length);
        }

        /// <summary>
        /// Octets en hexadécimal séparés par un espace, ex. "01 A2 FF" ; s'arrête à la fin du tableau.
        /// </summary>
        public static string byteArrayToHexString(byte[] bytes, int iStart, uint uLen)
        {
            if (bytes == null)
                return "";
            StringBuilder sb = new StringBuilder();
            long lEnd = Math.Min((long)bytes.Length, (long)iStart + uLen);
            for (long i = Math.Max(0, iStart); i < lEnd; i++)
            {
                if (sb.Length > 0)
                    sb.Append(' ');
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Met value dans count cases du tableau à partir de iStart (count négatif : jusqu'à la fin).
        /// </summary>
        public static void clearArray<T>(this T[] array, T value, int iStart = 0, int iCount = -1)
        {
            if (array == null)
                return;
            int iEnd = (iCount < 0) ? array.Length : Math.Min(array.Length, iStart + iCount);
            for (int i = Math.Max(0, iStart); i < iEnd; i++)
                array[i] = value;
        }

        /// <summary>
        /// Le nombre avec iNbDecimals décimales dans la culture en cours, ou "" s'il est inconnu.
        /// </summary>
        public static string doubleToStringPrec(double? dValue, int iNbDecimals)
        {
            if (dValue == null)
                return "";
            return dValue.Value.ToString("F" + Math.Max(0, iNbDecimals), CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Mots traduits communs à plusieurs écrans.
    /// </summary>
    public static class Util_strings_Translatable
    {
        public static string GetMot_Inconnu()
        {
            return L._T_("inconnu");
        }
    }
}
