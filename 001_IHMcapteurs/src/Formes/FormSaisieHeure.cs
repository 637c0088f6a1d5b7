/*
 * Builds a modal dialog with a date-time picker, preset to the value the caller passes. OK passes
 * the chosen time to the tab's MiseAHeure_Click and closes the dialog only if that call returns
 * true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IHM_capteurs.i18n;

namespace IHM_capteurs.Formes
{
    /// <summary>
    /// Saisie de la date et de l'heure locales à écrire dans le capteur (proposée : l'heure du PC) ;
    /// OK appelle MiseAHeure_Click de l'onglet et ferme la fenêtre si elle réussit.
    /// </summary>
    public class FormSaisieHeure : Form
    {
        /// <summary>
        /// The tab whose MiseAHeure_Click writes the time; this dialog only collects the value.
        /// </summary>
        readonly TabControlPere m_tab;
        readonly DateTimePicker m_dateTimePicker;

        public FormSaisieHeure(TabControlPere tab, DateTime dtLocal)
        {
            m_tab = tab;

            Text = L._T_("Mise à l'heure");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 110);

            Label label = new Label { Location = new Point(12, 12), Size = new Size(276, 20), Text = L._T_("Date et heure à écrire dans le capteur :") };
            // The custom format shows the day before the month and lets the user edit the seconds.
            m_dateTimePicker = new DateTimePicker { Location = new Point(12, 36), Size = new Size(276, 20), Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy HH:mm:ss", Value = dtLocal };
            Button buttonOk = new Button { Location = new Point(132, 72), Size = new Size(75, 26), Text = L._T_("OK") };
            Button buttonCancel = new Button { Location = new Point(213, 72), Size = new Size(75, 26), Text = L._T_("Annuler"), DialogResult = DialogResult.Cancel };
            buttonOk.Click += ButtonOk_Click;
            Controls.AddRange(new Control[] { label, m_dateTimePicker, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        void ButtonOk_Click(object sender, EventArgs e)
        {
            // On false the dialog stays open for another try or for Cancel. TabControlDefault's
            // override always returns false, so with that tab only Cancel closes the dialog.
            if (m_tab.MiseAHeure_Click(m_dateTimePicker.Value))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
