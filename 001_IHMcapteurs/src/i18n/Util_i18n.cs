/*
 * Two language helpers. One maps six fixed French words, matched case-insensitively, to their
 * translation through Localizer and returns any other input unchanged. The other derives a
 * per-language file name and leaves the name untouched for French or for no language.
 */
using System.IO;
using Lib_Translations;

namespace IHM_capteurs.i18n
{
    public static class Util_i18n
    {
        public static string GetVoieTypeI18N(string sTypeVoieFR)
        {
            // remplace vers le nom dans la langue en cours
            if (string.Compare(sTypeVoieFR, "puissance", true) == 0)
                return Localizer.Translate("puissance");

            if (string.Compare(sTypeVoieFR, "température", true) == 0)
                return Localizer.Translate("température");

            if (string.Compare(sTypeVoieFR, "tirant d'air", true) == 0)
                return Localizer.Translate("tirant d'air");

            if (string.Compare(sTypeVoieFR, "niveau", true) == 0)
                return Localizer.Translate("niveau");

            if (string.Compare(sTypeVoieFR, "débit", true) == 0)
                return Localizer.Translate("débit");

            if (string.Compare(sTypeVoieFR, "tension", true) == 0)
                return Localizer.Translate("tension");


            // Unmatched input, including null, comes back untranslated.
            return sTypeVoieFR;
        }

        // cree un nom de fichier pour la lang donnée.
        public static string GetFile_ForLang(string sFileName, string sLang)
        {
            // le fr est la lang par défaut.
            if (string.IsNullOrEmpty(sLang) || (0 == string.Compare(sLang, LangsEnumeration.LANG_DEFAULT_FR, true)))
                return sFileName;


            // Inserts "-" and the language id before the extension and drops any directory part;
            // for example "aide.pdf" with "en" gives "aide-en.pdf".
            return Path.GetFileNameWithoutExtension(sFileName) + "-" + sLang + Path.GetExtension(sFileName);
        }
    }
}
