namespace IHM_capteurs
{
    partial class TabControlADPUSB
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabControlADPUSB));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelState = new System.Windows.Forms.Label();
            this.btnMajLogiciel = new System.Windows.Forms.Button();
            this.gpBoxInfo = new System.Windows.Forms.GroupBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelPID = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.UpdateWorker = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gpBoxInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabInfo);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabInfo
            // 
            this.tabInfo.BackColor = System.Drawing.Color.Beige;
            this.tabInfo.Controls.Add(this.groupBox3);
            this.tabInfo.Controls.Add(this.gpBoxInfo);
            resources.ApplyResources(this.tabInfo, "tabInfo");
            this.tabInfo.Name = "tabInfo";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.progressBar);
            this.groupBox3.Controls.Add(this.labelState);
            this.groupBox3.Controls.Add(this.btnMajLogiciel);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // labelState
            // 
            resources.ApplyResources(this.labelState, "labelState");
            this.labelState.Name = "labelState";
            // 
            // btnMajLogiciel
            // 
            resources.ApplyResources(this.btnMajLogiciel, "btnMajLogiciel");
            this.btnMajLogiciel.Name = "btnMajLogiciel";
            this.btnMajLogiciel.UseVisualStyleBackColor = true;
            this.btnMajLogiciel.Click += new System.EventHandler(this.btnMajLogiciel_Click);
            // 
            // gpBoxInfo
            // 
            this.gpBoxInfo.Controls.Add(this.labelVersion);
            this.gpBoxInfo.Controls.Add(this.labelPID);
            this.gpBoxInfo.Controls.Add(this.label1);
            this.gpBoxInfo.Controls.Add(this.label5);
            resources.ApplyResources(this.gpBoxInfo, "gpBoxInfo");
            this.gpBoxInfo.Name = "gpBoxInfo";
            this.gpBoxInfo.TabStop = false;
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // labelPID
            // 
            resources.ApplyResources(this.labelPID, "labelPID");
            this.labelPID.Name = "labelPID";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // UpdateWorker
            // 
            this.UpdateWorker.WorkerReportsProgress = true;
            this.UpdateWorker.WorkerSupportsCancellation = true;
            this.UpdateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateWorker_DoWork);
            this.UpdateWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateWorker_ProgressChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "TabControlADPUSB";
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gpBoxInfo.ResumeLayout(false);
            this.gpBoxInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabInfo;
        private System.Windows.Forms.GroupBox gpBoxInfo;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelPID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Button btnMajLogiciel;
        private System.ComponentModel.BackgroundWorker UpdateWorker;
    }
}
