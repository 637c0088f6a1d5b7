/*
 * Drives the ADP-USB tab of the real main form against the multichannel server. Each test opens a
 * Programme on that product, checks the tab's identity labels, runs its body, then disconnects.
 * Updates go through MiseAJour, which sets the .bix file the file dialog will return, clicks the
 * update button and waits for the update worker. The class is in the "ServeurMulticanal"
 * collection, so xUnit runs it one test at a time with the other classes of that collection, which
 * share one server.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using IHM_capteurs.Appli;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Produit "adp-usb" : l'onglet TabControlADPUSB contre le boitier 12289 du remplaçant
    /// (info_produit, appli UPDATE, reboot).
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class AdpUsbTests : IClassFixture<ServeurPortFormPrinc>
    {
        /// <summary>
        /// Every test goes through here. The PID label must read 3001, and the version label must
        /// match the version the client read from the product. After the body, Disconnect must
        /// succeed and labelState must be cleared. The using block disposes the Programme even when
        /// an assert throws.
        /// </summary>
        private static void AvecOnglet(Action<TabControlADPUSB, FormPrinc, FenetresModales> test)
        {
            using (Programme p = new Programme("ADP-USB"))
            {
                TabControlADPUSB onglet = p.Onglet<TabControlADPUSB>();
                Assert.Equal("3001", Programme.Texte(onglet, "labelPID"));
                Assert.Equal(p.Form._multicanalClt.AppliManager.InfoProduct.Version, Programme.Texte(onglet, "labelVersion"));
                test(onglet, p.Form, p.Fenetres);
                Assert.True(p.Form.Disconnect());
                Assert.Equal("", Programme.Texte(onglet, "labelState"));
            }
        }

        private static void MiseAJour(TabControlADPUSB onglet, FenetresModales fenetres, string sBix)
        {
            fenetres.Fichier = sBix;
            Programme.Clic(onglet, "btnMajLogiciel");
            // Allows up to 60 s for UpdateWorker to finish. The next call's condition is always
            // false, so it only gives a 300 ms pause, and its result is ignored.
            Assert.True(FenetresModales.Attend(() => !Programme.Lit<BackgroundWorker>(onglet, "UpdateWorker").IsBusy, 60000));
            FenetresModales.Attend(() => false, 300);
        }

        [Fact]
        public void Version_et_bouton_de_mise_a_jour_visibles()
        {
            AvecOnglet((onglet, f, fenetres) =>
            {
                Assert.True(Programme.Atteignable(Programme.Lit<Label>(onglet, "labelVersion")));
                Assert.True(Programme.Atteignable(Programme.Lit<Button>(onglet, "btnMajLogiciel")));
            });
        }

        [Fact]
        public void Mise_a_jour_par_blocs_reboot_et_nouvelle_version()
        {
            // corps de quelques kilo-octets, dont le texte de sa version
            byte[] corps = new byte[5000];
            // Seed 7 gives the same 5000 bytes on every run. The 12 ASCII bytes of VERSION=2.7 and
            // its closing zero then overwrite offsets 1234 to 1245.
            new Random(7).NextBytes(corps);
            Encoding.ASCII.GetBytes("VERSION=2.7\0").CopyTo(corps, 1234);
            string sBix = Programme.Bix("ADP_USB", "3001", "2.7", corps);

            AvecOnglet((onglet, f, fenetres) =>
            {
                MiseAJour(onglet, fenetres, sBix);
                Assert.Contains(fenetres.Messages, m => m.Contains("Confirmez-vous"));
                // le boitier n'a redémarré sur la version du fichier que si la taille et le CRC reçus
                // étaient ceux du corps
                Assert.Equal("2.7", Programme.Texte(onglet, "labelVersion"));
                // The colours are compared as ARGB ints because System.Drawing.Color equality also
                // compares the known-colour name, so Color.Green would not equal a colour built
                // from the same ARGB value.
                Assert.Equal(Color(System.Drawing.Color.Green), Color(Programme.Lit<Label>(onglet, "labelState").ForeColor));
                Assert.True(Programme.Lit<Button>(onglet, "btnMajLogiciel").Enabled);
            });
            File.Delete(sBix);
        }

        [Fact]
        public void Fichier_d_un_autre_produit_refuse_sans_rien_envoyer()
        {
            // A file for another product and PID; its body holds only the version text.
            string sBix = Programme.Bix("SNXN", "C5", "9.9", Encoding.ASCII.GetBytes("VERSION=9.9\0"));

            AvecOnglet((onglet, f, fenetres) =>
            {
                string sVersion = Programme.Texte(onglet, "labelVersion");
                MiseAJour(onglet, fenetres, sBix);
                // Exactly one message, the incompatibility one, and no confirmation prompt, so the
                // update never asked to start.
                Assert.Single(fenetres.Messages);
                Assert.Contains("incompatible", fenetres.Messages[0]);
                Assert.False(CAppliUpdate.Instance.IsRunning);
                Assert.Equal("", Programme.Texte(onglet, "labelState"));
                Assert.True(Programme.Lit<Button>(onglet, "btnMajLogiciel").Enabled);
                // Reading the version from the box again must succeed and still give the old text.
                Assert.True(onglet.InitInfosVersion(true));
                Assert.Equal(sVersion, Programme.Texte(onglet, "labelVersion"));
            });
            File.Delete(sBix);
        }

        [Fact]
        public void Sondes_lues_a_la_connexion_apres_la_mise_a_jour_du_boitier()
        {
            byte[] corps = new byte[5000];
            new Random(7).NextBytes(corps);
            Encoding.ASCII.GetBytes("VERSION=2.8\0").CopyTo(corps, 1234);
            string sBix = Programme.Bix("ADP_USB", "3001", "2.8", corps);

            using (Programme p = new Programme("Sondes"))
            {
                // Each call disconnects first, picks the product in cbProduit, clicks Connexion
                // and requires the form to be connected.
                Action<string> connecte = sProduit =>
                {
                    Assert.True(p.Form.Disconnect());
                    Programme.Lit<ComboBox>(p.Form, "cbProduit").SelectedItem = sProduit;
                    Programme.Lit<Button>(p.Form, "btnConnexion").PerformClick();
                    Assert.True(p.Form.IsConnect);
                };
                connecte("ADP-USB");
                MiseAJour(p.Onglet<TabControlADPUSB>(), p.Fenetres, sBix);
                Assert.Equal("2.8", Programme.Texte(p.Onglet<TabControlADPUSB>(), "labelVersion"));
                // le redémarrage du boitier a arrêté l'appli MOD420 des sondes : relancée à la connexion
                connecte("Sondes");
                Assert.Equal("SNXN-420", Programme.Texte(p.Onglet<TabSondeSNXNControl>(), "txtModele"));
            }
            File.Delete(sBix);
        }

        private static int Color(System.Drawing.Color c)
        {
            return c.ToArgb();
        }
    }
}
