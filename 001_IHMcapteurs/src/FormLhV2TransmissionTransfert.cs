/*
 * Shows a modal dialog for editing the transfer period of each channel and the maximum transfer
 * depth. The constructor adds one ControlLhV2Channel per channel configuration. It selects
 * "common" mode when every configuration has the same period, and "distinct" mode otherwise. The
 * common period fields and the radio buttons push their values to every channel control. After the
 * dialog closes, GetResult collects each control's Conf into a
 * FormLhV2TransmissionTransfertResult.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static IHM_capteurs.DataLogger.Util_LH;
using IHM_capteurs.Properties;

namespace IHM_capteurs
{
    public class FormLhV2TransmissionTransfert : Form, IFormLocalizable
    {
        /// <summary>
        /// Supplies the language loader used to translate this form when it is built.
        /// </summary>
        private FormPrinc m_formPrinc;

        private IContainer components = null;
        private GroupBox groupBox1;
        private Button btnClose;
        private Button bntSave;
        private FlowLayoutPanel pnlListPeriod;
        private ComboBox cboPeriodeFormat;
        private NumericUpDown txtbxPeriode;
        private Label labelPeriodeTransfert;
        private RadioButton rdbtnPeriodeDistincte;
        private RadioButton rdbtnPeriodeCommune;
        private Label labelProfMaxTransfert;
        private NumericUpDown edtProfMaxTransfert;

        public FormLhV2TransmissionTransfert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refreshes only the channel controls in the panel; the form's own controls are not
        /// retranslated here.
        /// </summary>
        void IFormLocalizable.OnLangChanged()
        {
            foreach(Control ctrl in pnlListPeriod.Controls)
            {
                if(ctrl is ControlLhV2Channel)
                    ((ControlLhV2Channel)ctrl).RefreshGUILang();
            }
        }

        public FormLhV2TransmissionTransfert(FormPrinc formPrinc, List<CTransfertChannelConf> lstChannelConfs, int NbPeriodMaxTransfert,bool bConductivityAvailable)
        {
            InitializeComponent();

            m_formPrinc = formPrinc;
            // The form is translated before any values are set, so translation does not overwrite
            // the values loaded below.
            m_formPrinc.GetLangLoader().TranslateForm(this, true, null, true);

            // NumericUpDown throws if the value is outside its 1–255 range.
            edtProfMaxTransfert.Value = NbPeriodMaxTransfert;

            int iPeriod = 0;
            bool bAllPeriodSame = true;
            bool bFirstLoop = true;

            foreach (CTransfertChannelConf conf in lstChannelConfs)
            {
                // Each control receives a new CTransfertChannelConf built from the input entry,
                // not the caller's instance.
                pnlListPeriod.Controls.Add(new ControlLhV2Channel(new CTransfertChannelConf(conf)));
                if (!bFirstLoop)
                {
                    // Each period is compared with the previous one. Periods 3600, 3600, 7200
                    // clear the flag at the third entry. With zero or one entries the flag stays
                    // true.
                    if (iPeriod != conf.IPeriod)
                    {
                        bAllPeriodSame = false;
                    }
                }
                else
                {
                    bFirstLoop = false;
                }
                iPeriod = conf.IPeriod;
            }

            if (bAllPeriodSame)
            {
                rdbtnPeriodeCommune.Checked = true;
                txtbxPeriode.Enabled = true;
                cboPeriodeFormat.Enabled = true;
                updatePeriodToUI(iPeriod);
            }
            else
            {
                // Checking this button raises its CheckedChanged event, which already sends
                // distinct mode to every channel control.
                rdbtnPeriodeDistincte.Checked = true;
                txtbxPeriode.Enabled = false;
                cboPeriodeFormat.Enabled = false;
            }
        }

        /// <summary>
        /// Converts seconds to whole hours, truncating, and shows days when the hours are a
        /// positive multiple of 24. For example, 172800 gives 48 h, shown as 2 days; 90000 gives 25
        /// hours; 5400 gives 1 hour; 0 gives 0 hours. Setting Value and SelectedIndex each raise a
        /// change event that forwards the period to every channel.
        /// </summary>
        private void updatePeriodToUI(int iPeriod)
        {
            int iPeriodInHour = (int)(iPeriod / 3600.0);
            if ((iPeriodInHour % 24 == 0) && (iPeriodInHour > 0))
            {
                int iDay = ((int)iPeriodInHour / 24);
                txtbxPeriode.Value = iDay;
                cboPeriodeFormat.SelectedIndex = (int)EIndex_TimeUnit.Days;
            }
            else
            {
                txtbxPeriode.Value = iPeriodInHour;
                cboPeriodeFormat.SelectedIndex = (int)EIndex_TimeUnit.Hours;
            }
        }

        /// <summary>
        /// The channel configurations are returned in panel order, with the max depth read from the
        /// spin box.
        /// </summary>
        public FormLhV2TransmissionTransfertResult GetResult()
        {
            FormLhV2TransmissionTransfertResult result = new FormLhV2TransmissionTransfertResult((int)edtProfMaxTransfert.Value);

            foreach (ControlLhV2Channel ctrl in pnlListPeriod.Controls.OfType<ControlLhV2Channel>())
            {
                result.AddChannelConf(ctrl.Conf);
            }

            return result;
        }

        /// <summary>
        /// Periode commune checked
        /// </summary>
        private void rdbtnPeriodeCommune_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked, so only the checked side
            // acts.
            if (rdbtnPeriodeCommune.Checked)
            {
                EnabledDistinctPeriod(false);
            }
        }

        private void rdbtnPeriodeDistincte_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbtnPeriodeDistincte.Checked)
            {
                EnabledDistinctPeriod(true);
            }
        }

        /// <summary>
        /// Indique si l'utilisateur a voulu que tous les canines aient des périodes différentes ou non.
        /// </summary>
        private void EnabledDistinctPeriod(bool bDisctinct)
        {
            // In distinct mode the common inputs are disabled and each channel edits its own
            // period.
            if (bDisctinct)
            {
                txtbxPeriode.Enabled = false;
                cboPeriodeFormat.Enabled = false;
            }
            else
            {
                txtbxPeriode.Enabled = true;
                cboPeriodeFormat.Enabled = true;
            }

            foreach (ControlLhV2Channel ctrl in pnlListPeriod.Controls.OfType<ControlLhV2Channel>())
            {
                // The current common value and unit are sent with the mode, so switching back to
                // common mode applies them immediately.
                ctrl.UpdateUIPeriod(bDisctinct, (int)txtbxPeriode.Value, (EIndex_TimeUnit)cboPeriodeFormat.SelectedIndex);
            }

        }


        /// <summary>
        /// Changing the common value or unit sends the pair to every channel without the mode flag.
        /// </summary>
        private void txtbxPeriode_ValueChanged(object sender, EventArgs e)
        {
            foreach (ControlLhV2Channel ctrl in pnlListPeriod.Controls.OfType<ControlLhV2Channel>())
            {
                ctrl.UpdateUIPeriod((int)txtbxPeriode.Value, (EIndex_TimeUnit)cboPeriodeFormat.SelectedIndex);
            }
        }

        private void cboPeriodeFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ControlLhV2Channel ctrl in pnlListPeriod.Controls.OfType<ControlLhV2Channel>())
            {
                ctrl.UpdateUIPeriod((int)txtbxPeriode.Value, (EIndex_TimeUnit)cboPeriodeFormat.SelectedIndex);
            }
        }

        /// <summary>
        /// Standard disposal: the designer container is released only when disposing is true, then
        /// the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLhV2TransmissionTransfert));
            this.groupBox1 = new GroupBox();
            this.edtProfMaxTransfert = new NumericUpDown();
            this.labelProfMaxTransfert = new Label();
            this.rdbtnPeriodeDistincte = new RadioButton();
            this.rdbtnPeriodeCommune = new RadioButton();
            this.cboPeriodeFormat = new ComboBox();
            this.txtbxPeriode = new NumericUpDown();
            this.labelPeriodeTransfert = new Label();
            this.pnlListPeriod = new FlowLayoutPanel();
            this.btnClose = new Button();
            this.bntSave = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.edtProfMaxTransfert)).BeginInit();
            ((ISupportInitialize)(this.txtbxPeriode)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.edtProfMaxTransfert);
            this.groupBox1.Controls.Add(this.labelProfMaxTransfert);
            this.groupBox1.Controls.Add(this.rdbtnPeriodeDistincte);
            this.groupBox1.Controls.Add(this.rdbtnPeriodeCommune);
            this.groupBox1.Controls.Add(this.cboPeriodeFormat);
            this.groupBox1.Controls.Add(this.txtbxPeriode);
            this.groupBox1.Controls.Add(this.labelPeriodeTransfert);
            this.groupBox1.Controls.Add(this.pnlListPeriod);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // edtProfMaxTransfert
            // 
            resources.ApplyResources(this.edtProfMaxTransfert, "edtProfMaxTransfert");
            this.edtProfMaxTransfert.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.edtProfMaxTransfert.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.edtProfMaxTransfert.Name = "edtProfMaxTransfert";
            this.edtProfMaxTransfert.Value = new decimal(new int[] { 23, 0, 0, 0 });
            // 
            // labelProfMaxTransfert
            // 
            resources.ApplyResources(this.labelProfMaxTransfert, "labelProfMaxTransfert");
            this.labelProfMaxTransfert.Name = "labelProfMaxTransfert";
            // 
            // rdbtnPeriodeDistincte
            // 
            resources.ApplyResources(this.rdbtnPeriodeDistincte, "rdbtnPeriodeDistincte");
            this.rdbtnPeriodeDistincte.Name = "rdbtnPeriodeDistincte";
            this.rdbtnPeriodeDistincte.UseVisualStyleBackColor = true;
            this.rdbtnPeriodeDistincte.CheckedChanged += new EventHandler(this.rdbtnPeriodeDistincte_CheckedChanged);
            // 
            // rdbtnPeriodeCommune
            // 
            resources.ApplyResources(this.rdbtnPeriodeCommune, "rdbtnPeriodeCommune");
            this.rdbtnPeriodeCommune.Checked = true;
            this.rdbtnPeriodeCommune.Name = "rdbtnPeriodeCommune";
            this.rdbtnPeriodeCommune.TabStop = true;
            this.rdbtnPeriodeCommune.UseVisualStyleBackColor = true;
            this.rdbtnPeriodeCommune.CheckedChanged += new EventHandler(this.rdbtnPeriodeCommune_CheckedChanged);
            // 
            // cboPeriodeFormat
            // 
            resources.ApplyResources(this.cboPeriodeFormat, "cboPeriodeFormat");
            this.cboPeriodeFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPeriodeFormat.FormattingEnabled = true;
            this.cboPeriodeFormat.Items.AddRange(new object[] {
                resources.GetString("cboPeriodeFormat.Items"),
                resources.GetString("cboPeriodeFormat.Items1")});
            this.cboPeriodeFormat.Name = "cboPeriodeFormat";
            this.cboPeriodeFormat.SelectedIndexChanged += new EventHandler(this.cboPeriodeFormat_SelectedIndexChanged);
            // 
            // txtbxPeriode
            // 
            resources.ApplyResources(this.txtbxPeriode, "txtbxPeriode");
            this.txtbxPeriode.Maximum = new decimal(new int[] { 1215752192, 23, 0, 0 });
            this.txtbxPeriode.Name = "txtbxPeriode";
            this.txtbxPeriode.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtbxPeriode.ValueChanged += new EventHandler(this.txtbxPeriode_ValueChanged);
            // 
            // labelPeriodeTransfert
            // 
            resources.ApplyResources(this.labelPeriodeTransfert, "labelPeriodeTransfert");
            this.labelPeriodeTransfert.Name = "labelPeriodeTransfert";
            // 
            // pnlListPeriod
            // 
            resources.ApplyResources(this.pnlListPeriod, "pnlListPeriod");
            this.pnlListPeriod.Name = "pnlListPeriod";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // bntSave
            // 
            resources.ApplyResources(this.bntSave, "bntSave");
            this.bntSave.DialogResult = DialogResult.OK;
            this.bntSave.Name = "bntSave";
            this.bntSave.UseVisualStyleBackColor = true;
            // 
            // FormLhV2TransmissionTransfert
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bntSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLhV2TransmissionTransfert";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.edtProfMaxTransfert)).EndInit();
            ((ISupportInitialize)(this.txtbxPeriode)).EndInit();
            this.ResumeLayout(false);
        }

    }

    /// <summary>
    /// Holds what the dialog returns: the max transfer depth and the channel configurations
    /// collected by GetResult.
    /// </summary>
    public class FormLhV2TransmissionTransfertResult
    {
        private List<CTransfertChannelConf> m_lstChannelConf = null;
        public List<CTransfertChannelConf> LstChannelConf
        {
            get
            {
                // The internal list itself is returned, so a caller's changes affect this result.
                return m_lstChannelConf;
            }
        }

        public int NbPeriodMaxTransfert
        {
            get { return m_NbPeriodMaxTransfert; }
        }

        /// <summary>
        /// Stays 1 when the parameterless constructor is used.
        /// </summary>
        private int m_NbPeriodMaxTransfert = 1;

        public FormLhV2TransmissionTransfertResult()
        {
            m_lstChannelConf = new List<CTransfertChannelConf>();
        }

        public FormLhV2TransmissionTransfertResult(int NbPeriodMaxTransfert)
        {
            m_lstChannelConf = new List<CTransfertChannelConf>();
            m_NbPeriodMaxTransfert = NbPeriodMaxTransfert;
        }

        public void AddChannelConf(CTransfertChannelConf conf)
        {
            m_lstChannelConf.Add(conf);
        }


    }
}
