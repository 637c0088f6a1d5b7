/*
 * Provides a minimal product tab with three labels: a version title, the version read from the
 * product and a status line. Connect_actions resets the tab, checks that the main form is
 * connected and fills in the version from the product info string. Deconnect_actions clears the
 * version and resets the status. Every setting action is refused through the base class, and
 * SetLabelState can be called from any thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IHM_capteurs.i18n;

namespace IHM_capteurs
{
    /// <summary>
    /// Onglet simple que FormPrinc montre pour un nom de produit qu'il ne connaît pas : rien à régler,
    /// il montre à la connexion la version lue par info_produit et l'état donné par SetLabelState.
    /// </summary>
    public sealed class TabControlDefault : TabControlPere, IFormLocalizable
    {
        readonly Label labelTitreVersion;
        readonly Label labelVersion;
        readonly Label labelState;

        /// <summary>
        /// Delegate type used to call SetLabelState again on the UI thread.
        /// </summary>
        private delegate void d_SetLabelState(int id, string str, Color color);

        /// <summary>
        /// The title text is set at the end of the constructor through IFormLocalizable. The method
        /// is an explicit interface implementation, so a cast is needed to reach it.
        /// </summary>
        public TabControlDefault()
        {
            Name = "TabControlDefault";
            Size = new Size(780, 90);

            labelTitreVersion = new Label { Name = "labelTitreVersion", Location = new Point(12, 16), Size = new Size(160, 20) };
            labelVersion = new Label { Name = "labelVersion", Location = new Point(176, 16), Size = new Size(200, 20) };
            labelState = new Label { Name = "labelState", Location = new Point(12, 48), Size = new Size(700, 20) };
            Controls.AddRange(new Control[] { labelTitreVersion, labelVersion, labelState });
            ((IFormLocalizable)this).OnLangChanged();
        }

        void IFormLocalizable.OnLangChanged()
        {
            labelTitreVersion.Text = L._T_("Version du produit :");
        }

        #region override from TabControlPere
        /// <summary>
        /// Le produit est placé dans panelCenter de FormPrinc.
        /// </summary>
        public override FormPrinc GetFormPrinc()
        {
            // Returns null while the tab is not yet placed in a FormPrinc; Connect_actions tests
            // for that before going on.
            return FindForm() as FormPrinc;
        }

        public override bool Connect_actions(string type, string dataFilePath, string xmlFileMesures, bool bConnectProduct)
        {
            // The type and file arguments are ignored, so this tab always connects the same way.
            return Connect_actions(bConnectProduct);
        }

        public override bool Connect_actions(bool bConnectProduct)
        {
            // The version label is cleared before the connection test, so a failed attempt or a
            // disconnected form shows no old version.
            InitTabControlPereData();
            labelVersion.Text = "";

            FormPrinc formPrinc = GetFormPrinc();
            if (formPrinc == null || !formPrinc.IsConnect)
                return false;

            return InitInfosVersion(bConnectProduct);
        }

        /// <summary>
        /// Réponse "info_produit nom pid version n°série ..." : la version est le 4e champ.
        /// </summary>
        public override bool InitInfosVersion(bool bConnectProduct)
        {
            string sInfos = GetFormPrinc().getInfosProduit();
            // An empty answer counts as a failure. An answer with fewer than four space-separated
            // fields is only written to the console and still returns true. With an answer such as
            // "a b c d", the version taken is "d".
            if (sInfos.Length == 0)
                return false;

            string[] strTemp = sInfos.Split(' ');
            if (strTemp.Length >= 4)
                ReadVersion(0, strTemp[3]);
            else
                Console.WriteLine("Reponse MC pour les infos produit :" + sInfos);
            return true;
        }

        public override bool ReadVersion(int idSensor, string sVersionDevice)
        {
            // labelVersion is passed as the label to fill, and idSensor is passed through
            // unchanged.
            return ReadVersion(idSensor, sVersionDevice, 1, labelVersion);
        }

        public override bool Deconnect_actions(bool bForce = false)
        {
            labelVersion.Text = "";
            ResetLabelState(0);
            return true;
        }

        // Rien à lire, écrire ou régler sur ce produit : chaque action le dit et n'est pas faite.
        public override void SaveFile(string strFile)
        {
            NonImplemented_LoadFile();
        }

        public override void ChargeFile(string strFile)
        {
            NonImplemented_LoadFile();
        }

        public override bool MiseAHeure_Click(DateTime newValeur)
        {
            NonImplemented_LoadFile();
            return false;
        }

        public override bool MiseEchelle_Click(double newValeur, ContainerControl parentControl)
        {
            NonImplemented_LoadFile();
            return false;
        }

        public override bool Enregistrer_Parametres(bool bMessageIfOk)
        {
            NonImplemented_LoadFile();
            return false;
        }

        /// <summary>
        /// The id is ignored because the tab has only one status label. When called from a worker
        /// thread, such as SoftUpdate's DoWork, the call is queued with BeginInvoke and returns
        /// before the label changes.
        /// </summary>
        public override void SetLabelState(int id, string str, Color color)
        {
            if (labelState.InvokeRequired)
            {
                labelState.BeginInvoke(new d_SetLabelState(SetLabelState), id, str, color);
            }
            else
            {
                labelState.Text = str;
                labelState.ForeColor = color;
            }
        }
        #endregion
    }
}
