/*
 * Shows a help window that displays an image chosen for the current interface language. If that
 * image cannot be loaded, it falls back to the English one, and if that fails too the picture box
 * is left as designed. Closing the window clears the display flag on the owning tab control, and a
 * language change reloads both the title and the image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger
{
    public sealed class FormLhAide : Form, IFormLocalizable
    {
        /// <summary>
        /// The tab control gives access to the main form's language loader and holds the flag that
        /// records whether this window is open.
        /// </summary>
        private readonly TabSondeForageControl m_tabSondeForageControl;
        private IContainer components;
        private PictureBox pictureBoxLhAide;

        public FormLhAide(TabSondeForageControl tabSondeForageControl)
        {
            InitializeComponent();
            this.m_tabSondeForageControl = tabSondeForageControl;
            m_tabSondeForageControl.GetFormPrinc().GetLangLoader().TranslateForm(this, true, i18n.Localizer.Translate("Aide sonde forage"));

            Util_forms.CenterForm(this, m_tabSondeForageControl.GetFormPrinc());
            this._LoadHelp();
        }

        private void _LoadHelp()
        {
            string sLangId = this.m_tabSondeForageControl.GetFormPrinc().GetLangLoader().Lang_Get_Current_LangId();
            // ReSharper disable once StringLiteralTypo
            string sFile = i18n.Util_i18n.GetFile_ForLang("Sonde-forage_graph.png", sLangId);
            Image image = this._LoadHelpImage(sFile);
            // If the image for the current language cannot be loaded, the English version is tried
            // once.
            if (image == null)
            {
                sLangId = Lib_Translations.LangsEnumeration.ELangId.en.ToString();
                // ReSharper disable once StringLiteralTypo
                sFile = i18n.Util_i18n.GetFile_ForLang("Sonde-forage_graph.png", sLangId);
                image = this._LoadHelpImage(sFile);
            }
            if (image == null)
            {
                return;
            }

            // The picture box is resized to the image, so images of different languages may have
            // different sizes.
            this.pictureBoxLhAide.Size = image.Size;
            this.pictureBoxLhAide.Image = image;
        }

        private Image _LoadHelpImage(string sFile)
        {
            try
            {
                // ReSharper disable once UseObjectOrCollectionInitializer
                Image imageRes = Image.FromFile(Util_Files.ProgramApplicationFolder + "img/" + sFile);
                return imageRes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void FormLhAide_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the owner's flag so the tab control can see that the help window is no longer
            // shown.
            this.m_tabSondeForageControl.m_bFormLhAide_displayed = false;
        }

        private void FormLhAide_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                Close();
        }

        void IFormLocalizable.OnLangChanged()
        {
            this.Text = i18n.Localizer.Translate("Aide sonde forage");
            // Reloads the image so it matches the newly selected language.
            this._LoadHelp();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLhAide));
            this.pictureBoxLhAide = new PictureBox();
            ((ISupportInitialize)(this.pictureBoxLhAide)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLhAide
            // 
            this.pictureBoxLhAide.Location = new Point(13, 13);
            this.pictureBoxLhAide.Name = "pictureBoxLhAide";
            this.pictureBoxLhAide.Size = new Size(891, 408);
            this.pictureBoxLhAide.TabIndex = 0;
            this.pictureBoxLhAide.TabStop = false;
            // 
            // FormLhAide
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(918, 437);
            this.Controls.Add(this.pictureBoxLhAide);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormLhAide";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Aide sonde forage";
            this.FormClosed += new FormClosedEventHandler(this.FormLhAide_FormClosed);
            this.KeyUp += new KeyEventHandler(this.FormLhAide_KeyUp);
            ((ISupportInitialize)(this.pictureBoxLhAide)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
