/*
 * Displays a sensor's model, software version and serial number in a fixed dialog centred on the
 * parent tab, with its title translated when the form is built. Each value passes through
 * Util_strings.CheckUnknownValue before display. The close button disposes the form, and a
 * language change does nothing.
 */
using System;
using System.Windows.Forms;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.DataLogger {
    /// <summary>
    /// Informations sur les connexions et identifications SPF autonome
    /// </summary>
    public sealed partial class FormSfpInfos : Form, IFormLocalizable {
        public FormSfpInfos(TabControlPere tabParent, String sModele,
            String sVersionSoft, String sSerial) {
            InitializeComponent();

            Util_forms.CenterForm(this, tabParent);
            tabParent.GetFormPrinc().GetLangLoader().TranslateForm(this, true,
                Localizer.Translate("Informations sur le capteur"), true);

            labelCapteurModele_Valeur.Text = Util_strings.CheckUnknownValue(sModele);
            labelCapteurVersionLogiciel_Valeur.Text = Util_strings.CheckUnknownValue(sVersionSoft);
            labelCapteurNoSerie_Valeur.Text = Util_strings.CheckUnknownValue(sSerial);
        }

        private void ButtonSfpInfos_Close_Click(object sender, EventArgs e) {
            this.Dispose();
        }

        void IFormLocalizable.OnLangChanged() {
        }
    }
}
