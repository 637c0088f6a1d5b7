/*
 * Builds, entirely in code, a fixed-size modal dialog with the program name, the assembly version
 * and the date of the assembly file, closed by a single OK button. The name comes from the
 * localizer, with a fall-back, and the rest comes from the executing assembly's metadata and its
 * file on disk.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using IHM_capteurs.i18n;

namespace IHM_capteurs
{
    /// <summary>
    /// Boîte "À propos" du menu ? : nom, version et date du programme, comme le titre de la fenêtre
    /// principale les montre.
    /// </summary>
    public class AboutBox : Form
    {
        /// <summary>
        /// formPrinc must not be null, because its icon is used for this dialog.
        /// </summary>
        public AboutBox(FormPrinc formPrinc)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string sNom;
            // Any exception from Translate, not only a missing catalogue, makes the dialog use the
            // assembly name instead.
            try
            {
                sNom = Localizer.Translate("IHM Capteurs Seltatra");
            }
            catch (Exception)
            {
                // pas de catalogue chargé : le nom de l'assembly, comme _Display_Title
                sNom = assembly.GetName().Name;
            }
            // The date is the last write time of the assembly file, so rebuilding or copying the
            // file changes it. ToShortDateString formats it in the current culture.
            string sDate = new FileInfo(assembly.Location).LastWriteTime.ToShortDateString();

            Text = L._T_("À propos de {0}", sNom);
            Icon = formPrinc.Icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 130);

            Label labelNom = new Label { Name = "labelNom", Location = new Point(12, 12), Size = new Size(296, 20), Text = sNom, Font = new Font(Font, FontStyle.Bold) };
            Label labelVersion = new Label { Name = "labelVersion", Location = new Point(12, 38), Size = new Size(296, 20), Text = L._T_("Version {0}", assembly.GetName().Version) };
            Label labelDate = new Label { Name = "labelDate", Location = new Point(12, 62), Size = new Size(296, 20), Text = L._T_("Date : {0}", sDate) };
            Button buttonOk = new Button { Name = "buttonOk", Location = new Point(233, 94), Size = new Size(75, 26), Text = L._T_("OK"), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { labelNom, labelVersion, labelDate, buttonOk });
            // One button answers both Enter and Escape, so the dialog always returns
            // DialogResult.OK.
            AcceptButton = CancelButton = buttonOk;
        }
    }
}
