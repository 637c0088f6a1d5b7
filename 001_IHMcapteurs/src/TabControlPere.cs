using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs
{
    /// <summary>
    /// Onglet de base de chaque produit, affiché par FormPrinc : actions de connexion/déconnexion,
    /// version du capteur, fichier de paramètres, état "paramètres modifiés" et remplissage des champs
    /// (PSet...) sans marquer les paramètres comme modifiés.
    /// </summary>
    public abstract class TabControlPere : UserControl
    {
        /// <summary>
        /// Choix passé à CheckSettingsChanged quand des paramètres modifiés ne sont pas enregistrés.
        /// </summary>
        public enum ESettings_Modified_Choice
        {
            Cancel,             // demande : enregistrer (Oui), abandonner les modifications (Non) ou annuler l'action (Annuler)
            Continue,           // demande : continuer en perdant les modifications (Oui) ou non
            Discard,            // demande : abandonner les modifications (Oui) ou non
            Discard_do_not_ask, // abandonne les modifications sans demander
            Save_and_Continue,  // demande : enregistrer (Oui), continuer sans enregistrer (Non) ou annuler (Annuler)
            Save_do_not_ask,    // enregistre sans demander
        }

        protected delegate DialogResult d_showDialog();
        private delegate void d_enableButtons(bool bEnabled);

        // versions lues par ReadVersion, par capteur (idSensor)
        string[] m_sVersionsCapteurs = new string[0];
        bool m_bSettingsChanged;
        int m_iNbPSetEnCours;   // > 0 pendant un PSet... : les champs remplis ne marquent pas les paramètres modifiés

        protected TabControlPere()
        {
        }

        #region à définir par chaque onglet
        public abstract bool Connect_actions(string type, string dataFilePath, string xmlFileMesures, bool bConnectProduct);
        public abstract bool Connect_actions(bool bConnectProduct);
        public abstract bool Deconnect_actions(bool bForce = false);
        public abstract bool InitInfosVersion(bool bConnectProduct);
        public abstract bool ReadVersion(int idSensor, string sVersionDevice);
        public abstract FormPrinc GetFormPrinc();
        public abstract void SaveFile(string strFile);
        public abstract void ChargeFile(string strFile);
        public abstract bool MiseAHeure_Click(DateTime newValeur);
        public abstract bool MiseEchelle_Click(double newValeur, ContainerControl parentControl);
        public abstract bool Enregistrer_Parametres(bool bMessageIfOk);
        public abstract void SetLabelState(int id, string str, Color color);

        /// <summary>
        /// Active ou désactive tous les boutons de l'onglet (appelable depuis un thread de travail).
        /// </summary>
        public virtual void EnableButtons(bool bEnabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_enableButtons(EnableButtons), bEnabled);
                return;
            }
            _enableButtons(Controls, bEnabled);
        }
        #endregion

        #region données communes
        /// <summary>
        /// Remet à zéro les données communes au début de Connect_actions : versions lues et état modifié.
        /// </summary>
        protected void InitTabControlPereData()
        {
            m_sVersionsCapteurs = new string[0];
            m_bSettingsChanged = false;
            m_iNbPSetEnCours = 0;
        }

        public void ResetLabelState(int id)
        {
            SetLabelState(id, "", Color.Black);
        }

        protected void NonImplemented_LoadFile()
        {
            MessageBox.Show(this, L._T_("Fonction non disponible pour ce produit"), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected static string s_(string sMsgFra)
        {
            return L._T_(sMsgFra);
        }
        #endregion

        #region version du capteur
        /// <summary>
        /// Garde la version lue du capteur idSensor (0 .. iNbCapteursMax-1) et l'affiche dans labelVersion.
        /// </summary>
        protected bool ReadVersion(int idSensor, string sVersionDevice, int iNbCapteursMax, Label labelVersion)
        {
            if (idSensor < 0 || idSensor >= iNbCapteursMax)
            {
                Util_log.LogDebugMessage("ReadVersion idSensor hors limite : " + idSensor, ELog_Level.Log_Error);
                return false;
            }
            if (m_sVersionsCapteurs.Length < iNbCapteursMax)
                Array.Resize(ref m_sVersionsCapteurs, iNbCapteursMax);

            string sVersion = string.IsNullOrEmpty(sVersionDevice) ? null : sVersionDevice.Trim();
            m_sVersionsCapteurs[idSensor] = sVersion;
            if (labelVersion != null)
            {
                string sText = sVersion ?? Util_strings_Translatable.GetMot_Inconnu();
                if (labelVersion.InvokeRequired)
                    labelVersion.BeginInvoke(new Action(() => labelVersion.Text = sText));
                else
                    labelVersion.Text = sText;
            }
            return sVersion != null;
        }

        /// <summary>
        /// Version lue du capteur sous la forme "majeur.mineur" en nombre ; 0 si inconnue.
        /// </summary>
        public double GetVersionCapteur(int idSensor = 0)
        {
            string sVersion = GetVersionCapteur_String(idSensor);
            if (sVersion == null)
                return 0;
            double dVersion;
            if (double.TryParse(Util.GetVersion(sVersion), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out dVersion))
                return dVersion;
            return 0;
        }

        /// <summary>
        /// Version lue du capteur telle que le capteur la donne ; null si inconnue.
        /// </summary>
        public string GetVersionCapteur_String(int idSensor = 0)
        {
            if (idSensor < 0 || idSensor >= m_sVersionsCapteurs.Length)
                return null;
            return m_sVersionsCapteurs[idSensor];
        }
        #endregion

        #region paramètres modifiés
        public bool IsSettingsChanged
        {
            get { return m_bSettingsChanged; }
        }

        /// <summary>
        /// Marque les paramètres de l'onglet comme modifiés ou non. Pendant un PSet..., le marquage
        /// "modifié" venant des événements des champs est ignoré.
        /// </summary>
        public void SetSettingsChanged(bool bChanged)
        {
            if (bChanged && m_iNbPSetEnCours > 0)
                return;
            m_bSettingsChanged = bChanged;
        }

        /// <summary>
        /// Avant une action qui remplace les paramètres affichés : rien à faire s'ils ne sont pas modifiés,
        /// sinon selon eChoice. Renvoie true si l'action peut continuer.
        /// </summary>
        public bool CheckSettingsChanged(ESettings_Modified_Choice eChoice)
        {
            if (!m_bSettingsChanged)
                return true;

            string sMsg = L._T_("Des paramètres ont été modifiés et ne sont pas enregistrés dans le capteur.");
            DialogResult result;
            switch (eChoice)
            {
                case ESettings_Modified_Choice.Discard_do_not_ask:
                    SetSettingsChanged(false);
                    return true;

                case ESettings_Modified_Choice.Save_do_not_ask:
                    return _saveSettings();

                case ESettings_Modified_Choice.Continue:
                case ESettings_Modified_Choice.Discard:
                    result = _showQuestion(sMsg + "\n" + L._T_("Voulez-vous continuer en abandonnant ces modifications ?"), MessageBoxButtons.YesNo);
                    if (result != DialogResult.Yes)
                        return false;
                    SetSettingsChanged(false);
                    return true;

                case ESettings_Modified_Choice.Cancel:
                case ESettings_Modified_Choice.Save_and_Continue:
                default:
                    result = _showQuestion(sMsg + "\n" + L._T_("Voulez-vous les enregistrer avant de continuer ?"), MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Cancel)
                        return false;
                    if (result == DialogResult.Yes)
                        return _saveSettings();
                    SetSettingsChanged(false);
                    return true;
            }
        }

        private bool _saveSettings()
        {
            if (!Enregistrer_Parametres(false))
                return false;
            SetSettingsChanged(false);
            return true;
        }

        private DialogResult _showQuestion(string sMsg, MessageBoxButtons buttons)
        {
            if (InvokeRequired)
                return (DialogResult)Invoke(new Func<DialogResult>(() => MessageBox.Show(this, sMsg, L._T_("Confirmation"), buttons, MessageBoxIcon.Question)));
            return MessageBox.Show(this, sMsg, L._T_("Confirmation"), buttons, MessageBoxIcon.Question);
        }
        #endregion

        #region remplissage des champs sans marquer les paramètres modifiés
        public void PSetText(TextBox textBox, string sText)
        {
            m_iNbPSetEnCours++;
            try { textBox.Text = sText ?? ""; }
            finally { m_iNbPSetEnCours--; }
        }

        public void PSetInt(TextBox textBox, int iValue)
        {
            PSetText(textBox, iValue.ToString(CultureInfo.CurrentCulture));
        }

        public void PSetInt(NumericUpDown numericUpDown, int iValue)
        {
            _setNumeric(numericUpDown, iValue);
        }

        public void PSetChecked(CheckBox checkBox, bool bChecked)
        {
            m_iNbPSetEnCours++;
            try { checkBox.Checked = bChecked; }
            finally { m_iNbPSetEnCours--; }
        }

        public void PSetComboboxIndex(ComboBox comboBox, int iIndex)
        {
            m_iNbPSetEnCours++;
            try { comboBox.SelectedIndex = (iIndex >= 0 && iIndex < comboBox.Items.Count) ? iIndex : -1; }
            finally { m_iNbPSetEnCours--; }
        }

        /// <summary>
        /// Sélectionne l'élément dont la valeur (ValueMember) est iValue.
        /// </summary>
        public void PSetComboboxValue(ComboBox comboBox, int iValue)
        {
            m_iNbPSetEnCours++;
            try { comboBox.SelectedValue = iValue; }
            finally { m_iNbPSetEnCours--; }
        }

        /// <summary>
        /// Affiche une mesure avec 3 décimales, ou rien si elle est inconnue.
        /// </summary>
        public void PSetMeasureDouble(TextBox textBox, double? dValue)
        {
            PSetText(textBox, Util_strings.doubleToStringPrec(dValue, 3));
        }

        public void PSetMeasureDouble(NumericUpDown numericUpDown, double dValue)
        {
            _setNumeric(numericUpDown, (decimal)dValue);
        }

        private void _setNumeric(NumericUpDown numericUpDown, decimal value)
        {
            m_iNbPSetEnCours++;
            try { numericUpDown.Value = Math.Min(numericUpDown.Maximum, Math.Max(numericUpDown.Minimum, value)); }
            finally { m_iNbPSetEnCours--; }
        }
        #endregion

        private static void _enableButtons(Control.ControlCollection controls, bool bEnabled)
        {
            foreach (Control control in controls)
            {
                if (control is Button)
                    control.Enabled = bEnabled;
                else if (control.HasChildren)
                    _enableButtons(control.Controls, bEnabled);
            }
        }
    }
}
