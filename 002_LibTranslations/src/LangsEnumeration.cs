/*
 * Maps language ids to display names and back, for filling and reading language pickers.
 * GetLang_LongName parses an id string such as "EN" case-insensitively and looks up its name in
 * the table. GetLang_Id and GetLang_StringId scan the same table for a display name. Ids that do
 * not parse and names that match nothing both fall back to fr.
 */
using Lib_Translations;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lib_Translations
    {
    /// <summary>
    /// Enumeration of languages ; For easy ComboBox use.
    /// </summary>
    public static class LangsEnumeration
        {
        /// <summary>
        /// All enum must stay LOWER CASE, due to GetLst.. for combo.
        /// A rockless modif in this order is needed !
        /// </summary>
        public enum ELangId
            {
            fr,
            en,
            sp,
            d,
            it,
            XX
            }
        /// <summary>
        /// ToString yields "fr", which Translation_Loader uses as the language subdirectory when it
        /// is given no language.
        /// </summary>
        public static string LANG_DEFAULT_FR = ELangId.fr.ToString();

        private const ELangId ELANG_DEFAULT_FR = ELangId.fr;

        /// <summary>
        /// Holds one display name per enum member, and both lookup directions read this single
        /// table, so a new language needs both an enum member and an entry here.
        /// </summary>
        private static readonly Dictionary<ELangId, string> m_dicoLangs = new Dictionary<ELangId, string>()
                                        { { ELangId.fr, "Français" },
                                          { ELangId.en, "English" },
                                          { ELangId.sp, "Espanol" },
                                          { ELangId.d , "Deutsch" },
                                          { ELangId.it,  "Italiano" },
                                          { ELangId.XX,  "TestXX" },
                                      };
        public static string GetLang_LongName(string sLangId)
            {
            try
                {
                // Enum.TryParse also accepts numeric text, so "7" parses to a value with no entry
                // here; the indexer then throws and the catch returns "7" unchanged. Text that
                // does not parse, null included, becomes fr and yields "Français".
                if (!Enum.TryParse(sLangId, true, out ELangId eLangId))
                    { eLangId = ELangId.fr; }
                return m_dicoLangs[eLangId];
                }
            catch (Exception)
                {
                return sLangId;
                }
            }
        public static ELangId GetLang_Id(string sLangLongName)
            {
            foreach (KeyValuePair <ELangId, string> kvp in m_dicoLangs)
                {
                // The compare ignores case, so "english" returns ELangId.en; a name matching no
                // entry returns fr.
                if (0 == string.Compare(sLangLongName, kvp.Value, true))
                    {
                    return kvp.Key;
                    }
                }
            return ELangId.fr;
            }

        public static string GetLang_StringId(string sLangLongName)
            {
            return GetLang_Id(sLangLongName).ToString();
            }
        }
    }
