using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IHM_capteurs.DataLogger;
using IHM_capteurs.Formes;
using IHM_capteurs.Utils;
using Xunit;
using static IHM_capteurs.Tests.FenetresModales;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Onglet d'un enregistreur LH (TOnglet) tel que FormPrinc le crée et le connecte pour le produit
    /// choisi, contre le remplaçant de l'enregistreur LH sur le port de FormPrinc : base commune des
    /// tests des onglets "LH(C)" et "LH(C) V2".
    /// </summary>
    public abstract class OngletLH<TOnglet> : IDisposable where TOnglet : TabControlPere
    {
        protected const BindingFlags Prive = BindingFlags.Instance | BindingFlags.NonPublic;
        protected static readonly Type TypeMessageBox = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

        protected readonly FormPrinc _form;
        protected readonly TOnglet _tab;
        // Textes des boîtes de message, et fenêtres ouvertes par l'onglet (nom du type : titre|contenu)
        protected readonly List<string> _messages = new List<string>();
        protected readonly List<string> _fenetres = new List<string>();
        // Chemin rendu au choix de fichier
        protected volatile string _fichier;
        private readonly Thread _fermeFenetres;
        private volatile bool _fin;

        protected OngletLH(string sProduit)
        {
            _fermeFenetres = new Thread(FermeFenetres) { IsBackground = true };
            _fermeFenetres.Start();

            Util_Registry.WriteLangInRegistry("fr");
            _form = new FormPrinc(new string[0]);
            _form.Show();
            Assert.True(Attend(() => !Champ<System.ComponentModel.BackgroundWorker>(_form, "bgWorkerMulticanal").IsBusy, 20000));
            Champ<ComboBox>(_form, "cbProduit").SelectedItem = sProduit;
            Champ<Button>(_form, "btnConnexion").PerformClick();
            Assert.True(_form.IsConnect, string.Join("\n", _messages));
            _tab = Champ<TOnglet>(_form, "_tabAffiche");
        }

        public void Dispose()
        {
            if (_form.IsConnect)
                Champ<Button>(_form, "btnConnexion").PerformClick();
            _form.Close();
            _form.Dispose();
            _fin = true;
            _fermeFenetres.Join(1000);
        }

        protected static T Champ<T>(object o, string nom)
        {
            return (T)o.GetType().GetField(nom, Prive).GetValue(o);
        }

        protected T Onglet<T>(string nom)
        {
            return Champ<T>(_tab, nom);
        }

        // Clic sur un bouton de l'onglet, quelle que soit la page affichée, dès qu'il est actif
        // (une lecture précédente le réactive à sa fin, après la fermeture de sa fenêtre d'attente).
        protected void Clique(string nomBouton)
        {
            Button bouton = Onglet<Button>(nomBouton);
            Assert.True(Attend(() => bouton.Enabled, 5000), nomBouton);
            typeof(Button).GetMethod("OnClick", Prive).Invoke(bouton, new object[] { EventArgs.Empty });
        }

        protected object Appelle(string methode, params object[] args)
        {
            return typeof(TOnglet).GetMethod(methode, Prive).Invoke(_tab, args);
        }

        protected bool AttendMessage(string sTexte)
        {
            return Attend(() => { lock (_messages) return _messages.Any(m => m.Contains(sTexte)); }, 15000);
        }

        protected bool AttendFenetre(string sDebut)
        {
            return Attend(() => { lock (_fenetres) return _fenetres.Any(m => m.StartsWith(sDebut)); }, 20000);
        }

        // Répond "Oui" (ou OK) à chaque boîte de message et ferme les fenêtres ouvertes par l'onglet
        // après avoir noté leur contenu.
        private void FermeFenetres()
        {
            HashSet<Form> vues = new HashSet<Form>();
            while (!_fin)
            {
                Thread.Sleep(100);
                try
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!f.Visible || !f.IsHandleCreated || vues.Contains(f))
                            continue;
                        if (f.GetType() == TypeMessageBox)
                        {
                            vues.Add(f);
                            lock (_messages)
                                _messages.Add((string)TypeMessageBox.GetField("msgbox_text", Prive).GetValue(f));
                            f.BeginInvoke(new Action(() => f.DialogResult = DialogResult.Yes));
                        }
                        else if (_fichier != null && FenetresModales.ChoisitFichier(f, _fichier))
                        {
                            vues.Add(f);
                        }
                        else if (f is FormDisplayTable || f is FormSfpInfos || f is FormDataLoggerGraph || f is FormLhAide || f is FormLhV2Aide)
                        {
                            vues.Add(f);
                            f.BeginInvoke(new Action(() =>
                            {
                                lock (_fenetres)
                                    _fenetres.Add(f.GetType().Name + " : " + f.Text + "|" + TexteDe(f));
                                f.DialogResult = DialogResult.OK;
                                f.Close();
                            }));
                        }
                    }
                }
                catch (Exception)
                {
                    // liste des fenêtres changée pendant la lecture : relue au tour suivant
                }
            }
        }

        private static string TexteDe(Control c)
        {
            List<string> textes = new List<string>();
            foreach (Control e in c.Controls)
            {
                if (e is DataGridView g)
                    foreach (DataGridViewRow r in g.Rows)
                        textes.Add(string.Join(";", r.Cells.Cast<DataGridViewCell>().Select(x => Convert.ToString(x.Value))));
                else if (e is Label || e is TextBox)
                    textes.Add(e.Text);
                textes.Add(TexteDe(e));
            }
            return string.Join("|", textes.Where(t => t.Length > 0));
        }

        protected double Valeur(string nomTexte)
        {
            return double.Parse(Onglet<TextBox>(nomTexte).Text, CultureInfo.CurrentCulture);
        }

    }
}
