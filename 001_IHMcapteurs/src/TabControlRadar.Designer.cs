namespace IHM_capteurs
{
    using System.Windows.Forms.DataVisualization.Charting;

    public sealed partial class TabControlRadar
    {
        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabControlRadar));
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            this.updateWorker = new System.ComponentModel.BackgroundWorker();
            this.ReglageSensibiliteWorker = new System.ComponentModel.BackgroundWorker();
            this.tabsControlRadar = new System.Windows.Forms.TabControl();
            this.tabParamCruzoe = new System.Windows.Forms.TabPage();
            this.buttonGraphique_Cruzoe = new System.Windows.Forms.Button();
            this.groupBox_PlageUtile_Cruzoe = new System.Windows.Forms.GroupBox();
            this.label2_PlageMM_Cruzoe = new System.Windows.Forms.Label();
            this.textBox_PlageValMax_Cruzoe = new System.Windows.Forms.TextBox();
            this.textBox_PlageValMin_Cruzoe = new System.Windows.Forms.TextBox();
            this.label1_PlageMM_Cruzoe = new System.Windows.Forms.Label();
            this.label_PlageMax_Cruzoe = new System.Windows.Forms.Label();
            this.label_PlageMin_Cruzoe = new System.Windows.Forms.Label();
            this.buttonEcrireParamCruzoe = new System.Windows.Forms.Button();
            this.buttonLireParamCruzoe = new System.Windows.Forms.Button();
            this.buttonValDefautCruzoe = new System.Windows.Forms.Button();
            this.groupBoxCruzoe = new System.Windows.Forms.GroupBox();
            this.label_echelleSensibilite485 = new System.Windows.Forms.Label();
            this.buttonReglageAutoNRV485 = new System.Windows.Forms.Button();
            this.labelNRV485_Sensibility_plus = new System.Windows.Forms.Label();
            this.labelNRV485_Sensibility_moins = new System.Windows.Forms.Label();
            this.labelNRV485_Sensibility = new System.Windows.Forms.Label();
            this.trackBarNRV485_Sensibility = new System.Windows.Forms.TrackBar();
            this.buttonLireCruzoe = new System.Windows.Forms.Button();
            this.txtBoxNoEsclaveCruzoe = new System.Windows.Forms.TextBox();
            this.txtBoxDistanceCruzoe = new System.Windows.Forms.TextBox();
            this.labelMmCruzoe = new System.Windows.Forms.Label();
            this.labelNoEsclaveCruzoe = new System.Windows.Forms.Label();
            this.labelPortee = new System.Windows.Forms.Label();
            this.labelDistCruzoe = new System.Windows.Forms.Label();
            this.tabParamCR420 = new System.Windows.Forms.TabPage();
            this.buttonGraphique_CR420 = new System.Windows.Forms.Button();
            this.groupBox_PlageUtile_CR420 = new System.Windows.Forms.GroupBox();
            this.label2_PlageMM_CR420 = new System.Windows.Forms.Label();
            this.textBox_PlageValMax_CR420 = new System.Windows.Forms.TextBox();
            this.textBox_PlageValMin_CR420 = new System.Windows.Forms.TextBox();
            this.label1_PlageMM_CR420 = new System.Windows.Forms.Label();
            this.label_PlageMax_CR420 = new System.Windows.Forms.Label();
            this.label_PlageMin_CR420 = new System.Windows.Forms.Label();
            this.groupBoxMiseEchelle420 = new System.Windows.Forms.GroupBox();
            this.checkBox_Rabattement = new System.Windows.Forms.CheckBox();
            this.checkBox_Niveau = new System.Windows.Forms.CheckBox();
            this.checkBox_TirantAir = new System.Windows.Forms.CheckBox();
            this.txtBoxTirantAir4mA420 = new System.Windows.Forms.TextBox();
            this.txtBoxTirantAir20mA420 = new System.Windows.Forms.TextBox();
            this.label4mAMm420 = new System.Windows.Forms.Label();
            this.labelTirantAir4mA420 = new System.Windows.Forms.Label();
            this.label20mAMm420 = new System.Windows.Forms.Label();
            this.labelTirantAir20mA420 = new System.Windows.Forms.Label();
            this.groupBoxParam420 = new System.Windows.Forms.GroupBox();
            this.label_echelleSensibilite420 = new System.Windows.Forms.Label();
            this.buttonReglageAutoNRV420 = new System.Windows.Forms.Button();
            this.labelNRV420_Sensibility_plus = new System.Windows.Forms.Label();
            this.labelNRV420_Sensibility_moins = new System.Windows.Forms.Label();
            this.labelNRV420_Sensibility = new System.Windows.Forms.Label();
            this.trackBarNRV420_Sensibility = new System.Windows.Forms.TrackBar();
            this.txtBoxProfondeur420 = new System.Windows.Forms.TextBox();
            this.txtBoxCourantDefaut420 = new System.Windows.Forms.TextBox();
            this.txtBoxTempsDefaut420 = new System.Windows.Forms.TextBox();
            this.labelSProf420 = new System.Windows.Forms.Label();
            this.labelProfSto420 = new System.Windows.Forms.Label();
            this.labelSTempsDefaut420 = new System.Windows.Forms.Label();
            this.labelMicroA420 = new System.Windows.Forms.Label();
            this.labelCourantDefaut420 = new System.Windows.Forms.Label();
            this.labelTempsDefaut420 = new System.Windows.Forms.Label();
            this.buttonEcrireParam420 = new System.Windows.Forms.Button();
            this.buttonLireParam420 = new System.Windows.Forms.Button();
            this.buttonValDefaut420 = new System.Windows.Forms.Button();
            this.tabPageNRV420 = new System.Windows.Forms.TabPage();
            this.button_ecrire_param_NRV_420 = new System.Windows.Forms.Button();
            this.button_valeurs_par_defaut_NRV_420 = new System.Windows.Forms.Button();
            this.groupBox_parametres = new System.Windows.Forms.GroupBox();
            this.button_reglage_auto_NRV_420 = new System.Windows.Forms.Button();
            this.label_graduation_sensibilite_max_NRV_420 = new System.Windows.Forms.Label();
            this.trackBar_sensibilite_maximum_NRV_420 = new System.Windows.Forms.TrackBar();
            this.label_sensibilite_maximum_NRV_420 = new System.Windows.Forms.Label();
            this.textBox_courant_de_defaut_NRV_420 = new System.Windows.Forms.TextBox();
            this.label_courant_defaut_NRV_420 = new System.Windows.Forms.Label();
            this.textBox_profondeur_lissage_NRV_420 = new System.Windows.Forms.TextBox();
            this.textBox_tempo_de_defaut_NRV_420 = new System.Windows.Forms.TextBox();
            this.label_profondeur_lissage_NRV_420 = new System.Windows.Forms.Label();
            this.label_tempo_defaut_NRV_420 = new System.Windows.Forms.Label();
            this.label_mise_a_l_echelle_NRV_420 = new System.Windows.Forms.Label();
            this.label_zone_sup_echos_NRV_420 = new System.Windows.Forms.Label();
            this.label_ta_pe = new System.Windows.Forms.Label();
            this.label_ta_0m = new System.Windows.Forms.Label();
            this.pictureBox_radar_NRV_420 = new System.Windows.Forms.PictureBox();
            this.Box_graphe_radar_NRV_420 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label_20mA = new System.Windows.Forms.Label();
            this.textBox_mesure_NRV_420 = new System.Windows.Forms.TextBox();
            this.textBox_PE_NRV_420 = new System.Windows.Forms.TextBox();
            this.button_raffraichir_mesure_NRV_420 = new System.Windows.Forms.Button();
            this.label_4mA = new System.Windows.Forms.Label();
            this.label_mesure_NRV_420 = new System.Windows.Forms.Label();
            this.label_pleine_echelle_NRV_420 = new System.Windows.Forms.Label();
            this.textBox_20mA_NRV_420 = new System.Windows.Forms.TextBox();
            this.radioButton_rabattement_NRV_420 = new System.Windows.Forms.RadioButton();
            this.radioButton_niveau_NRV_420 = new System.Windows.Forms.RadioButton();
            this.textBox_4mA_NRV_420 = new System.Windows.Forms.TextBox();
            this.label_ou_selon = new System.Windows.Forms.Label();
            this.label_selon_TA = new System.Windows.Forms.Label();
            this.button_lire_param_NRV_420 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_sup_echo_auto_NRV_420 = new System.Windows.Forms.Button();
            this.label_sup_echo_min = new System.Windows.Forms.Label();
            this.button_raz_sup_echo_NRV_420 = new System.Windows.Forms.Button();
            this.label_sup_echo_max = new System.Windows.Forms.Label();
            this.textBox_sup_echo_max_NRV_420 = new System.Windows.Forms.TextBox();
            this.textBox_sup_echo_min_NRV_420 = new System.Windows.Forms.TextBox();
            this.tabMesures = new System.Windows.Forms.TabPage();
            this.buttonVeille = new System.Windows.Forms.Button();
            this.buttonReveille = new System.Windows.Forms.Button();
            this.dataGridViewMesures = new System.Windows.Forms.DataGridView();
            this.ColMoyenne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAmplitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_EchosParasitesSupprimes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNombreEchos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBoost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtBoxAlimentation = new System.Windows.Forms.TextBox();
            this.txtBoxTemperature = new System.Windows.Forms.TextBox();
            this.txtBoxMesureActuelle = new System.Windows.Forms.TextBox();
            this.labelV = new System.Windows.Forms.Label();
            this.labelAlimentation = new System.Windows.Forms.Label();
            this.labelC = new System.Windows.Forms.Label();
            this.labelTemperature = new System.Windows.Forms.Label();
            this.labelMm = new System.Windows.Forms.Label();
            this.labelMesureActuelle = new System.Windows.Forms.Label();
            this.tabInfos = new System.Windows.Forms.TabPage();
            this.groupBoxMiseAJour = new System.Windows.Forms.GroupBox();
            this.progressBarMAJ = new System.Windows.Forms.ProgressBar();
            this.buttonMiseAJour = new System.Windows.Forms.Button();
            this.labelEtatAvancementMAJ = new System.Windows.Forms.Label();
            this.groupBoxInfoProduit = new System.Windows.Forms.GroupBox();
            this.label_VERSION = new System.Windows.Forms.Label();
            this.label_IDENTIFIANT = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelIdentifiant = new System.Windows.Forms.Label();
            this.tabEchos = new System.Windows.Forms.TabPage();
            this.buttonForceGainMax = new System.Windows.Forms.Button();
            this.chartEchos = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dataGridViewEchos = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBoxAlim_Echo = new System.Windows.Forms.TextBox();
            this.txtBoxTemperature_Echo = new System.Windows.Forms.TextBox();
            this.txtBoxMesureActuelle_Echo = new System.Windows.Forms.TextBox();
            this.labelV_Echo = new System.Windows.Forms.Label();
            this.labelAlimentation_Echo = new System.Windows.Forms.Label();
            this.labelC_Echo = new System.Windows.Forms.Label();
            this.labelTempérature_Echo = new System.Windows.Forms.Label();
            this.labelMesureActuelle_Echo = new System.Windows.Forms.Label();
            this.tabsControlRadar.SuspendLayout();
            this.tabParamCruzoe.SuspendLayout();
            this.groupBox_PlageUtile_Cruzoe.SuspendLayout();
            this.groupBoxCruzoe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarNRV485_Sensibility)).BeginInit();
            this.tabParamCR420.SuspendLayout();
            this.groupBox_PlageUtile_CR420.SuspendLayout();
            this.groupBoxMiseEchelle420.SuspendLayout();
            this.groupBoxParam420.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarNRV420_Sensibility)).BeginInit();
            this.tabPageNRV420.SuspendLayout();
            this.groupBox_parametres.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_sensibilite_maximum_NRV_420)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_radar_NRV_420)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Box_graphe_radar_NRV_420)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabMesures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMesures)).BeginInit();
            this.tabInfos.SuspendLayout();
            this.groupBoxMiseAJour.SuspendLayout();
            this.groupBoxInfoProduit.SuspendLayout();
            this.tabEchos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartEchos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEchos)).BeginInit();
            this.SuspendLayout();
            // 
            // updateWorker
            // 
            this.updateWorker.WorkerReportsProgress = true;
            this.updateWorker.WorkerSupportsCancellation = true;
            this.updateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.updateWorker_DoWork);
            this.updateWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.updateWorker_ProgressChanged);
            // 
            // ReglageSensibiliteWorker
            // 
            this.ReglageSensibiliteWorker.WorkerReportsProgress = true;
            this.ReglageSensibiliteWorker.WorkerSupportsCancellation = true;
            this.ReglageSensibiliteWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ReglageSensibiliteWorker_DoWork);
            this.ReglageSensibiliteWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ReglageSensibiliteWorker_ProgressChanged);
            // 
            // tabsControlRadar
            // 
            this.tabsControlRadar.Controls.Add(this.tabParamCruzoe);
            this.tabsControlRadar.Controls.Add(this.tabParamCR420);
            this.tabsControlRadar.Controls.Add(this.tabPageNRV420);
            this.tabsControlRadar.Controls.Add(this.tabMesures);
            this.tabsControlRadar.Controls.Add(this.tabInfos);
            this.tabsControlRadar.Controls.Add(this.tabEchos);
            resources.ApplyResources(this.tabsControlRadar, "tabsControlRadar");
            this.tabsControlRadar.Name = "tabsControlRadar";
            this.tabsControlRadar.SelectedIndex = 0;
            this.tabsControlRadar.SelectedIndexChanged += new System.EventHandler(this.tabsControlRadar_SelectedIndexChanged);
            // 
            // tabParamCruzoe
            // 
            this.tabParamCruzoe.BackColor = System.Drawing.Color.Beige;
            this.tabParamCruzoe.Controls.Add(this.buttonGraphique_Cruzoe);
            this.tabParamCruzoe.Controls.Add(this.groupBox_PlageUtile_Cruzoe);
            this.tabParamCruzoe.Controls.Add(this.buttonEcrireParamCruzoe);
            this.tabParamCruzoe.Controls.Add(this.buttonLireParamCruzoe);
            this.tabParamCruzoe.Controls.Add(this.buttonValDefautCruzoe);
            this.tabParamCruzoe.Controls.Add(this.groupBoxCruzoe);
            resources.ApplyResources(this.tabParamCruzoe, "tabParamCruzoe");
            this.tabParamCruzoe.Name = "tabParamCruzoe";
            // 
            // buttonGraphique_Cruzoe
            // 
            resources.ApplyResources(this.buttonGraphique_Cruzoe, "buttonGraphique_Cruzoe");
            this.buttonGraphique_Cruzoe.Name = "buttonGraphique_Cruzoe";
            this.buttonGraphique_Cruzoe.UseVisualStyleBackColor = true;
            this.buttonGraphique_Cruzoe.Click += new System.EventHandler(this.ButtonGraphique_Cruzoe_Click);
            // 
            // groupBox_PlageUtile_Cruzoe
            // 
            this.groupBox_PlageUtile_Cruzoe.Controls.Add(this.label2_PlageMM_Cruzoe);
            this.groupBox_PlageUtile_Cruzoe.Controls.Add(this.textBox_PlageValMax_Cruzoe);
            this.groupBox_PlageUtile_Cruzoe.Controls.Add(this.textBox_PlageValMin_Cruzoe);
            this.groupBox_PlageUtile_Cruzoe.Controls.Add(this.label1_PlageMM_Cruzoe);
            this.groupBox_PlageUtile_Cruzoe.Controls.Add(this.label_PlageMax_Cruzoe);
            this.groupBox_PlageUtile_Cruzoe.Controls.Add(this.label_PlageMin_Cruzoe);
            resources.ApplyResources(this.groupBox_PlageUtile_Cruzoe, "groupBox_PlageUtile_Cruzoe");
            this.groupBox_PlageUtile_Cruzoe.Name = "groupBox_PlageUtile_Cruzoe";
            this.groupBox_PlageUtile_Cruzoe.TabStop = false;
            // 
            // label2_PlageMM_Cruzoe
            // 
            resources.ApplyResources(this.label2_PlageMM_Cruzoe, "label2_PlageMM_Cruzoe");
            this.label2_PlageMM_Cruzoe.Name = "label2_PlageMM_Cruzoe";
            // 
            // textBox_PlageValMax_Cruzoe
            // 
            resources.ApplyResources(this.textBox_PlageValMax_Cruzoe, "textBox_PlageValMax_Cruzoe");
            this.textBox_PlageValMax_Cruzoe.Name = "textBox_PlageValMax_Cruzoe";
            // 
            // textBox_PlageValMin_Cruzoe
            // 
            resources.ApplyResources(this.textBox_PlageValMin_Cruzoe, "textBox_PlageValMin_Cruzoe");
            this.textBox_PlageValMin_Cruzoe.Name = "textBox_PlageValMin_Cruzoe";
            // 
            // label1_PlageMM_Cruzoe
            // 
            resources.ApplyResources(this.label1_PlageMM_Cruzoe, "label1_PlageMM_Cruzoe");
            this.label1_PlageMM_Cruzoe.Name = "label1_PlageMM_Cruzoe";
            // 
            // label_PlageMax_Cruzoe
            // 
            resources.ApplyResources(this.label_PlageMax_Cruzoe, "label_PlageMax_Cruzoe");
            this.label_PlageMax_Cruzoe.Name = "label_PlageMax_Cruzoe";
            // 
            // label_PlageMin_Cruzoe
            // 
            resources.ApplyResources(this.label_PlageMin_Cruzoe, "label_PlageMin_Cruzoe");
            this.label_PlageMin_Cruzoe.Name = "label_PlageMin_Cruzoe";
            // 
            // buttonEcrireParamCruzoe
            // 
            resources.ApplyResources(this.buttonEcrireParamCruzoe, "buttonEcrireParamCruzoe");
            this.buttonEcrireParamCruzoe.Name = "buttonEcrireParamCruzoe";
            this.buttonEcrireParamCruzoe.UseVisualStyleBackColor = true;
            this.buttonEcrireParamCruzoe.Click += new System.EventHandler(this.ButtonEcrireParamCruzoe_Click);
            // 
            // buttonLireParamCruzoe
            // 
            resources.ApplyResources(this.buttonLireParamCruzoe, "buttonLireParamCruzoe");
            this.buttonLireParamCruzoe.Name = "buttonLireParamCruzoe";
            this.buttonLireParamCruzoe.UseVisualStyleBackColor = true;
            this.buttonLireParamCruzoe.Click += new System.EventHandler(this.ButtonLireParamCruzoe_Click);
            // 
            // buttonValDefautCruzoe
            // 
            resources.ApplyResources(this.buttonValDefautCruzoe, "buttonValDefautCruzoe");
            this.buttonValDefautCruzoe.Name = "buttonValDefautCruzoe";
            this.buttonValDefautCruzoe.UseVisualStyleBackColor = true;
            this.buttonValDefautCruzoe.Click += new System.EventHandler(this.ButtonValDefautCruzoe_Click);
            // 
            // groupBoxCruzoe
            // 
            this.groupBoxCruzoe.Controls.Add(this.label_echelleSensibilite485);
            this.groupBoxCruzoe.Controls.Add(this.buttonReglageAutoNRV485);
            this.groupBoxCruzoe.Controls.Add(this.labelNRV485_Sensibility_plus);
            this.groupBoxCruzoe.Controls.Add(this.labelNRV485_Sensibility_moins);
            this.groupBoxCruzoe.Controls.Add(this.labelNRV485_Sensibility);
            this.groupBoxCruzoe.Controls.Add(this.trackBarNRV485_Sensibility);
            this.groupBoxCruzoe.Controls.Add(this.buttonLireCruzoe);
            this.groupBoxCruzoe.Controls.Add(this.txtBoxNoEsclaveCruzoe);
            this.groupBoxCruzoe.Controls.Add(this.txtBoxDistanceCruzoe);
            this.groupBoxCruzoe.Controls.Add(this.labelMmCruzoe);
            this.groupBoxCruzoe.Controls.Add(this.labelNoEsclaveCruzoe);
            this.groupBoxCruzoe.Controls.Add(this.labelPortee);
            this.groupBoxCruzoe.Controls.Add(this.labelDistCruzoe);
            resources.ApplyResources(this.groupBoxCruzoe, "groupBoxCruzoe");
            this.groupBoxCruzoe.Name = "groupBoxCruzoe";
            this.groupBoxCruzoe.TabStop = false;
            // 
            // label_echelleSensibilite485
            // 
            resources.ApplyResources(this.label_echelleSensibilite485, "label_echelleSensibilite485");
            this.label_echelleSensibilite485.Name = "label_echelleSensibilite485";
            // 
            // buttonReglageAutoNRV485
            // 
            resources.ApplyResources(this.buttonReglageAutoNRV485, "buttonReglageAutoNRV485");
            this.buttonReglageAutoNRV485.Name = "buttonReglageAutoNRV485";
            this.buttonReglageAutoNRV485.UseVisualStyleBackColor = true;
            this.buttonReglageAutoNRV485.Click += new System.EventHandler(this.ButtonReglageAutoCruzoe_Click);
            // 
            // labelNRV485_Sensibility_plus
            // 
            resources.ApplyResources(this.labelNRV485_Sensibility_plus, "labelNRV485_Sensibility_plus");
            this.labelNRV485_Sensibility_plus.Name = "labelNRV485_Sensibility_plus";
            // 
            // labelNRV485_Sensibility_moins
            // 
            resources.ApplyResources(this.labelNRV485_Sensibility_moins, "labelNRV485_Sensibility_moins");
            this.labelNRV485_Sensibility_moins.Name = "labelNRV485_Sensibility_moins";
            // 
            // labelNRV485_Sensibility
            // 
            resources.ApplyResources(this.labelNRV485_Sensibility, "labelNRV485_Sensibility");
            this.labelNRV485_Sensibility.Name = "labelNRV485_Sensibility";
            // 
            // trackBarNRV485_Sensibility
            // 
            resources.ApplyResources(this.trackBarNRV485_Sensibility, "trackBarNRV485_Sensibility");
            this.trackBarNRV485_Sensibility.LargeChange = 1;
            this.trackBarNRV485_Sensibility.Maximum = 7;
            this.trackBarNRV485_Sensibility.Name = "trackBarNRV485_Sensibility";
            this.trackBarNRV485_Sensibility.Value = 1;
            // 
            // buttonLireCruzoe
            // 
            resources.ApplyResources(this.buttonLireCruzoe, "buttonLireCruzoe");
            this.buttonLireCruzoe.Name = "buttonLireCruzoe";
            this.buttonLireCruzoe.UseVisualStyleBackColor = true;
            this.buttonLireCruzoe.Click += new System.EventHandler(this.ButtonLireCruzoe_Click);
            // 
            // txtBoxNoEsclaveCruzoe
            // 
            resources.ApplyResources(this.txtBoxNoEsclaveCruzoe, "txtBoxNoEsclaveCruzoe");
            this.txtBoxNoEsclaveCruzoe.Name = "txtBoxNoEsclaveCruzoe";
            // 
            // txtBoxDistanceCruzoe
            // 
            resources.ApplyResources(this.txtBoxDistanceCruzoe, "txtBoxDistanceCruzoe");
            this.txtBoxDistanceCruzoe.Name = "txtBoxDistanceCruzoe";
            // 
            // labelMmCruzoe
            // 
            resources.ApplyResources(this.labelMmCruzoe, "labelMmCruzoe");
            this.labelMmCruzoe.Name = "labelMmCruzoe";
            // 
            // labelNoEsclaveCruzoe
            // 
            resources.ApplyResources(this.labelNoEsclaveCruzoe, "labelNoEsclaveCruzoe");
            this.labelNoEsclaveCruzoe.Name = "labelNoEsclaveCruzoe";
            // 
            // labelPortee
            // 
            resources.ApplyResources(this.labelPortee, "labelPortee");
            this.labelPortee.Name = "labelPortee";
            // 
            // labelDistCruzoe
            // 
            resources.ApplyResources(this.labelDistCruzoe, "labelDistCruzoe");
            this.labelDistCruzoe.Name = "labelDistCruzoe";
            // 
            // tabParamCR420
            // 
            this.tabParamCR420.BackColor = System.Drawing.Color.Beige;
            this.tabParamCR420.Controls.Add(this.buttonGraphique_CR420);
            this.tabParamCR420.Controls.Add(this.groupBox_PlageUtile_CR420);
            this.tabParamCR420.Controls.Add(this.groupBoxMiseEchelle420);
            this.tabParamCR420.Controls.Add(this.groupBoxParam420);
            this.tabParamCR420.Controls.Add(this.buttonEcrireParam420);
            this.tabParamCR420.Controls.Add(this.buttonLireParam420);
            this.tabParamCR420.Controls.Add(this.buttonValDefaut420);
            resources.ApplyResources(this.tabParamCR420, "tabParamCR420");
            this.tabParamCR420.Name = "tabParamCR420";
            // 
            // buttonGraphique_CR420
            // 
            resources.ApplyResources(this.buttonGraphique_CR420, "buttonGraphique_CR420");
            this.buttonGraphique_CR420.Name = "buttonGraphique_CR420";
            this.buttonGraphique_CR420.UseVisualStyleBackColor = true;
            this.buttonGraphique_CR420.Click += new System.EventHandler(this.ButtonGraphique_CR420_Click);
            // 
            // groupBox_PlageUtile_CR420
            // 
            this.groupBox_PlageUtile_CR420.Controls.Add(this.label2_PlageMM_CR420);
            this.groupBox_PlageUtile_CR420.Controls.Add(this.textBox_PlageValMax_CR420);
            this.groupBox_PlageUtile_CR420.Controls.Add(this.textBox_PlageValMin_CR420);
            this.groupBox_PlageUtile_CR420.Controls.Add(this.label1_PlageMM_CR420);
            this.groupBox_PlageUtile_CR420.Controls.Add(this.label_PlageMax_CR420);
            this.groupBox_PlageUtile_CR420.Controls.Add(this.label_PlageMin_CR420);
            resources.ApplyResources(this.groupBox_PlageUtile_CR420, "groupBox_PlageUtile_CR420");
            this.groupBox_PlageUtile_CR420.Name = "groupBox_PlageUtile_CR420";
            this.groupBox_PlageUtile_CR420.TabStop = false;
            // 
            // label2_PlageMM_CR420
            // 
            resources.ApplyResources(this.label2_PlageMM_CR420, "label2_PlageMM_CR420");
            this.label2_PlageMM_CR420.Name = "label2_PlageMM_CR420";
            // 
            // textBox_PlageValMax_CR420
            // 
            resources.ApplyResources(this.textBox_PlageValMax_CR420, "textBox_PlageValMax_CR420");
            this.textBox_PlageValMax_CR420.Name = "textBox_PlageValMax_CR420";
            // 
            // textBox_PlageValMin_CR420
            // 
            resources.ApplyResources(this.textBox_PlageValMin_CR420, "textBox_PlageValMin_CR420");
            this.textBox_PlageValMin_CR420.Name = "textBox_PlageValMin_CR420";
            // 
            // label1_PlageMM_CR420
            // 
            resources.ApplyResources(this.label1_PlageMM_CR420, "label1_PlageMM_CR420");
            this.label1_PlageMM_CR420.Name = "label1_PlageMM_CR420";
            // 
            // label_PlageMax_CR420
            // 
            resources.ApplyResources(this.label_PlageMax_CR420, "label_PlageMax_CR420");
            this.label_PlageMax_CR420.Name = "label_PlageMax_CR420";
            // 
            // label_PlageMin_CR420
            // 
            resources.ApplyResources(this.label_PlageMin_CR420, "label_PlageMin_CR420");
            this.label_PlageMin_CR420.Name = "label_PlageMin_CR420";
            // 
            // groupBoxMiseEchelle420
            // 
            this.groupBoxMiseEchelle420.Controls.Add(this.checkBox_Rabattement);
            this.groupBoxMiseEchelle420.Controls.Add(this.checkBox_Niveau);
            this.groupBoxMiseEchelle420.Controls.Add(this.checkBox_TirantAir);
            this.groupBoxMiseEchelle420.Controls.Add(this.txtBoxTirantAir4mA420);
            this.groupBoxMiseEchelle420.Controls.Add(this.txtBoxTirantAir20mA420);
            this.groupBoxMiseEchelle420.Controls.Add(this.label4mAMm420);
            this.groupBoxMiseEchelle420.Controls.Add(this.labelTirantAir4mA420);
            this.groupBoxMiseEchelle420.Controls.Add(this.label20mAMm420);
            this.groupBoxMiseEchelle420.Controls.Add(this.labelTirantAir20mA420);
            resources.ApplyResources(this.groupBoxMiseEchelle420, "groupBoxMiseEchelle420");
            this.groupBoxMiseEchelle420.Name = "groupBoxMiseEchelle420";
            this.groupBoxMiseEchelle420.TabStop = false;
            // 
            // checkBox_Rabattement
            // 
            resources.ApplyResources(this.checkBox_Rabattement, "checkBox_Rabattement");
            this.checkBox_Rabattement.Name = "checkBox_Rabattement";
            this.checkBox_Rabattement.UseVisualStyleBackColor = true;
            this.checkBox_Rabattement.CheckStateChanged += new System.EventHandler(this.CheckBox_Rabattement_CheckStateChanged);
            // 
            // checkBox_Niveau
            // 
            resources.ApplyResources(this.checkBox_Niveau, "checkBox_Niveau");
            this.checkBox_Niveau.Name = "checkBox_Niveau";
            this.checkBox_Niveau.UseVisualStyleBackColor = true;
            this.checkBox_Niveau.CheckStateChanged += new System.EventHandler(this.CheckBox_Niveau_CheckStateChanged);
            // 
            // checkBox_TirantAir
            // 
            resources.ApplyResources(this.checkBox_TirantAir, "checkBox_TirantAir");
            this.checkBox_TirantAir.Name = "checkBox_TirantAir";
            this.checkBox_TirantAir.UseVisualStyleBackColor = true;
            this.checkBox_TirantAir.CheckStateChanged += new System.EventHandler(this.CheckBox_TirantAir_CheckStateChanged);
            // 
            // txtBoxTirantAir4mA420
            // 
            resources.ApplyResources(this.txtBoxTirantAir4mA420, "txtBoxTirantAir4mA420");
            this.txtBoxTirantAir4mA420.Name = "txtBoxTirantAir4mA420";
            // 
            // txtBoxTirantAir20mA420
            // 
            resources.ApplyResources(this.txtBoxTirantAir20mA420, "txtBoxTirantAir20mA420");
            this.txtBoxTirantAir20mA420.Name = "txtBoxTirantAir20mA420";
            // 
            // label4mAMm420
            // 
            resources.ApplyResources(this.label4mAMm420, "label4mAMm420");
            this.label4mAMm420.Name = "label4mAMm420";
            // 
            // labelTirantAir4mA420
            // 
            resources.ApplyResources(this.labelTirantAir4mA420, "labelTirantAir4mA420");
            this.labelTirantAir4mA420.Name = "labelTirantAir4mA420";
            // 
            // label20mAMm420
            // 
            resources.ApplyResources(this.label20mAMm420, "label20mAMm420");
            this.label20mAMm420.Name = "label20mAMm420";
            // 
            // labelTirantAir20mA420
            // 
            resources.ApplyResources(this.labelTirantAir20mA420, "labelTirantAir20mA420");
            this.labelTirantAir20mA420.Name = "labelTirantAir20mA420";
            // 
            // groupBoxParam420
            // 
            this.groupBoxParam420.Controls.Add(this.label_echelleSensibilite420);
            this.groupBoxParam420.Controls.Add(this.buttonReglageAutoNRV420);
            this.groupBoxParam420.Controls.Add(this.labelNRV420_Sensibility_plus);
            this.groupBoxParam420.Controls.Add(this.labelNRV420_Sensibility_moins);
            this.groupBoxParam420.Controls.Add(this.labelNRV420_Sensibility);
            this.groupBoxParam420.Controls.Add(this.trackBarNRV420_Sensibility);
            this.groupBoxParam420.Controls.Add(this.txtBoxProfondeur420);
            this.groupBoxParam420.Controls.Add(this.txtBoxCourantDefaut420);
            this.groupBoxParam420.Controls.Add(this.txtBoxTempsDefaut420);
            this.groupBoxParam420.Controls.Add(this.labelSProf420);
            this.groupBoxParam420.Controls.Add(this.labelProfSto420);
            this.groupBoxParam420.Controls.Add(this.labelSTempsDefaut420);
            this.groupBoxParam420.Controls.Add(this.labelMicroA420);
            this.groupBoxParam420.Controls.Add(this.labelCourantDefaut420);
            this.groupBoxParam420.Controls.Add(this.labelTempsDefaut420);
            resources.ApplyResources(this.groupBoxParam420, "groupBoxParam420");
            this.groupBoxParam420.Name = "groupBoxParam420";
            this.groupBoxParam420.TabStop = false;
            // 
            // label_echelleSensibilite420
            // 
            resources.ApplyResources(this.label_echelleSensibilite420, "label_echelleSensibilite420");
            this.label_echelleSensibilite420.Name = "label_echelleSensibilite420";
            // 
            // buttonReglageAutoNRV420
            // 
            resources.ApplyResources(this.buttonReglageAutoNRV420, "buttonReglageAutoNRV420");
            this.buttonReglageAutoNRV420.Name = "buttonReglageAutoNRV420";
            this.buttonReglageAutoNRV420.UseVisualStyleBackColor = true;
            this.buttonReglageAutoNRV420.Click += new System.EventHandler(this.ButtonReglageAuto420_Click);
            // 
            // labelNRV420_Sensibility_plus
            // 
            resources.ApplyResources(this.labelNRV420_Sensibility_plus, "labelNRV420_Sensibility_plus");
            this.labelNRV420_Sensibility_plus.Name = "labelNRV420_Sensibility_plus";
            // 
            // labelNRV420_Sensibility_moins
            // 
            resources.ApplyResources(this.labelNRV420_Sensibility_moins, "labelNRV420_Sensibility_moins");
            this.labelNRV420_Sensibility_moins.Name = "labelNRV420_Sensibility_moins";
            // 
            // labelNRV420_Sensibility
            // 
            resources.ApplyResources(this.labelNRV420_Sensibility, "labelNRV420_Sensibility");
            this.labelNRV420_Sensibility.Name = "labelNRV420_Sensibility";
            // 
            // trackBarNRV420_Sensibility
            // 
            resources.ApplyResources(this.trackBarNRV420_Sensibility, "trackBarNRV420_Sensibility");
            this.trackBarNRV420_Sensibility.BackColor = System.Drawing.Color.Beige;
            this.trackBarNRV420_Sensibility.LargeChange = 1;
            this.trackBarNRV420_Sensibility.Maximum = 7;
            this.trackBarNRV420_Sensibility.Name = "trackBarNRV420_Sensibility";
            this.trackBarNRV420_Sensibility.Value = 1;
            // 
            // txtBoxProfondeur420
            // 
            resources.ApplyResources(this.txtBoxProfondeur420, "txtBoxProfondeur420");
            this.txtBoxProfondeur420.Name = "txtBoxProfondeur420";
            // 
            // txtBoxCourantDefaut420
            // 
            resources.ApplyResources(this.txtBoxCourantDefaut420, "txtBoxCourantDefaut420");
            this.txtBoxCourantDefaut420.Name = "txtBoxCourantDefaut420";
            // 
            // txtBoxTempsDefaut420
            // 
            resources.ApplyResources(this.txtBoxTempsDefaut420, "txtBoxTempsDefaut420");
            this.txtBoxTempsDefaut420.Name = "txtBoxTempsDefaut420";
            // 
            // labelSProf420
            // 
            resources.ApplyResources(this.labelSProf420, "labelSProf420");
            this.labelSProf420.Name = "labelSProf420";
            // 
            // labelProfSto420
            // 
            resources.ApplyResources(this.labelProfSto420, "labelProfSto420");
            this.labelProfSto420.Name = "labelProfSto420";
            // 
            // labelSTempsDefaut420
            // 
            resources.ApplyResources(this.labelSTempsDefaut420, "labelSTempsDefaut420");
            this.labelSTempsDefaut420.Name = "labelSTempsDefaut420";
            // 
            // labelMicroA420
            // 
            resources.ApplyResources(this.labelMicroA420, "labelMicroA420");
            this.labelMicroA420.Name = "labelMicroA420";
            // 
            // labelCourantDefaut420
            // 
            resources.ApplyResources(this.labelCourantDefaut420, "labelCourantDefaut420");
            this.labelCourantDefaut420.Name = "labelCourantDefaut420";
            // 
            // labelTempsDefaut420
            // 
            resources.ApplyResources(this.labelTempsDefaut420, "labelTempsDefaut420");
            this.labelTempsDefaut420.Name = "labelTempsDefaut420";
            // 
            // buttonEcrireParam420
            // 
            resources.ApplyResources(this.buttonEcrireParam420, "buttonEcrireParam420");
            this.buttonEcrireParam420.Name = "buttonEcrireParam420";
            this.buttonEcrireParam420.UseVisualStyleBackColor = true;
            this.buttonEcrireParam420.Click += new System.EventHandler(this.ButtonEcrireParam420_Click);
            // 
            // buttonLireParam420
            // 
            resources.ApplyResources(this.buttonLireParam420, "buttonLireParam420");
            this.buttonLireParam420.Name = "buttonLireParam420";
            this.buttonLireParam420.UseVisualStyleBackColor = true;
            this.buttonLireParam420.Click += new System.EventHandler(this.ButtonLireParam420_Click);
            // 
            // buttonValDefaut420
            // 
            resources.ApplyResources(this.buttonValDefaut420, "buttonValDefaut420");
            this.buttonValDefaut420.Name = "buttonValDefaut420";
            this.buttonValDefaut420.UseVisualStyleBackColor = true;
            this.buttonValDefaut420.Click += new System.EventHandler(this.ButtonValDefaut420_Click);
            // 
            // tabPageNRV420
            // 
            this.tabPageNRV420.BackColor = System.Drawing.Color.Beige;
            this.tabPageNRV420.Controls.Add(this.button_ecrire_param_NRV_420);
            this.tabPageNRV420.Controls.Add(this.button_valeurs_par_defaut_NRV_420);
            this.tabPageNRV420.Controls.Add(this.groupBox_parametres);
            this.tabPageNRV420.Controls.Add(this.label_mise_a_l_echelle_NRV_420);
            this.tabPageNRV420.Controls.Add(this.label_zone_sup_echos_NRV_420);
            this.tabPageNRV420.Controls.Add(this.label_ta_pe);
            this.tabPageNRV420.Controls.Add(this.label_ta_0m);
            this.tabPageNRV420.Controls.Add(this.pictureBox_radar_NRV_420);
            this.tabPageNRV420.Controls.Add(this.Box_graphe_radar_NRV_420);
            this.tabPageNRV420.Controls.Add(this.panel2);
            this.tabPageNRV420.Controls.Add(this.button_lire_param_NRV_420);
            this.tabPageNRV420.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPageNRV420, "tabPageNRV420");
            this.tabPageNRV420.Name = "tabPageNRV420";
            // 
            // button_ecrire_param_NRV_420
            // 
            resources.ApplyResources(this.button_ecrire_param_NRV_420, "button_ecrire_param_NRV_420");
            this.button_ecrire_param_NRV_420.Name = "button_ecrire_param_NRV_420";
            this.button_ecrire_param_NRV_420.UseVisualStyleBackColor = true;
            this.button_ecrire_param_NRV_420.Click += new System.EventHandler(this.ButtonEcrireParam420_Click);
            // 
            // button_valeurs_par_defaut_NRV_420
            // 
            resources.ApplyResources(this.button_valeurs_par_defaut_NRV_420, "button_valeurs_par_defaut_NRV_420");
            this.button_valeurs_par_defaut_NRV_420.Name = "button_valeurs_par_defaut_NRV_420";
            this.button_valeurs_par_defaut_NRV_420.UseVisualStyleBackColor = true;
            this.button_valeurs_par_defaut_NRV_420.Click += new System.EventHandler(this.ButtonValDefaut420_Click);
            // 
            // groupBox_parametres
            // 
            this.groupBox_parametres.Controls.Add(this.button_reglage_auto_NRV_420);
            this.groupBox_parametres.Controls.Add(this.label_graduation_sensibilite_max_NRV_420);
            this.groupBox_parametres.Controls.Add(this.trackBar_sensibilite_maximum_NRV_420);
            this.groupBox_parametres.Controls.Add(this.label_sensibilite_maximum_NRV_420);
            this.groupBox_parametres.Controls.Add(this.textBox_courant_de_defaut_NRV_420);
            this.groupBox_parametres.Controls.Add(this.label_courant_defaut_NRV_420);
            this.groupBox_parametres.Controls.Add(this.textBox_profondeur_lissage_NRV_420);
            this.groupBox_parametres.Controls.Add(this.textBox_tempo_de_defaut_NRV_420);
            this.groupBox_parametres.Controls.Add(this.label_profondeur_lissage_NRV_420);
            this.groupBox_parametres.Controls.Add(this.label_tempo_defaut_NRV_420);
            resources.ApplyResources(this.groupBox_parametres, "groupBox_parametres");
            this.groupBox_parametres.Name = "groupBox_parametres";
            this.groupBox_parametres.TabStop = false;
            // 
            // button_reglage_auto_NRV_420
            // 
            resources.ApplyResources(this.button_reglage_auto_NRV_420, "button_reglage_auto_NRV_420");
            this.button_reglage_auto_NRV_420.Name = "button_reglage_auto_NRV_420";
            this.button_reglage_auto_NRV_420.UseVisualStyleBackColor = true;
            this.button_reglage_auto_NRV_420.Click += new System.EventHandler(this.ButtonReglageAuto420_Click);
            // 
            // label_graduation_sensibilite_max_NRV_420
            // 
            resources.ApplyResources(this.label_graduation_sensibilite_max_NRV_420, "label_graduation_sensibilite_max_NRV_420");
            this.label_graduation_sensibilite_max_NRV_420.Name = "label_graduation_sensibilite_max_NRV_420";
            // 
            // trackBar_sensibilite_maximum_NRV_420
            // 
            resources.ApplyResources(this.trackBar_sensibilite_maximum_NRV_420, "trackBar_sensibilite_maximum_NRV_420");
            this.trackBar_sensibilite_maximum_NRV_420.LargeChange = 1;
            this.trackBar_sensibilite_maximum_NRV_420.Maximum = 7;
            this.trackBar_sensibilite_maximum_NRV_420.Name = "trackBar_sensibilite_maximum_NRV_420";
            this.trackBar_sensibilite_maximum_NRV_420.Scroll += new System.EventHandler(this.trackBar_sensibilite_maximum_NRV_420_changed);
            // 
            // label_sensibilite_maximum_NRV_420
            // 
            resources.ApplyResources(this.label_sensibilite_maximum_NRV_420, "label_sensibilite_maximum_NRV_420");
            this.label_sensibilite_maximum_NRV_420.Name = "label_sensibilite_maximum_NRV_420";
            // 
            // textBox_courant_de_defaut_NRV_420
            // 
            resources.ApplyResources(this.textBox_courant_de_defaut_NRV_420, "textBox_courant_de_defaut_NRV_420");
            this.textBox_courant_de_defaut_NRV_420.Name = "textBox_courant_de_defaut_NRV_420";
            this.textBox_courant_de_defaut_NRV_420.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_courant_de_defaut_NRV_420_key_press);
            this.textBox_courant_de_defaut_NRV_420.Leave += new System.EventHandler(this.TextBox_courant_de_defaut_NRV_420_leave);
            // 
            // label_courant_defaut_NRV_420
            // 
            resources.ApplyResources(this.label_courant_defaut_NRV_420, "label_courant_defaut_NRV_420");
            this.label_courant_defaut_NRV_420.Name = "label_courant_defaut_NRV_420";
            // 
            // textBox_profondeur_lissage_NRV_420
            // 
            resources.ApplyResources(this.textBox_profondeur_lissage_NRV_420, "textBox_profondeur_lissage_NRV_420");
            this.textBox_profondeur_lissage_NRV_420.Name = "textBox_profondeur_lissage_NRV_420";
            this.textBox_profondeur_lissage_NRV_420.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_profondeur_lissage_NRV_420_key_press);
            this.textBox_profondeur_lissage_NRV_420.Leave += new System.EventHandler(this.TextBox_profondeur_lissage_NRV_420_leave);
            // 
            // textBox_tempo_de_defaut_NRV_420
            // 
            resources.ApplyResources(this.textBox_tempo_de_defaut_NRV_420, "textBox_tempo_de_defaut_NRV_420");
            this.textBox_tempo_de_defaut_NRV_420.Name = "textBox_tempo_de_defaut_NRV_420";
            this.textBox_tempo_de_defaut_NRV_420.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_tempo_de_defaut_NRV_420_key_press);
            this.textBox_tempo_de_defaut_NRV_420.Leave += new System.EventHandler(this.TextBox_tempo_de_defaut_NRV_420_leave);
            // 
            // label_profondeur_lissage_NRV_420
            // 
            resources.ApplyResources(this.label_profondeur_lissage_NRV_420, "label_profondeur_lissage_NRV_420");
            this.label_profondeur_lissage_NRV_420.Name = "label_profondeur_lissage_NRV_420";
            // 
            // label_tempo_defaut_NRV_420
            // 
            resources.ApplyResources(this.label_tempo_defaut_NRV_420, "label_tempo_defaut_NRV_420");
            this.label_tempo_defaut_NRV_420.Name = "label_tempo_defaut_NRV_420";
            // 
            // label_mise_a_l_echelle_NRV_420
            // 
            resources.ApplyResources(this.label_mise_a_l_echelle_NRV_420, "label_mise_a_l_echelle_NRV_420");
            this.label_mise_a_l_echelle_NRV_420.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_mise_a_l_echelle_NRV_420.Name = "label_mise_a_l_echelle_NRV_420";
            // 
            // label_zone_sup_echos_NRV_420
            // 
            resources.ApplyResources(this.label_zone_sup_echos_NRV_420, "label_zone_sup_echos_NRV_420");
            this.label_zone_sup_echos_NRV_420.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_zone_sup_echos_NRV_420.Name = "label_zone_sup_echos_NRV_420";
            // 
            // label_ta_pe
            // 
            resources.ApplyResources(this.label_ta_pe, "label_ta_pe");
            this.label_ta_pe.Name = "label_ta_pe";
            // 
            // label_ta_0m
            // 
            resources.ApplyResources(this.label_ta_0m, "label_ta_0m");
            this.label_ta_0m.Name = "label_ta_0m";
            // 
            // pictureBox_radar_NRV_420
            // 
            this.pictureBox_radar_NRV_420.Image = global::IHM_capteurs.Properties.Resources.nrv;
            resources.ApplyResources(this.pictureBox_radar_NRV_420, "pictureBox_radar_NRV_420");
            this.pictureBox_radar_NRV_420.Name = "pictureBox_radar_NRV_420";
            this.pictureBox_radar_NRV_420.TabStop = false;
            // 
            // Box_graphe_radar_NRV_420
            // 
            resources.ApplyResources(this.Box_graphe_radar_NRV_420, "Box_graphe_radar_NRV_420");
            this.Box_graphe_radar_NRV_420.Name = "Box_graphe_radar_NRV_420";
            this.Box_graphe_radar_NRV_420.TabStop = false;
            this.Box_graphe_radar_NRV_420.Paint += new System.Windows.Forms.PaintEventHandler(this.Graphique_echo_radar_paint);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label_20mA);
            this.panel2.Controls.Add(this.textBox_mesure_NRV_420);
            this.panel2.Controls.Add(this.textBox_PE_NRV_420);
            this.panel2.Controls.Add(this.button_raffraichir_mesure_NRV_420);
            this.panel2.Controls.Add(this.label_4mA);
            this.panel2.Controls.Add(this.label_mesure_NRV_420);
            this.panel2.Controls.Add(this.label_pleine_echelle_NRV_420);
            this.panel2.Controls.Add(this.textBox_20mA_NRV_420);
            this.panel2.Controls.Add(this.radioButton_rabattement_NRV_420);
            this.panel2.Controls.Add(this.radioButton_niveau_NRV_420);
            this.panel2.Controls.Add(this.textBox_4mA_NRV_420);
            this.panel2.Controls.Add(this.label_ou_selon);
            this.panel2.Controls.Add(this.label_selon_TA);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label_20mA
            // 
            resources.ApplyResources(this.label_20mA, "label_20mA");
            this.label_20mA.ForeColor = System.Drawing.Color.SandyBrown;
            this.label_20mA.Name = "label_20mA";
            // 
            // textBox_mesure_NRV_420
            // 
            resources.ApplyResources(this.textBox_mesure_NRV_420, "textBox_mesure_NRV_420");
            this.textBox_mesure_NRV_420.Name = "textBox_mesure_NRV_420";
            this.textBox_mesure_NRV_420.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_mesure_key_press);
            this.textBox_mesure_NRV_420.Leave += new System.EventHandler(this.TB_mesure_leave);
            // 
            // textBox_PE_NRV_420
            // 
            resources.ApplyResources(this.textBox_PE_NRV_420, "textBox_PE_NRV_420");
            this.textBox_PE_NRV_420.Name = "textBox_PE_NRV_420";
            this.textBox_PE_NRV_420.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_PE_key_press);
            this.textBox_PE_NRV_420.Leave += new System.EventHandler(this.TB_PE_leave);
            // 
            // button_raffraichir_mesure_NRV_420
            // 
            resources.ApplyResources(this.button_raffraichir_mesure_NRV_420, "button_raffraichir_mesure_NRV_420");
            this.button_raffraichir_mesure_NRV_420.Name = "button_raffraichir_mesure_NRV_420";
            this.button_raffraichir_mesure_NRV_420.UseVisualStyleBackColor = true;
            this.button_raffraichir_mesure_NRV_420.Click += new System.EventHandler(this.Button_raffraichir_mesure_Click);
            // 
            // label_4mA
            // 
            resources.ApplyResources(this.label_4mA, "label_4mA");
            this.label_4mA.ForeColor = System.Drawing.Color.SandyBrown;
            this.label_4mA.Name = "label_4mA";
            // 
            // label_mesure_NRV_420
            // 
            resources.ApplyResources(this.label_mesure_NRV_420, "label_mesure_NRV_420");
            this.label_mesure_NRV_420.Name = "label_mesure_NRV_420";
            // 
            // label_pleine_echelle_NRV_420
            // 
            resources.ApplyResources(this.label_pleine_echelle_NRV_420, "label_pleine_echelle_NRV_420");
            this.label_pleine_echelle_NRV_420.Name = "label_pleine_echelle_NRV_420";
            // 
            // textBox_20mA_NRV_420
            // 
            resources.ApplyResources(this.textBox_20mA_NRV_420, "textBox_20mA_NRV_420");
            this.textBox_20mA_NRV_420.Name = "textBox_20mA_NRV_420";
            this.textBox_20mA_NRV_420.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_20mA_key_press);
            this.textBox_20mA_NRV_420.Leave += new System.EventHandler(this.TB_20mA_leave);
            // 
            // radioButton_rabattement_NRV_420
            // 
            resources.ApplyResources(this.radioButton_rabattement_NRV_420, "radioButton_rabattement_NRV_420");
            this.radioButton_rabattement_NRV_420.Name = "radioButton_rabattement_NRV_420";
            this.radioButton_rabattement_NRV_420.TabStop = true;
            this.radioButton_rabattement_NRV_420.UseVisualStyleBackColor = true;
            this.radioButton_rabattement_NRV_420.CheckedChanged += new System.EventHandler(this.RadioButton_niveau_CheckedChanged);
            // 
            // radioButton_niveau_NRV_420
            // 
            resources.ApplyResources(this.radioButton_niveau_NRV_420, "radioButton_niveau_NRV_420");
            this.radioButton_niveau_NRV_420.Name = "radioButton_niveau_NRV_420";
            this.radioButton_niveau_NRV_420.TabStop = true;
            this.radioButton_niveau_NRV_420.UseVisualStyleBackColor = true;
            this.radioButton_niveau_NRV_420.CheckedChanged += new System.EventHandler(this.RadioButton_niveau_CheckedChanged);
            // 
            // textBox_4mA_NRV_420
            // 
            resources.ApplyResources(this.textBox_4mA_NRV_420, "textBox_4mA_NRV_420");
            this.textBox_4mA_NRV_420.Name = "textBox_4mA_NRV_420";
            this.textBox_4mA_NRV_420.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_4ma_key_press);
            this.textBox_4mA_NRV_420.Leave += new System.EventHandler(this.TB_4mA_leave);
            // 
            // label_ou_selon
            // 
            resources.ApplyResources(this.label_ou_selon, "label_ou_selon");
            this.label_ou_selon.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_ou_selon.Name = "label_ou_selon";
            // 
            // label_selon_TA
            // 
            resources.ApplyResources(this.label_selon_TA, "label_selon_TA");
            this.label_selon_TA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_selon_TA.Name = "label_selon_TA";
            // 
            // button_lire_param_NRV_420
            // 
            resources.ApplyResources(this.button_lire_param_NRV_420, "button_lire_param_NRV_420");
            this.button_lire_param_NRV_420.Name = "button_lire_param_NRV_420";
            this.button_lire_param_NRV_420.UseVisualStyleBackColor = true;
            this.button_lire_param_NRV_420.Click += new System.EventHandler(this.ButtonLireParam420_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Beige;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.button_sup_echo_auto_NRV_420);
            this.panel1.Controls.Add(this.label_sup_echo_min);
            this.panel1.Controls.Add(this.button_raz_sup_echo_NRV_420);
            this.panel1.Controls.Add(this.label_sup_echo_max);
            this.panel1.Controls.Add(this.textBox_sup_echo_max_NRV_420);
            this.panel1.Controls.Add(this.textBox_sup_echo_min_NRV_420);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // button_sup_echo_auto_NRV_420
            // 
            resources.ApplyResources(this.button_sup_echo_auto_NRV_420, "button_sup_echo_auto_NRV_420");
            this.button_sup_echo_auto_NRV_420.Name = "button_sup_echo_auto_NRV_420";
            this.button_sup_echo_auto_NRV_420.UseVisualStyleBackColor = true;
            this.button_sup_echo_auto_NRV_420.Click += new System.EventHandler(this.Button_sup_echo_auto_Click);
            // 
            // label_sup_echo_min
            // 
            resources.ApplyResources(this.label_sup_echo_min, "label_sup_echo_min");
            this.label_sup_echo_min.ForeColor = System.Drawing.Color.OrangeRed;
            this.label_sup_echo_min.Name = "label_sup_echo_min";
            // 
            // button_raz_sup_echo_NRV_420
            // 
            resources.ApplyResources(this.button_raz_sup_echo_NRV_420, "button_raz_sup_echo_NRV_420");
            this.button_raz_sup_echo_NRV_420.Name = "button_raz_sup_echo_NRV_420";
            this.button_raz_sup_echo_NRV_420.UseVisualStyleBackColor = true;
            this.button_raz_sup_echo_NRV_420.Click += new System.EventHandler(this.Button_raz_sup_echo_Click);
            // 
            // label_sup_echo_max
            // 
            resources.ApplyResources(this.label_sup_echo_max, "label_sup_echo_max");
            this.label_sup_echo_max.ForeColor = System.Drawing.Color.OrangeRed;
            this.label_sup_echo_max.Name = "label_sup_echo_max";
            // 
            // textBox_sup_echo_max_NRV_420
            // 
            resources.ApplyResources(this.textBox_sup_echo_max_NRV_420, "textBox_sup_echo_max_NRV_420");
            this.textBox_sup_echo_max_NRV_420.Name = "textBox_sup_echo_max_NRV_420";
            this.textBox_sup_echo_max_NRV_420.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_sup_echos_max_key_press);
            this.textBox_sup_echo_max_NRV_420.Leave += new System.EventHandler(this.TB_sup_echos_max_leave);
            // 
            // textBox_sup_echo_min_NRV_420
            // 
            resources.ApplyResources(this.textBox_sup_echo_min_NRV_420, "textBox_sup_echo_min_NRV_420");
            this.textBox_sup_echo_min_NRV_420.Name = "textBox_sup_echo_min_NRV_420";
            this.textBox_sup_echo_min_NRV_420.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_sup_echos_min_key_press);
            this.textBox_sup_echo_min_NRV_420.Leave += new System.EventHandler(this.TB_sup_echos_min_leave);
            // 
            // tabMesures
            // 
            this.tabMesures.BackColor = System.Drawing.Color.Beige;
            this.tabMesures.Controls.Add(this.buttonVeille);
            this.tabMesures.Controls.Add(this.buttonReveille);
            this.tabMesures.Controls.Add(this.dataGridViewMesures);
            this.tabMesures.Controls.Add(this.txtBoxAlimentation);
            this.tabMesures.Controls.Add(this.txtBoxTemperature);
            this.tabMesures.Controls.Add(this.txtBoxMesureActuelle);
            this.tabMesures.Controls.Add(this.labelV);
            this.tabMesures.Controls.Add(this.labelAlimentation);
            this.tabMesures.Controls.Add(this.labelC);
            this.tabMesures.Controls.Add(this.labelTemperature);
            this.tabMesures.Controls.Add(this.labelMm);
            this.tabMesures.Controls.Add(this.labelMesureActuelle);
            resources.ApplyResources(this.tabMesures, "tabMesures");
            this.tabMesures.Name = "tabMesures";
            // 
            // buttonVeille
            // 
            resources.ApplyResources(this.buttonVeille, "buttonVeille");
            this.buttonVeille.Name = "buttonVeille";
            this.buttonVeille.UseVisualStyleBackColor = true;
            this.buttonVeille.Click += new System.EventHandler(this.ButtonVeille_Click);
            // 
            // buttonReveille
            // 
            resources.ApplyResources(this.buttonReveille, "buttonReveille");
            this.buttonReveille.Name = "buttonReveille";
            this.buttonReveille.UseVisualStyleBackColor = true;
            this.buttonReveille.Click += new System.EventHandler(this.ButtonReveille_Click);
            // 
            // dataGridViewMesures
            // 
            this.dataGridViewMesures.AllowUserToOrderColumns = true;
            this.dataGridViewMesures.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewMesures.CausesValidation = false;
            this.dataGridViewMesures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMesures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColMoyenne,
            this.ColDistance,
            this.ColAmplitude,
            this.Col_EchosParasitesSupprimes,
            this.ColNombreEchos,
            this.ColBoost});
            resources.ApplyResources(this.dataGridViewMesures, "dataGridViewMesures");
            this.dataGridViewMesures.MultiSelect = false;
            this.dataGridViewMesures.Name = "dataGridViewMesures";
            this.dataGridViewMesures.ReadOnly = true;
            this.dataGridViewMesures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // ColMoyenne
            // 
            resources.ApplyResources(this.ColMoyenne, "ColMoyenne");
            this.ColMoyenne.Name = "ColMoyenne";
            this.ColMoyenne.ReadOnly = true;
            // 
            // ColDistance
            // 
            resources.ApplyResources(this.ColDistance, "ColDistance");
            this.ColDistance.Name = "ColDistance";
            this.ColDistance.ReadOnly = true;
            // 
            // ColAmplitude
            // 
            resources.ApplyResources(this.ColAmplitude, "ColAmplitude");
            this.ColAmplitude.Name = "ColAmplitude";
            this.ColAmplitude.ReadOnly = true;
            // 
            // Col_EchosParasitesSupprimes
            // 
            resources.ApplyResources(this.Col_EchosParasitesSupprimes, "Col_EchosParasitesSupprimes");
            this.Col_EchosParasitesSupprimes.Name = "Col_EchosParasitesSupprimes";
            this.Col_EchosParasitesSupprimes.ReadOnly = true;
            // 
            // ColNombreEchos
            // 
            resources.ApplyResources(this.ColNombreEchos, "ColNombreEchos");
            this.ColNombreEchos.Name = "ColNombreEchos";
            this.ColNombreEchos.ReadOnly = true;
            // 
            // ColBoost
            // 
            resources.ApplyResources(this.ColBoost, "ColBoost");
            this.ColBoost.Name = "ColBoost";
            this.ColBoost.ReadOnly = true;
            // 
            // txtBoxAlimentation
            // 
            resources.ApplyResources(this.txtBoxAlimentation, "txtBoxAlimentation");
            this.txtBoxAlimentation.Name = "txtBoxAlimentation";
            this.txtBoxAlimentation.ReadOnly = true;
            // 
            // txtBoxTemperature
            // 
            resources.ApplyResources(this.txtBoxTemperature, "txtBoxTemperature");
            this.txtBoxTemperature.Name = "txtBoxTemperature";
            this.txtBoxTemperature.ReadOnly = true;
            // 
            // txtBoxMesureActuelle
            // 
            resources.ApplyResources(this.txtBoxMesureActuelle, "txtBoxMesureActuelle");
            this.txtBoxMesureActuelle.Name = "txtBoxMesureActuelle";
            this.txtBoxMesureActuelle.ReadOnly = true;
            // 
            // labelV
            // 
            resources.ApplyResources(this.labelV, "labelV");
            this.labelV.Name = "labelV";
            // 
            // labelAlimentation
            // 
            resources.ApplyResources(this.labelAlimentation, "labelAlimentation");
            this.labelAlimentation.Name = "labelAlimentation";
            // 
            // labelC
            // 
            resources.ApplyResources(this.labelC, "labelC");
            this.labelC.Name = "labelC";
            // 
            // labelTemperature
            // 
            resources.ApplyResources(this.labelTemperature, "labelTemperature");
            this.labelTemperature.Name = "labelTemperature";
            // 
            // labelMm
            // 
            resources.ApplyResources(this.labelMm, "labelMm");
            this.labelMm.Name = "labelMm";
            // 
            // labelMesureActuelle
            // 
            resources.ApplyResources(this.labelMesureActuelle, "labelMesureActuelle");
            this.labelMesureActuelle.Name = "labelMesureActuelle";
            // 
            // tabInfos
            // 
            this.tabInfos.BackColor = System.Drawing.Color.Beige;
            this.tabInfos.Controls.Add(this.groupBoxMiseAJour);
            this.tabInfos.Controls.Add(this.groupBoxInfoProduit);
            resources.ApplyResources(this.tabInfos, "tabInfos");
            this.tabInfos.Name = "tabInfos";
            // 
            // groupBoxMiseAJour
            // 
            this.groupBoxMiseAJour.Controls.Add(this.progressBarMAJ);
            this.groupBoxMiseAJour.Controls.Add(this.buttonMiseAJour);
            this.groupBoxMiseAJour.Controls.Add(this.labelEtatAvancementMAJ);
            resources.ApplyResources(this.groupBoxMiseAJour, "groupBoxMiseAJour");
            this.groupBoxMiseAJour.Name = "groupBoxMiseAJour";
            this.groupBoxMiseAJour.TabStop = false;
            // 
            // progressBarMAJ
            // 
            resources.ApplyResources(this.progressBarMAJ, "progressBarMAJ");
            this.progressBarMAJ.Name = "progressBarMAJ";
            // 
            // buttonMiseAJour
            // 
            resources.ApplyResources(this.buttonMiseAJour, "buttonMiseAJour");
            this.buttonMiseAJour.Name = "buttonMiseAJour";
            this.buttonMiseAJour.UseVisualStyleBackColor = true;
            this.buttonMiseAJour.Click += new System.EventHandler(this.buttonMiseAJour_Click);
            // 
            // labelEtatAvancementMAJ
            // 
            resources.ApplyResources(this.labelEtatAvancementMAJ, "labelEtatAvancementMAJ");
            this.labelEtatAvancementMAJ.Name = "labelEtatAvancementMAJ";
            // 
            // groupBoxInfoProduit
            // 
            this.groupBoxInfoProduit.Controls.Add(this.label_VERSION);
            this.groupBoxInfoProduit.Controls.Add(this.label_IDENTIFIANT);
            this.groupBoxInfoProduit.Controls.Add(this.labelVersion);
            this.groupBoxInfoProduit.Controls.Add(this.labelIdentifiant);
            resources.ApplyResources(this.groupBoxInfoProduit, "groupBoxInfoProduit");
            this.groupBoxInfoProduit.Name = "groupBoxInfoProduit";
            this.groupBoxInfoProduit.TabStop = false;
            // 
            // label_VERSION
            // 
            resources.ApplyResources(this.label_VERSION, "label_VERSION");
            this.label_VERSION.Name = "label_VERSION";
            // 
            // label_IDENTIFIANT
            // 
            resources.ApplyResources(this.label_IDENTIFIANT, "label_IDENTIFIANT");
            this.label_IDENTIFIANT.Name = "label_IDENTIFIANT";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // labelIdentifiant
            // 
            resources.ApplyResources(this.labelIdentifiant, "labelIdentifiant");
            this.labelIdentifiant.Name = "labelIdentifiant";
            // 
            // tabEchos
            // 
            this.tabEchos.BackColor = System.Drawing.Color.Beige;
            this.tabEchos.Controls.Add(this.buttonForceGainMax);
            this.tabEchos.Controls.Add(this.chartEchos);
            this.tabEchos.Controls.Add(this.dataGridViewEchos);
            this.tabEchos.Controls.Add(this.textBoxAlim_Echo);
            this.tabEchos.Controls.Add(this.txtBoxTemperature_Echo);
            this.tabEchos.Controls.Add(this.txtBoxMesureActuelle_Echo);
            this.tabEchos.Controls.Add(this.labelV_Echo);
            this.tabEchos.Controls.Add(this.labelAlimentation_Echo);
            this.tabEchos.Controls.Add(this.labelC_Echo);
            this.tabEchos.Controls.Add(this.labelTempérature_Echo);
            this.tabEchos.Controls.Add(this.labelMesureActuelle_Echo);
            resources.ApplyResources(this.tabEchos, "tabEchos");
            this.tabEchos.Name = "tabEchos";
            // 
            // buttonForceGainMax
            // 
            resources.ApplyResources(this.buttonForceGainMax, "buttonForceGainMax");
            this.buttonForceGainMax.Name = "buttonForceGainMax";
            this.buttonForceGainMax.UseVisualStyleBackColor = true;
            this.buttonForceGainMax.Click += new System.EventHandler(this.ButtonForceGainMax_Click);
            // 
            // chartEchos
            // 
            chartArea1.Name = "ChartArea1";
            this.chartEchos.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chartEchos.Legends.Add(legend1);
            resources.ApplyResources(this.chartEchos, "chartEchos");
            this.chartEchos.Name = "chartEchos";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chartEchos.Series.Add(series1);
            this.chartEchos.TabStop = false;
            // 
            // dataGridViewEchos
            // 
            this.dataGridViewEchos.AllowUserToOrderColumns = true;
            this.dataGridViewEchos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewEchos.CausesValidation = false;
            this.dataGridViewEchos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEchos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
            resources.ApplyResources(this.dataGridViewEchos, "dataGridViewEchos");
            this.dataGridViewEchos.MultiSelect = false;
            this.dataGridViewEchos.Name = "dataGridViewEchos";
            this.dataGridViewEchos.ReadOnly = true;
            this.dataGridViewEchos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // textBoxAlim_Echo
            // 
            resources.ApplyResources(this.textBoxAlim_Echo, "textBoxAlim_Echo");
            this.textBoxAlim_Echo.Name = "textBoxAlim_Echo";
            this.textBoxAlim_Echo.ReadOnly = true;
            // 
            // txtBoxTemperature_Echo
            // 
            resources.ApplyResources(this.txtBoxTemperature_Echo, "txtBoxTemperature_Echo");
            this.txtBoxTemperature_Echo.Name = "txtBoxTemperature_Echo";
            this.txtBoxTemperature_Echo.ReadOnly = true;
            // 
            // txtBoxMesureActuelle_Echo
            // 
            resources.ApplyResources(this.txtBoxMesureActuelle_Echo, "txtBoxMesureActuelle_Echo");
            this.txtBoxMesureActuelle_Echo.Name = "txtBoxMesureActuelle_Echo";
            this.txtBoxMesureActuelle_Echo.ReadOnly = true;
            // 
            // labelV_Echo
            // 
            resources.ApplyResources(this.labelV_Echo, "labelV_Echo");
            this.labelV_Echo.Name = "labelV_Echo";
            // 
            // labelAlimentation_Echo
            // 
            resources.ApplyResources(this.labelAlimentation_Echo, "labelAlimentation_Echo");
            this.labelAlimentation_Echo.Name = "labelAlimentation_Echo";
            // 
            // labelC_Echo
            // 
            resources.ApplyResources(this.labelC_Echo, "labelC_Echo");
            this.labelC_Echo.Name = "labelC_Echo";
            // 
            // labelTempérature_Echo
            // 
            resources.ApplyResources(this.labelTempérature_Echo, "labelTempérature_Echo");
            this.labelTempérature_Echo.Name = "labelTempérature_Echo";
            // 
            // labelMesureActuelle_Echo
            // 
            resources.ApplyResources(this.labelMesureActuelle_Echo, "labelMesureActuelle_Echo");
            this.labelMesureActuelle_Echo.Name = "labelMesureActuelle_Echo";
            // 
            // TabControlRadar
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabsControlRadar);
            this.Name = "TabControlRadar";
            this.tabsControlRadar.ResumeLayout(false);
            this.tabParamCruzoe.ResumeLayout(false);
            this.groupBox_PlageUtile_Cruzoe.ResumeLayout(false);
            this.groupBox_PlageUtile_Cruzoe.PerformLayout();
            this.groupBoxCruzoe.ResumeLayout(false);
            this.groupBoxCruzoe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarNRV485_Sensibility)).EndInit();
            this.tabParamCR420.ResumeLayout(false);
            this.groupBox_PlageUtile_CR420.ResumeLayout(false);
            this.groupBox_PlageUtile_CR420.PerformLayout();
            this.groupBoxMiseEchelle420.ResumeLayout(false);
            this.groupBoxMiseEchelle420.PerformLayout();
            this.groupBoxParam420.ResumeLayout(false);
            this.groupBoxParam420.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarNRV420_Sensibility)).EndInit();
            this.tabPageNRV420.ResumeLayout(false);
            this.tabPageNRV420.PerformLayout();
            this.groupBox_parametres.ResumeLayout(false);
            this.groupBox_parametres.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_sensibilite_maximum_NRV_420)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_radar_NRV_420)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Box_graphe_radar_NRV_420)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabMesures.ResumeLayout(false);
            this.tabMesures.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMesures)).EndInit();
            this.tabInfos.ResumeLayout(false);
            this.groupBoxMiseAJour.ResumeLayout(false);
            this.groupBoxMiseAJour.PerformLayout();
            this.groupBoxInfoProduit.ResumeLayout(false);
            this.groupBoxInfoProduit.PerformLayout();
            this.tabEchos.ResumeLayout(false);
            this.tabEchos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartEchos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEchos)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker updateWorker;
        private System.ComponentModel.BackgroundWorker ReglageSensibiliteWorker;
        private System.Windows.Forms.TabControl tabsControlRadar;
        private System.Windows.Forms.TabPage tabParamCruzoe;
        private System.Windows.Forms.Button buttonGraphique_Cruzoe;
        private System.Windows.Forms.GroupBox groupBox_PlageUtile_Cruzoe;
        private System.Windows.Forms.Label label2_PlageMM_Cruzoe;
        private System.Windows.Forms.TextBox textBox_PlageValMax_Cruzoe;
        private System.Windows.Forms.TextBox textBox_PlageValMin_Cruzoe;
        private System.Windows.Forms.Label label1_PlageMM_Cruzoe;
        private System.Windows.Forms.Label label_PlageMax_Cruzoe;
        private System.Windows.Forms.Label label_PlageMin_Cruzoe;
        private System.Windows.Forms.Button buttonEcrireParamCruzoe;
        private System.Windows.Forms.Button buttonLireParamCruzoe;
        private System.Windows.Forms.Button buttonValDefautCruzoe;
        private System.Windows.Forms.GroupBox groupBoxCruzoe;
        private System.Windows.Forms.Label label_echelleSensibilite485;
        private System.Windows.Forms.Button buttonReglageAutoNRV485;
        private System.Windows.Forms.Label labelNRV485_Sensibility_plus;
        private System.Windows.Forms.Label labelNRV485_Sensibility_moins;
        private System.Windows.Forms.Label labelNRV485_Sensibility;
        private System.Windows.Forms.TrackBar trackBarNRV485_Sensibility;
        private System.Windows.Forms.Button buttonLireCruzoe;
        private System.Windows.Forms.TextBox txtBoxNoEsclaveCruzoe;
        private System.Windows.Forms.TextBox txtBoxDistanceCruzoe;
        private System.Windows.Forms.Label labelMmCruzoe;
        private System.Windows.Forms.Label labelNoEsclaveCruzoe;
        private System.Windows.Forms.Label labelPortee;
        private System.Windows.Forms.Label labelDistCruzoe;
        private System.Windows.Forms.TabPage tabParamCR420;
        private System.Windows.Forms.Button buttonGraphique_CR420;
        private System.Windows.Forms.GroupBox groupBox_PlageUtile_CR420;
        private System.Windows.Forms.Label label2_PlageMM_CR420;
        private System.Windows.Forms.TextBox textBox_PlageValMax_CR420;
        private System.Windows.Forms.TextBox textBox_PlageValMin_CR420;
        private System.Windows.Forms.Label label1_PlageMM_CR420;
        private System.Windows.Forms.Label label_PlageMax_CR420;
        private System.Windows.Forms.Label label_PlageMin_CR420;
        private System.Windows.Forms.GroupBox groupBoxMiseEchelle420;
        private System.Windows.Forms.CheckBox checkBox_Rabattement;
        private System.Windows.Forms.CheckBox checkBox_Niveau;
        private System.Windows.Forms.CheckBox checkBox_TirantAir;
        private System.Windows.Forms.TextBox txtBoxTirantAir4mA420;
        private System.Windows.Forms.TextBox txtBoxTirantAir20mA420;
        private System.Windows.Forms.Label label4mAMm420;
        private System.Windows.Forms.Label labelTirantAir4mA420;
        private System.Windows.Forms.Label label20mAMm420;
        private System.Windows.Forms.Label labelTirantAir20mA420;
        private System.Windows.Forms.GroupBox groupBoxParam420;
        private System.Windows.Forms.Label label_echelleSensibilite420;
        private System.Windows.Forms.Button buttonReglageAutoNRV420;
        private System.Windows.Forms.Label labelNRV420_Sensibility_plus;
        private System.Windows.Forms.Label labelNRV420_Sensibility_moins;
        private System.Windows.Forms.Label labelNRV420_Sensibility;
        private System.Windows.Forms.TrackBar trackBarNRV420_Sensibility;
        private System.Windows.Forms.TextBox txtBoxProfondeur420;
        private System.Windows.Forms.TextBox txtBoxCourantDefaut420;
        private System.Windows.Forms.TextBox txtBoxTempsDefaut420;
        private System.Windows.Forms.Label labelSProf420;
        private System.Windows.Forms.Label labelProfSto420;
        private System.Windows.Forms.Label labelSTempsDefaut420;
        private System.Windows.Forms.Label labelMicroA420;
        private System.Windows.Forms.Label labelCourantDefaut420;
        private System.Windows.Forms.Label labelTempsDefaut420;
        private System.Windows.Forms.Button buttonEcrireParam420;
        private System.Windows.Forms.Button buttonLireParam420;
        private System.Windows.Forms.Button buttonValDefaut420;
        private System.Windows.Forms.TabPage tabPageNRV420;
        private System.Windows.Forms.Button button_ecrire_param_NRV_420;
        private System.Windows.Forms.Button button_valeurs_par_defaut_NRV_420;
        private System.Windows.Forms.GroupBox groupBox_parametres;
        private System.Windows.Forms.Button button_reglage_auto_NRV_420;
        private System.Windows.Forms.Label label_graduation_sensibilite_max_NRV_420;
        private System.Windows.Forms.TrackBar trackBar_sensibilite_maximum_NRV_420;
        private System.Windows.Forms.Label label_sensibilite_maximum_NRV_420;
        private System.Windows.Forms.TextBox textBox_courant_de_defaut_NRV_420;
        private System.Windows.Forms.Label label_courant_defaut_NRV_420;
        private System.Windows.Forms.TextBox textBox_profondeur_lissage_NRV_420;
        private System.Windows.Forms.TextBox textBox_tempo_de_defaut_NRV_420;
        private System.Windows.Forms.Label label_profondeur_lissage_NRV_420;
        private System.Windows.Forms.Label label_tempo_defaut_NRV_420;
        private System.Windows.Forms.Label label_mise_a_l_echelle_NRV_420;
        private System.Windows.Forms.Label label_zone_sup_echos_NRV_420;
        private System.Windows.Forms.Label label_ta_pe;
        private System.Windows.Forms.Label label_ta_0m;
        private System.Windows.Forms.PictureBox pictureBox_radar_NRV_420;
        private System.Windows.Forms.PictureBox Box_graphe_radar_NRV_420;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label_20mA;
        private System.Windows.Forms.TextBox textBox_mesure_NRV_420;
        private System.Windows.Forms.TextBox textBox_PE_NRV_420;
        private System.Windows.Forms.Button button_raffraichir_mesure_NRV_420;
        private System.Windows.Forms.Label label_4mA;
        private System.Windows.Forms.Label label_mesure_NRV_420;
        private System.Windows.Forms.Label label_pleine_echelle_NRV_420;
        private System.Windows.Forms.TextBox textBox_20mA_NRV_420;
        private System.Windows.Forms.RadioButton radioButton_rabattement_NRV_420;
        private System.Windows.Forms.RadioButton radioButton_niveau_NRV_420;
        private System.Windows.Forms.TextBox textBox_4mA_NRV_420;
        private System.Windows.Forms.Label label_ou_selon;
        private System.Windows.Forms.Label label_selon_TA;
        private System.Windows.Forms.Button button_lire_param_NRV_420;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button_sup_echo_auto_NRV_420;
        private System.Windows.Forms.Label label_sup_echo_min;
        private System.Windows.Forms.Button button_raz_sup_echo_NRV_420;
        private System.Windows.Forms.Label label_sup_echo_max;
        private System.Windows.Forms.TextBox textBox_sup_echo_max_NRV_420;
        private System.Windows.Forms.TextBox textBox_sup_echo_min_NRV_420;
        private System.Windows.Forms.TabPage tabMesures;
        private System.Windows.Forms.Button buttonVeille;
        private System.Windows.Forms.Button buttonReveille;
        private System.Windows.Forms.DataGridView dataGridViewMesures;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMoyenne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDistance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAmplitude;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_EchosParasitesSupprimes;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNombreEchos;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBoost;
        private System.Windows.Forms.TextBox txtBoxAlimentation;
        private System.Windows.Forms.TextBox txtBoxTemperature;
        private System.Windows.Forms.TextBox txtBoxMesureActuelle;
        private System.Windows.Forms.Label labelV;
        private System.Windows.Forms.Label labelAlimentation;
        private System.Windows.Forms.Label labelC;
        private System.Windows.Forms.Label labelTemperature;
        private System.Windows.Forms.Label labelMm;
        private System.Windows.Forms.Label labelMesureActuelle;
        private System.Windows.Forms.TabPage tabInfos;
        private System.Windows.Forms.GroupBox groupBoxMiseAJour;
        private System.Windows.Forms.ProgressBar progressBarMAJ;
        private System.Windows.Forms.Button buttonMiseAJour;
        private System.Windows.Forms.Label labelEtatAvancementMAJ;
        private System.Windows.Forms.GroupBox groupBoxInfoProduit;
        private System.Windows.Forms.Label label_VERSION;
        private System.Windows.Forms.Label label_IDENTIFIANT;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelIdentifiant;
        private System.Windows.Forms.TabPage tabEchos;
        private System.Windows.Forms.Button buttonForceGainMax;
        private Chart chartEchos;
        private System.Windows.Forms.DataGridView dataGridViewEchos;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.TextBox textBoxAlim_Echo;
        private System.Windows.Forms.TextBox txtBoxTemperature_Echo;
        private System.Windows.Forms.TextBox txtBoxMesureActuelle_Echo;
        private System.Windows.Forms.Label labelV_Echo;
        private System.Windows.Forms.Label labelAlimentation_Echo;
        private System.Windows.Forms.Label labelC_Echo;
        private System.Windows.Forms.Label labelTempérature_Echo;
        private System.Windows.Forms.Label labelMesureActuelle_Echo;
    }
}
