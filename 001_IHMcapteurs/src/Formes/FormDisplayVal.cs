using System;
using System.Drawing;
using System.Windows.Forms;

using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.Formes
{
    /// <summary>
    /// Affichage d'une valeur (libellé + valeur en lecture seule) à confirmer : OK pour continuer,
    /// Annuler pour abandonner (ex : tirant d'air courant avant le réglage automatique de la sensibilité).
    /// </summary>
    public class FormDisplayVal : Form
    {
        readonly Control m_owner;

        /// <param name="owner">contrôle qui affiche la valeur (centrage)</param>
        /// <param name="sTitle">titre de la fenêtre</param>
        /// <param name="sLabel">libellé de la valeur</param>
        /// <param name="sValue">valeur affichée</param>
        public FormDisplayVal(Control owner, string sTitle, string sLabel, string sValue)
        {
            m_owner = owner;
            Text = sTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 100);
            StartPosition = FormStartPosition.CenterScreen;

            Label label = new Label { Location = new Point(12, 18), Size = new Size(180, 20), Text = sLabel };
            TextBox textBox = new TextBox { Location = new Point(196, 15), Size = new Size(152, 20), Text = sValue, ReadOnly = true };
            Button buttonOk = new Button { Location = new Point(192, 62), Size = new Size(75, 26), Text = L._T_("OK"), DialogResult = DialogResult.OK };
            Button buttonCancel = new Button { Location = new Point(273, 62), Size = new Size(75, 26), Text = L._T_("Annuler"), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_owner != null && m_owner.IsHandleCreated)
                Util_forms.CenterForm(this, m_owner);
        }
    }
}
