namespace IHM_capteurs
{
    partial class FormPrinc
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrinc));
            this.btnConnexion = new System.Windows.Forms.Button();
            this.labelProduit = new System.Windows.Forms.Label();
            this.labelTypeConnex = new System.Windows.Forms.Label();
            this.cbProduit = new System.Windows.Forms.ComboBox();
            this.cbTypeConnex = new System.Windows.Forms.ComboBox();
            this.btnQuitter = new System.Windows.Forms.Button();
            this.richTextBoxDesc = new System.Windows.Forms.RichTextBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.pictureBoxLed = new System.Windows.Forms.PictureBox();
            this.pictureBoxPara = new System.Windows.Forms.PictureBox();
            this.cbBoxAdrRadio = new System.Windows.Forms.ComboBox();
            this.labelAdrRadio = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.pictureBoxProduit = new System.Windows.Forms.PictureBox();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fichierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ouvrirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enregistrerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enregistrerSousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ParametrestoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.langToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aProposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bgWorkerMulticanal = new System.ComponentModel.BackgroundWorker();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPara)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProduit)).BeginInit();
            this.panelCenter.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConnexion
            // 
            resources.ApplyResources(this.btnConnexion, "btnConnexion");
            this.btnConnexion.Name = "btnConnexion";
            this.btnConnexion.UseVisualStyleBackColor = true;
            this.btnConnexion.Click += new System.EventHandler(this.btnConnexion_Click);
            // 
            // labelProduit
            // 
            resources.ApplyResources(this.labelProduit, "labelProduit");
            this.labelProduit.Name = "labelProduit";
            // 
            // labelTypeConnex
            // 
            resources.ApplyResources(this.labelTypeConnex, "labelTypeConnex");
            this.labelTypeConnex.Name = "labelTypeConnex";
            // 
            // cbProduit
            // 
            this.cbProduit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbProduit, "cbProduit");
            this.cbProduit.FormattingEnabled = true;
            this.cbProduit.Name = "cbProduit";
            this.cbProduit.SelectedIndexChanged += new System.EventHandler(this.cbProduit_SelectedIndexChanged);
            // 
            // cbTypeConnex
            // 
            this.cbTypeConnex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbTypeConnex, "cbTypeConnex");
            this.cbTypeConnex.FormattingEnabled = true;
            this.cbTypeConnex.Name = "cbTypeConnex";
            this.cbTypeConnex.SelectedIndexChanged += new System.EventHandler(this.cbTypeConnex_SelectedIndexChanged);
            // 
            // btnQuitter
            // 
            this.btnQuitter.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnQuitter, "btnQuitter");
            this.btnQuitter.Name = "btnQuitter";
            this.btnQuitter.UseVisualStyleBackColor = true;
            this.btnQuitter.Click += new System.EventHandler(this.btnQuitter_Click);
            // 
            // richTextBoxDesc
            // 
            resources.ApplyResources(this.richTextBoxDesc, "richTextBoxDesc");
            this.richTextBoxDesc.Name = "richTextBoxDesc";
            this.richTextBoxDesc.ReadOnly = true;
            // 
            // panelTop
            // 
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Controls.Add(this.btnConnexion);
            this.panelTop.Controls.Add(this.pictureBoxLed);
            this.panelTop.Controls.Add(this.cbProduit);
            this.panelTop.Controls.Add(this.labelProduit);
            this.panelTop.Controls.Add(this.pictureBoxPara);
            this.panelTop.Controls.Add(this.cbTypeConnex);
            this.panelTop.Controls.Add(this.labelTypeConnex);
            this.panelTop.Controls.Add(this.cbBoxAdrRadio);
            this.panelTop.Controls.Add(this.labelAdrRadio);
            this.panelTop.Name = "panelTop";
            // 
            // pictureBoxLed
            // 
            resources.ApplyResources(this.pictureBoxLed, "pictureBoxLed");
            this.pictureBoxLed.Name = "pictureBoxLed";
            this.pictureBoxLed.TabStop = false;
            // 
            // pictureBoxPara
            // 
            resources.ApplyResources(this.pictureBoxPara, "pictureBoxPara");
            this.pictureBoxPara.Name = "pictureBoxPara";
            this.pictureBoxPara.TabStop = false;
            // 
            // cbBoxAdrRadio
            // 
            resources.ApplyResources(this.cbBoxAdrRadio, "cbBoxAdrRadio");
            this.cbBoxAdrRadio.FormattingEnabled = true;
            this.cbBoxAdrRadio.Name = "cbBoxAdrRadio";
            this.cbBoxAdrRadio.SelectedIndexChanged += new System.EventHandler(this.cbBoxAdrRadio_SelectedIndexChanged);
            // 
            // labelAdrRadio
            // 
            resources.ApplyResources(this.labelAdrRadio, "labelAdrRadio");
            this.labelAdrRadio.Name = "labelAdrRadio";
            // 
            // panelLeft
            // 
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Controls.Add(this.pictureBoxProduit);
            this.panelLeft.Controls.Add(this.richTextBoxDesc);
            this.panelLeft.Controls.Add(this.btnQuitter);
            this.panelLeft.Name = "panelLeft";
            // 
            // pictureBoxProduit
            // 
            resources.ApplyResources(this.pictureBoxProduit, "pictureBoxProduit");
            this.pictureBoxProduit.Name = "pictureBoxProduit";
            this.pictureBoxProduit.TabStop = false;
            // 
            // panelCenter
            // 
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.BackColor = System.Drawing.Color.Beige;
            this.panelCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCenter.Controls.Add(this.menuStrip1);
            this.panelCenter.Name = "panelCenter";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Beige;
            this.menuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fichierToolStripMenuItem,
            this.ParametrestoolStripMenuItem,
            this.toolStripMenuItem1});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fichierToolStripMenuItem
            // 
            this.fichierToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ouvrirToolStripMenuItem,
            this.enregistrerToolStripMenuItem,
            this.enregistrerSousToolStripMenuItem});
            resources.ApplyResources(this.fichierToolStripMenuItem, "fichierToolStripMenuItem");
            this.fichierToolStripMenuItem.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
            // 
            // ouvrirToolStripMenuItem
            // 
            resources.ApplyResources(this.ouvrirToolStripMenuItem, "ouvrirToolStripMenuItem");
            this.ouvrirToolStripMenuItem.Name = "ouvrirToolStripMenuItem";
            this.ouvrirToolStripMenuItem.Click += new System.EventHandler(this.OuvrirToolStripMenuItem_Click);
            // 
            // enregistrerToolStripMenuItem
            // 
            resources.ApplyResources(this.enregistrerToolStripMenuItem, "enregistrerToolStripMenuItem");
            this.enregistrerToolStripMenuItem.Name = "enregistrerToolStripMenuItem";
            this.enregistrerToolStripMenuItem.Click += new System.EventHandler(this.EnregistrerToolStripMenuItem_Click);
            // 
            // enregistrerSousToolStripMenuItem
            // 
            resources.ApplyResources(this.enregistrerSousToolStripMenuItem, "enregistrerSousToolStripMenuItem");
            this.enregistrerSousToolStripMenuItem.Name = "enregistrerSousToolStripMenuItem";
            this.enregistrerSousToolStripMenuItem.Click += new System.EventHandler(this.EnregistrerSousToolStripMenuItem_Click);
            // 
            // ParametrestoolStripMenuItem
            // 
            this.ParametrestoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.langToolStripMenuItem});
            this.ParametrestoolStripMenuItem.Name = "ParametrestoolStripMenuItem";
            resources.ApplyResources(this.ParametrestoolStripMenuItem, "ParametrestoolStripMenuItem");
            // 
            // langToolStripMenuItem
            // 
            this.langToolStripMenuItem.Name = "langToolStripMenuItem";
            resources.ApplyResources(this.langToolStripMenuItem, "langToolStripMenuItem");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aideToolStripMenuItem,
            this.aProposToolStripMenuItem});
            this.toolStripMenuItem1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // aideToolStripMenuItem
            // 
            this.aideToolStripMenuItem.Name = "aideToolStripMenuItem";
            resources.ApplyResources(this.aideToolStripMenuItem, "aideToolStripMenuItem");
            this.aideToolStripMenuItem.Click += new System.EventHandler(this.AideToolStripMenuItem_Click);
            // 
            // aProposToolStripMenuItem
            // 
            this.aProposToolStripMenuItem.Name = "aProposToolStripMenuItem";
            resources.ApplyResources(this.aProposToolStripMenuItem, "aProposToolStripMenuItem");
            this.aProposToolStripMenuItem.Click += new System.EventHandler(this.A_ProposToolStripMenuItem_Click);
            // 
            // bgWorkerMulticanal
            // 
            this.bgWorkerMulticanal.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerMulticanal_DoWork);
            this.bgWorkerMulticanal.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerMulticanal_RunWorkerCompleted);
            // 
            // FormPrinc
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.CancelButton = this.btnQuitter;
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelTop);
            this.Name = "FormPrinc";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrinc_FormClosing);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPara)).EndInit();
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProduit)).EndInit();
            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnConnexion;
        private System.Windows.Forms.Label labelProduit;
        private System.Windows.Forms.Label labelTypeConnex;
        private System.Windows.Forms.PictureBox pictureBoxPara;
        private System.Windows.Forms.ComboBox cbProduit;
        private System.Windows.Forms.ComboBox cbTypeConnex;
        private System.Windows.Forms.Button btnQuitter;
        private System.Windows.Forms.RichTextBox richTextBoxDesc;
        private System.Windows.Forms.PictureBox pictureBoxLed;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.PictureBox pictureBoxProduit;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ouvrirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enregistrerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enregistrerSousToolStripMenuItem;
        private System.Windows.Forms.Label labelAdrRadio;
        private System.Windows.Forms.ComboBox cbBoxAdrRadio;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aProposToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bgWorkerMulticanal;
        private System.Windows.Forms.ToolStripMenuItem ParametrestoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem langToolStripMenuItem;
    }
}
