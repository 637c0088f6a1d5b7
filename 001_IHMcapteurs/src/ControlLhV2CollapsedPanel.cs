/*
 * Defines the alarm index enum, the collapse event arguments and a user control that stacks a
 * clickable header above two group boxes, one for each alarm of a logger channel. Init stores the
 * channel and sets all the labels. FillUIAlarm then copies a CChannel's two alarms into the
 * fields, and GetAlarm checks the fields and builds a new CAlarm from them; the threshold is
 * scaled by the channel's unit factor in both directions. Folding hides the group boxes and
 * shrinks the height, so a parent can restack its panels on Collapsed. Every field edit is passed
 * on as Changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using IHM_capteurs.DataLogger.Bean.ParametersV2;
using static IHM_capteurs.DataLogger.Util_LH;

namespace IHM_capteurs
{
    /// <summary>
    /// Index des deux alarmes d'une voie (CChannel.alarm).
    /// </summary>
    public enum EAlarm
    {
        alarm0 = 0,
        alarm1 = 1
    }

    /// <summary>
    /// Carries the state the panel has just been set to. Collapse raises it both for a header click
    /// and when GetAlarm unfolds the panel.
    /// </summary>
    public class CollapseEventHandlerArgs : EventArgs
    {
        public CollapseEventHandlerArgs(bool bCollapsed)
        {
            BCallapsed = bCollapsed;
        }

        // panneau replié
        public bool BCallapsed { get; }
    }

    /// <summary>
    /// Panneau repliable de l'onglet "Alarmes" de l'enregistreur V2 : les deux alarmes d'une voie
    /// (seuil dans l'unité de la voie, hystérésis dans l'unité enregistrée, activation, téléphones,
    /// envoi des mesures, texte).
    /// </summary>
    public class ControlLhV2CollapsedPanel : UserControl
    {
        /// <summary>
        /// Heights are in pixels. A full panel is 28 + 2 × 112 = 252 high and a folded one only 28.
        /// Alarm i's box starts at 28 + i × 112, which gives 28 and 140.
        /// </summary>
        private const int HAUTEUR_ENTETE = 28;
        private const int HAUTEUR_ALARME = 112;

        public event EventHandler<CollapseEventHandlerArgs> Collapsed;
        public event EventHandler Changed;

        private EIndex_Channel m_eChannel;
        /// <summary>
        /// Starts false, so a new panel is unfolded, which matches the height the constructor sets.
        /// </summary>
        private bool m_bCollapsed;
        private readonly Button btnEntete;
        /// <summary>
        /// Index i here is the same as in CChannel.alarm and in GetAlarm's iAlarm, so only 0 and 1
        /// are valid.
        /// </summary>
        private readonly AlarmeControls[] m_alarmes = new AlarmeControls[2];

        /// <summary>
        /// Champs d'une alarme.
        /// </summary>
        private sealed class AlarmeControls
        {
            public GroupBox grpbx;
            public Label lblActivation, lblSeuil, lblSeuilUnite, lblHysteresis, lblHysteresisUnite, lblTelephones, lblTexte;
            public ComboBox cboActivation;
            public TextBox txtSeuil, txtHysteresis, txtTelephones, txtTexte;
            public CheckBox chkEnvoiMesures;
        }

        public ControlLhV2CollapsedPanel()
        {
            Width = 700;
            btnEntete = new Button { Location = new Point(0, 0), Size = new Size(Width - 4, HAUTEUR_ENTETE - 4), TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat };
            btnEntete.Click += (s, e) => Collapse(!m_bCollapsed);
            Controls.Add(btnEntete);

            for (int i = 0; i < m_alarmes.Length; i++)
            {
                AlarmeControls a = new AlarmeControls();
                a.grpbx = new GroupBox { Location = new Point(0, HAUTEUR_ENTETE + i * HAUTEUR_ALARME), Size = new Size(Width - 4, HAUTEUR_ALARME - 4) };
                a.lblActivation = new Label { Location = new Point(8, 22), Size = new Size(90, 20) };
                // Only RefreshGUILang adds items, so these lists stay empty until Init runs.
                a.cboActivation = new ComboBox { Location = new Point(100, 19), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
                a.chkEnvoiMesures = new CheckBox { Location = new Point(270, 19), Size = new Size(200, 22) };
                a.lblSeuil = new Label { Location = new Point(8, 50), Size = new Size(90, 20) };
                a.txtSeuil = new TextBox { Location = new Point(100, 47), Size = new Size(90, 20) };
                a.lblSeuilUnite = new Label { Location = new Point(194, 50), Size = new Size(60, 20) };
                a.lblHysteresis = new Label { Location = new Point(270, 50), Size = new Size(90, 20) };
                a.txtHysteresis = new TextBox { Location = new Point(362, 47), Size = new Size(90, 20) };
                a.lblHysteresisUnite = new Label { Location = new Point(456, 50), Size = new Size(70, 20) };
                a.lblTelephones = new Label { Location = new Point(8, 78), Size = new Size(90, 20) };
                a.txtTelephones = new TextBox { Location = new Point(100, 75), Size = new Size(160, 20), MaxLength = ALARME_PHONES };
                a.lblTexte = new Label { Location = new Point(270, 78), Size = new Size(90, 20) };
                a.txtTexte = new TextBox { Location = new Point(362, 75), Size = new Size(300, 20), MaxLength = ALARME_TEXT };
                a.grpbx.Controls.AddRange(new Control[] { a.lblActivation, a.cboActivation, a.chkEnvoiMesures, a.lblSeuil, a.txtSeuil, a.lblSeuilUnite,
                    a.lblHysteresis, a.txtHysteresis, a.lblHysteresisUnite, a.lblTelephones, a.txtTelephones, a.lblTexte, a.txtTexte });

                // All six inputs of both alarms share one handler, so a listener learns that
                // something changed but not which alarm or field.
                a.cboActivation.SelectedIndexChanged += doOnChanged;
                a.chkEnvoiMesures.CheckedChanged += doOnChanged;
                a.txtSeuil.TextChanged += doOnChanged;
                a.txtHysteresis.TextChanged += doOnChanged;
                a.txtTelephones.TextChanged += doOnChanged;
                a.txtTexte.TextChanged += doOnChanged;

                Controls.Add(a.grpbx);
                m_alarmes[i] = a;
            }
            Height = HAUTEUR_ENTETE + m_alarmes.Length * HAUTEUR_ALARME;
        }

        /// <summary>
        /// Must run before FillUIAlarm. It sets the channel used for the units and the factor, and
        /// it fills the activation lists whose item count FillUIAlarm checks.
        /// </summary>
        public void Init(EIndex_Channel eChannel, string sTitle)
        {
            m_eChannel = eChannel;
            RefreshGUILang();
            btnEntete.Text = (m_bCollapsed ? "+  " : "-  ") + sTitle;
        }

        public EIndex_Channel GetChannelIndex()
        {
            return m_eChannel;
        }

        /// <summary>
        /// Can be called from the header click or from code. It raises Collapsed even when the
        /// state does not change.
        /// </summary>
        public void Collapse(bool bCollapse)
        {
            m_bCollapsed = bCollapse;
            foreach (AlarmeControls a in m_alarmes)
                a.grpbx.Visible = !bCollapse;
            Height = HAUTEUR_ENTETE + (bCollapse ? 0 : m_alarmes.Length * HAUTEUR_ALARME);
            btnEntete.Text = (bCollapse ? "+  " : "-  ") + GetChannel_String(m_eChannel);
            Collapsed?.Invoke(this, new CollapseEventHandlerArgs(bCollapse));
        }

        public void RefreshGUILang()
        {
            btnEntete.Text = (m_bCollapsed ? "+  " : "-  ") + GetChannel_String(m_eChannel);
            for (int i = 0; i < m_alarmes.Length; i++)
            {
                AlarmeControls a = m_alarmes[i];
                a.grpbx.Text = string.Format(L._T_("Alarme No {0}"), i + 1);
                a.lblActivation.Text = L._T_("Activation");
                a.chkEnvoiMesures.Text = L._T_("Transmettre les mesures");
                a.lblSeuil.Text = L._T_("Seuil");
                a.lblSeuilUnite.Text = GetChannelAlarmUnit(m_eChannel);
                a.lblHysteresis.Text = L._T_("Hystérésis");
                a.lblHysteresisUnite.Text = GetChannelAlarmThresholdHyterisis(m_eChannel);
                a.lblTelephones.Text = L._T_("Téléphones");
                a.lblTexte.Text = L._T_("Texte");

                // Clearing the items drops the selection, so the index is saved and set again
                // after the three items are added back. On the first call the index is -1 and the
                // box stays unselected.
                int iIndex = a.cboActivation.SelectedIndex;
                a.cboActivation.Items.Clear();
                // The item order gives the stored activation code: 0 is off, 1 is the high
                // threshold and 2 is the low threshold.
                a.cboActivation.Items.AddRange(new object[] { L._T_("Désactivée"), L._T_("Seuil haut"), L._T_("Seuil bas") });
                a.cboActivation.SelectedIndex = iIndex;
            }
        }

        /// <summary>
        /// Remplit les deux alarmes à partir de la voie lue (seuil enregistré divisé par le facteur de
        /// l'unité de la voie : 1250 mm donne 1.25 m).
        /// </summary>
        public void FillUIAlarm(CChannel channel)
        {
            // The factor is read once for the panel's channel. channel.alarm must hold at least
            // two entries, since both boxes are filled.
            int iFactor = GetChannelAlarmUnitFactor(m_eChannel);
            for (int i = 0; i < m_alarmes.Length; i++)
            {
                AlarmeControls a = m_alarmes[i];
                CAlarm alarm = channel.alarm[i];
                // A stored activation outside the list leaves the box unselected instead of
                // throwing. So does any value read before Init has filled the list.
                a.cboActivation.SelectedIndex = (alarm.IActiviation >= 0 && alarm.IActiviation < a.cboActivation.Items.Count) ? alarm.IActiviation : -1;
                a.txtSeuil.Text = Util_strings.doubleToStringPrec((double)alarm.IThreshold / iFactor, 3);
                // The hysteresis is shown as the raw stored integer, with no unit factor applied.
                a.txtHysteresis.Text = alarm.IHysteresis.ToString();
                a.txtTelephones.Text = alarm.StrPhone_Numbers ?? "";
                a.chkEnvoiMesures.Checked = alarm.BSend_Measures;
                a.txtTexte.Text = alarm.StrText_Alarm ?? "";
            }
        }

        /// <summary>
        /// Lit l'alarme iAlarm de l'écran ; false (message affiché, panneau déplié sur le champ en
        /// erreur) si une saisie est refusée.
        /// </summary>
        public bool GetAlarm(int iAlarm, out CAlarm alarm)
        {
            alarm = null;
            // iAlarm is used directly as an array index, so any value other than 0 or 1 throws.
            AlarmeControls a = m_alarmes[iAlarm];
            int iFactor = GetChannelAlarmUnitFactor(m_eChannel);
            string sVoie = GetChannel_String(m_eChannel) + " - ";

            string sTelephones = null, sTexte = null;
            int iHysteresis = 0;
            // The checks run in the order threshold, hysteresis, phones, text and stop at the
            // first refusal, so the later fields are not read. The threshold limits are
            // int.MinValue and int.MaxValue divided by the factor, so the scaled value fits in an
            // int; with a factor of 1000 the upper limit is 2147483.647. The hysteresis must be an
            // integer from 0 to ALARME_HYSTERESIS_MM_MAX, and the phones and text have the same
            // length limits as their text boxes.
            if (!Util_forms._read_DoubleValue_In_GUI(a.txtSeuil, sVoie + string.Format(L._T_("Seuil alarme No {0}"), iAlarm + 1), true, true,
                    (double)int.MinValue / iFactor, (double)int.MaxValue / iFactor, 0.0, out double dSeuil)
                || !Util_forms._read_IntValue_In_GUI(a.txtHysteresis, sVoie + string.Format(L._T_("Hystérésis alarme No {0}"), iAlarm + 1), true, true,
                    0, ALARME_HYSTERESIS_MM_MAX, 0, out iHysteresis)
                || !Util_forms._read_StringValue_In_GUI(a.txtTelephones, sVoie + string.Format(L._T_("No des téléphones alarme No {0}"), iAlarm + 1), false, true,
                    0, ALARME_PHONES, out sTelephones)
                || !Util_forms._read_StringValue_In_GUI(a.txtTexte, sVoie + string.Format(L._T_("Texte alarme No {0}"), iAlarm + 1), false, true,
                    0, ALARME_TEXT, out sTexte))
            {
                // le panneau est déplié pour que le champ en erreur soit visible
                if (m_bCollapsed)
                    Collapse(false);
                return false;
            }

            // No selection (-1) is stored as 0, the first list item. The threshold is scaled back
            // and rounded with Math.Round's default round-to-even rule, so a scaled value of
            // 1234.5 is stored as 1234 and 1235.5 as 1236.
            alarm = new CAlarm
            {
                IActiviation = Math.Max(0, a.cboActivation.SelectedIndex),
                IThreshold = (int)Math.Round(dSeuil * iFactor),
                IHysteresis = iHysteresis,
                StrPhone_Numbers = sTelephones,
                BSend_Measures = a.chkEnvoiMesures.Checked,
                StrText_Alarm = sTexte
            };
            return true;
        }

        /// <summary>
        /// Raises any child control's change again with the panel as sender, so handlers can find
        /// the channel through GetChannelIndex.
        /// </summary>
        private void doOnChanged(object sender, EventArgs e)
        {
            Changed?.Invoke(this, e);
        }
    }
}
