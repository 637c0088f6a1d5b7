using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.Formes
{
    /// <summary>
    /// Fenêtre d'attente montrée (ShowDialog) pendant le travail d'un BackgroundWorker : texte, barre de
    /// progression mise à jour par le worker (MajProgessBar), bouton Annuler qui termine le dialogue par
    /// DialogResult.Cancel. Le worker signale sa fin par AutoReset et peut rendre un code (ReturnCode).
    /// </summary>
    public class WaitForm : Form
    {
        public Label LabelWait;
        public Button ButtonCancel;
        public AutoResetEvent AutoReset = new AutoResetEvent(false);
        public int ReturnCode { get; set; }

        readonly ProgressBar m_progressBar;
        readonly Control m_owner;
        readonly bool m_bCenterOnOwner;

        private delegate void d_majProgressBar(int iPercent);

        /// <param name="owner">contrôle qui lance l'attente</param>
        /// <param name="bCenterOnOwner">true : centrée sur owner ; false : centrée sur l'écran</param>
        public WaitForm(Control owner, bool bCenterOnOwner)
        {
            m_owner = owner;
            m_bCenterOnOwner = bCenterOnOwner;

            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 120);
            StartPosition = FormStartPosition.CenterScreen;

            LabelWait = new Label { Location = new Point(12, 12), Size = new Size(336, 36), Text = L._T_("Veuillez patienter") + " ..." };
            m_progressBar = new ProgressBar { Location = new Point(12, 52), Size = new Size(336, 20), Minimum = 0, Maximum = 100 };
            ButtonCancel = new Button { Location = new Point(273, 84), Size = new Size(75, 26), Text = L._T_("Annuler"), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { LabelWait, m_progressBar, ButtonCancel });
            CancelButton = ButtonCancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_bCenterOnOwner && m_owner != null && m_owner.IsHandleCreated)
                Util_forms.CenterForm(this, m_owner);
        }

        /// <summary>
        /// Un worker rapide peut avoir fini (AutoReset, puis DialogResult) avant l'affichage, et
        /// ShowDialog remet DialogResult à None : le dialogue se ferme alors ici.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (AutoReset.WaitOne(0))
            {
                AutoReset.Set();
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Progression en pourcentage (0..100), appelable depuis le thread du worker.
        /// </summary>
        public void MajProgessBar(int iPercent)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new d_majProgressBar(MajProgessBar), iPercent);
                return;
            }
            m_progressBar.Value = Math.Max(m_progressBar.Minimum, Math.Min(m_progressBar.Maximum, iPercent));
        }
    }
}
