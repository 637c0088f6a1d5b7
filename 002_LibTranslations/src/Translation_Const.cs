/*
 * Holds the shared names and markers of the message file format read by Translation_Loader, plus
 * the status codes its loading methods return.
 */
using Lib_Translations;
using System.Windows.Forms;

namespace Lib_Translations
    {
    public static class Translation_Const
        {
        /// <summary>
        /// These are the base names of the forms and menus files; ".txt" is appended and the file
        /// is looked up in a per-language subdirectory.
        /// </summary>
        public const string MSG_FILE_FORMS  = "messages1" ;
        public const string MSG_FILE_MENUS  = "menus" ;
        public const string DIR_LANG        = "lang" ;

        public const string MSG_COMMENT = ";";
        public const string MSG_LIMITERS = "\"";

        /// <summary>
        /// A message starting with this marker copies an item already loaded for the form named
        /// right after it.
        /// </summary>
        public const string REF_TO_EXISTING_MSG = "#";

        public const char CSV_SEPAR             = '\t';

        public const string COMBO_LIST_START    = "{" ;
        public const string COMBO_LIST_END      = "}" ;

        public const string DATAGRIDVIEW_LIST_START = "[";
        public const string DATAGRIDVIEW_LIST_END = "]";

        public const char LIST_SEPAR             = ',';

        /// <summary>
        /// The comma splits ComboBox and DataGridView lists, so list texts cannot contain one.
        /// </summary>
        public static char[] RESERVED_CHARS     = { LIST_SEPAR };

        /// <summary>
        /// Form lines need form name, item name and message; menu lines must have exactly two
        /// fields.
        /// </summary>
        public const int  NB_FIELDS_MIN         = 3 ;

        public const int  NB_MENU_FIELDS_MIN    = 2 ;

        public enum ETranslation
            {
            ok ,
            default_lang_fr ,
            message_file_not_found ,
            no_menu ,
            loading_exception
            }
        }
    }
