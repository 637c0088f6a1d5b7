/*
 * Keeps one static NGettext catalog for the current language and looks up strings by their French
 * source text. NGettext_Initialize has to succeed before any Translate call, because both
 * overloads read s_catalog directly.
 */
using System;
using System.Text;
using System.IO;
using NGettext;
using System.Globalization;

namespace IHM_capteurs.i18n
{
    internal static class Localizer
    {
        private static ICatalog s_catalog;

        // appelé après le chargement des fichiers .PO.
        internal static bool NGettext_Initialize(string sDir_langs, string sFile_mo, string sLocale)
        {
            try
            {
                // The path is sDir_langs/sLocale/sFile_mo; for example locale "en" opens
                // lang/en/IHM_Capteurs.mo. A missing file or unknown culture name returns false.
                using (var stream = File.OpenRead(Path.Combine(sDir_langs,Path.Combine(sLocale, sFile_mo))))
                {
                    s_catalog = new Catalog(stream, new CultureInfo(sLocale));
                }
                return true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("NGettext_Initialize Exception !\n" + e);   
                return false;
            }
        }

        internal static string Translate(string sMsgFra)
        {
            return s_catalog.GetString(sMsgFra);
        }

        // sMsgFra est en ascii.
        internal static string Translate(string sMsgFra, params object[] values)
        {
            return s_catalog.GetString(sMsgFra, values);
        }        
    }
}
