using System;
using System.Globalization;
using IHM_capteurs.i18n;

namespace IHM_capteurs.Utils
{
    /// <summary>
    /// Fonctions communes : lecture des réponses texte des capteurs, des nombres saisis, des versions,
    /// CRC des mises à jour et nom du fichier d'aide.
    /// </summary>
    public static class Util
    {
        const string FIC_AIDE = "IHM_capteurs.pdf";

        /// <summary>
        /// CRC-16 (polynôme 0x8005 réfléchi 0xA001, départ 0) de len octets à partir de offset,
        /// poursuivi à partir de crc : le CRC d'un fichier envoyé par blocs se calcule bloc après bloc.
        /// </summary>
        public static int CalculCrc16(byte[] data, int offset, int len, int crc)
        {
            int wCrc = crc & 0xFFFF;
            for (int i = offset; i < offset + len; i++)
            {
                wCrc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((wCrc & 1) != 0)
                        wCrc = (wCrc >> 1) ^ 0xA001;
                    else
                        wCrc >>= 1;
                }
            }
            return wCrc;
        }

        /// <summary>
        /// Texte de la ligne lines[index] après le premier séparateur sSep, sans espaces autour
        /// (la ligne entière si le séparateur n'y est pas). Lève une exception si index est hors du tableau.
        /// </summary>
        public static string getReponseCourte(string[] lines, int index, string sSep)
        {
            string sLine = lines[index];
            int iPos = sLine.IndexOf(sSep, StringComparison.Ordinal);
            if (iPos >= 0)
                sLine = sLine.Substring(iPos + sSep.Length);
            return sLine.Trim();
        }

        /// <summary>
        /// Argument des commandes marche/arrêt du capteur, précédé de son espace.
        /// </summary>
        public static string GetArgumentMarcheArret(bool bMarche)
        {
            return bMarche ? " marche" : " arret";
        }

        /// <summary>
        /// Nom du fichier d'aide de la langue (le français est la langue par défaut).
        /// </summary>
        public static string GetHelpFile(string sLang)
        {
            return Util_i18n.GetFile_ForLang(FIC_AIDE, sLang);
        }

        /// <summary>
        /// Version "majeur.mineur" tirée d'un texte de version, ex. "V2.6.1" donne "2.6", "3" donne "3.0" ;
        /// "0.0" si le texte ne contient pas de chiffre.
        /// </summary>
        public static string GetVersion(string sVersion)
        {
            if (sVersion == null)
                return "0.0";
            int i = 0;
            while (i < sVersion.Length && !char.IsDigit(sVersion[i]))
                i++;
            string sMajor = _readDigits(sVersion, ref i);
            string sMinor = "";
            if (i < sVersion.Length && (sVersion[i] == '.' || sVersion[i] == ','))
            {
                i++;
                sMinor = _readDigits(sVersion, ref i);
            }
            return (sMajor.Length > 0 ? sMajor : "0") + "." + (sMinor.Length > 0 ? sMinor : "0");
        }

        static string _readDigits(string s, ref int i)
        {
            int iStart = i;
            while (i < s.Length && char.IsDigit(s[i]))
                i++;
            return s.Substring(iStart, i - iStart);
        }

        /// <summary>
        /// Nombre saisi avec un point ou une virgule, arrondi à iNbDecimals décimales (pas d'arrondi si négatif).
        /// Lève une exception si le texte n'est pas un nombre.
        /// </summary>
        public static double ReadDouble(string sValue, int iNbDecimals)
        {
            double dValue = double.Parse(sValue.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
            if (iNbDecimals >= 0)
                dValue = Math.Round(dValue, iNbDecimals);
            return dValue;
        }

        /// <summary>
        /// Nombre saisi (point ou virgule) ; dDefault et bEmpty à true si le texte est vide.
        /// Lève une exception si le texte n'est pas un nombre.
        /// </summary>
        public static double Read_Double(string sValue, double dDefault, out bool bEmpty)
        {
            bEmpty = string.IsNullOrWhiteSpace(sValue);
            if (bEmpty)
                return dDefault;
            return ReadDouble(sValue, -1);
        }

        /// <summary>
        /// Entier saisi ; iDefault et bEmpty à true si le texte est vide. Lève une exception si le texte
        /// n'est pas un entier.
        /// </summary>
        public static int Read_Int(string sValue, int iDefault, out bool bEmpty)
        {
            bEmpty = string.IsNullOrWhiteSpace(sValue);
            if (bEmpty)
                return iDefault;
            return int.Parse(sValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
