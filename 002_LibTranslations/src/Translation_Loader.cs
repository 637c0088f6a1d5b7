/*
 * Loads per-language message files into memory and applies them to WinForms controls and menus.
 * PLang_Load_Message_Files reads the forms file of a language subdirectory into a form-name to
 * item-name to text table, and the menus file into a menu-name to text table. _TF_ and
 * PLang_Set_Menu_Translations then push those texts onto a form's controls or a MenuStrip. Loading
 * must come before applying, and entries are added rather than replaced, so reading a second
 * language needs PLang_Clean first. Most problems are logged through PLog and reported as
 * ETranslation codes or counts.
 */
using Lib_Translations.Utils_log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Lib_Translations
    {
    public class Translation_Loader
        {
        private Dictionary<string, string> m_dicoItems = new Dictionary<string, string>();
        /// <summary>
        /// The outer key is the form name and the inner key is the control name, both compared
        /// case-sensitively. _TF_ looks forms up here by Control.Name, and "#" references read
        /// earlier entries from here.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_dicoFormsItems = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Maps a menu item name to its text; names are matched case-insensitively only when
        /// applied to a MenuStrip.
        /// </summary>
        private Dictionary<string, string> m_dicoMenuItems = new Dictionary<string, string>(10);
        /// <summary>
        /// For example, ("C:\app\lang", "menus", "en") gives "C:\app\lang\en\menus.txt".
        /// </summary>
        public static string PLang_Get_Message_FilePath(string sPathLangFiles, string sBaseFileName, string sLang)
            {
            return Path.Combine(sPathLangFiles, sLang, sBaseFileName + ".txt");
            }
        /// <summary>
        /// Read dir like "...\Debug\lang\"
        /// </summary>
        /// <param name="lstLangIds">would be fr en sp d...</param>
        public bool PLang_Read_LangList(string sDirLangFiles, out List<string> lstLangIds)
            {
            // A subdirectory of sDirLangFiles counts as a language when one of its file paths
            // contains the forms base name. Its own name, such as "en", is added only once because
            // of the break. On an exception the error is only logged, since a null sErrorMsg
            // receives nothing, and false is returned with the ids found so far.
            lstLangIds = new List<string>();
            try
                {
                List<string> lstLangDirs = new List<string>(Directory.EnumerateDirectories(sDirLangFiles));

               foreach (string sLangDir in lstLangDirs)
                    {
                    string[] a_SubDir = Directory.GetFiles(sLangDir);
                    foreach (var fileName in a_SubDir)
                        {
					    if (fileName.Contains(Translation_Const.MSG_FILE_FORMS))
						    {
                            string s = Path.GetFileName(sLangDir);
						    lstLangIds.Add(s);
						    break;
						    }
                        } // For each subdir

                    }
                return (true);
                }
            catch (Exception ex)
                {
                string sErrorMsg = null;
                _exceptionLang(sDirLangFiles, -1, ex, ref sErrorMsg);
                return (false);
                }
            }
        /// <summary>
        /// An empty or null sLang means French. The forms file is loaded first and then the menus
        /// file, the second even when the first failed. A missing file stores its path in
        /// sErrorMsg, and the menus path wins if both are missing; exceptions append details only
        /// when the caller passed a non-null sErrorMsg.
        /// </summary>
        public Translation_Const.ETranslation PLang_Load_Message_Files(Control parentControl, string sPathLangFiles, string sLang, ref string sErrorMsg)
            {
            if (String.IsNullOrEmpty(sLang))
                { sLang = LangsEnumeration.LANG_DEFAULT_FR; }
            string sMsgFileFullPath = "";
            try
                {
                sMsgFileFullPath = PLang_Get_Message_FilePath(sPathLangFiles, Translation_Const.MSG_FILE_FORMS, sLang);
                Translation_Const.ETranslation sts = Translation_Const.ETranslation.ok;

                if (!File.Exists(sMsgFileFullPath))
                    {
                    sErrorMsg = sMsgFileFullPath;
                    PLog.PLog_error("Message file not found :\n" + sMsgFileFullPath + "\n");
                    sts = Translation_Const.ETranslation.message_file_not_found;
                    }
                else
                    {
                    sts = _PLang_Load_Message_File_Forms(parentControl, sMsgFileFullPath, ref sErrorMsg);
                    }
                // Menus
                sMsgFileFullPath = PLang_Get_Message_FilePath(sPathLangFiles, Translation_Const.MSG_FILE_MENUS, sLang);
                Translation_Const.ETranslation sts2;
                if (!File.Exists(sMsgFileFullPath))
                    {
                    sErrorMsg = sMsgFileFullPath;
                    PLog.PLog_error("Message file not found :\n" + sMsgFileFullPath + "\n");
                    sts2 = Translation_Const.ETranslation.message_file_not_found;
                    }
                else
                    {
                    sts2 = _PLang_Load_Message_File_Menu(parentControl, sMsgFileFullPath, ref sErrorMsg);
                    }
                // The forms status wins unless it is ok. A missing forms file with good menus
                // gives message_file_not_found; good forms with failing menus gives the menus
                // status.
                return (Translation_Const.ETranslation.ok != sts ? sts : sts2);
                }
            catch (Exception ex)
                {
                // The path is that of whichever file was being handled when the exception escaped;
                // -1 leaves the line count out of the message.
                return _exceptionLang(sMsgFileFullPath, -1, ex, ref sErrorMsg) ;
                }
            }

        /// <summary>
        /// Each logical message from _ReadMessageLines is a tab-separated line: form name, item
        /// name and message, and for plain texts an optional fourth field used only by "#"
        /// references. iCpt counts comments, failed references and stored entries, but not lines
        /// with too few fields. A multi-line message counts once, so the number shown on an
        /// exception is a record count, not a physical line number.
        /// </summary>
        private Translation_Const.ETranslation _PLang_Load_Message_File_Forms(Control parentControl, string sMsgFileFullPath, ref string sErrorMsg)
            {
            int iCpt = 0;
            try
                {
                string sFormName, sItemName, sMsg, sMsgConst;
                FormItemType.EFormItemType eFormItemType;

                // Without a byte order mark this file is read as UTF-8, whereas the menus file is
                // read as UTF-16.
                using (StreamReader streamReader = new StreamReader(sMsgFileFullPath))
                    {
                    String sLine;
                    while (null != (sLine = _ReadMessageLines(streamReader)))
                        {
                        if (sLine.StartsWith(Translation_Const.MSG_COMMENT))
                            {
                            iCpt++;
                            continue;
                            }

                        string[] aLineString = sLine.Split(Translation_Const.CSV_SEPAR);
                        if (aLineString.Length < Translation_Const.NB_FIELDS_MIN)
                            {
                            PLog.PLog_error("Bad number of items (only " + aLineString.Length + ") for line :\n" + sLine);
                            continue;
                            }

                        int i = 0;
                        sFormName   = aLineString[i++];
                        sItemName = aLineString[i++];

                        sMsg    = aLineString[i++];
                        sMsgConst = null;
               
                        // The list markers decide the type, and only plain texts (Label) read the
                        // fourth field, so a "#" reference needs the message itself to start with
                        // "#". For example, "Form2\tbtnOk\t#Form1\tbtnOk" copies the text stored
                        // for Form1's btnOk.
                        if (sMsg.StartsWith(Translation_Const.COMBO_LIST_START))
                            { eFormItemType = FormItemType.EFormItemType.ComboBox; }
                        else if (sMsg.StartsWith(Translation_Const.DATAGRIDVIEW_LIST_START))
                            { eFormItemType = FormItemType.EFormItemType.DataGridView; }
                        else 
						    { 
							eFormItemType = FormItemType.EFormItemType.Label;
							if (3 < aLineString.Length)
								{ sMsgConst = aLineString[i++]; }
							}
						
						if (!sMsg.StartsWith(Translation_Const.REF_TO_EXISTING_MSG))
                            {
                            // Quotes are trimmed from plain texts only; list messages keep their
                            // brackets and quotes for _setGuiItemString to parse when they are
                            // applied.
                            if (FormItemType.EFormItemType.Label == eFormItemType)
                                { sMsg = _filterCotes(sMsg); }
                            }
                        else
                            {
                            string sRefFormName = sMsg.Substring(1);
                            // Only forms met earlier in this file, or in a previous load, can be
                            // referred to.
                            if (!m_dicoFormsItems.TryGetValue(sRefFormName, out Dictionary<string, string> dicoFormItems))
                                {
                                PLog.PLog_error("Ref_Form_name FORM '" + sRefFormName + "' not found when refering to existing message");
                                iCpt++;
                                continue;
                                }
                            if (string.IsNullOrEmpty(sMsgConst) )
                                {
                                PLog.PLog_error("Ref_Form_name='" + sRefFormName + "' Ref_Item_name missing when refering to existing message");
                                iCpt++;
                                continue;
                                }
                            // The copied text was already quote-trimmed when it was stored, so no
                            // trimming is repeated.
                            if (!dicoFormItems.TryGetValue(sMsgConst, out sMsg))
                                {
                                PLog.PLog_error("Ref_Form_name='" + sRefFormName + "' REF_ITEM_NAME '" + sMsgConst + "' not found when refering to existing message");
                                iCpt++;
                                continue;
                                }
                            }

                        // Dictionary.Add throws on an item name repeated within one form. The
                        // catch then stops the whole file with loading_exception, and the entries
                        // read so far are kept.
                        if (m_dicoFormsItems.TryGetValue(sFormName, out Dictionary<string, string> dicoItems))
                            { dicoItems.Add(sItemName, sMsg); }
                        else
                            { 
                            Dictionary<string, string> dicoItems2 = new Dictionary<string, string>(1) { { sItemName, sMsg } };
                            m_dicoFormsItems.Add(sFormName, dicoItems2);
                            }
                        iCpt++;
                        }
                    }
                return (Translation_Const.ETranslation.ok);
                }
            catch (Exception ex)
                {
                return _exceptionLang(sMsgFileFullPath, iCpt, ex, ref sErrorMsg);
                }
            }

        /// <summary>
        /// Joins physical lines with "\r\n" until one closes the message: a comment line, a line
        /// ending with a quote, "}" or "]", or any line containing "#". For example,
        /// "F\tlbl\t\"One" followed by "two\"" gives "F\tlbl\t\"One\r\ntwo\"", which is later
        /// trimmed to "One\r\ntwo". A line that closes nothing absorbs the lines after it.
        /// </summary>
        private string _ReadMessageLines(StreamReader streamReader)
            {
            string sTmpLine ;
            string allLines = "";
            int iCount = 0;
            while (null != (sTmpLine = streamReader.ReadLine() ) )
                {
                if (0 < iCount)
                    { allLines += "\r\n"; }
                allLines += sTmpLine;
                // Evaluation stops at the first true test, so iCount only grows for lines that do
                // not close the message. The twelfth such line is returned whatever it holds, so a
                // message spans at most twelve lines.
                if (sTmpLine.StartsWith(Translation_Const.MSG_COMMENT)
                 || sTmpLine.EndsWith(Translation_Const.MSG_LIMITERS)
                 || sTmpLine.EndsWith(Translation_Const.COMBO_LIST_END)
                 || sTmpLine.EndsWith(Translation_Const.DATAGRIDVIEW_LIST_END)
                 || sTmpLine.Contains(Translation_Const.REF_TO_EXISTING_MSG)
                 || iCount++ > 10     // so as not to be infinite loop !
                  )
                    { return allLines; }
                }
            // If the file ends inside an unclosed message, that partial text is dropped and the
            // null ends the caller's read loop.
            return null ; // End reached without end.
            }
        /// <summary>
        /// To free memory
        /// </summary>
        public void PLang_Clean()
            {
            // Both loaders add entries and throw on duplicates, so clearing is required before
            // loading another language into the same instance.
            m_dicoItems.Clear();
            m_dicoFormsItems.Clear();
            m_dicoMenuItems.Clear();
            }
        public void PLang_Dump_Forms()
            {
            }
        public void PLang_Dump_Menus()
            {
            }

        /// <summary>
        /// Applies the loaded texts of one form. It returns -1 for a null form, or when hasMessages
        /// is true but the file held nothing for form.Name. It returns 0 when there is no entry and
        /// none was expected, and otherwise the count of items whose control was found. A non-null
        /// sCaption sets the title before the lookup, and entries are still applied when
        /// hasMessages is false.
        /// </summary>
        public int _TF_(Control form, string sCaption, bool hasMessages)
            {
            if (form == default)
                {
                PLog.PLog_error("_TF_ : Form NULL");
                return (-1);
                }
            if (sCaption != null)
                {
                form.Text = sCaption;
                }
            // Form names are matched with the same case as written in the file.
            if (!m_dicoFormsItems.TryGetValue(form.Name, out Dictionary<string,string> dicoItems ))
                {
                if (hasMessages)
                    { PLog.PLog_error("_TF_ : Form '" + form.Name + "' not found in the loaded message file"); return (-1); }
                else
                    { return (0); }
                }
            if (!hasMessages)
                {
                PLog.PLog_error("_TF_ : Form '" + form.Name + "' without messages has messages in the message file !");
                }
            int iCpt = 0;
            foreach (KeyValuePair<string,string> kvp in dicoItems)
                {
                try
                    {
                    // A false result means no control with that name exists under the form; an
                    // exception on one item is logged and the loop moves on.
                    if (_setGuiItemString(form, kvp.Key, kvp.Value))
                        { iCpt++; }
                    else
                        {
                        PLog.PLog_warning("_TF_ : Form '" + form.Name + "' : item '" + kvp.Key + "' not found");
                        }
                    }
                catch (Exception ex)
                    {
                    PLog.PLog_error("_TF_ : Form '" + form.Name + "' exception=" + ex);
                    }
                }
            return (iCpt);
            }

        /// <summary>
        /// Reads one menu entry per physical line, with no multi-line joining. Each line must have
        /// exactly two tab-separated fields, name and text, and the text has its quotes trimmed.
        /// Lines with another field count are logged and skipped; a repeated menu name throws in
        /// Add and ends the file as loading_exception.
        /// </summary>
        private Translation_Const.ETranslation _PLang_Load_Message_File_Menu(Control parentControl, string sMsgFileFullPath, ref string sErrorMsg)
            {
            int iCpt = 0;
            try
                {
                string sMenuName, sMsg;
                // The file is read as UTF-16 unless a byte order mark says otherwise.
                StreamReader streamReader = new StreamReader(sMsgFileFullPath, Encoding.Unicode) ;
                using (streamReader)
                    {
                    String sLine = null;
                    while (null != (sLine = streamReader.ReadLine()))
                        {
                        if (sLine.StartsWith(Translation_Const.MSG_COMMENT))
                            {
                            iCpt++;
                            continue;
                            }

                        string[] aLineString = sLine.Split(Translation_Const.CSV_SEPAR);
                        if (aLineString.Length != Translation_Const.NB_MENU_FIELDS_MIN)
                            {
                            PLog.PLog_error("Bad number of items (only " + aLineString.Length + ") for line :\n" + sLine);
                            continue;
                            }

                        int i = 0;
                        sMenuName = aLineString[i++];

                        sMsg = aLineString[i++];
                        sMsg = _filterCotes(sMsg);

                        m_dicoMenuItems.Add(sMenuName, sMsg);

                        iCpt++;
                        }
                    }
                return (Translation_Const.ETranslation.ok);
                }
            catch (Exception ex)
                {
                return _exceptionLang(sMsgFileFullPath, iCpt, ex, ref sErrorMsg);
                }
            }
        /// <summary>
        /// For each loaded entry, top-level menu items are scanned in order. The entry goes to the
        /// first top item whose name matches case-insensitively, or else to the first match inside
        /// that item's drop-down tree, and the break stops at one hit per entry. Returns no_menu
        /// for an empty strip and ok otherwise, even when some names matched nothing; a null strip
        /// ends in the catch as loading_exception.
        /// </summary>
        public Translation_Const.ETranslation PLang_Set_Menu_Translations(Control parentControl, MenuStrip mainMenuStrip, ref string sErrorMsg)
            {
            int iCpt = 0;
            try
                {
                if (mainMenuStrip.Items == null || mainMenuStrip.Items.Count==0)
                    {
                    return  Translation_Const.ETranslation.no_menu;
                    }
                foreach (KeyValuePair< string, string > kvp in m_dicoMenuItems)
                    {
                    foreach (ToolStripItem topItem in mainMenuStrip.Items)
                        {
                        if (!(topItem is ToolStripMenuItem item))
                            { continue; }
                        if (string.Compare(item.Name, kvp.Key, true) == 0 )
                            {
                            item.Text = kvp.Value;
                            iCpt++;
                            break; 
                            }
                        ToolStripMenuItem t2 = _findMenuItem_inSubHierarchy(item, kvp.Key);
                        if (t2!=null)
                            {
                            t2.Text = kvp.Value;
                            iCpt++;
                            break; 
                            }
                        }
                    } // For load
                PLog.PLog_debug("PLang_Load_Menu loaded, nb=" + iCpt);
                return Translation_Const.ETranslation.ok;
                }
            catch (Exception ex)
                {
                return _exceptionLang("dicoMenuItems", iCpt, ex, ref sErrorMsg);
                }
            }



        /// <summary>
        /// Drops one leading and one trailing double quote when present: "\"Hi\"" gives Hi, "\"Hi"
        /// also gives Hi, and text without quotes is returned unchanged.
        /// </summary>
        private string _filterCotes(string sMsg)
            {
            if (sMsg.StartsWith(Translation_Const.MSG_LIMITERS) && sMsg.EndsWith(Translation_Const.MSG_LIMITERS))
                { return sMsg.Substring(1, sMsg.Length - 2); }
            else if (sMsg.StartsWith(Translation_Const.MSG_LIMITERS))
                { return sMsg.Substring(1); }
            else if (sMsg.EndsWith(Translation_Const.MSG_LIMITERS))
                { return sMsg.Substring(0, sMsg.Length - 1); }
            return sMsg;
            }
        /// <summary>
        /// Builds the message from the path, the record count when it is not negative, and the
        /// exception text. The message is appended to sErrorMsg only if the caller passed a
        /// non-null string, it is logged in every case, and loading_exception is returned.
        /// </summary>
        private Translation_Const.ETranslation _exceptionLang(string sMsgFileFullPath, int iReadLine, Exception ex, ref string sErrorMsg)
            {
            string sTmp = "Exception when loading message file '"
                        + sMsgFileFullPath
                        + (iReadLine >= 0 ? "', line " + iReadLine : "")
                        + " :\n" + ex;
            if (sErrorMsg!=null)
                { sErrorMsg += sTmp;  }
            PLog.PLog_error(sTmp);
            return Translation_Const.ETranslation.loading_exception;
            }

        /// <summary>
        /// Finds the named control anywhere under controlParent, or controlParent itself, and sets
        /// its text by kind. A ComboBox gets its items replaced, a DataGridView gets its column
        /// headers, and any other control gets Text. Returns true whenever the control was found,
        /// even when its list failed to parse.
        /// </summary>
        private bool _setGuiItemString(Control controlParent, string sControlName, string sItemString)
            {

            Control control = _findControl_inHierarchy(controlParent, sControlName);
            if (control != null)
                {
                if (control is ComboBox)
                    {
                    if (_getCombobox_Strings(sItemString,out List<string> lstMsgs) )
                        {
                        try
                            {
                            // The previous selection is reapplied by index. If the new list is too
                            // short for it, the setter throws, and this is logged after the items
                            // have already been replaced.
                            int iPrevSelected = ((ComboBox)control).SelectedIndex;
                            ((ComboBox)control).Items.Clear();
                            ((ComboBox)control).Items.AddRange(lstMsgs.ToArray());
                            ((ComboBox)control).SelectedIndex = iPrevSelected ;

                            }
                        catch (Exception ex)
                            {
                            PLog.PLog_error("_setGuiItemString Exception with ComboBox '" + control.Name + "' message line : " + sItemString + " :\n" + ex);
                            }
                        }
                    else
                        {
                        // Error message has been logged by _getCombobox_Strings
                        PLog.PLog_error("_setGuiItemString cannot read ComboBox '" + control.Name + "' message line : " + sItemString);
                        }
                    }
                else if (control is DataGridView)
                    {
                    if (_getDatagridview_Strings(sItemString, out List<string> lstColNames, out List<string> lstMsgs))
                        {
                        if (lstColNames.Count != lstMsgs.Count )
                            {
                            PLog.PLog_error("_setGuiItemString mismatched count in ColNames and ColMsgs for '" + sItemString + "'");
                            }
                        else
                            {
                            try
                                {
                                // Entries are matched to columns by position: entry i must name
                                // column i, ignoring case, or it is skipped. A grid with fewer
                                // columns than entries throws on the index, and the remaining
                                // entries are skipped.
                                for (int i=0;i<lstMsgs.Count;i++)
                                    {
                                    if (string.Compare(lstColNames[i], ((DataGridView)control).Columns[i].Name, true) != 0 )
                                        {
                                        PLog.PLog_error("_setGuiItemString mismatched ColName for '" + sItemString + "'");
                                        continue; 
                                        }
                                    ((DataGridView)control).Columns[i].HeaderText = lstMsgs[i];
                                    }
                                }
                            catch (Exception ex)
                                {
                                PLog.PLog_error("_setGuiItemString 'DataGridView' Exception : " + ex);
                                }
                            }
                        }
                    else
                        {
                        // Error message has been logged by _getDatagridview_Strings
                        PLog.PLog_error("_setGuiItemString cannot read 'DataGridView' messages : " + sItemString);
                        }
                    }
                else
                    {
                    control.Text = sItemString;
                    }
                return true;
                }
            return false;
            }

        /// <param name="sItemString">"{item_1, item_2, ...}"
        /// </param>
        private bool _getCombobox_Strings(string sItemString, out List<string> lstMsgs)
            {
            // For example, "{\"Yes\",\"No\"}" loses its braces, splits at commas into "\"Yes\""
            // and "\"No\"", and each part loses its first and last character, giving Yes and No.
            // Because that trimming is blind, each item must be written as quotes directly around
            // the text, with nothing between them and the commas.
            lstMsgs = null;
            try
                {
                if (!sItemString.StartsWith(Translation_Const.COMBO_LIST_START) || !sItemString.EndsWith(Translation_Const.COMBO_LIST_END))
                    {
                    PLog.PLog_error("_getDatagridview_Strings bad starting or ending char for '" + sItemString + "'");
                    return (false);
                    }

                // This keeps the text between the outer brackets; "{}" gives an empty string,
                // which splits into one empty item.
                sItemString = sItemString.Substring(1, sItemString.Length - 2); // To remove { and }
                string[] aMsgs = sItemString.Split(Translation_Const.LIST_SEPAR);
                if (0 == aMsgs.Length)
                    {
                    return true;
                    }
                lstMsgs = new List<string>(aMsgs.Length);

                foreach (string sMsg in aMsgs)
                    {
                    lstMsgs.Add(_RemoveCotes(sMsg));
                    }
                return (true);
                }
            catch (Exception ex)
                {
                PLog.PLog_error("_getCombobox_Strings Exception " + ex);
                return false;
                }
            }


        /// <param name="sItemStrings">"[ColName1 =Text_1, ColName2 =Text_2...]"
        /// </param>
        private bool _getDatagridview_Strings(string sItemStrings, out List<string> lstColNames, out List<string> lstMsgs)
            {
            // Each comma-separated item is a column name, one space, then the quoted text. For
            // example, "[colA \"Name\",colB \"\"]" gives names colA and colB with texts Name and
            // an empty string. The first space splits the item, so a space after a comma leaves an
            // empty column name. An item with fewer than two characters after the space fails the
            // whole list.
            lstColNames = new List<string>() ;
            lstMsgs = new List<string>();
            try
                {
                if (!sItemStrings.StartsWith(Translation_Const.DATAGRIDVIEW_LIST_START) || !sItemStrings.EndsWith(Translation_Const.DATAGRIDVIEW_LIST_END) )
                    {
                    PLog.PLog_error("_getDatagridview_Strings bad starting or ending char for '" + sItemStrings + "'");
                    return (false);
                    }

                sItemStrings = sItemStrings.Substring(1, sItemStrings.Length - 2); // To remove [ and ]
                // An empty "[]" yields one empty item, which has no space and so fails the parse.
                string[] aItems = sItemStrings.Split(Translation_Const.LIST_SEPAR);
                foreach (string sItem in aItems)
                    {
                    int iSep = sItem.IndexOf(' ');
                    if (iSep == -1 || iSep+2 >= sItem.Length)
                        {  // Empty text is tolerate 
                        PLog.PLog_error("_getDatagridview_Strings cannot split ColName & ColText for '" + sItem + "'");
                        return (false);
                        }
                    lstColNames.Add(sItem.Substring(0, iSep));

                    string sMsg = sItem.Substring(iSep+1);
                    sMsg = _RemoveCotes(sMsg);

                    lstMsgs.Add(sMsg);
                    }

                return (true);
                }
            catch (Exception ex)
                {
                PLog.PLog_error("_getDatagridview_Strings Exception " + ex);
                return false;
                }
            }


        /// <summary>
        /// Removes the first and last characters whatever they are, and strings shorter than three
        /// characters give "". For example, "\"A\"" gives A and "\"\"" gives an empty string.
        /// </summary>
        private string _RemoveCotes(string sCotedString)
            {
            int iStrLen = sCotedString.Length - 2;
            if (iStrLen < 1)
                { return ""; }  // when "" was entered
            return sCotedString.Substring(1, iStrLen);
            }

        /// <summary>
        /// The parent itself is checked first by case-insensitive name, then its descendants are
        /// searched.
        /// </summary>
        private Control _findControl_inHierarchy(Control controlParent, string sControlName)
            {
            if (string.Compare(controlParent.Name, sControlName, true) == 0)
                { return controlParent; }

            Control c1 = _findControl_inSubHierarchy(controlParent, sControlName);
            if (c1 != null)
                { return c1; }

            return null;
            }

        // https://stackoverflow.com/questions/27153430/iterate-through-all-controls-in-a-control-and-save-text-into-xml-c-sharp
        private Control _findControl_inSubHierarchy(Control controlParent, string sControlName)
            {
            // The string indexer looks for a direct child by name. Failing that, each child's
            // subtree is searched depth-first and the first match is returned.
            Control.ControlCollection cc = controlParent.Controls;
            if (cc == default || cc.Count == 0)
                { return null; }
            Control c1 = cc[sControlName];
            if (c1 != null)
                { return c1; }
            foreach (Control c in cc)
                {
                c1 = _findControl_inSubHierarchy(c, sControlName);
                if (c1 != null)
                    { return c1; }
                }
            return null;
            }

        /// <summary>
        /// Checks the direct drop-down items first, then recurses into each child menu item in
        /// order, so direct children win over any deeper level under this item. Separators and
        /// other non-menu items are skipped.
        /// </summary>
        private ToolStripMenuItem _findMenuItem_inSubHierarchy(ToolStripMenuItem toolStripItem, string sMenuName)
            {
            if (toolStripItem.DropDownItems == null || toolStripItem.DropDownItems.Count == 0)
                { return null; }

            foreach (ToolStripItem subItem in toolStripItem.DropDownItems)
                {
                if (subItem is ToolStripMenuItem item && string.Compare(item.Name, sMenuName, true) == 0)
                    { return item; }
                }

            foreach (ToolStripItem subItem2 in toolStripItem.DropDownItems)
                {
                if (!(subItem2 is ToolStripMenuItem item2))
                    { continue; }
                toolStripItem = _findMenuItem_inSubHierarchy(item2, sMenuName);
                if (toolStripItem != null)
                    { return toolStripItem; }

                }
            return null;
            }
        }
    }
