using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace IHM_capteurs.Utils
{
    /// <summary>
    /// Dates des mesures : textes échangés avec les capteurs, secondes depuis 1970 (UTC), tri des
    /// colonnes de dates des tableaux. (partial : le tri des mesures de chaque produit est écrit avec ses types.)
    /// </summary>
    public static partial class Util_mesures
    {
        static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        const string FORMAT_DD_MM_YYYY_hh_mm_ss = "dd/MM/yyyy HH:mm:ss";
        const string FORMAT_YYYYMMDD_HHmmss = "yyyyMMdd_HHmmss";
        static readonly string[] FORMATS_DATES = { FORMAT_YYYYMMDD_HHmmss, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ssZ", "yyyy/MM/dd HH:mm:ss", FORMAT_DD_MM_YYYY_hh_mm_ss };

        public static string DateTime_To_string_DD_MM_YYYY_hh_mm_ss(DateTime dt)
        {
            return dt.ToString(FORMAT_DD_MM_YYYY_hh_mm_ss, CultureInfo.InvariantCulture);
        }

        public static string DateTime_To_string_YYYYMMDD_HHmmss(DateTime dt)
        {
            return dt.ToString(FORMAT_YYYYMMDD_HHmmss, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Date UTC écrite "yyyyMMdd_HHmmss" par le capteur.
        /// </summary>
        public static DateTime String_To_DateTime_YYYYMMDD_HHmmss(string sDate)
        {
            return DateTime.SpecifyKind(DateTime.ParseExact(sDate.Trim(), FORMAT_YYYYMMDD_HHmmss, CultureInfo.InvariantCulture), DateTimeKind.Utc);
        }

        /// <summary>
        /// Date UTC d'un enregistrement : "yyyyMMdd_HHmmss", "yyyy-MM-dd HH:mm:ss" (ou avec T), "yyyy/MM/dd HH:mm:ss",
        /// "dd/MM/yyyy HH:mm:ss", ou un nombre de secondes depuis 1970. Lève une exception sinon.
        /// </summary>
        public static DateTime String_To_DateTime(string sDate)
        {
            string s = sDate.Trim();
            long lEpoch;
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out lEpoch))
                return EPOCH.AddSeconds(lEpoch);
            return DateTime.SpecifyKind(DateTime.ParseExact(s, FORMATS_DATES, CultureInfo.InvariantCulture, DateTimeStyles.None), DateTimeKind.Utc);
        }

        public static long DateTime_To_Epoch(DateTime dtUtc)
        {
            if (dtUtc.Kind == DateTimeKind.Local)
                dtUtc = dtUtc.ToUniversalTime();
            return (long)(DateTime.SpecifyKind(dtUtc, DateTimeKind.Utc) - EPOCH).TotalSeconds;
        }

        public static DateTime Epoch_To_DateTime_Local(long lEpoch)
        {
            return EPOCH.AddSeconds(lEpoch).ToLocalTime();
        }

        /// <summary>
        /// Tri d'une colonne de dates d'un tableau : DateTime, ou texte "dd/MM/yyyy HH:mm:ss".
        /// </summary>
        public static void CompareDates_HHMMSS(DataGridViewSortCompareEventArgs e)
        {
            e.SortResult = DateCellule(e.CellValue1, FORMAT_DD_MM_YYYY_hh_mm_ss, CultureInfo.InvariantCulture).CompareTo(DateCellule(e.CellValue2, FORMAT_DD_MM_YYYY_hh_mm_ss, CultureInfo.InvariantCulture));
            e.Handled = true;
        }

        /// <summary>
        /// Tri d'une colonne de dates écrites "{0:dd/MM/yyyy HH:mm}" dans la culture en cours.
        /// </summary>
        public static void compareDates(DataGridViewSortCompareEventArgs e)
        {
            e.SortResult = DateCellule(e.CellValue1, "dd/MM/yyyy HH:mm", CultureInfo.CurrentCulture).CompareTo(DateCellule(e.CellValue2, "dd/MM/yyyy HH:mm", CultureInfo.CurrentCulture));
            e.Handled = true;
        }

        /// <summary>
        /// Trie un tableau sur sa colonne de dates (la première), la plus récente en tête, par la comparaison de son
        /// SortCompare : le DataGridView.Sort(colonne, sens) de Mono ne déclenche pas cet événement.
        /// </summary>
        public static void TrierDates_Decroissant(DataGridView grille, Action<DataGridViewSortCompareEventArgs> comparaison)
        {
            grille.Sort(Comparer<object>.Create((o1, o2) =>
            {
                DataGridViewRow ligne1 = (DataGridViewRow)o1, ligne2 = (DataGridViewRow)o2;
                DataGridViewSortCompareEventArgs e = new DataGridViewSortCompareEventArgs(grille.Columns[0], ligne1.Cells[0].Value, ligne2.Cells[0].Value, ligne1.Index, ligne2.Index);
                comparaison(e);
                return -e.SortResult;
            }));
        }

        /// <summary>
        /// Date d'une cellule : sa valeur DateTime telle quelle, sinon son texte lu au format où il est écrit.
        /// </summary>
        static DateTime DateCellule(object oValeur, string sFormat, CultureInfo culture)
        {
            return oValeur is DateTime ? (DateTime)oValeur : DateTime.ParseExact(oValeur.ToString(), sFormat, culture);
        }
    }
}
