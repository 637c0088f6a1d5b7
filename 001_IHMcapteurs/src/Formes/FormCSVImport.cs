/*
 * Builds a modal dialog where the user picks a CSV file, by typing or browsing, chooses one of
 * three separators and says whether the first line holds column titles. OK accepts only a path
 * that exists; it then stores the chosen separator and sets m_bDatasOk before closing. The caller
 * reads m_bDatasOk, m_cSeparator, checkBox_Header and textBox_FichierCSV afterwards. Browsing
 * starts in the working folder kept in the registry and writes the chosen path back there.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.Formes
{
    /// <summary>
    /// Choix d'un fichier CSV à importer, de son séparateur et de la présence d'une ligne d'en-têtes.
    /// Après ShowDialog, m_bDatasOk dit si l'utilisateur a validé un fichier existant.
    /// </summary>
    public class FormCSVImport : Form
    {
        /// <remarks> Séparateurs proposés, dans l'ordre de la liste </remarks>
        static readonly char[] SEPARATEURS = new char[] { ';', ',', '\t' };

        /// <summary>
        /// Stays false when the dialog is cancelled or closed, so the caller must check it rather
        /// than assume a file was chosen.
        /// </summary>
        public bool m_bDatasOk = false;
        /// <summary>
        /// Stays ';' unless OK succeeds, which matches the list's default first item.
        /// </summary>
        public char m_cSeparator = ';';
        public CheckBox checkBox_Header;
        public TextBox textBox_FichierCSV;
        readonly ComboBox m_comboSeparateur;

        public FormCSVImport(FormPrinc formPrinc)
        {
            Owner = formPrinc;
            Text = L._T_("Import d'un fichier CSV");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 160);

            Label labelFichier = new Label { Location = new Point(12, 15), Size = new Size(60, 20), Text = L._T_("Fichier :") };
            textBox_FichierCSV = new TextBox { Location = new Point(78, 12), Size = new Size(245, 20) };
            Button buttonParcourir = new Button { Location = new Point(330, 10), Size = new Size(78, 24), Text = L._T_("Parcourir...") };
            Label labelSeparateur = new Label { Location = new Point(12, 49), Size = new Size(90, 20), Text = L._T_("Séparateur :") };
            // Because the list is a DropDownList with index 0 selected, SelectedIndex is always 0
            // to 2, a valid index into SEPARATEURS.
            m_comboSeparateur = new ComboBox { Location = new Point(108, 46), Size = new Size(120, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            m_comboSeparateur.Items.AddRange(new object[] { L._T_("Point-virgule ;"), L._T_("Virgule ,"), L._T_("Tabulation") });
            m_comboSeparateur.SelectedIndex = 0;
            checkBox_Header = new CheckBox { Location = new Point(12, 80), Size = new Size(396, 20), Text = L._T_("La première ligne contient les titres des colonnes"), Checked = true };
            // OK has no DialogResult of its own, so a refused path leaves the dialog open. Only
            // ButtonOk_Click closes it with OK.
            Button buttonOk = new Button { Location = new Point(252, 122), Size = new Size(75, 26), Text = L._T_("OK") };
            Button buttonCancel = new Button { Location = new Point(333, 122), Size = new Size(75, 26), Text = L._T_("Annuler"), DialogResult = DialogResult.Cancel };
            buttonParcourir.Click += ButtonParcourir_Click;
            buttonOk.Click += ButtonOk_Click;
            Controls.AddRange(new Control[] { labelFichier, textBox_FichierCSV, buttonParcourir, labelSeparateur, m_comboSeparateur, checkBox_Header, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        void ButtonParcourir_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "CSV (*.csv)|*.csv|" + L._T_("Tous les fichiers") + " (*.*)|*.*";
                openFileDialog.CheckFileExists = true;
                openFileDialog.InitialDirectory = Util_Registry.GetWorkingFolderInRegistry();
                // Only a confirmed choice updates the text box and the registry. Cancelling the
                // file dialog leaves both unchanged.
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox_FichierCSV.Text = openFileDialog.FileName;
                    Util_Registry.WriteWorkingFolderInRegistry(openFileDialog.FileName);
                }
            }
        }

        void ButtonOk_Click(object sender, EventArgs e)
        {
            // The check is made on the text as it stands, so a typed path is accepted as well as a
            // browsed one. An empty box fails this check too.
            if (!File.Exists(textBox_FichierCSV.Text))
            {
                MessageBox.Show(this, string.Format(L._T_("Le fichier '{0}' est introuvable"), textBox_FichierCSV.Text), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The combo index maps to the array: 0 gives ';', 1 gives ',' and 2 gives a tab.
            m_cSeparator = SEPARATEURS[m_comboSeparateur.SelectedIndex];
            m_bDatasOk = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
