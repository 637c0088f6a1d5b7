/*
 * Manages the interface language. It lists the language ids found in the lang folder and loads the
 * message files for one id through Translation_Loader. It then points Localizer at that language's
 * IHM_Capteurs.mo and builds or refreshes the language items in FormPrinc's menu.
 * Lang_Read_LangList has to run before Lang_Menus_Set with bAddMenuLangItems true, because the
 * items are built from that list only once. A menu click maps the item text back to an id and
 * calls Lang_Select, which clears, reloads and has FormPrinc re-translate. The click then checks
 * that item and stores the id in the registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using IHM_capteurs.Utils;
using IHM_capteurs.i18n;
using Lib_Translations;

namespace IHM_capteurs.i18n
{
    public class LangLoader
    {
        #region fields

        /// <summary>
        /// Holds the loaded message files; Lang_Clear releases them before each reload.
        /// </summary>
        Translation_Loader m_Translation_Loader = new Translation_Loader();


        readonly string     m_sPathLangFiles = Path.Combine(Util_Files.ProgramApplicationFolder, "lang");
        const string        FILE_MO = "IHM_Capteurs.mo";
        /// <summary>
        /// Set to the requested id only after its message files load; after a failed load it holds
        /// the French default.
        /// </summary>
        string              m_sLangId_selected = "";
        readonly FormPrinc  m_formPrinc;
        List<string>        m_lstLangIds;
        /// <summary>
        /// Built once by _Lang_Menus_Add_Items and keyed by language id; while null,
        /// _Lang_Menus_Update_Items does nothing.
        /// </summary>
        Dictionary<string, ToolStripMenuItem> m_dicoMenuLangs;
        #endregion


        public LangLoader(FormPrinc formPrinc)
        {
            m_formPrinc = formPrinc;
        }

        #region public methods

        public bool Lang_Read_LangList()
        {
            if (m_Translation_Loader.PLang_Read_LangList(m_sPathLangFiles, out m_lstLangIds))
            {
                Util_log.LogDebugMessage("Lang_ReadLangList ok, nb langs=" + m_lstLangIds.Count, ELog_Level.Log_Info);
                return true;
            }
            Util_log.LogDebugMessage("ERROR Lang_ReadLangList", ELog_Level.Log_Error);
            return false;
        }

        public bool Lang_Load_MessageFiles(string sLangId)
        {
            string sExtErr="";
            // Set to French before the attempt, so a failure reports the default id.
            m_sLangId_selected = LangsEnumeration.LANG_DEFAULT_FR;
            if (string.IsNullOrEmpty(sLangId))
                sLangId = LangsEnumeration.LANG_DEFAULT_FR;

            // On failure an error box is shown, false is returned and the NGettext step is
            // skipped, so Localizer keeps its previous catalog.
            if (Translation_Const.ETranslation.ok != m_Translation_Loader.PLang_Load_Message_Files(m_formPrinc, m_sPathLangFiles, sLangId, ref sExtErr) )
            {
                return DisplayError_LoadingMsgFiles(m_formPrinc, sExtErr);
            }
            m_sLangId_selected = sLangId;

            m_Translation_Loader.PLang_Dump_Forms();

            // The result is not checked; if initialization fails, Localizer keeps whatever catalog
            // it held.
            Localizer.NGettext_Initialize(m_sPathLangFiles, FILE_MO, m_sLangId_selected);

            Util_log.LogDebugMessage("Lang_Load_Files loaded '" + sLangId+"' ok", ELog_Level.Log_Info);
            return true;
        }

        // les formulaires sous-jacents doit implémenter IFormLocalizable.OnLangChanged()
        public bool Lang_Select(string sLangId, bool bFirstInit)
        {
            // Releases the old message files before loading new ones while keeping the language
            // list.
            Lang_Clear(false);
            if (!Lang_Load_MessageFiles(sLangId))
                return false;
            // FormPrinc re-translates only after a successful load.
            m_formPrinc.Lang_Select_v2(bFirstInit);
            return true;
        }

        public bool Lang_Menus_Set(MenuStrip mainMenuStrip, bool bAddMenuLangItems)
        {
            bool bOk = _Lang_Menus_Set_Translations(mainMenuStrip);
            
            // Items are added only the first time; a call with false only refreshes their texts
            // and checks.
            if (bAddMenuLangItems)
                bOk &= _Lang_Menus_Add_Items();
            else
                bOk &= _Lang_Menus_Update_Items();

            return bOk;
        }

        public string Lang_Get_Current_LangId()
        {
            return m_sLangId_selected;
        }

        public int TranslateForm(Control form, bool bFirstInit, string sCaption = null, bool hasMessages = true)
        {
            int ret = m_Translation_Loader._TF_(form, sCaption, hasMessages);

            // on a besoin d'informer le controle créateur que sa langue est changée, uniquement si ce n'est pas le 1er init ET que le ctrl implémente l'intf concerné
            if (!bFirstInit)
            {
                try
                {
                    // If the form does not implement IFormLocalizable, local is null: the error is
                    // logged, then OnLangChanged throws and the catch logs that as well.
                    IFormLocalizable local = form as IFormLocalizable;
                    if (!(form is IFormLocalizable))
                        Util_log.LogDebugMessage("ERROR form '" + form.Name + "'do not implements IFormLocalizable, to support i18n", ELog_Level.Log_Error);
                    local.OnLangChanged();
                }
                catch (Exception e)
                {
                    Util_log.LogDebugMessage("Exception in _TF_ for '" + form.Name + "' : " + e, ELog_Level.Log_Error);
                }
            }           

            return ret;
        }

        // l'application doit arreter d'utiliser les Msgs, du fait de leur disposition
        public void Lang_Clear(bool bClearLstLang)
        {
            m_Translation_Loader.PLang_Clean();
            if (bClearLstLang)
                m_lstLangIds.Clear();
        }

        // Méthodes privées ----------------------

        private bool _Lang_Menus_Set_Translations(MenuStrip mainMenuStrip)
        {
            string sExtError = "";
            if (Translation_Const.ETranslation.ok != m_Translation_Loader.PLang_Set_Menu_Translations(m_formPrinc, mainMenuStrip, ref sExtError))
            {
                string sErr = string.Format("Erreur de chargement des fichiers de messages :\n{0}", sExtError);
                Util_log.LogDebugMessage(sErr, ELog_Level.Log_Info);
               
                MessageBox.Show(m_formPrinc, sErr, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            m_Translation_Loader.PLang_Dump_Menus();

            return true;
        }

        private bool _Lang_Menus_Add_Items()
        {
            // Without a language list, or once the items exist, nothing is added and the call
            // still reports success.
            if ((m_lstLangIds == null) || (m_lstLangIds.Count <= 0) || (m_dicoMenuLangs != null))
                return true;

            m_dicoMenuLangs = new Dictionary<string, ToolStripMenuItem>(m_lstLangIds.Count);
            foreach (string sLangFile in m_lstLangIds)
            {
                // ajoute un item au menu 'langues'.
                ToolStripMenuItem menuLangItem = new ToolStripMenuItem(LangsEnumeration.GetLang_LongName(sLangFile));
                m_formPrinc.GetMenu_LangItem().DropDownItems.Add(menuLangItem);

                // A case-insensitive match checks the current language's item.
                if (String.Compare(m_sLangId_selected, sLangFile, true) == 0)
                    menuLangItem.Checked = true;

                m_dicoMenuLangs.Add(sLangFile, menuLangItem); // id longName
                menuLangItem.Click += _ToolStripItem_Click;                
            }
            return true;
        }

        private bool _Lang_Menus_Update_Items()
        {
            if (m_dicoMenuLangs == null)
                return true;


            foreach (KeyValuePair<string, ToolStripMenuItem> kv_langsMenuPair in m_dicoMenuLangs)
            {
                string sLangFile = kv_langsMenuPair.Key;
                ToolStripMenuItem menuLangItem = kv_langsMenuPair.Value;

                string sLangName = LangsEnumeration.GetLang_LongName(sLangFile);
                menuLangItem.Text = sLangName;

                // Only sets Checked and never clears it; the click handler unchecks the other
                // items.
                if (String.Compare(m_sLangId_selected, sLangFile, true) == 0)
                    menuLangItem.Checked = true;
            }
            return true;
        }
        // gere le clic dans le menu 'langues'
        void _ToolStripItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
                return;

            string sLangId = LangsEnumeration.GetLang_StringId(menuItem.Text); 

            // A failed switch leaves the checks and the registry as they were.
            if (!Lang_Select(sLangId, false))
                return;

            // actualise tous les items du menu 'Langues'.
            foreach (KeyValuePair<string, ToolStripMenuItem> kv_langsMenuPair in m_dicoMenuLangs)
            {
                ToolStripMenuItem item = kv_langsMenuPair.Value;
                // Reference comparison, so only the clicked item ends up checked.
                item.Checked = ((object)item == (object)menuItem);
            }            

            // met la langue sel en registre.
            Util_Registry.WriteLangInRegistry(sLangId);
        }


        // Utils methods -------

        public bool DisplayError_LoadingMsgFiles(Control parentForm, string sErrorMsg)
        {
	        // Always returns false, so Lang_Load_MessageFiles can return its result directly.
	        string sStatusMsg = string.Format("Erreur de chargement des fichiers de messages :\n{0}", sErrorMsg);
            Util_log.LogDebugMessage(sStatusMsg, ELog_Level.Log_Info);

            MessageBox.Show(parentForm, sStatusMsg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        #endregion
    }
}
