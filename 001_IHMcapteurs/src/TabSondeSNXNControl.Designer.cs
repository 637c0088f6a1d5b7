namespace IHM_capteurs
{
    partial class TabSondeSNXNControl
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
            this.tabControlSNXN = new System.Windows.Forms.TabControl();
            this.tabParametres = new System.Windows.Forms.TabPage();
            this.labelModele = new System.Windows.Forms.Label();
            this.txtModele = new System.Windows.Forms.TextBox();
            this.labelMode = new System.Windows.Forms.Label();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.labelPress4 = new System.Windows.Forms.Label();
            this.txtPress4 = new System.Windows.Forms.TextBox();
            this.labelPress20 = new System.Windows.Forms.Label();
            this.txtPress20 = new System.Windows.Forms.TextBox();
            this.labelHaut4 = new System.Windows.Forms.Label();
            this.txtHaut4 = new System.Windows.Forms.TextBox();
            this.labelHaut20 = new System.Windows.Forms.Label();
            this.txtHaut20 = new System.Windows.Forms.TextBox();
            this.labelDebit4 = new System.Windows.Forms.Label();
            this.txtDebit4 = new System.Windows.Forms.TextBox();
            this.labelDebit20 = new System.Windows.Forms.Label();
            this.txtDebit20 = new System.Windows.Forms.TextBox();
            this.labelMasseVol = new System.Windows.Forms.Label();
            this.txtMasseVol = new System.Windows.Forms.TextBox();
            this.labelUniteDebit = new System.Windows.Forms.Label();
            this.txtUniteDebit = new System.Windows.Forms.TextBox();
            this.labelNbDecimales = new System.Windows.Forms.Label();
            this.txtNbDecimales = new System.Windows.Forms.TextBox();
            this.labelOffsetNiveau = new System.Windows.Forms.Label();
            this.txtOffsetNiveau = new System.Windows.Forms.TextBox();
            this.btnLireParam = new System.Windows.Forms.Button();
            this.btnEcrireParam = new System.Windows.Forms.Button();
            this.tabTableHD = new System.Windows.Forms.TabPage();
            this.dataGridViewHD = new System.Windows.Forms.DataGridView();
            this.btnLireHD = new System.Windows.Forms.Button();
            this.btnEcrireHD = new System.Windows.Forms.Button();
            this.btnRazHD = new System.Windows.Forms.Button();
            this.labelNbPoints = new System.Windows.Forms.Label();
            this.tabMesures = new System.Windows.Forms.TabPage();
            this.labelMesPression = new System.Windows.Forms.Label();
            this.txtMesPression = new System.Windows.Forms.TextBox();
            this.labelMesHauteur = new System.Windows.Forms.Label();
            this.txtMesHauteur = new System.Windows.Forms.TextBox();
            this.labelMesDebit = new System.Windows.Forms.Label();
            this.txtMesDebit = new System.Windows.Forms.TextBox();
            this.labelMesTemperature = new System.Windows.Forms.Label();
            this.txtMesTemperature = new System.Windows.Forms.TextBox();
            this.btnLireMesures = new System.Windows.Forms.Button();
            this.tabMesuresBrutes = new System.Windows.Forms.TabPage();
            this.labelBrutCanP = new System.Windows.Forms.Label();
            this.txtBrutCanP = new System.Windows.Forms.TextBox();
            this.labelBrutOndulP = new System.Windows.Forms.Label();
            this.txtBrutOndulP = new System.Windows.Forms.TextBox();
            this.labelBrutCanT = new System.Windows.Forms.Label();
            this.txtBrutCanT = new System.Windows.Forms.TextBox();
            this.labelBrutOndulT = new System.Windows.Forms.Label();
            this.txtBrutOndulT = new System.Windows.Forms.TextBox();
            this.labelBrutCna420 = new System.Windows.Forms.Label();
            this.txtBrutCna420 = new System.Windows.Forms.TextBox();
            this.btnLireMesuresBrutes = new System.Windows.Forms.Button();
            this.tabInfos = new System.Windows.Forms.TabPage();
            this.gpBoxInfo = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelPID = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelNoSerie = new System.Windows.Forms.Label();
            this.groupBoxMaj = new System.Windows.Forms.GroupBox();
            this.btnMajLogiciel = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelState = new System.Windows.Forms.Label();
            this.ColHauteur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDebit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpdateWorker = new System.ComponentModel.BackgroundWorker();
            this.tabControlSNXN.SuspendLayout();
            this.tabParametres.SuspendLayout();
            this.tabTableHD.SuspendLayout();
            this.tabMesures.SuspendLayout();
            this.tabMesuresBrutes.SuspendLayout();
            this.tabInfos.SuspendLayout();
            this.gpBoxInfo.SuspendLayout();
            this.groupBoxMaj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHD)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlSNXN
            // 
            this.tabControlSNXN.Controls.Add(this.tabParametres);
            this.tabControlSNXN.Controls.Add(this.tabTableHD);
            this.tabControlSNXN.Controls.Add(this.tabMesures);
            this.tabControlSNXN.Controls.Add(this.tabMesuresBrutes);
            this.tabControlSNXN.Controls.Add(this.tabInfos);
            this.tabControlSNXN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSNXN.Location = new System.Drawing.Point(0, 0);
            this.tabControlSNXN.Name = "tabControlSNXN";
            this.tabControlSNXN.SelectedIndex = 0;
            this.tabControlSNXN.Size = new System.Drawing.Size(780, 560);
            this.tabControlSNXN.TabIndex = 0;
            // 
            // tabParametres
            // 
            this.tabParametres.BackColor = System.Drawing.Color.Beige;
            this.tabParametres.Controls.Add(this.labelModele);
            this.tabParametres.Controls.Add(this.txtModele);
            this.tabParametres.Controls.Add(this.labelMode);
            this.tabParametres.Controls.Add(this.cbMode);
            this.tabParametres.Controls.Add(this.labelPress4);
            this.tabParametres.Controls.Add(this.txtPress4);
            this.tabParametres.Controls.Add(this.labelPress20);
            this.tabParametres.Controls.Add(this.txtPress20);
            this.tabParametres.Controls.Add(this.labelHaut4);
            this.tabParametres.Controls.Add(this.txtHaut4);
            this.tabParametres.Controls.Add(this.labelHaut20);
            this.tabParametres.Controls.Add(this.txtHaut20);
            this.tabParametres.Controls.Add(this.labelDebit4);
            this.tabParametres.Controls.Add(this.txtDebit4);
            this.tabParametres.Controls.Add(this.labelDebit20);
            this.tabParametres.Controls.Add(this.txtDebit20);
            this.tabParametres.Controls.Add(this.labelMasseVol);
            this.tabParametres.Controls.Add(this.txtMasseVol);
            this.tabParametres.Controls.Add(this.labelUniteDebit);
            this.tabParametres.Controls.Add(this.txtUniteDebit);
            this.tabParametres.Controls.Add(this.labelNbDecimales);
            this.tabParametres.Controls.Add(this.txtNbDecimales);
            this.tabParametres.Controls.Add(this.labelOffsetNiveau);
            this.tabParametres.Controls.Add(this.txtOffsetNiveau);
            this.tabParametres.Controls.Add(this.btnLireParam);
            this.tabParametres.Controls.Add(this.btnEcrireParam);
            this.tabParametres.Location = new System.Drawing.Point(4, 22);
            this.tabParametres.Name = "tabParametres";
            this.tabParametres.Padding = new System.Windows.Forms.Padding(3);
            this.tabParametres.Size = new System.Drawing.Size(772, 534);
            this.tabParametres.TabIndex = 0;
            this.tabParametres.Text = "Paramètres";
            // 
            // labelModele
            // 
            this.labelModele.Location = new System.Drawing.Point(20, 23);
            this.labelModele.Name = "labelModele";
            this.labelModele.Size = new System.Drawing.Size(230, 20);
            this.labelModele.TabIndex = 0;
            this.labelModele.Text = "Modèle :";
            // 
            // txtModele
            // 
            this.txtModele.Location = new System.Drawing.Point(260, 20);
            this.txtModele.Name = "txtModele";
            this.txtModele.ReadOnly = true;
            this.txtModele.Size = new System.Drawing.Size(150, 22);
            this.txtModele.TabIndex = 1;
            // 
            // labelMode
            // 
            this.labelMode.Location = new System.Drawing.Point(20, 55);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(230, 20);
            this.labelMode.TabIndex = 2;
            this.labelMode.Text = "Mode (P, H ou D) :";
            // 
            // cbMode
            // 
            this.cbMode.FormattingEnabled = true;
            this.cbMode.Items.AddRange(new object[] {
            "P",
            "H",
            "D"});
            this.cbMode.Location = new System.Drawing.Point(260, 52);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(150, 22);
            this.cbMode.TabIndex = 3;
            // 
            // labelPress4
            // 
            this.labelPress4.Location = new System.Drawing.Point(20, 87);
            this.labelPress4.Name = "labelPress4";
            this.labelPress4.Size = new System.Drawing.Size(230, 20);
            this.labelPress4.TabIndex = 4;
            this.labelPress4.Text = "Pression à 4 mA :";
            // 
            // txtPress4
            // 
            this.txtPress4.Location = new System.Drawing.Point(260, 84);
            this.txtPress4.Name = "txtPress4";
            this.txtPress4.Size = new System.Drawing.Size(150, 22);
            this.txtPress4.TabIndex = 5;
            // 
            // labelPress20
            // 
            this.labelPress20.Location = new System.Drawing.Point(20, 119);
            this.labelPress20.Name = "labelPress20";
            this.labelPress20.Size = new System.Drawing.Size(230, 20);
            this.labelPress20.TabIndex = 6;
            this.labelPress20.Text = "Pression à 20 mA :";
            // 
            // txtPress20
            // 
            this.txtPress20.Location = new System.Drawing.Point(260, 116);
            this.txtPress20.Name = "txtPress20";
            this.txtPress20.Size = new System.Drawing.Size(150, 22);
            this.txtPress20.TabIndex = 7;
            // 
            // labelHaut4
            // 
            this.labelHaut4.Location = new System.Drawing.Point(20, 151);
            this.labelHaut4.Name = "labelHaut4";
            this.labelHaut4.Size = new System.Drawing.Size(230, 20);
            this.labelHaut4.TabIndex = 8;
            this.labelHaut4.Text = "Hauteur à 4 mA (m) :";
            // 
            // txtHaut4
            // 
            this.txtHaut4.Location = new System.Drawing.Point(260, 148);
            this.txtHaut4.Name = "txtHaut4";
            this.txtHaut4.Size = new System.Drawing.Size(150, 22);
            this.txtHaut4.TabIndex = 9;
            // 
            // labelHaut20
            // 
            this.labelHaut20.Location = new System.Drawing.Point(20, 183);
            this.labelHaut20.Name = "labelHaut20";
            this.labelHaut20.Size = new System.Drawing.Size(230, 20);
            this.labelHaut20.TabIndex = 10;
            this.labelHaut20.Text = "Hauteur à 20 mA (m) :";
            // 
            // txtHaut20
            // 
            this.txtHaut20.Location = new System.Drawing.Point(260, 180);
            this.txtHaut20.Name = "txtHaut20";
            this.txtHaut20.Size = new System.Drawing.Size(150, 22);
            this.txtHaut20.TabIndex = 11;
            // 
            // labelDebit4
            // 
            this.labelDebit4.Location = new System.Drawing.Point(20, 215);
            this.labelDebit4.Name = "labelDebit4";
            this.labelDebit4.Size = new System.Drawing.Size(230, 20);
            this.labelDebit4.TabIndex = 12;
            this.labelDebit4.Text = "Débit à 4 mA :";
            // 
            // txtDebit4
            // 
            this.txtDebit4.Location = new System.Drawing.Point(260, 212);
            this.txtDebit4.Name = "txtDebit4";
            this.txtDebit4.Size = new System.Drawing.Size(150, 22);
            this.txtDebit4.TabIndex = 13;
            // 
            // labelDebit20
            // 
            this.labelDebit20.Location = new System.Drawing.Point(20, 247);
            this.labelDebit20.Name = "labelDebit20";
            this.labelDebit20.Size = new System.Drawing.Size(230, 20);
            this.labelDebit20.TabIndex = 14;
            this.labelDebit20.Text = "Débit à 20 mA :";
            // 
            // txtDebit20
            // 
            this.txtDebit20.Location = new System.Drawing.Point(260, 244);
            this.txtDebit20.Name = "txtDebit20";
            this.txtDebit20.Size = new System.Drawing.Size(150, 22);
            this.txtDebit20.TabIndex = 15;
            // 
            // labelMasseVol
            // 
            this.labelMasseVol.Location = new System.Drawing.Point(20, 279);
            this.labelMasseVol.Name = "labelMasseVol";
            this.labelMasseVol.Size = new System.Drawing.Size(230, 20);
            this.labelMasseVol.TabIndex = 16;
            this.labelMasseVol.Text = "Masse volumique (kg/m3) :";
            // 
            // txtMasseVol
            // 
            this.txtMasseVol.Location = new System.Drawing.Point(260, 276);
            this.txtMasseVol.Name = "txtMasseVol";
            this.txtMasseVol.Size = new System.Drawing.Size(150, 22);
            this.txtMasseVol.TabIndex = 17;
            // 
            // labelUniteDebit
            // 
            this.labelUniteDebit.Location = new System.Drawing.Point(20, 311);
            this.labelUniteDebit.Name = "labelUniteDebit";
            this.labelUniteDebit.Size = new System.Drawing.Size(230, 20);
            this.labelUniteDebit.TabIndex = 18;
            this.labelUniteDebit.Text = "Unité du débit :";
            // 
            // txtUniteDebit
            // 
            this.txtUniteDebit.Location = new System.Drawing.Point(260, 308);
            this.txtUniteDebit.Name = "txtUniteDebit";
            this.txtUniteDebit.Size = new System.Drawing.Size(150, 22);
            this.txtUniteDebit.TabIndex = 19;
            // 
            // labelNbDecimales
            // 
            this.labelNbDecimales.Location = new System.Drawing.Point(20, 343);
            this.labelNbDecimales.Name = "labelNbDecimales";
            this.labelNbDecimales.Size = new System.Drawing.Size(230, 20);
            this.labelNbDecimales.TabIndex = 20;
            this.labelNbDecimales.Text = "Nombre de décimales du débit :";
            // 
            // txtNbDecimales
            // 
            this.txtNbDecimales.Location = new System.Drawing.Point(260, 340);
            this.txtNbDecimales.Name = "txtNbDecimales";
            this.txtNbDecimales.Size = new System.Drawing.Size(150, 22);
            this.txtNbDecimales.TabIndex = 21;
            // 
            // labelOffsetNiveau
            // 
            this.labelOffsetNiveau.Location = new System.Drawing.Point(20, 375);
            this.labelOffsetNiveau.Name = "labelOffsetNiveau";
            this.labelOffsetNiveau.Size = new System.Drawing.Size(230, 20);
            this.labelOffsetNiveau.TabIndex = 22;
            this.labelOffsetNiveau.Text = "Offset de niveau (m) :";
            // 
            // txtOffsetNiveau
            // 
            this.txtOffsetNiveau.Location = new System.Drawing.Point(260, 372);
            this.txtOffsetNiveau.Name = "txtOffsetNiveau";
            this.txtOffsetNiveau.Size = new System.Drawing.Size(150, 22);
            this.txtOffsetNiveau.TabIndex = 23;
            // 
            // btnLireParam
            // 
            this.btnLireParam.Location = new System.Drawing.Point(440, 20);
            this.btnLireParam.Name = "btnLireParam";
            this.btnLireParam.Size = new System.Drawing.Size(150, 28);
            this.btnLireParam.TabIndex = 24;
            this.btnLireParam.Text = "Lire";
            this.btnLireParam.UseVisualStyleBackColor = true;
            this.btnLireParam.Click += new System.EventHandler(this.btnLireParam_Click);
            // 
            // btnEcrireParam
            // 
            this.btnEcrireParam.Location = new System.Drawing.Point(440, 56);
            this.btnEcrireParam.Name = "btnEcrireParam";
            this.btnEcrireParam.Size = new System.Drawing.Size(150, 28);
            this.btnEcrireParam.TabIndex = 25;
            this.btnEcrireParam.Text = "Ecrire";
            this.btnEcrireParam.UseVisualStyleBackColor = true;
            this.btnEcrireParam.Click += new System.EventHandler(this.btnEcrireParam_Click);
            // 
            // tabTableHD
            // 
            this.tabTableHD.BackColor = System.Drawing.Color.Beige;
            this.tabTableHD.Controls.Add(this.dataGridViewHD);
            this.tabTableHD.Controls.Add(this.btnLireHD);
            this.tabTableHD.Controls.Add(this.btnEcrireHD);
            this.tabTableHD.Controls.Add(this.btnRazHD);
            this.tabTableHD.Controls.Add(this.labelNbPoints);
            this.tabTableHD.Location = new System.Drawing.Point(4, 22);
            this.tabTableHD.Name = "tabTableHD";
            this.tabTableHD.Padding = new System.Windows.Forms.Padding(3);
            this.tabTableHD.Size = new System.Drawing.Size(772, 534);
            this.tabTableHD.TabIndex = 1;
            this.tabTableHD.Text = "Table hauteur/débit";
            // 
            // dataGridViewHD
            // 
            this.dataGridViewHD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewHD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColHauteur,
            this.ColDebit});
            this.dataGridViewHD.Location = new System.Drawing.Point(20, 20);
            this.dataGridViewHD.Name = "dataGridViewHD";
            this.dataGridViewHD.Size = new System.Drawing.Size(380, 420);
            this.dataGridViewHD.TabIndex = 0;
            // 
            // btnLireHD
            // 
            this.btnLireHD.Location = new System.Drawing.Point(440, 20);
            this.btnLireHD.Name = "btnLireHD";
            this.btnLireHD.Size = new System.Drawing.Size(150, 28);
            this.btnLireHD.TabIndex = 1;
            this.btnLireHD.Text = "Lire";
            this.btnLireHD.UseVisualStyleBackColor = true;
            this.btnLireHD.Click += new System.EventHandler(this.btnLireHD_Click);
            // 
            // btnEcrireHD
            // 
            this.btnEcrireHD.Location = new System.Drawing.Point(440, 56);
            this.btnEcrireHD.Name = "btnEcrireHD";
            this.btnEcrireHD.Size = new System.Drawing.Size(150, 28);
            this.btnEcrireHD.TabIndex = 2;
            this.btnEcrireHD.Text = "Ecrire";
            this.btnEcrireHD.UseVisualStyleBackColor = true;
            this.btnEcrireHD.Click += new System.EventHandler(this.btnEcrireHD_Click);
            // 
            // btnRazHD
            // 
            this.btnRazHD.Location = new System.Drawing.Point(440, 92);
            this.btnRazHD.Name = "btnRazHD";
            this.btnRazHD.Size = new System.Drawing.Size(150, 28);
            this.btnRazHD.TabIndex = 3;
            this.btnRazHD.Text = "Effacer";
            this.btnRazHD.UseVisualStyleBackColor = true;
            this.btnRazHD.Click += new System.EventHandler(this.btnRazHD_Click);
            // 
            // labelNbPoints
            // 
            this.labelNbPoints.Location = new System.Drawing.Point(440, 132);
            this.labelNbPoints.Name = "labelNbPoints";
            this.labelNbPoints.Size = new System.Drawing.Size(250, 20);
            this.labelNbPoints.TabIndex = 4;
            this.labelNbPoints.Text = "";
            // 
            // tabMesures
            // 
            this.tabMesures.BackColor = System.Drawing.Color.Beige;
            this.tabMesures.Controls.Add(this.labelMesPression);
            this.tabMesures.Controls.Add(this.txtMesPression);
            this.tabMesures.Controls.Add(this.labelMesHauteur);
            this.tabMesures.Controls.Add(this.txtMesHauteur);
            this.tabMesures.Controls.Add(this.labelMesDebit);
            this.tabMesures.Controls.Add(this.txtMesDebit);
            this.tabMesures.Controls.Add(this.labelMesTemperature);
            this.tabMesures.Controls.Add(this.txtMesTemperature);
            this.tabMesures.Controls.Add(this.btnLireMesures);
            this.tabMesures.Location = new System.Drawing.Point(4, 22);
            this.tabMesures.Name = "tabMesures";
            this.tabMesures.Padding = new System.Windows.Forms.Padding(3);
            this.tabMesures.Size = new System.Drawing.Size(772, 534);
            this.tabMesures.TabIndex = 2;
            this.tabMesures.Text = "Mesures";
            // 
            // labelMesPression
            // 
            this.labelMesPression.Location = new System.Drawing.Point(20, 23);
            this.labelMesPression.Name = "labelMesPression";
            this.labelMesPression.Size = new System.Drawing.Size(230, 20);
            this.labelMesPression.TabIndex = 0;
            this.labelMesPression.Text = "Pression :";
            // 
            // txtMesPression
            // 
            this.txtMesPression.Location = new System.Drawing.Point(260, 20);
            this.txtMesPression.Name = "txtMesPression";
            this.txtMesPression.ReadOnly = true;
            this.txtMesPression.Size = new System.Drawing.Size(150, 22);
            this.txtMesPression.TabIndex = 1;
            // 
            // labelMesHauteur
            // 
            this.labelMesHauteur.Location = new System.Drawing.Point(20, 55);
            this.labelMesHauteur.Name = "labelMesHauteur";
            this.labelMesHauteur.Size = new System.Drawing.Size(230, 20);
            this.labelMesHauteur.TabIndex = 2;
            this.labelMesHauteur.Text = "Hauteur (m) :";
            // 
            // txtMesHauteur
            // 
            this.txtMesHauteur.Location = new System.Drawing.Point(260, 52);
            this.txtMesHauteur.Name = "txtMesHauteur";
            this.txtMesHauteur.ReadOnly = true;
            this.txtMesHauteur.Size = new System.Drawing.Size(150, 22);
            this.txtMesHauteur.TabIndex = 3;
            // 
            // labelMesDebit
            // 
            this.labelMesDebit.Location = new System.Drawing.Point(20, 87);
            this.labelMesDebit.Name = "labelMesDebit";
            this.labelMesDebit.Size = new System.Drawing.Size(230, 20);
            this.labelMesDebit.TabIndex = 4;
            this.labelMesDebit.Text = "Débit :";
            // 
            // txtMesDebit
            // 
            this.txtMesDebit.Location = new System.Drawing.Point(260, 84);
            this.txtMesDebit.Name = "txtMesDebit";
            this.txtMesDebit.ReadOnly = true;
            this.txtMesDebit.Size = new System.Drawing.Size(150, 22);
            this.txtMesDebit.TabIndex = 5;
            // 
            // labelMesTemperature
            // 
            this.labelMesTemperature.Location = new System.Drawing.Point(20, 119);
            this.labelMesTemperature.Name = "labelMesTemperature";
            this.labelMesTemperature.Size = new System.Drawing.Size(230, 20);
            this.labelMesTemperature.TabIndex = 6;
            this.labelMesTemperature.Text = "Température (°C) :";
            // 
            // txtMesTemperature
            // 
            this.txtMesTemperature.Location = new System.Drawing.Point(260, 116);
            this.txtMesTemperature.Name = "txtMesTemperature";
            this.txtMesTemperature.ReadOnly = true;
            this.txtMesTemperature.Size = new System.Drawing.Size(150, 22);
            this.txtMesTemperature.TabIndex = 7;
            // 
            // btnLireMesures
            // 
            this.btnLireMesures.Location = new System.Drawing.Point(440, 20);
            this.btnLireMesures.Name = "btnLireMesures";
            this.btnLireMesures.Size = new System.Drawing.Size(150, 28);
            this.btnLireMesures.TabIndex = 8;
            this.btnLireMesures.Text = "Lire";
            this.btnLireMesures.UseVisualStyleBackColor = true;
            this.btnLireMesures.Click += new System.EventHandler(this.btnLireMesures_Click);
            // 
            // tabMesuresBrutes
            // 
            this.tabMesuresBrutes.BackColor = System.Drawing.Color.Beige;
            this.tabMesuresBrutes.Controls.Add(this.labelBrutCanP);
            this.tabMesuresBrutes.Controls.Add(this.txtBrutCanP);
            this.tabMesuresBrutes.Controls.Add(this.labelBrutOndulP);
            this.tabMesuresBrutes.Controls.Add(this.txtBrutOndulP);
            this.tabMesuresBrutes.Controls.Add(this.labelBrutCanT);
            this.tabMesuresBrutes.Controls.Add(this.txtBrutCanT);
            this.tabMesuresBrutes.Controls.Add(this.labelBrutOndulT);
            this.tabMesuresBrutes.Controls.Add(this.txtBrutOndulT);
            this.tabMesuresBrutes.Controls.Add(this.labelBrutCna420);
            this.tabMesuresBrutes.Controls.Add(this.txtBrutCna420);
            this.tabMesuresBrutes.Controls.Add(this.btnLireMesuresBrutes);
            this.tabMesuresBrutes.Location = new System.Drawing.Point(4, 22);
            this.tabMesuresBrutes.Name = "tabMesuresBrutes";
            this.tabMesuresBrutes.Padding = new System.Windows.Forms.Padding(3);
            this.tabMesuresBrutes.Size = new System.Drawing.Size(772, 534);
            this.tabMesuresBrutes.TabIndex = 3;
            this.tabMesuresBrutes.Text = "Mesures brutes";
            // 
            // labelBrutCanP
            // 
            this.labelBrutCanP.Location = new System.Drawing.Point(20, 23);
            this.labelBrutCanP.Name = "labelBrutCanP";
            this.labelBrutCanP.Size = new System.Drawing.Size(230, 20);
            this.labelBrutCanP.TabIndex = 0;
            this.labelBrutCanP.Text = "CAN pression :";
            // 
            // txtBrutCanP
            // 
            this.txtBrutCanP.Location = new System.Drawing.Point(260, 20);
            this.txtBrutCanP.Name = "txtBrutCanP";
            this.txtBrutCanP.ReadOnly = true;
            this.txtBrutCanP.Size = new System.Drawing.Size(150, 22);
            this.txtBrutCanP.TabIndex = 1;
            // 
            // labelBrutOndulP
            // 
            this.labelBrutOndulP.Location = new System.Drawing.Point(20, 55);
            this.labelBrutOndulP.Name = "labelBrutOndulP";
            this.labelBrutOndulP.Size = new System.Drawing.Size(230, 20);
            this.labelBrutOndulP.TabIndex = 2;
            this.labelBrutOndulP.Text = "Ondulation CAN pression :";
            // 
            // txtBrutOndulP
            // 
            this.txtBrutOndulP.Location = new System.Drawing.Point(260, 52);
            this.txtBrutOndulP.Name = "txtBrutOndulP";
            this.txtBrutOndulP.ReadOnly = true;
            this.txtBrutOndulP.Size = new System.Drawing.Size(150, 22);
            this.txtBrutOndulP.TabIndex = 3;
            // 
            // labelBrutCanT
            // 
            this.labelBrutCanT.Location = new System.Drawing.Point(20, 87);
            this.labelBrutCanT.Name = "labelBrutCanT";
            this.labelBrutCanT.Size = new System.Drawing.Size(230, 20);
            this.labelBrutCanT.TabIndex = 4;
            this.labelBrutCanT.Text = "CAN température :";
            // 
            // txtBrutCanT
            // 
            this.txtBrutCanT.Location = new System.Drawing.Point(260, 84);
            this.txtBrutCanT.Name = "txtBrutCanT";
            this.txtBrutCanT.ReadOnly = true;
            this.txtBrutCanT.Size = new System.Drawing.Size(150, 22);
            this.txtBrutCanT.TabIndex = 5;
            // 
            // labelBrutOndulT
            // 
            this.labelBrutOndulT.Location = new System.Drawing.Point(20, 119);
            this.labelBrutOndulT.Name = "labelBrutOndulT";
            this.labelBrutOndulT.Size = new System.Drawing.Size(230, 20);
            this.labelBrutOndulT.TabIndex = 6;
            this.labelBrutOndulT.Text = "Ondulation CAN température :";
            // 
            // txtBrutOndulT
            // 
            this.txtBrutOndulT.Location = new System.Drawing.Point(260, 116);
            this.txtBrutOndulT.Name = "txtBrutOndulT";
            this.txtBrutOndulT.ReadOnly = true;
            this.txtBrutOndulT.Size = new System.Drawing.Size(150, 22);
            this.txtBrutOndulT.TabIndex = 7;
            // 
            // labelBrutCna420
            // 
            this.labelBrutCna420.Location = new System.Drawing.Point(20, 151);
            this.labelBrutCna420.Name = "labelBrutCna420";
            this.labelBrutCna420.Size = new System.Drawing.Size(230, 20);
            this.labelBrutCna420.TabIndex = 8;
            this.labelBrutCna420.Text = "CNA 4-20 mA :";
            // 
            // txtBrutCna420
            // 
            this.txtBrutCna420.Location = new System.Drawing.Point(260, 148);
            this.txtBrutCna420.Name = "txtBrutCna420";
            this.txtBrutCna420.ReadOnly = true;
            this.txtBrutCna420.Size = new System.Drawing.Size(150, 22);
            this.txtBrutCna420.TabIndex = 9;
            // 
            // btnLireMesuresBrutes
            // 
            this.btnLireMesuresBrutes.Location = new System.Drawing.Point(440, 20);
            this.btnLireMesuresBrutes.Name = "btnLireMesuresBrutes";
            this.btnLireMesuresBrutes.Size = new System.Drawing.Size(150, 28);
            this.btnLireMesuresBrutes.TabIndex = 10;
            this.btnLireMesuresBrutes.Text = "Lire";
            this.btnLireMesuresBrutes.UseVisualStyleBackColor = true;
            this.btnLireMesuresBrutes.Click += new System.EventHandler(this.btnLireMesuresBrutes_Click);
            // 
            // tabInfos
            // 
            this.tabInfos.BackColor = System.Drawing.Color.Beige;
            this.tabInfos.Controls.Add(this.gpBoxInfo);
            this.tabInfos.Controls.Add(this.groupBoxMaj);
            this.tabInfos.Location = new System.Drawing.Point(4, 22);
            this.tabInfos.Name = "tabInfos";
            this.tabInfos.Padding = new System.Windows.Forms.Padding(3);
            this.tabInfos.Size = new System.Drawing.Size(772, 534);
            this.tabInfos.TabIndex = 4;
            this.tabInfos.Text = "Informations";
            // 
            // gpBoxInfo
            // 
            this.gpBoxInfo.Controls.Add(this.label1);
            this.gpBoxInfo.Controls.Add(this.labelPID);
            this.gpBoxInfo.Controls.Add(this.label2);
            this.gpBoxInfo.Controls.Add(this.labelVersion);
            this.gpBoxInfo.Controls.Add(this.label3);
            this.gpBoxInfo.Controls.Add(this.labelNoSerie);
            this.gpBoxInfo.Location = new System.Drawing.Point(20, 20);
            this.gpBoxInfo.Name = "gpBoxInfo";
            this.gpBoxInfo.Size = new System.Drawing.Size(600, 130);
            this.gpBoxInfo.TabIndex = 0;
            this.gpBoxInfo.TabStop = false;
            this.gpBoxInfo.Text = "Produit";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Identifiant :";
            // 
            // labelPID
            // 
            this.labelPID.Location = new System.Drawing.Point(150, 30);
            this.labelPID.Name = "labelPID";
            this.labelPID.Size = new System.Drawing.Size(250, 20);
            this.labelPID.TabIndex = 1;
            this.labelPID.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Version :";
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(150, 60);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(250, 20);
            this.labelVersion.TabIndex = 3;
            this.labelVersion.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "N° de série :";
            // 
            // labelNoSerie
            // 
            this.labelNoSerie.Location = new System.Drawing.Point(150, 90);
            this.labelNoSerie.Name = "labelNoSerie";
            this.labelNoSerie.Size = new System.Drawing.Size(250, 20);
            this.labelNoSerie.TabIndex = 5;
            this.labelNoSerie.Text = "";
            // 
            // groupBoxMaj
            // 
            this.groupBoxMaj.Controls.Add(this.btnMajLogiciel);
            this.groupBoxMaj.Controls.Add(this.progressBar);
            this.groupBoxMaj.Controls.Add(this.labelState);
            this.groupBoxMaj.Location = new System.Drawing.Point(20, 170);
            this.groupBoxMaj.Name = "groupBoxMaj";
            this.groupBoxMaj.Size = new System.Drawing.Size(600, 160);
            this.groupBoxMaj.TabIndex = 1;
            this.groupBoxMaj.TabStop = false;
            this.groupBoxMaj.Text = "Mise à jour du logiciel";
            // 
            // btnMajLogiciel
            // 
            this.btnMajLogiciel.Location = new System.Drawing.Point(20, 30);
            this.btnMajLogiciel.Name = "btnMajLogiciel";
            this.btnMajLogiciel.Size = new System.Drawing.Size(200, 28);
            this.btnMajLogiciel.TabIndex = 0;
            this.btnMajLogiciel.Text = "Mise à jour logiciel";
            this.btnMajLogiciel.UseVisualStyleBackColor = true;
            this.btnMajLogiciel.Click += new System.EventHandler(this.btnMajLogiciel_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(20, 70);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(560, 20);
            this.progressBar.TabIndex = 1;
            // 
            // labelState
            // 
            this.labelState.Location = new System.Drawing.Point(20, 100);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(560, 40);
            this.labelState.TabIndex = 2;
            this.labelState.Text = "";
            // 
            // ColHauteur
            // 
            this.ColHauteur.HeaderText = "Hauteur (m)";
            this.ColHauteur.Name = "ColHauteur";
            this.ColHauteur.Width = 160;
            // 
            // ColDebit
            // 
            this.ColDebit.HeaderText = "Débit";
            this.ColDebit.Name = "ColDebit";
            this.ColDebit.Width = 160;
            // 
            // UpdateWorker
            // 
            this.UpdateWorker.WorkerReportsProgress = true;
            this.UpdateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateWorker_DoWork);
            this.UpdateWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateWorker_ProgressChanged);
            // 
            // TabSondeSNXNControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlSNXN);
            this.Name = "TabSondeSNXNControl";
            this.Size = new System.Drawing.Size(780, 560);
            this.tabControlSNXN.ResumeLayout(false);
            this.tabParametres.ResumeLayout(false);
            this.tabParametres.PerformLayout();
            this.tabTableHD.ResumeLayout(false);
            this.tabTableHD.PerformLayout();
            this.tabMesures.ResumeLayout(false);
            this.tabMesures.PerformLayout();
            this.tabMesuresBrutes.ResumeLayout(false);
            this.tabMesuresBrutes.PerformLayout();
            this.tabInfos.ResumeLayout(false);
            this.tabInfos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHD)).EndInit();
            this.gpBoxInfo.ResumeLayout(false);
            this.groupBoxMaj.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlSNXN;
        private System.Windows.Forms.TabPage tabParametres;
        private System.Windows.Forms.Label labelModele;
        private System.Windows.Forms.TextBox txtModele;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.ComboBox cbMode;
        private System.Windows.Forms.Label labelPress4;
        private System.Windows.Forms.TextBox txtPress4;
        private System.Windows.Forms.Label labelPress20;
        private System.Windows.Forms.TextBox txtPress20;
        private System.Windows.Forms.Label labelHaut4;
        private System.Windows.Forms.TextBox txtHaut4;
        private System.Windows.Forms.Label labelHaut20;
        private System.Windows.Forms.TextBox txtHaut20;
        private System.Windows.Forms.Label labelDebit4;
        private System.Windows.Forms.TextBox txtDebit4;
        private System.Windows.Forms.Label labelDebit20;
        private System.Windows.Forms.TextBox txtDebit20;
        private System.Windows.Forms.Label labelMasseVol;
        private System.Windows.Forms.TextBox txtMasseVol;
        private System.Windows.Forms.Label labelUniteDebit;
        private System.Windows.Forms.TextBox txtUniteDebit;
        private System.Windows.Forms.Label labelNbDecimales;
        private System.Windows.Forms.TextBox txtNbDecimales;
        private System.Windows.Forms.Label labelOffsetNiveau;
        private System.Windows.Forms.TextBox txtOffsetNiveau;
        private System.Windows.Forms.Button btnLireParam;
        private System.Windows.Forms.Button btnEcrireParam;
        private System.Windows.Forms.TabPage tabTableHD;
        private System.Windows.Forms.DataGridView dataGridViewHD;
        private System.Windows.Forms.Button btnLireHD;
        private System.Windows.Forms.Button btnEcrireHD;
        private System.Windows.Forms.Button btnRazHD;
        private System.Windows.Forms.Label labelNbPoints;
        private System.Windows.Forms.TabPage tabMesures;
        private System.Windows.Forms.Label labelMesPression;
        private System.Windows.Forms.TextBox txtMesPression;
        private System.Windows.Forms.Label labelMesHauteur;
        private System.Windows.Forms.TextBox txtMesHauteur;
        private System.Windows.Forms.Label labelMesDebit;
        private System.Windows.Forms.TextBox txtMesDebit;
        private System.Windows.Forms.Label labelMesTemperature;
        private System.Windows.Forms.TextBox txtMesTemperature;
        private System.Windows.Forms.Button btnLireMesures;
        private System.Windows.Forms.TabPage tabMesuresBrutes;
        private System.Windows.Forms.Label labelBrutCanP;
        private System.Windows.Forms.TextBox txtBrutCanP;
        private System.Windows.Forms.Label labelBrutOndulP;
        private System.Windows.Forms.TextBox txtBrutOndulP;
        private System.Windows.Forms.Label labelBrutCanT;
        private System.Windows.Forms.TextBox txtBrutCanT;
        private System.Windows.Forms.Label labelBrutOndulT;
        private System.Windows.Forms.TextBox txtBrutOndulT;
        private System.Windows.Forms.Label labelBrutCna420;
        private System.Windows.Forms.TextBox txtBrutCna420;
        private System.Windows.Forms.Button btnLireMesuresBrutes;
        private System.Windows.Forms.TabPage tabInfos;
        private System.Windows.Forms.GroupBox gpBoxInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelPID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelNoSerie;
        private System.Windows.Forms.GroupBox groupBoxMaj;
        private System.Windows.Forms.Button btnMajLogiciel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColHauteur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDebit;
        private System.ComponentModel.BackgroundWorker UpdateWorker;
    }
}
