/*
 * Builds a small modal dialog that reads a distance and a power, checks each against the ranges
 * published by TabRadiusControl and passes both to the owning tab's AjoutEcho. Nothing reaches the
 * tab unless both values pass, and Cancel closes the dialog without calling it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.Formes
{
    /// <summary>
    /// Saisie manuelle d'un écho parasite (tirant d'air en m, puissance) ; OK l'ajoute à la table des
    /// échos parasites de l'onglet radius (AjoutEcho) et ferme la fenêtre.
    /// </summary>
    public class FormSaisieEcho : Form
    {
        /// <summary>
        /// The tab that receives the echo. It must not be null for OK to succeed.
        /// </summary>
        readonly TabRadiusControl m_tab;
        readonly TextBox m_textBoxDistance;
        readonly TextBox m_textBoxPuissance;

        public FormSaisieEcho(TabRadiusControl tab)
        {
            m_tab = tab;

            Text = L._T_("Ajout d'un écho parasite");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(330, 130);

            // The labels show the same constants that the check uses, so the range shown and the
            // range enforced always match.
            Label labelDistance = new Label { Location = new Point(12, 15), Size = new Size(200, 20), Text = string.Format(L._T_("Tirant d'air (m) entre {0} et {1} :"), TabRadiusControl.MIN_DISTANCE, TabRadiusControl.MAX_DISTANCE) };
            m_textBoxDistance = new TextBox { Location = new Point(218, 12), Size = new Size(100, 20) };
            Label labelPuissance = new Label { Location = new Point(12, 49), Size = new Size(200, 20), Text = string.Format(L._T_("Puissance entre {0} et {1} :"), TabRadiusControl.MIN_PUISSANCE, TabRadiusControl.MAX_PUISSANCE) };
            m_textBoxPuissance = new TextBox { Location = new Point(218, 46), Size = new Size(100, 20) };
            Button buttonOk = new Button { Location = new Point(162, 92), Size = new Size(75, 26), Text = L._T_("OK") };
            Button buttonCancel = new Button { Location = new Point(243, 92), Size = new Size(75, 26), Text = L._T_("Annuler"), DialogResult = DialogResult.Cancel };
            buttonOk.Click += ButtonOk_Click;
            Controls.AddRange(new Control[] { labelDistance, m_textBoxDistance, labelPuissance, m_textBoxPuissance, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        void ButtonOk_Click(object sender, EventArgs e)
        {
            // The distance is read first. A refusal returns with the dialog still open so the user
            // can correct it, and the power is not read.
            if (!Util_forms._read_DoubleValue_In_GUI(m_textBoxDistance, L._T_("tirant d'air"), true, true, TabRadiusControl.MIN_DISTANCE, TabRadiusControl.MAX_DISTANCE, 0, out double dDistance))
                return;
            if (!Util_forms._read_DoubleValue_In_GUI(m_textBoxPuissance, L._T_("puissance"), true, true, TabRadiusControl.MIN_PUISSANCE, TabRadiusControl.MAX_PUISSANCE, 0, out double dPuissance))
                return;
            // The echo is added before the dialog closes, so the tab already has it when
            // ShowDialog returns OK.
            m_tab.AjoutEcho(dDistance, dPuissance);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
