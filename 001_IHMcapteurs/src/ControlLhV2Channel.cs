/*
 * Shows and edits one channel's CTransfertChannelConf as a row with a checkbox, a period count and
 * an hours/days unit list. Every user change is written straight into that conf. The dialog drives
 * the row through UpdateUIPeriod, passing whether the period is per channel and what the common
 * period is. RefreshGUILang reloads the localized texts. The m_bUpdating flag marks changes made
 * by code, so the change handler does not turn the displayed, rounded value back into the conf.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IHM_capteurs.i18n;
using static IHM_capteurs.DataLogger.Util_LH;

namespace IHM_capteurs
{
    /// <summary>
    /// Une ligne du dialogue "Contenu du transfert" (FormLhV2TransmissionTransfert) : envoi des mesures
    /// d'une voie et sa période de transmission, propre à la voie (période distincte) ou reçue du
    /// dialogue (période commune).
    /// </summary>
    public class ControlLhV2Channel : UserControl
    {
        private readonly CTransfertChannelConf m_conf;
        private readonly CheckBox chkbxEnvoi;
        private readonly NumericUpDown txtbxPeriode;
        private readonly ComboBox cboPeriodeFormat;
        private bool m_bUpdating;

        public ControlLhV2Channel(CTransfertChannelConf conf)
        {
            m_conf = conf;

            chkbxEnvoi = new CheckBox { Location = new Point(3, 4), Size = new Size(230, 20), Checked = conf.BEnabled };
            // The maximum keeps a day count times NB_SECS_JOUR within int range, so the products
            // in doOnPeriodChanged and UpdateUIPeriod cannot overflow.
            txtbxPeriode = new NumericUpDown { Location = new Point(240, 3), Size = new Size(70, 20), Maximum = int.MaxValue / NB_SECS_JOUR };
            cboPeriodeFormat = new ComboBox { Location = new Point(316, 3), Size = new Size(80, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(chkbxEnvoi);
            Controls.Add(txtbxPeriode);
            Controls.Add(cboPeriodeFormat);
            Size = new Size(400, 28);

            // The unit list is filled first because _showPeriod needs its items before it can set
            // SelectedIndex.
            RefreshGUILang();
            _showPeriod(conf.IPeriod);

            // une voie absente (conductivité sans capteur) n'est pas modifiable
            chkbxEnvoi.Enabled = conf.BAvailable;
            // The period fields stay disabled until the dialog calls UpdateUIPeriod with a
            // distinct period.
            txtbxPeriode.Enabled = cboPeriodeFormat.Enabled = false;

            chkbxEnvoi.CheckedChanged += (s, e) => m_conf.BEnabled = chkbxEnvoi.Checked;
            txtbxPeriode.ValueChanged += doOnPeriodChanged;
            cboPeriodeFormat.SelectedIndexChanged += doOnPeriodChanged;
        }

        public CTransfertChannelConf Conf => m_conf;

        public void RefreshGUILang()
        {
            m_conf.UpdateLang();
            chkbxEnvoi.Text = m_conf.SChannelName;

            // The selected unit is kept across the item reload, and the flag stops the index
            // changes from recomputing the period.
            int iIndex = cboPeriodeFormat.SelectedIndex;
            m_bUpdating = true;
            cboPeriodeFormat.Items.Clear();
            cboPeriodeFormat.Items.AddRange(new object[] { L._T_("Heures"), L._T_("Jours") });
            cboPeriodeFormat.SelectedIndex = iIndex;
            m_bUpdating = false;
        }

        /// <summary>
        /// Choix période distincte / commune : en période distincte la voie garde et édite sa propre
        /// période, sinon elle prend la période commune.
        /// </summary>
        public void UpdateUIPeriod(bool bDistinct, int iValue, EIndex_TimeUnit eUnit)
        {
            txtbxPeriode.Enabled = cboPeriodeFormat.Enabled = bDistinct && m_conf.BAvailable;
            // With a common period, the channel's own period is replaced by the common value.
            if (!bDistinct)
                UpdateUIPeriod(iValue, eUnit);
        }

        /// <summary>
        /// Période commune du dialogue (valeur dans l'unité eUnit).
        /// </summary>
        public void UpdateUIPeriod(int iValue, EIndex_TimeUnit eUnit)
        {
            int iUnitSec;
            switch (eUnit)
            {
                case EIndex_TimeUnit.Hours: iUnitSec = NB_SECS_HEURE; break;
                case EIndex_TimeUnit.Days: iUnitSec = NB_SECS_JOUR; break;
                default: return;    // unité pas encore choisie
            }
            // For example, 2 with Days stores 2 * NB_SECS_JOUR seconds.
            m_conf.IPeriod = iValue * iUnitSec;
            _showPeriod(m_conf.IPeriod);
        }

        private void _showPeriod(int iPeriodSec)
        {
            m_bUpdating = true;
            // Integer division drops any part below an hour, so 5400 s shows as 1 hour. 172800 s
            // gives 48 hours, a multiple of 24, and shows as 2 days; 90000 s gives 25 hours and
            // shows as hours.
            int iHours = iPeriodSec / NB_SECS_HEURE;
            if (iHours > 0 && iHours % 24 == 0)
            {
                txtbxPeriode.Value = iHours / 24;
                cboPeriodeFormat.SelectedIndex = (int)EIndex_TimeUnit.Days;
            }
            else
            {
                txtbxPeriode.Value = Math.Min(iHours, txtbxPeriode.Maximum);
                cboPeriodeFormat.SelectedIndex = (int)EIndex_TimeUnit.Hours;
            }
            m_bUpdating = false;
        }

        private void doOnPeriodChanged(object sender, EventArgs e)
        {
            // Without this guard, setting Value and then SelectedIndex in _showPeriod would store
            // the truncated value or a mixed unit, for example 5400 s becoming 3600 s.
            if (m_bUpdating)
                return;
            // Any index other than Days, including no selection, counts as hours.
            int iUnitSec = cboPeriodeFormat.SelectedIndex == (int)EIndex_TimeUnit.Days ? NB_SECS_JOUR : NB_SECS_HEURE;
            m_conf.IPeriod = (int)txtbxPeriode.Value * iUnitSec;
        }
    }
}
