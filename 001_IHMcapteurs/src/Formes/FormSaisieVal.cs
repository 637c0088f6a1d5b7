using System;
using System.Drawing;
using System.Windows.Forms;

using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.Formes
{
    /// <summary>
    /// Saisie de la valeur réelle (en m, entre min et max) pour la mise à l'échelle d'une mesure : la
    /// dernière mesure est proposée ; OK passe la valeur en mm à la fonction de l'onglet et ferme la
    /// fenêtre si elle réussit.
    /// </summary>
    public class FormSaisieVal : Form
    {
        public delegate bool d_updateFormSaisieValue(double newValue_mm, ContainerControl parent);

        readonly Control m_parent;
        readonly string m_sDerniereMesure;
        readonly d_updateFormSaisieValue m_fnUpdate;
        readonly double m_dMin;
        readonly double m_dMax;
        readonly TextBox m_textBoxValeur;

        public FormSaisieVal(Control parent, string sDerniereMesure, d_updateFormSaisieValue fnUpdate, double dMin, double dMax)
        {
            m_parent = parent;
            m_sDerniereMesure = sDerniereMesure;
            m_fnUpdate = fnUpdate;
            m_dMin = dMin;
            m_dMax = dMax;

            Text = L._T_("Saisie de la valeur réelle");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(330, 140);

            Label labelMesure = new Label { Location = new Point(12, 12), Size = new Size(306, 20), Text = string.Format(L._T_("Dernière mesure : {0} m"), sDerniereMesure) };
            Label labelSaisie = new Label { Location = new Point(12, 44), Size = new Size(200, 20), Text = string.Format(L._T_("Valeur réelle (m) entre {0} et {1} :"), dMin, dMax) };
            m_textBoxValeur = new TextBox { Location = new Point(218, 41), Size = new Size(100, 20), Text = sDerniereMesure };
            Button buttonOk = new Button { Location = new Point(162, 100), Size = new Size(75, 26), Text = L._T_("OK") };
            Button buttonCancel = new Button { Location = new Point(243, 100), Size = new Size(75, 26), Text = L._T_("Annuler"), DialogResult = DialogResult.Cancel };
            buttonOk.Click += ButtonOk_Click;
            Controls.AddRange(new Control[] { labelMesure, labelSaisie, m_textBoxValeur, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// La dernière mesure doit être connue (un nombre) pour calculer la mise à l'échelle ; sinon le
        /// dit à l'utilisateur et renvoie false.
        /// </summary>
        public bool CanUseLastMesasure()
        {
            try
            {
                Util.Read_Double(m_sDerniereMesure, 0, out bool bEmpty);
                if (!bEmpty)
                    return true;
            }
            catch (FormatException)
            {
            }
            MessageBox.Show(m_parent, L._T_("La dernière mesure est inconnue : lancez d'abord une mesure."), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        void ButtonOk_Click(object sender, EventArgs e)
        {
            if (!Util_forms._read_DoubleValue_In_GUI(m_textBoxValeur, L._T_("valeur réelle"), true, true, m_dMin, m_dMax, 0, out double dValeur_m))
                return;
            if (m_fnUpdate(dValeur_m * 1000.0, this))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
