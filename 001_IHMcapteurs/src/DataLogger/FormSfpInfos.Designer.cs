namespace IHM_capteurs.DataLogger {
    public partial class FormSfpInfos {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSfpInfos));
            this.groupBoxCapteur = new System.Windows.Forms.GroupBox();
            this.labelCapteurVersionLogiciel = new System.Windows.Forms.Label();
            this.labelCapteurModele = new System.Windows.Forms.Label();
            this.labelCapteurNoSerie_Valeur = new System.Windows.Forms.Label();
            this.labelCapteurNoSerie = new System.Windows.Forms.Label();
            this.labelCapteurModele_Valeur = new System.Windows.Forms.Label();
            this.labelCapteurVersionLogiciel_Valeur = new System.Windows.Forms.Label();
            this.buttonSfpInfos_Close = new System.Windows.Forms.Button();
            this.groupBoxCapteur.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCapteur
            // 
            this.groupBoxCapteur.Controls.Add(this.labelCapteurVersionLogiciel);
            this.groupBoxCapteur.Controls.Add(this.labelCapteurModele);
            this.groupBoxCapteur.Controls.Add(this.labelCapteurNoSerie_Valeur);
            this.groupBoxCapteur.Controls.Add(this.labelCapteurNoSerie);
            this.groupBoxCapteur.Controls.Add(this.labelCapteurModele_Valeur);
            this.groupBoxCapteur.Controls.Add(this.labelCapteurVersionLogiciel_Valeur);
            resources.ApplyResources(this.groupBoxCapteur, "groupBoxCapteur");
            this.groupBoxCapteur.Name = "groupBoxCapteur";
            this.groupBoxCapteur.TabStop = false;
            // 
            // labelCapteurVersionLogiciel
            // 
            resources.ApplyResources(this.labelCapteurVersionLogiciel, "labelCapteurVersionLogiciel");
            this.labelCapteurVersionLogiciel.Name = "labelCapteurVersionLogiciel";
            // 
            // labelCapteurModele
            // 
            resources.ApplyResources(this.labelCapteurModele, "labelCapteurModele");
            this.labelCapteurModele.Name = "labelCapteurModele";
            // 
            // labelCapteurNoSerie_Valeur
            // 
            resources.ApplyResources(this.labelCapteurNoSerie_Valeur, "labelCapteurNoSerie_Valeur");
            this.labelCapteurNoSerie_Valeur.Name = "labelCapteurNoSerie_Valeur";
            // 
            // labelCapteurNoSerie
            // 
            resources.ApplyResources(this.labelCapteurNoSerie, "labelCapteurNoSerie");
            this.labelCapteurNoSerie.Name = "labelCapteurNoSerie";
            // 
            // labelCapteurModele_Valeur
            // 
            resources.ApplyResources(this.labelCapteurModele_Valeur, "labelCapteurModele_Valeur");
            this.labelCapteurModele_Valeur.Name = "labelCapteurModele_Valeur";
            // 
            // labelCapteurVersionLogiciel_Valeur
            // 
            resources.ApplyResources(this.labelCapteurVersionLogiciel_Valeur, "labelCapteurVersionLogiciel_Valeur");
            this.labelCapteurVersionLogiciel_Valeur.Name = "labelCapteurVersionLogiciel_Valeur";
            // 
            // buttonSfpInfos_Close
            // 
            this.buttonSfpInfos_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonSfpInfos_Close, "buttonSfpInfos_Close");
            this.buttonSfpInfos_Close.Name = "buttonSfpInfos_Close";
            this.buttonSfpInfos_Close.UseVisualStyleBackColor = true;
            this.buttonSfpInfos_Close.Click += new System.EventHandler(this.ButtonSfpInfos_Close_Click);
            // 
            // FormSfpInfos
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonSfpInfos_Close;
            this.Controls.Add(this.buttonSfpInfos_Close);
            this.Controls.Add(this.groupBoxCapteur);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSfpInfos";
            this.groupBoxCapteur.ResumeLayout(false);
            this.groupBoxCapteur.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxCapteur;
        private System.Windows.Forms.Label labelCapteurVersionLogiciel;
        private System.Windows.Forms.Label labelCapteurModele;
        private System.Windows.Forms.Label labelCapteurNoSerie_Valeur;
        private System.Windows.Forms.Label labelCapteurNoSerie;
        private System.Windows.Forms.Label labelCapteurModele_Valeur;
        private System.Windows.Forms.Label labelCapteurVersionLogiciel_Valeur;
        private System.Windows.Forms.Button buttonSfpInfos_Close;
    }
}
