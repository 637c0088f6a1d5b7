using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Répond aux fenêtres modales qu'un onglet ouvre pendant un test (Mono) : chaque boîte de message
    /// est notée puis fermée par Oui (ou OK), chaque choix de fichier reçoit le chemin donné.
    /// </summary>
    public sealed class FenetresModales : IDisposable
    {
        private static readonly Type TypeMessageBox = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
        private static readonly Type TypeDialogue = typeof(Form).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm");
        private const BindingFlags Prive = BindingFlags.Instance | BindingFlags.NonPublic;

        private readonly List<string> _messages = new List<string>();
        /// <summary>Fenêtres déjà répondues, avec l'heure de la réponse : une fenêtre encore visible une seconde
        /// après (réponse arrivée avant qu'elle soit prête) est répondue à nouveau.</summary>
        private readonly Dictionary<Form, DateTime> _traitees = new Dictionary<Form, DateTime>();
        private readonly Thread _thread;
        private volatile bool _fin;

        /// <summary>Chemin rendu au prochain choix de fichier.</summary>
        public string Fichier { get; set; }

        public FenetresModales()
        {
            _thread = new Thread(Boucle) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>Textes des boîtes de message fermées, dans l'ordre.</summary>
        public List<string> Messages
        {
            get { lock (_messages) return new List<string>(_messages); }
        }

        private void Boucle()
        {
            while (!_fin)
            {
                Thread.Sleep(100);
                Form[] formes;
                try
                {
                    formes = new Form[Application.OpenForms.Count];
                    for (int i = 0; i < formes.Length; i++)
                        formes[i] = Application.OpenForms[i];
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Form forme in formes)
                {
                    if (forme == null || !forme.Visible)
                        continue;
                    bool bDejaVue = _traitees.TryGetValue(forme, out DateTime quand);
                    if (bDejaVue && DateTime.Now - quand < TimeSpan.FromSeconds(1))
                        continue;
                    if (forme.GetType() == TypeMessageBox)
                    {
                        _traitees[forme] = DateTime.Now;
                        string texte = (string)TypeMessageBox.GetField("msgbox_text", Prive).GetValue(forme);
                        MessageBoxButtons boutons = (MessageBoxButtons)TypeMessageBox.GetField("msgbox_buttons", Prive).GetValue(forme);
                        if (!bDejaVue)
                            lock (_messages)
                                _messages.Add(texte);
                        DialogResult reponse = (boutons == MessageBoxButtons.YesNo || boutons == MessageBoxButtons.YesNoCancel) ? DialogResult.Yes : DialogResult.OK;
                        forme.BeginInvoke(new Action(() => forme.DialogResult = reponse));
                    }
                    else if (forme.GetType() == TypeDialogue)
                    {
                        _traitees[forme] = DateTime.Now;
                        ChoisitFichier(forme, Fichier);
                    }
                }
            }
        }

        /// <summary>Répond au choix de fichier (fenêtre du dialogue de Mono) par le chemin donné ; false si la
        /// fenêtre n'en est pas un.</summary>
        public static bool ChoisitFichier(Form forme, string fichier)
        {
            FileDialog dialogue = forme.GetType() == TypeDialogue ? TypeDialogue.GetField("owner", Prive).GetValue(forme) as FileDialog : null;
            if (dialogue == null)
                return false;
            forme.BeginInvoke(new Action(() =>
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Prive).GetValue(dialogue)).Text = fichier;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Prive).GetValue(dialogue)).PerformClick();
            }));
            return true;
        }

        /// <summary>Fait tourner les messages du thread de l'onglet jusqu'à la condition (ou l'échéance).</summary>
        public static bool Attend(Func<bool> condition, int iMaxMs)
        {
            DateTime fin = DateTime.Now.AddMilliseconds(iMaxMs);
            while (!condition())
            {
                if (DateTime.Now > fin)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            _fin = true;
            _thread.Join(1000);
        }
    }
}
