namespace IHM_capteurs.Graphs
{
    partial class FormRadarsGraphic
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRadarsGraphic));
            this.SuspendLayout();
            // 
            // FormRadarsGraphic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 568);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRadarsGraphic";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Représentation graphique des paramètres";
            this.ResizeBegin += new System.EventHandler(this.FormRadarsGraphic_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.FormRadarsGraphic_ResizeEnd);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormRadarsGraphic_KeyUp);
            this.Resize += new System.EventHandler(this.FormRadarsGraphic_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
