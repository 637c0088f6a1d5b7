/*
 * Drives the main form through reflection to test the probe tab against the server's MOD420 probe.
 * Programme builds FormPrinc, waits for its startup worker, picks a product and connects; on
 * Dispose it disconnects and closes the form. Helpers read private fields, call private methods,
 * click buttons after bringing their tab page forward, and write .bix update files, whose Intel
 * HEX body BixSonde builds with LignesHex. The tests write, read and refuse parameters, fill and
 * erase the height-flow table, save and load XML, run firmware updates (including from a probe
 * left in its bootloader), and check the STM8 bootloader frames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using IHM_capteurs.SoftUpdates;
using IHM_capteurs.Utils;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Le programme depuis son départ : FormPrinc(args) comme Program le construit, le produit choisi
    /// dans la liste, puis Connexion ; les fenêtres modales ouvertes en chemin sont répondues.
    /// </summary>
    internal sealed class Programme : IDisposable
    {
        /// <summary>
        /// Reaches public and non-public, instance and static members, but only as seen from the
        /// runtime type of the object.
        /// </summary>
        private const BindingFlags Tous = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        internal readonly FormPrinc Form;
        internal readonly FenetresModales Fenetres = new FenetresModales();

        internal Programme(string sProduit, params string[] args)
        {
            // The language is set before the form exists, so the French message texts that the
            // tests assert on are the ones used.
            Util_Registry.WriteLangInRegistry("fr");
            Form = new FormPrinc(args);
            Form.Show();
            // le worker de démarrage joint le serveur et crée l'évènement des réponses
            Assert.True(FenetresModales.Attend(() => !Lit<System.ComponentModel.BackgroundWorker>(Form, "bgWorkerMulticanal").IsBusy, 20000));
            // The product is chosen by its display text. The connect click runs synchronously, so
            // IsConnect can be asserted right after.
            Lit<ComboBox>(Form, "cbProduit").SelectedItem = sProduit;
            Lit<Button>(Form, "btnConnexion").PerformClick();
            Assert.True(Form.IsConnect);
        }

        internal T Onglet<T>() where T : TabControlPere
        {
            // The tab created for the product is held in _tabAffiche; the cast to T throws if a
            // tab of another type was created.
            return (T)Lit<TabControlPere>(Form, "_tabAffiche");
        }

        public void Dispose()
        {
            try
            {
                // Disconnects only if still connected, since some tests already did. The modal
                // window handler is disposed even if closing the form throws.
                if (Form.IsConnect)
                    Form.Disconnect();
                Form.Close();
                Form.Dispose();
            }
            finally
            {
                Fenetres.Dispose();
            }
        }

        internal static T Lit<T>(object o, string nom)
        {
            // A missing field makes GetField return null and the call throw
            // NullReferenceException; a wrong T throws InvalidCastException.
            return (T)o.GetType().GetField(nom, Tous).GetValue(o);
        }

        internal static object Appelle(object o, string nom, params object[] args)
        {
            // Exceptions thrown by the called method arrive wrapped in TargetInvocationException.
            return o.GetType().GetMethod(nom, Tous).Invoke(o, args);
        }

        // Clic sur un bouton, après avoir affiché la page qui le porte.
        internal static void Clic(object onglet, string bouton)
        {
            Button b = Lit<Button>(onglet, bouton);
            // Each TabPage on the way up becomes the selected page of its TabControl, because
            // PerformClick does nothing on a button that cannot be selected, such as one on a
            // hidden page.
            for (Control c = b; c != null; c = c.Parent)
            {
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            }
            // Lets the page change be processed before the click.
            Application.DoEvents();
            b.PerformClick();
        }

        // L'utilisateur atteint le contrôle : dans chaque parent jusqu'à la fenêtre, il commence dans la zone
        // client et finit dans ce qu'elle en montre, défilée jusqu'au bout si elle défile (moins ses barres).
        internal static bool Atteignable(Control c)
        {
            // c and p climb together: at each level, c is the child checked against the client
            // area of its parent p.
            for (Control p = c.Parent; p != null; c = p, p = p.Parent)
            {
                ScrollableControl s = p as ScrollableControl;
                bool bDefile = s != null && s.AutoScroll;
                Size vue = p.ClientSize;
                if (bDefile)
                {
                    // Scrolling to the child's bottom-right brings it into view; its Right and
                    // Bottom are then read in the scrolled coordinates.
                    s.AutoScrollPosition = new Point(c.Right, c.Bottom);
                    // Visible scroll bars take their width or height off the usable client size.
                    vue -= new Size(s.VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0, s.HorizontalScroll.Visible ? SystemInformation.HorizontalScrollBarHeight : 0);
                }
                bool bFin = c.Right <= vue.Width && c.Bottom <= vue.Height;
                if (bDefile)
                    s.AutoScrollPosition = Point.Empty;
                // The control must also not start left of or above its parent's client area.
                if (!bFin || c.Left < 0 || c.Top < 0)
                    return false;
            }
            return true;
        }

        internal static string Texte(object onglet, string champ)
        {
            return Lit<Control>(onglet, champ).Text;
        }

        // Fichier .bix : entête (produit, version) puis le corps.
        internal static string Bix(string sNom, string sIdProduit, string sVersion, byte[] corps)
        {
            // Each call gets a unique name in the temp folder; callers delete the file.
            string sFichier = Path.Combine(Path.GetTempPath(), "ihm_tests_" + Guid.NewGuid().ToString("N") + ".bix");
            // The ASCII header is NUL-terminated and ends with the body length, which must match
            // the bytes appended after it. The date-time and token fields are fixed text.
            byte[] entete = Encoding.ASCII.GetBytes("SELTATRA_COPYRIGHT " + sNom + " " + sIdProduit + " V" + sVersion + " 2024-01-02 03:04:05 abc123 " + corps.Length + "\0");
            byte[] tout = new byte[entete.Length + corps.Length];
            entete.CopyTo(tout, 0);
            corps.CopyTo(tout, entete.Length);
            File.WriteAllBytes(sFichier, tout);
            return sFichier;
        }
    }

    /// <summary>
    /// Produit "sondes" : l'onglet TabSondeSNXNControl contre la sonde du remplaçant (appli MOD420).
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class SondeSNXNTests : IClassFixture<ServeurPortFormPrinc>
    {
        /// <summary>
        /// Runs a test on the probe tab of a freshly connected program, then checks that
        /// disconnecting succeeds. args reach FormPrinc as command-line arguments.
        /// </summary>
        private static void AvecOnglet(Action<TabSondeSNXNControl, FenetresModales> test, params string[] args)
        {
            using (Programme p = new Programme("Sondes", args))
            {
                TabSondeSNXNControl onglet = p.Onglet<TabSondeSNXNControl>();
                test(onglet, p.Fenetres);
                Assert.True(p.Form.Disconnect());
                Assert.False(p.Form.IsConnect);
            }
        }

        [Fact]
        public void Connexion_lit_identite_et_parametres_puis_deconnexion()
        {
            using (Programme p = new Programme("Sondes"))
            {
                TabSondeSNXNControl onglet = p.Onglet<TabSondeSNXNControl>();
                // A probe in normal mode: no bootloader at start, and the identity, model and
                // density read from the probe show that parameters were loaded.
                Assert.False(onglet.m_bBootloader_AtInit);
                Assert.Equal("1A2B3C4D5E6F7081", Programme.Texte(onglet, "labelPID"));
                Assert.NotEqual(0, onglet.GetVersionCapteur(0));
                Assert.Equal("SNXN-420", Programme.Texte(onglet, "txtModele"));
                Assert.NotEqual("", Programme.Texte(onglet, "txtMasseVol"));
                // sans /snxnBrut, pas d'onglet des mesures brutes
                Assert.False(Programme.Lit<TabControl>(onglet, "tabControlSNXN").TabPages.Contains(Programme.Lit<TabPage>(onglet, "tabMesuresBrutes")));

                Assert.True(p.Form.Disconnect());
                Assert.False(p.Form.IsConnect);
                // Disconnecting clears the identity label, and no message box appeared along the
                // way.
                Assert.Equal("", Programme.Texte(onglet, "labelPID"));
                Assert.Empty(p.Fenetres.Messages);
            }
        }

        [Fact]
        public void Ecriture_des_parametres_puis_relecture()
        {
            AvecOnglet((onglet, fenetres) =>
            {
                // Lower-case mode "p" and decimal comma "2,5" are accepted; they read back as "P"
                // and "2.5", so the write normalises them.
                Programme.Lit<ComboBox>(onglet, "cbMode").Text = "p";
                Programme.Lit<TextBox>(onglet, "txtPress20").Text = "2,5";
                Programme.Lit<TextBox>(onglet, "txtUniteDebit").Text = "l/s";
                Assert.True(onglet.Enregistrer_Parametres(false));

                // The field is emptied before reading, so the value shown afterwards comes from
                // the probe.
                Programme.Lit<TextBox>(onglet, "txtPress20").Text = "";
                Programme.Clic(onglet, "btnLireParam");
                Assert.Equal("P", Programme.Texte(onglet, "cbMode"));
                Assert.Equal("2.5", Programme.Texte(onglet, "txtPress20"));
                Assert.Equal("l/s", Programme.Texte(onglet, "txtUniteDebit"));
                Assert.Empty(fenetres.Messages);
            });
        }

        [Fact]
        public void Valeur_refusee_affiche_son_message_et_n_envoie_rien()
        {
            AvecOnglet((onglet, fenetres) =>
            {
                string sAvant = Programme.Texte(onglet, "txtOffsetNiveau");
                // The new offset goes with a refused mode, so the whole write is refused. An empty
                // density is then refused too, one message each.
                Programme.Lit<TextBox>(onglet, "txtOffsetNiveau").Text = "9.75";
                Programme.Lit<ComboBox>(onglet, "cbMode").Text = "X";
                Assert.False(onglet.Enregistrer_Parametres(false));
                Programme.Lit<ComboBox>(onglet, "cbMode").Text = "H";
                Programme.Lit<TextBox>(onglet, "txtMasseVol").Text = "";
                Assert.False(onglet.Enregistrer_Parametres(false));

                Assert.Equal(2, fenetres.Messages.Count);
                Assert.Contains("Valeur refusée", fenetres.Messages[0]);
                Assert.Contains("'X'", fenetres.Messages[0]);
                Assert.Contains("Masse volumique", fenetres.Messages[1]);
                // rien n'a été écrit dans la sonde
                Programme.Clic(onglet, "btnLireParam");
                // The offset read back is still the old one, so neither refused write sent it.
                Assert.Equal(sAvant, Programme.Texte(onglet, "txtOffsetNiveau"));
            });
        }

        [Fact]
        public void Table_hauteur_debit_ecriture_lecture_effacement()
        {
            AvecOnglet((onglet, fenetres) =>
            {
                DataGridView grille = Programme.Lit<DataGridView>(onglet, "dataGridViewHD");
                // Points mix decimal comma and dot; after reading they all come back with a dot.
                grille.Rows.Clear();
                grille.Rows.Add("0", "0");
                grille.Rows.Add("0,5", "12,5");
                grille.Rows.Add("1.25", "40");
                Programme.Clic(onglet, "btnEcrireHD");
                Assert.Contains("enregistrée", fenetres.Messages[0]);

                grille.Rows.Clear();
                Programme.Clic(onglet, "btnLireHD");
                // The count leaves out the new-row placeholder when the grid shows one.
                Assert.Equal(3, grille.Rows.Count - (grille.AllowUserToAddRows ? 1 : 0));
                Assert.Equal("0.5", grille.Rows[1].Cells[0].Value);
                Assert.Equal("12.5", grille.Rows[1].Cells[1].Value);
                Assert.Equal("1.25", grille.Rows[2].Cells[0].Value);
                // The label starts with the number of points.
                Assert.StartsWith("3 ", Programme.Texte(onglet, "labelNbPoints"));

                Programme.Clic(onglet, "btnRazHD");
                // Erasing adds one message and leaves the table empty.
                Assert.Equal(2, fenetres.Messages.Count);
                Assert.Equal(0, grille.Rows.Count - (grille.AllowUserToAddRows ? 1 : 0));
                Assert.StartsWith("0 ", Programme.Texte(onglet, "labelNbPoints"));
            });
        }

        [Fact]
        public void Mesures_instantanees_et_brutes_avec_snxnBrut()
        {
            AvecOnglet((onglet, fenetres) =>
            {
                // With /SNXNBRUT the raw measures page is present, unlike in the connection test
                // without it.
                Assert.True(Programme.Lit<TabControl>(onglet, "tabControlSNXN").TabPages.Contains(Programme.Lit<TabPage>(onglet, "tabMesuresBrutes")));
                Programme.Clic(onglet, "btnLireMesures");
                foreach (string champ in new[] { "txtMesPression", "txtMesHauteur", "txtMesDebit", "txtMesTemperature" })
                    Assert.True(double.TryParse(Programme.Texte(onglet, champ), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _), champ);
                Programme.Clic(onglet, "btnLireMesuresBrutes");
                foreach (string champ in new[] { "txtBrutCanP", "txtBrutOndulP", "txtBrutCanT", "txtBrutOndulT", "txtBrutCna420" })
                    Assert.True(int.TryParse(Programme.Texte(onglet, champ), out _), champ);
                Assert.Empty(fenetres.Messages);
            }, "/SNXNBRUT");
        }

        [Fact]
        public void Fichier_enregistre_puis_ouvert()
        {
            // Unique XML path in the temp folder, deleted after the test.
            string sFichier = Path.Combine(Path.GetTempPath(), "ihm_tests_" + Guid.NewGuid().ToString("N") + ".xml");
            AvecOnglet((onglet, fenetres) =>
            {
                Programme.Lit<TextBox>(onglet, "txtOffsetNiveau").Text = "0.42";
                onglet.SaveFile(sFichier);
                // The saved file holds an SNX element and the offset exactly as typed.
                Assert.Contains("<SNX", File.ReadAllText(sFichier));
                Assert.Contains("<offset_niveau>0.42</offset_niveau>", File.ReadAllText(sFichier));

                Programme.Lit<TextBox>(onglet, "txtOffsetNiveau").Text = "";
                // Loading fills the emptied field back from the file.
                onglet.ChargeFile(sFichier);
                Assert.Equal("0.42", Programme.Texte(onglet, "txtOffsetNiveau"));
                Assert.Empty(fenetres.Messages);
            });
            File.Delete(sFichier);
        }

        // .bix de la sonde (produit 0xC5) : Intel HEX, code en 0x9000 avec sa version, données en 0x1000, options en 0x4800
        internal static string BixSonde(string sVersion)
        {
            // 300 bytes of code, all zero except the NUL-terminated version text at offset 200,
            // i.e. address 0x90C8. The tests then expect the probe to report that version after
            // the update.
            byte[] code = new byte[300];
            Encoding.ASCII.GetBytes("VERSION=" + sVersion + "\0").CopyTo(code, 200);
            StringBuilder hex = new StringBuilder();
            LignesHex(hex, 0x9000, code);
            LignesHex(hex, 0x1000, new byte[] { 1, 2, 3, 4 });
            LignesHex(hex, 0x4800, new byte[16]);
            // Intel HEX end-of-file record.
            hex.Append(":00000001FF\n");
            return Programme.Bix("SNXN", "C5", sVersion, Encoding.ASCII.GetBytes(hex.ToString()));
        }

        private static void MiseAJour(TabSondeSNXNControl onglet, FenetresModales fenetres, string sBix)
        {
            // Fichier is set to the .bix path before the click that starts the update.
            fenetres.Fichier = sBix;
            Programme.Clic(onglet, "btnMajLogiciel");
            // The update runs in UpdateWorker: this waits up to 120 s for it to finish, then 500
            // ms more so the last messages are in before they are checked.
            Assert.True(FenetresModales.Attend(() => !Programme.Lit<System.ComponentModel.BackgroundWorker>(onglet, "UpdateWorker").IsBusy, 120000));
            FenetresModales.Attend(() => false, 500);
            Assert.Contains(fenetres.Messages, m => m.Contains("redémarré en mode normal"));
        }

        [Fact]
        public void Mise_a_jour_du_logiciel_puis_relecture_de_la_version()
        {
            string sBix = BixSonde("3.9");
            AvecOnglet((onglet, fenetres) =>
            {
                MiseAJour(onglet, fenetres, sBix);
                // The update asked for confirmation, and afterwards both the probe and the version
                // label report 3.9, the version placed in the code block.
                Assert.Contains(fenetres.Messages, m => m.Contains("Confirmez-vous"));
                Assert.Equal("3.9", onglet.GetVersionCapteur_String(0));
                Assert.Equal("3.9", Programme.Texte(onglet, "labelVersion"));
            });
            File.Delete(sBix);
        }

        [Fact]
        public void Sonde_restee_dans_son_bootloader_seule_la_mise_a_jour_est_proposee()
        {
            // une mise à jour interrompue : la sonde est passée en bootloader (code d'accès puis redémarrage)
            using (Programme p = new Programme("Sondes"))
            {
                string sId = Programme.Texte(p.Onglet<TabSondeSNXNControl>(), "labelPID");
                // Sends the bootloader command with the password computed from the probe identity
                // and expects "OK\r", then reboots. Disposing the program leaves the probe in its
                // bootloader.
                Assert.Equal("OK\r", p.Form.sendCommand(SNXN.CCommandSNXN.CMD_BOOTLOADER + SNXN.CCommandSNXN.getPassword(sId) + "\r"));
                p.Form.sendCommand(SNXN.CCommandSNXN.CMD_REBOOT + "\r", true);
            }

            string sBix = BixSonde("4.0");
            using (Programme p = new Programme("Sondes"))
            {
                TabSondeSNXNControl onglet = p.Onglet<TabSondeSNXNControl>();
                // The new program detects the bootloader at start, warns first, and leaves only
                // the info page enabled.
                Assert.True(onglet.m_bBootloader_AtInit);
                Assert.Contains("bootloader", p.Fenetres.Messages[0]);
                Assert.False(Programme.Lit<TabPage>(onglet, "tabParametres").Enabled);
                Assert.True(Programme.Lit<TabPage>(onglet, "tabInfos").Enabled);

                MiseAJour(onglet, p.Fenetres, sBix);
                // After the update the probe is back in normal mode, reports 4.0, and the
                // parameters page is enabled again.
                Assert.False(onglet.m_bBootloader_AtInit);
                Assert.Equal("4.0", Programme.Texte(onglet, "labelVersion"));
                Assert.True(Programme.Lit<TabPage>(onglet, "tabParametres").Enabled);
            }
            File.Delete(sBix);
        }

        private static void LignesHex(StringBuilder hex, int adresse, byte[] octets)
        {
            // Splits the bytes into records of up to 16 data bytes at increasing addresses. Only a
            // 16-bit address is written, so adresse plus the length must stay below 0x10000.
            for (int i = 0; i < octets.Length; i += 16)
            {
                // The last record of the 300-byte code holds 300 − 288 = 12 bytes.
                int n = Math.Min(16, octets.Length - i);
                int a = adresse + i;
                // The checksum sums the count, both address bytes, record type 00 and the data,
                // then is negated modulo 256; e.g. 16 zero bytes at 0x9000 sum 0x10 + 0x90 + 0x00
                // = 0xA0, giving checksum 0x60.
                byte somme = (byte)(n + (a >> 8) + (a & 0xFF));
                StringBuilder ligne = new StringBuilder(":" + n.ToString("X2") + a.ToString("X4") + "00");
                for (int j = 0; j < n; j++)
                {
                    ligne.Append(octets[i + j].ToString("X2"));
                    somme += octets[i + j];
                }
                hex.Append(ligne).Append(((byte)(-somme)).ToString("X2")).Append('\n');
            }
        }

        [Fact]
        public void Bootloader_trames_adresse_et_donnees_avec_xor()
        {
            // The bootloader helpers are private and need no link, so STM8 is built with nulls and
            // reached through Appelle.
            STM8 stm8 = new STM8(null, null);
            byte[] adresse = new byte[SNXN_Bootloader_Cmd.ADDR_LEN];
            Programme.Appelle(stm8, "_bootloader_FormatAddress", 0x9080u, adresse);
            // The address goes out as 4 big-endian bytes followed by their xor: 0x00 ^ 0x00 ^ 0x90
            // ^ 0x80 = 0x10.
            Assert.Equal(new byte[] { 0x00, 0x00, 0x90, 0x80, 0x10 }, adresse);

            // trame de données : N-1, les N octets, xor de N-1 et des octets
            byte[] donnees = { 0xAA, 0x01, 0x02, 0x03 };
            // Expected value: 2 (N − 1 for three bytes) xored with the three bytes after 0xAA, 2 ^
            // 1 ^ 2 ^ 3 = 2.
            Assert.Equal((byte)(2 ^ 0x01 ^ 0x02 ^ 0x03), Programme.Appelle(stm8, "_checksum_xor", donnees, 2, 1u, 3u));
            // un seul octet : le nombre vaut 0
            Assert.Equal((byte)0x55, Programme.Appelle(stm8, "_checksum_xor", new byte[] { 0x55 }, 0, 0u, 1u));
        }
    }
}
