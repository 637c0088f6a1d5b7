/*
 * Drives the main window the way the program builds it, against a multicanal server listening on
 * port 31000 that is reused if it already answers and otherwise started and later killed. Private
 * fields of FormPrinc are read by reflection and buttons are clicked directly. A background thread
 * polls the open forms, records the text of each message box and closes it with OK, so a modal box
 * never blocks the test. The tests cover the product list from the configuration XML, the tab
 * created for each product, connecting and disconnecting, switching language, and refusing to
 * connect when no product is selected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using IHM_capteurs.Utils;
using Xunit;
using static IHM_capteurs.Tests.FenetresModales;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Remplaçant du serveur multicanal sur le port que FormPrinc joint (127.0.0.1:31000), lancé
    /// s'il n'y répond pas déjà, arrêté à la fin s'il a été lancé ici.
    /// </summary>
    public class ServeurPortFormPrinc : IDisposable
    {
        public const int PORT = 31000;
        /// <summary>
        /// Null when the port already answered at construction; Dispose then leaves that server
        /// running.
        /// </summary>
        private readonly Process _serveur;

        public ServeurPortFormPrinc() : this(null, null)
        {
        }

        // Serveur lancé avec une variable d'environnement (ex. LH_VERSION=2 : enregistreur LH V2).
        protected ServeurPortFormPrinc(string sVariable, string sValeur)
        {
            // A server that already listens is reused as is, and the environment variable is not
            // applied to it.
            if (Repond())
                return;
            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ServeurPortFormPrinc).Assembly.CodeBase).LocalPath), "MulticanalServer.exe");
            // The type "Mono.Runtime" exists only under Mono. There the command is "mono" with the
            // quoted exe path then the port, for example "\"/out/MulticanalServer.exe\" 31000".
            // Otherwise the exe is run directly with the port as its only argument.
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + PORT)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            if (sVariable != null)
                psi.EnvironmentVariables[sVariable] = sValeur;
            // With output redirected, both pipes must be drained. The empty handlers and the
            // asynchronous reads keep the pipes emptied, so the server never blocks on a full
            // pipe.
            _serveur = Process.Start(psi);
            // sa sortie est lue (et laissée) : il ne dépend pas de celle des tests
            _serveur.OutputDataReceived += (s, e) => { };
            _serveur.ErrorDataReceived += (s, e) => { };
            _serveur.BeginOutputReadLine();
            _serveur.BeginErrorReadLine();
            // Probes every 100 ms for up to 20 s. The constructor returns even if the port never
            // answers, and connection checks in the tests then fail.
            Stopwatch sw = Stopwatch.StartNew();
            while (!Repond() && sw.ElapsedMilliseconds < 20000)
                Thread.Sleep(100);
        }

        private static bool Repond()
        {
            try
            {
                using (TcpClient essai = new TcpClient())
                {
                    essai.Connect(IPAddress.Loopback, PORT);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Kills only a process started by this fixture, and waits up to 5 s for it to exit.
        /// </summary>
        public void Dispose()
        {
            if (_serveur != null && !_serveur.HasExited)
            {
                _serveur.Kill();
                _serveur.WaitForExit(5000);
            }
        }
    }

    /// <summary>
    /// La fenêtre principale comme Program la construit (new FormPrinc(args), dossier de travail : le
    /// dossier de sortie avec param/, lang/ et img/), contre le remplaçant du serveur multicanal.
    /// Même collection que les autres tests du serveur : les applis sont des singletons.
    /// </summary>
    [Collection("ServeurMulticanal")]
    public class FenetrePrincipaleTests : IClassFixture<ServeurPortFormPrinc>, IDisposable
    {
        private const BindingFlags Prive = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// The Mono message box window type. If this runtime has no such type, this is null and no
        /// open form will match it.
        /// </summary>
        private static readonly Type TypeMessageBox = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

        private readonly FormPrinc _form;
        private readonly List<string> _messages = new List<string>();
        private readonly Thread _fermeMessages;
        /// <summary>
        /// Volatile so that the polling thread sees the stop request set by Dispose.
        /// </summary>
        private volatile bool _fin;

        /// <summary>
        /// The polling thread starts before the form, so a message box shown during construction is
        /// closed as well. French is written to the registry first, so the form starts with the
        /// French texts the tests expect.
        /// </summary>
        public FenetrePrincipaleTests()
        {
            _fermeMessages = new Thread(FermeMessages) { IsBackground = true };
            _fermeMessages.Start();

            Util_Registry.WriteLangInRegistry("fr");
            _form = new FormPrinc(new string[0]);
            _form.Show();
            // le worker de démarrage joint le serveur et crée l'évènement des réponses
            Assert.True(Attend(() => !Champ<System.ComponentModel.BackgroundWorker>("bgWorkerMulticanal").IsBusy, 20000));
        }

        /// <summary>
        /// The form is closed first; then the polling thread is told to stop and given up to 1 s to
        /// finish.
        /// </summary>
        public void Dispose()
        {
            _form.Close();
            _form.Dispose();
            _fin = true;
            _fermeMessages.Join(1000);
        }

        /// <summary>
        /// Reads a private instance field of the form by name. A misspelled name gives a null
        /// FieldInfo and throws.
        /// </summary>
        private T Champ<T>(string nom)
        {
            return (T)typeof(FormPrinc).GetField(nom, Prive).GetValue(_form);
        }

        // Note le texte de chaque boîte de message (Mono) et la ferme par OK.
        private void FermeMessages()
        {
            // Keeps a box from being recorded twice while it is still visible between the close
            // request and its disappearance.
            HashSet<Form> vues = new HashSet<Form>();
            while (!_fin)
            {
                Thread.Sleep(100);
                try
                {
                    // A copy of the open forms is taken, because the collection can change while
                    // it is being walked.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f.GetType() != TypeMessageBox || !f.Visible || !vues.Add(f))
                            continue;
                        lock (_messages)
                            _messages.Add((string)TypeMessageBox.GetField("msgbox_text", Prive).GetValue(f));
                        // The form belongs to the UI thread, so DialogResult is set there through
                        // BeginInvoke. Setting it ends the modal box with OK.
                        f.BeginInvoke(new Action(() => f.DialogResult = DialogResult.OK));
                    }
                }
                catch (Exception)
                {
                    // liste des fenêtres changée pendant la lecture : relue au tour suivant
                }
            }
        }

        /// <summary>
        /// Returns the Nom element of every Produit, in document order; a Produit without Nom gives
        /// null.
        /// </summary>
        private static string[] NomsConfig(string fichier)
        {
            return XDocument.Load(fichier).Descendants("Produit").Select(p => (string)p.Element("Nom")).ToArray();
        }

        [Fact]
        public void Liste_des_produits_lue_de_la_config()
        {
            string[] noms = NomsConfig("param/IHM_capteurs.xml");

            Assert.Equal(10, noms.Length);
            // The combo box must list the same names in the same order as the file.
            Assert.Equal(noms, Champ<ComboBox>("cbProduit").Items.Cast<object>().Select(o => o.ToString()).ToArray());
            // mêmes noms dans le fichier anglais : le choix par nom de FormPrinc en dépend
            Assert.Equal(noms, NomsConfig("param/IHM_capteurs.en.xml"));
        }

        /// <summary>
        /// Several radar products share TabControlRadar, so only the type of the tab is checked,
        /// not its identity.
        /// </summary>
        [Fact]
        public void Le_choix_du_produit_cree_son_onglet()
        {
            Dictionary<string, Type> onglets = new Dictionary<string, Type>
            {
                { "Radius", typeof(TabRadiusControl) },
                { "Valrifen", typeof(TabBaseRadioControl) },
                { "Sondes", typeof(TabSondeSNXNControl) },
                { "LH(C)", typeof(TabSondeForageControl) },
                { "LH(C) V2", typeof(TabSondeForageControlV2) },
                { "ADP-USB", typeof(TabControlADPUSB) },
                { "Cruzoe", typeof(TabControlRadar) },
                { "CR420", typeof(TabControlRadar) },
                { "NRV-RS485", typeof(TabControlRadar) },
                { "NRV-4/20", typeof(TabControlRadar) },
            };
            ComboBox cbProduit = Champ<ComboBox>("cbProduit");
            Panel panelCenter = Champ<Panel>("panelCenter");
            foreach (KeyValuePair<string, Type> onglet in onglets)
            {
                cbProduit.SelectedItem = onglet.Key;

                TabControlPere tab = Champ<TabControlPere>("_tabAffiche");
                Assert.IsType(onglet.Value, tab);
                // Exactly one tab may sit in panelCenter, which shows that the previous product's
                // tab was removed.
                Assert.Same(tab, panelCenter.Controls.OfType<TabControlPere>().Single());
                Assert.NotEqual("", Champ<RichTextBox>("richTextBoxDesc").Text);
            }
        }

        [Fact]
        public void Chaque_onglet_atteint_dans_la_fenetre_ou_par_son_defilement()
        {
            ComboBox cbProduit = Champ<ComboBox>("cbProduit");
            foreach (object produit in cbProduit.Items)
            {
                cbProduit.SelectedItem = produit;
                // The product name is the failure message, so a failure shows which tab was
                // unreachable.
                Assert.True(Programme.Atteignable(Champ<TabControlPere>("_tabAffiche")), produit.ToString());
            }
        }

        [Fact]
        public void Connexion_puis_deconnexion_d_un_produit()
        {
            Champ<ComboBox>("cbProduit").SelectedItem = "ADP-USB";
            Button btnConnexion = Champ<Button>("btnConnexion");

            // The connection is complete when the click returns: the state and the button text are
            // checked at once, and the product can no longer be changed.
            btnConnexion.PerformClick();
            Assert.True(_form.IsConnect);
            Assert.Equal("Déconnexion", btnConnexion.Text);
            Assert.False(Champ<ComboBox>("cbProduit").Enabled);

            btnConnexion.PerformClick();
            // Disconnection is awaited for up to 5 s, because the button text changes back later.
            // No message box may have appeared during the whole sequence.
            Assert.True(Attend(() => btnConnexion.Text == "Connexion", 5000));
            Assert.False(_form.IsConnect);
            Assert.True(Champ<ComboBox>("cbProduit").Enabled);
            lock (_messages)
                Assert.Empty(_messages);
        }

        [Fact]
        public void Le_changement_de_langue_traduit_les_textes()
        {
            ToolStripMenuItem langues = _form.GetMenu_LangItem();
            Label labelProduit = Champ<Label>("labelProduit");
            Assert.Equal("Produit :", labelProduit.Text);
            // onglet du produit choisi : ses contrôles (messages1.txt) et les en-têtes de sa table (catalogue)
            Champ<ComboBox>("cbProduit").SelectedItem = "Sondes";
            TabControlPere onglet = Champ<TabControlPere>("_tabAffiche");
            // Finds a control of the tab by name through every nesting level; Single requires that
            // exactly one control has that name.
            Func<string, Control> controle = nom => onglet.Controls.Find(nom, true).Single();
            DataGridView tableHD = (DataGridView)controle("dataGridViewHD");

            // Languages are switched through the menu item with that text. Labels, tab pages and
            // grid headers already created must all be retranslated in place.
            langues.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "English").PerformClick();
            Assert.Equal("Product:", labelProduit.Text);
            Assert.Equal("Connect", Champ<Button>("btnConnexion").Text);
            Assert.Equal("Language", langues.Text);
            Assert.Equal("Pressure at 4 mA:", controle("labelPress4").Text);
            Assert.Equal("Height/flow table", controle("tabTableHD").Text);
            Assert.Equal("Flow", tableHD.Columns[1].HeaderText);

            langues.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Français").PerformClick();
            Assert.Equal("Produit :", labelProduit.Text);
            Assert.Equal("Connexion", Champ<Button>("btnConnexion").Text);
            Assert.Equal("Pression à 4 mA :", controle("labelPress4").Text);
            Assert.Equal("Table hauteur/débit", controle("tabTableHD").Text);
            Assert.Equal("Débit", tableHD.Columns[1].HeaderText);
        }

        [Fact]
        public void Connexion_refusee_sans_produit()
        {
            // No product is selected, so the click only shows a message box, which the polling
            // thread records and closes.
            Champ<Button>("btnConnexion").PerformClick();

            Assert.True(Attend(() => { lock (_messages) return _messages.Count > 0; }, 5000));
            lock (_messages)
                Assert.Equal(new[] { "Veuillez sélectionner un produit et un type de connexion" }, _messages);
            Assert.False(_form.IsConnect);
        }
    }
}
