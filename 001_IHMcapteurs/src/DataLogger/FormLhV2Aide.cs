/*
 * Shows one help image for the V2 logger tab, chosen by a HelpFiles value whose HelpFileAttr gives
 * both the image file name and the window title. The constructor translates the title, centres the
 * form on the main form and loads the image for the current language. When that image cannot be
 * loaded, it falls back to the English one. Closing the form clears a flag on the owning tab,
 * Escape closes it, and a language change reloads the title and image through the same loading
 * path.
 */
using System;
using System.Windows.Forms;
using IHM_capteurs.Utils;
using IHM_capteurs.i18n;
using System.Drawing;

namespace IHM_capteurs.DataLogger {
    public sealed partial class FormLhV2Aide : Form, IFormLocalizable {
        private readonly TabSondeForageControlV2 m_tabSondeForageControl;
        private HelpFiles m_eHelp;

        public FormLhV2Aide(TabSondeForageControlV2 tabSondeForageControl, HelpFiles eHelp)
            : base() {
            InitializeComponent();

            m_eHelp = eHelp;

            m_tabSondeForageControl = tabSondeForageControl;
            m_tabSondeForageControl.GetFormPrinc().GetLangLoader().TranslateForm(
                this, true, Localizer.Translate(GetHelpTitle(m_eHelp)), false);

            Util_forms.CenterForm(this, m_tabSondeForageControl.GetFormPrinc());

            _LoadHelp(eHelp);
        }

        /// <summary>
        /// Tries the file for the current language id first, then for English. If neither loads,
        /// the picture box keeps whatever image and size it already had.
        /// </summary>
        private void _LoadHelp(HelpFiles eHelp) {
            String sLangId = m_tabSondeForageControl.GetFormPrinc().GetLangLoader().Lang_Get_Current_LangId();

            String sFile = GetFileName(eHelp);
            String sImageFile = i18n.Util_i18n.GetFile_ForLang(sFile, sLangId);
            Image img = _LoadHelpImage(sImageFile);

            if (img == null) {
                sLangId = Lib_Translations.LangsEnumeration.ELangId.en.ToString();
                sImageFile = i18n.Util_i18n.GetFile_ForLang(sFile, sLangId);
                img = _LoadHelpImage(sImageFile);
            }

            if (img == null)
                return;

            // The box takes the image's own size so the whole image fits inside it.
            pictureBoxLhAide.Size = img.Size;
            pictureBoxLhAide.Image = img;
        }

        private Image _LoadHelpImage(string sFile) {
            try {
                // Any failure, such as a missing or unreadable file, becomes null so that
                // _LoadHelp can try the English file.
                return Image.FromFile(Util_Files.ProgramApplicationFolder + "img/" + sFile);
            } catch (Exception) {
                return null;
            }
        }

        private void FormLhAide_FormClosed(object sender, FormClosedEventArgs e) {
            // Clears the owning tab's flag for this help window when the form closes, whatever way
            // it was closed.
            m_tabSondeForageControl.m_bFormLhAide_displayed = false;
        }

        private void FormLhAide_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Escape)
                Close();
        }

        public string GetHelpTitle(HelpFiles eHelpFile) {
            return GetAttributeOfType<HelpFileAttr>(eHelpFile).sTitle;
        }

        public string GetFileName(HelpFiles eHelpFile) {
            return GetAttributeOfType<HelpFileAttr>(eHelpFile).sFileName;
        }

        public T GetAttributeOfType<T>(Enum enumVal) where T : System.Attribute {
            var type = enumVal.GetType();
            var memInfo = type.GetMember(enumVal.ToString())[0];
            var attributes = memInfo.GetCustomAttributes(typeof(T), false);
            // Returns null when the member has no attribute of type T. GetHelpTitle and
            // GetFileName dereference the result, so each HelpFiles member needs a HelpFileAttr.
            return (attributes.Length > 0) ? (T)attributes[0] : null;
        }

        void IFormLocalizable.OnLangChanged() {
            this.Text = Localizer.Translate(GetHelpTitle(m_eHelp));
            _LoadHelp(m_eHelp);
        }
    }

    /// <summary>
    /// Aides de l'enregistreur V2 : image (img/, suffixée par la langue) et titre de la fenêtre.
    /// </summary>
    public enum HelpFiles {
        [HelpFileAttr("Sonde-forage_graph.png", "Aide sonde forage")]
        HelpForgageGraph,
        [HelpFileAttr("Aide_fichier_FTP.png", "Aide nom du fichier FTP")]
        HelpFTPFileName,
        [HelpFileAttr("Aide_SMS.png", "Aide SMS")]
        HelpSMS
    }

    public class HelpFileAttr : System.Attribute {
        /// <summary>
        /// The internal constructor means the attribute can only be applied within this assembly.
        /// </summary>
        internal HelpFileAttr(String sFileName, String sTitle) {
            this.sFileName = sFileName;
            this.sTitle = sTitle;
        }

        public String sFileName { get; private set; }
        public String sTitle { get; private set; }
    }
}
