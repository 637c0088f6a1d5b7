namespace IHM_capteurs.DataLogger {
    public partial class FormLhV2Aide {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLhV2Aide));
            this.pictureBoxLhAide = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLhAide)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLhAide
            // 
            this.pictureBoxLhAide.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxLhAide.Location = new System.Drawing.Point(13, 13);
            this.pictureBoxLhAide.Name = "pictureBoxLhAide";
            this.pictureBoxLhAide.Size = new System.Drawing.Size(891, 408);
            this.pictureBoxLhAide.TabIndex = 0;
            this.pictureBoxLhAide.TabStop = false;
            // 
            // FormLhV2Aide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(922, 437);
            this.Controls.Add(this.pictureBoxLhAide);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormLhV2Aide";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Aide sonde forage";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLhAide_FormClosed);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormLhAide_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLhAide)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxLhAide;
    }
}
