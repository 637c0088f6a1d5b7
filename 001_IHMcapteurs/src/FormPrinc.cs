/*
 * Main window of the sensor tool. The user picks a product and a connection type from an XML
 * config, and the window builds the matching tab page and connects to the device over USB through
 * a local multicanal server. The constructor loads the language, images and command-line flags,
 * and starts a background worker that connects a first client to the server. Selecting a product
 * sets _productIdSelected, _productIdConnected and _strAppliMultiC; Connect later passes these to
 * _connexionUSB_Multicanal, which picks the appli singleton and the USB device to open. Tab pages
 * call back into the send methods, which all go through _appliMultiCanal, the main or secondary
 * appli chosen by Select_Multicanal_Appli.
 */
using IHM_capteurs.Appli;
using IHM_capteurs.Formes;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;
using Lib_Translations;
using MulticanalClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;



namespace IHM_capteurs
{
    public sealed partial class FormPrinc : Form, IFormLocalizable
    {
        /// <summary>
        /// Default window size, applied in the constructor after InitializeComponent so it replaces
        /// the size read from resources.
        /// </summary>
        private const int SIZE_FEN_PRINC_W = 1024;
        private const int SIZE_FEN_PRINC_H = 750;

        /// <summary>
        /// Which registered appli _appliMultiCanal points to; see Select_Multicanal_Appli.
        /// </summary>
        public enum EMulticanal_Appli
        {
            Main,
            Secondary,
        }

        #region public attributes

        /// <summary>
        /// IsConnect mirrors _isConnecte, which is set true only after a matching USB device has
        /// been opened in _connexionUSB_Multicanal.
        /// </summary>
        public bool IsConnect => _isConnecte;
        public int ProductIdSelected => _productIdSelected;
        public int ProductIdUsed { get => _productIdUsed; set => _productIdUsed = value; }
        /// <summary>
        /// Both flags come from command-line switches read by _readCommandLine and stay false when
        /// no switch is given.
        /// </summary>
        public bool RadarsOngletEcho => _bRadarsOngletEcho;
        public bool SnxnOngletMesBrutes => _bSnxnOngletBrut;

        #endregion

        #region attributes
        /// <summary>
        /// Deserialized XML config. It is null until a load succeeds, which _Load_Combo_Products
        /// and _SelectionProduit check, and it is reloaded on each language change.
        /// </summary>
        private CConfigIHM m_Config;
        /// <summary>
        /// Variable pour onglets armada
        /// </summary>
        private TabControlPere _tabAffiche;
        /// <summary>
        /// Set from Util_Files.GetProgramDataFolder on each successful USB connection and passed to
        /// the tab's Connect_actions.
        /// </summary>
        string _sDataFilePath;
        /// <summary>
        /// Last opened or saved parameter file. When it is empty, "Enregistrer" behaves like
        /// "Enregistrer sous" and asks for a path. Disconnect clears it.
        /// </summary>
        string _ficEnregistre = "";
        /// <summary>
        /// Appended to the current directory or the base directory, so the leading slash completes
        /// the path.
        /// </summary>
        const string _SERVEUR_MULTICANAL = "/MulticanalServerSysTray.exe";
        private const int NB_RETRY_WHEN_SLEEPING = 2;

        /// <summary>
        /// objet client sur multicanal
        /// </summary>
        public CMulticanalClientCsharp _multicanalClt;
        /// <summary>
        /// Collects info_produit replies from OnStringReceived; getInfosProduit resets it before
        /// each request.
        /// </summary>
        private string _dataReceived;
        private readonly object _dataReceived_Locker = new object();
        /// <summary>
        /// Created by the background worker, set by OnStringReceived for each line it handles, and
        /// waited on by getInfosProduit.
        /// </summary>
        private AutoResetEvent _dataReceived_AutoResetEvent;

        /// <summary>
        /// Appli that every send method goes through; it is either the main or the secondary appli.
        /// deconnexionBoitier sets it to null, which makes IsMulticanalConnected false.
        /// </summary>
        private CAppliMultiC_Base _appliMultiCanal;
        /// <summary>
        /// Singleton chosen from _productIdSelected in _connexionUSB_Multicanal.
        /// </summary>
        private CAppliMultiC_Base _appliMultiCanal_Main;
        /// <summary>
        /// Registered on first use by ConnexionUSB_Multicanal_Secondary and kept until
        /// deconnexionBoitier clears it.
        /// </summary>
        private CAppliMultiC_Base _appliMultiCanal_Secondary;

        /// <summary>
        /// Appli name set together with the product. In this class only "ADP_USB" is tested, to
        /// skip starting the appli after the USB link opens.
        /// </summary>
        private string _strAppliMultiC;

        private bool _isConnecte = false;

        /// <summary>
        /// correspond au produit sélectionné par l'utilisateur sur l'ihm (peut être différent de _productIdConnected)
        /// </summary>
        private int _productIdSelected;


        /// <summary>
        /// correspond au produit supposé connecté (même s'il ne l'est peut-être pas encore)
        /// </summary>
        private int _productIdConnected;

        /// <summary>
        /// correspond au produit connecté (décrit par le numProduit lu dans le ficher de config)
        /// </summary>
        private int _productIdUsed;

        /// <summary>
        /// Représente l'index du produit dans la config correspondant au produit actuellement sélectionné dans la liste sur l'interface
        /// </summary>
        private int _productIndexInConfig = -1;

        /// <summary>
        /// Created once in Lang_Init_v2, with this form as its target.
        /// </summary>
        private LangLoader m_langLoader;

        private bool _bRadarsOngletEcho;
        private bool _bSnxnOngletBrut;

        /// <summary>
        /// Set by Connect when the tab refuses the connection because the logger belongs to the
        /// other LH tab version. btnConnexion_Click reads them to switch products and connect
        /// again. Every Connect call resets them.
        /// </summary>
        private bool m_Connect_To_LhV2_From_LhV1;
        private bool m_Connect_To_LhV1_From_LhV2;

        #endregion


        #region methodes Form1

        /// <summary>
        /// Constructeur
        /// </summary>
        public FormPrinc(string[] args)
        {
            // Stored with a trailing slash so later code can append relative paths such as
            // "img/...". It is set first because image and config loading fall back on it.
            Util_Files.ProgramApplicationFolder = Directory.GetCurrentDirectory() + "/";

            // Controls must exist before Lang_Init_v2 translates them and the product combo is
            // filled.
            InitializeComponent();

            // The loader receives this form as IFormLocalizable; the config and the product list
            // are loaded in Lang_Select_v2 when bFirstInit is true.
            Lang_Init_v2();

            // background worker
            if (!bgWorkerMulticanal.IsBusy)
            {
                // The worker connects the first multicanal client off the UI thread, and its
                // completion enables the connect button through updateBtn. The IsBusy check
                // prevents a second start.
                bgWorkerMulticanal.RunWorkerAsync();
            }

            //defini la taille de la fenetre principale par defaut
            this.Width = SIZE_FEN_PRINC_W;
            this.Height = SIZE_FEN_PRINC_H;

            // Default disconnected LED and product picture; an error from the fallback path leaves
            // the constructor.
            _Load_images();

            // Read last; only tab pages that query RadarsOngletEcho or SnxnOngletMesBrutes later
            // are affected.
            _readCommandLine(args);

        }
        #region Lang
        /// <summary>
        /// Title combines the translated application name, the assembly version and the
        /// executable's last-write date. If the translation throws, a warning is shown and the
        /// assembly name is used instead.
        /// </summary>
        private void _Display_Title()
        {
            string strNomLog;

            try
            {
                strNomLog = Localizer.Translate("IHM Capteurs Seltatra");
            }
            catch (Exception)
            {
                _ = MessageBox.Show(this, "Erreur de chargement des fichiers de messages :\nIHM_Capteurs.mo non trouvé", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                strNomLog = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            }
            FileInfo fileInfo = new FileInfo((System.Reflection.Assembly.GetExecutingAssembly()).Location);
            this.Text = string.Format("{0}. Version {1} ({2})", strNomLog, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), fileInfo.LastWriteTime.ToShortDateString());
        }
        #endregion Lang

        /// <summary>
        /// Only arguments that start with "/" are examined: "/echo" must match exactly, "/snxnBrut"
        /// matches in any case, and anything else is ignored. For example, {"/SNXNBRUT", "/Echo"}
        /// sets only _bSnxnOngletBrut.
        /// </summary>
        private void _readCommandLine(string[] args)
        {
            if (args.Length == 0)
                return;

            foreach (string item in args)
            {
                if (item.StartsWith("/"))
                {
                    if (item.Substring(1) == "echo")
                    {
                        _bRadarsOngletEcho = true;
                    }
                    else if (item.Substring(1).Equals("snxnBrut", StringComparison.OrdinalIgnoreCase))
                    {
                        _bSnxnOngletBrut = true;
                    }
                }
            }
        }

        private void _Load_images()
        {
            // Image du LED de connection
            try
            {
                 // The relative path is resolved against the working directory. If loading throws,
                 // the catch retries under ProgramApplicationFolder.
                 pictureBoxLed.Image = Image.FromFile("img/deconnect.ico");
                 pictureBoxProduit.Image = Image.FromFile("img/seltatra.bmp");
            }
            catch
            {
                pictureBoxLed.Image = Image.FromFile(Util_Files.ProgramApplicationFolder + "img/deconnect.ico");
                pictureBoxProduit.Image = Image.FromFile(Util_Files.ProgramApplicationFolder + "img/seltatra.bmp");
            }
        }



        /// <summary>
        /// Reads the config file for sLang, trying the name returned by GetFichierConf first and
        /// then the same name under ProgramApplicationFolder. On any failure it shows and logs the
        /// message and leaves m_Config unchanged, which means null at first start.
        /// </summary>
        private void _Load_XmlConfigFile(string sLang)
        {
            try
            {
                // FromTypes returns one serializer per type given, so index 0 is the serializer
                // for CConfigIHM.
                XmlSerializer m_XmlFileRead = XmlSerializer.FromTypes(new Type[] { typeof(CConfigIHM) })[0];
                TextReader reader;
                try
                {
                    reader = new StreamReader(Util_Files.GetFichierConf(sLang));
                }
                catch
                {
                    reader = new StreamReader(Util_Files.ProgramApplicationFolder + Util_Files.GetFichierConf(sLang));
                }

                m_Config = (CConfigIHM)m_XmlFileRead.Deserialize(reader);
                reader.Close();
            }
            catch (Exception ex)
            {
                string sMsg = string.Format(Localizer.Translate("Impossible de charger la config :\n{0}"), ex.Message);
                _ = MessageBox.Show(sMsg);
                Util_log.LogDebugMessage(sMsg, ELog_Level.Log_Error);
            }
        }
        /// <summary>
        /// Lists product names in config order. The connection-type combo is emptied because its
        /// content depends on the chosen product. Nothing changes when the config or its
        /// TypeCapteurs section is missing.
        /// </summary>
        private void _Load_Combo_Products()
        {
            if (m_Config == null)
                return;

            if (m_Config.TypeCapteurs != null)
            {
                cbProduit.Items.Clear();
                for (int I = 0; I < m_Config.TypeCapteurs.ListeProduits.Length; I++)
                {
                    _ = cbProduit.Items.Add(m_Config.TypeCapteurs.ListeProduits[I].Nom);
                }
                cbTypeConnex.Items.Clear();
            }
        }

        #region GUI

        /// <summary>
        /// Deconnexion du produit dans l'IHM.
        /// </summary>
        /// <returns>
        /// false si la déconnexion à été annulée
        /// </returns>
        public bool Disconnect()
        {
            // Forgets the remembered file, so the next save after reconnecting asks for a path.
            _ficEnregistre = "";

            // The tab may veto with Deconnect_actions; in that case nothing has been closed yet
            // and the caller, such as FormClosing, sees false.
            if (_tabAffiche != null && !_tabAffiche.Deconnect_actions(false))
                return false;

            if (IsConnect)
            {
                //close la connexion usb multicanal
                if (!deconnexionBoitier())
                {
                    MessageBox.Show(this, Localizer.Translate("Echec déconnexion !"),
                        Localizer.Translate("Erreur"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return true;
                }
            }

            // Restores the disconnected state: combos selectable, "Connexion" caption,
            // disconnected LED.
            updateConnexion(true);
            return true;
        }

        public void Connect(bool bConnectProduct)
        {
            // Reset on every attempt, so btnConnexion_Click sees only the outcome of this attempt.
            m_Connect_To_LhV2_From_LhV1 = false;
            m_Connect_To_LhV1_From_LhV2 = false;

            // Both a product and a connection type must be chosen. The connection combo's state is
            // also printed to the console.
            if (cbProduit.SelectedItem == null || cbTypeConnex.SelectedItem == null || string.IsNullOrEmpty(cbProduit.SelectedItem.ToString()) || string.IsNullOrEmpty(cbTypeConnex.SelectedItem.ToString()))
            {
                string sMsg = Localizer.Translate("Veuillez sélectionner un produit et un type de connexion");
                _ = MessageBox.Show(this, sMsg,
                                Localizer.Translate("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.WriteLine("cbTypeConnex :" +
                    cbTypeConnex.SelectedIndex +
                    " - " +
                    cbTypeConnex.SelectedItem +
                    " - " +
                    cbTypeConnex.SelectedText +
                    " - " +
                    cbTypeConnex.SelectedValue);
                return;
            }

            // No tab page exists when no product has been handled by _SelectionProduit, so there
            // is nothing to connect.
            if (_tabAffiche == null)
                return;

            string strCfgFile = "";
            // The first product with the selected name provides the measurement file. A missing
            // name or XmlFileMesures leaves strCfgFile empty, and the default below is used.
            for (int J = 0; J < m_Config.TypeCapteurs.ListeProduits.Length; J++)
            {
                if (m_Config.TypeCapteurs.ListeProduits[J].Nom == cbProduit.SelectedItem.ToString())
                {
                    if (m_Config.TypeCapteurs.ListeProduits[J].XmlFileMesures == null)
                        break;

                    strCfgFile = m_Config.TypeCapteurs.ListeProduits[J].XmlFileMesures;
                    break;
                }
            }
            if (strCfgFile.Length == 0)
                strCfgFile = "param/capteur_mesures.xml";

            Console.WriteLine("Connexion A " + cbTypeConnex.SelectedItem.ToString() + " de " + _tabAffiche.Name);

            // _connexionUSB_Multicanal returns false when no matching device is found or the appli
            // fails to start. It throws when the server is unreachable, no USB device exists, or
            // the channel cannot be opened. Both paths show a message and return before the tab is
            // involved.
            try
            {
                //connexion normale
                if (!_connexionUSB_Multicanal())
                {
                    _ = MessageBox.Show(this, Localizer.Translate("Echec connexion port USB !"),
                        Localizer.Translate("Erreur"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception e)
            {
                _ = MessageBox.Show(this, Localizer.Translate("Echec de la connexion : {0}\nVérifiez que le pilote du port USB est correctement installé", new object[] { e.Message }),
                    Localizer.Translate("Erreur"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            _sDataFilePath = Util_Files.GetProgramDataFolder();


            // When the tab refuses, the reason decides what happens next. A radar in bootloader
            // mode shows no error. A mismatched LH version sets a flag for the caller. Anything
            // else shows an error. In every case _isConnecte is cleared and the USB channel is
            // closed.
            if (!_tabAffiche.Connect_actions(cbTypeConnex.SelectedItem.ToString(), _sDataFilePath, strCfgFile, bConnectProduct))
            {
                if (_tabAffiche is TabControlRadar &&
                    ((TabControlRadar)_tabAffiche).m_bBootloader_AtInit)
                {
                    Console.WriteLine("type " + _tabAffiche.GetType() + " diff de ");
                    // il s'agit donc d'un produit en mode bootloader qui doit afficher l'IHM bootloader (ie pas de MAJ Connect_actions())
                }
                else if (_tabAffiche is TabSondeForageControlV2 &&
                        !((TabSondeForageControlV2)_tabAffiche).m_isLHV2)
                {
                    m_Connect_To_LhV1_From_LhV2 = true;
                }
                else if (_tabAffiche is TabSondeForageControl &&
                        ((TabSondeForageControl)_tabAffiche).m_isLHV2)
                {
                    m_Connect_To_LhV2_From_LhV1 = true;
                }
                else
                {
                    _ = MessageBox.Show(this, Localizer.Translate("Echec de la connexion au produit"),
                        Localizer.Translate("Erreur"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                _isConnecte = false;
                _multicanalClt.CloseMulticanal();
                return;
            }

            // When bConnectProduct is false, the product and type combos, the caption and the LED
            // stay as they were.
            if (bConnectProduct)
            {
                // Disconnection possible only
                cbTypeConnex.Enabled = false;
                cbProduit.Enabled = false;
                cbBoxAdrRadio.Enabled = true;
                btnConnexion.Text = Localizer.Translate("Déconnexion");

                // Image du LED de connection
                try
                {
                    pictureBoxLed.Image = Image.FromFile("img/connect.ico");
                }
                catch
                {
                    pictureBoxLed.Image = Image.FromFile(Util_Files.ProgramApplicationFolder + "img/connect.ico");
                }
            }
        }

        private void cbTypeConnex_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _selectionConnexionRadius(cbProduit.SelectedItem.ToString().ToLower(), cbTypeConnex.SelectedIndex);
        }

        /// <summary>
        /// For "radius", index 1 targets the collector USB id, appli "COLLECTEUR", and shows the
        /// radio address controls. Any other index targets the USN id. For other products only the
        /// radio controls are hidden, and the ids are left as _SelectionProduit set them.
        /// </summary>
        private void _selectionConnexionRadius(string produit, int indexConnexion)
        {
            // 0:LoRa USN 1:Radio Collecteur récepteur
            if (produit == "radius")
            {
                if (indexConnexion == 1)//Collecteur Radio
                {
                    labelAdrRadio.Visible = true;
                    cbBoxAdrRadio.Visible = true;
                    _productIdConnected = 12295;
                    _strAppliMultiC = "COLLECTEUR";
                }
                else
                {
                    labelAdrRadio.Visible = false;
                    cbBoxAdrRadio.Visible = false;
                    _productIdConnected = 12293;
                    _strAppliMultiC = "USN";//USN
                }
            }
            else
            {
                labelAdrRadio.Visible = false;
                cbBoxAdrRadio.Visible = false;
            }
        }

        /// <summary>
        /// Each product change removes and disposes the current tab and clears the description, so
        /// a fresh tab is built. Connection types are then filled from the config, and the tab for
        /// the lowercased product name is created along with the three values Connect depends on.
        /// </summary>
        private void _SelectionProduit()
        {
            _productIndexInConfig = -1;
            cbTypeConnex.Items.Clear();

            // The tab is taken out of panelCenter before Dispose, so the panel never holds a
            // disposed control.
            if (panelCenter.Controls.Contains(_tabAffiche))
                panelCenter.Controls.Remove(_tabAffiche);

            richTextBoxDesc.Clear();
            if (_tabAffiche != null)
            {
                _tabAffiche.Dispose();
                _tabAffiche = null;
            }

            // Returns with _tabAffiche null, so Connect stops at its own null check.
            if (cbProduit.SelectedItem == null)
                return;

            if (m_Config == null)
            {
                _ = MessageBox.Show(this, Localizer.Translate("Fichier de configuration introuvable ou inaccessible ou invalide !"),
                                Localizer.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The matching index is stored for _DisplayProductInfos. The photo comes from img/
            // under the application folder, with the default picture used when the file is absent
            // or none is configured.
            for (int I = 0; I < m_Config.TypeCapteurs.ListeProduits.Length; I++)
            {
                if (m_Config.TypeCapteurs.ListeProduits[I].Nom == cbProduit.SelectedItem.ToString())
                {
                    _productIndexInConfig = I;
                    if (!String.IsNullOrEmpty(m_Config.TypeCapteurs.ListeProduits[I].FicPhoto))
                    {
                        if (File.Exists(Util_Files.ProgramApplicationFolder + "img/" + m_Config.TypeCapteurs.ListeProduits[I].FicPhoto))
                            pictureBoxProduit.Image = Image.FromFile(Util_Files.ProgramApplicationFolder + "img/" + m_Config.TypeCapteurs.ListeProduits[I].FicPhoto);
                        else
                        {
                            pictureBoxProduit.Image = Image.FromFile(Util_Files.ProgramApplicationFolder + "img/seltatra.bmp");
                            Console.WriteLine("Fichier image inexistant : img\\" + m_Config.TypeCapteurs.ListeProduits[I].FicPhoto);
                        }
                    }
                    else
                    {
                        pictureBoxProduit.Image = Image.FromFile(Util_Files.ProgramApplicationFolder + "img/seltatra.bmp");
                        Console.WriteLine("Pas de fichier image dans le .xml pour le produit " + m_Config.TypeCapteurs.ListeProduits[I].Nom);
                    }

                    cbTypeConnex.Items.Clear();

                    for (int J = 0; J < m_Config.TypeCapteurs.ListeProduits[I].Connexions.Count; J++)
                    {
                        _ = cbTypeConnex.Items.Add(m_Config.TypeCapteurs.ListeProduits[I].Connexions[J].ToString());
                    }

                    // on sélectionne en auto la connexion si un seul item dans la liste
                    if (cbTypeConnex.Items.Count == 1)
                    {
                        cbTypeConnex.SelectedIndex = 0;
                    }
                    else
                    {
                        cbTypeConnex.SelectedIndex = -1;
                        cbTypeConnex.Text = "";
                    }
                    break;
                }
            }


            // _productIdSelected picks the appli singleton in _connexionUSB_Multicanal,
            // _productIdConnected is the USB ProductId that must match, and _strAppliMultiC names
            // the appli. For example, "cruzoe" selects 192, which gives CAppliCruzoe, and opens
            // the device with ProductId 12289. The two LH entries differ only in the tab class.
            switch (cbProduit.SelectedItem.ToString().ToLower())
            {
                case "radius":
                    {
                        _productIdSelected = 12293;
                        _tabAffiche = new TabRadiusControl(this);

                        // 0:LoRa USN 1:Radio Collecteur récepteur
                        if (cbTypeConnex.SelectedIndex == 1)
                        {
                            _addTabControl(true, true);
                            _productIdConnected = 12295;
                            _strAppliMultiC = "COLLECTEUR";
                        }
                        else
                        {
                            _addTabControl(true, false);
                            _productIdConnected = 12293;
                            _strAppliMultiC = "USN";
                        }

                        break;
                    }
                case "valrifen":
                    {
                        _productIdSelected = 12295;
                        _productIdConnected = 12295;
                        _strAppliMultiC = "COLLECTEUR";
                        _tabAffiche = new TabBaseRadioControl(this);
                        _addTabControl(true, false);

                        break;
                    }
                case "sondes":
                    {
                        _productIdSelected = 197;
                        _productIdConnected = 12289;
                        _strAppliMultiC = "MOD420";
                        _tabAffiche = new TabSondeSNXNControl(this);
                        _addTabControl(true, false);

                        break;
                    }
                case "lh(c)":
                    {
                        _productIdSelected = 12320;
                        _productIdConnected = 12320;
                        _strAppliMultiC = "DATALOGGER";
                        _tabAffiche = new TabSondeForageControl(this);
                        _addTabControl(true, false);

                        break;
                    }
                case "lh(c) v2":
                    {
                        _productIdSelected = 12320;
                        _productIdConnected = 12320;
                        _strAppliMultiC = "DATALOGGER";
                        _tabAffiche = new TabSondeForageControlV2(this);
                        _addTabControl(true, false);

                        break;
                    }
                case "adp-usb":
                    {
                        _productIdSelected = 12289;
                        _productIdConnected = 12289;
                        _strAppliMultiC = "ADP_USB";
                        _tabAffiche = new TabControlADPUSB(this);
                        // File menu items are disabled for this product, as for the default case.
                        _addTabControl(false, false);

                        break;
                    }
                case "cruzoe":
                    {
                        _productIdSelected = 192;
                        _productIdConnected = 12289;
                        _strAppliMultiC = "RS485_2";
                        _tabAffiche = new TabControlRadar(this, _productIdSelected);
                        _addTabControl(true, false);

                        break;
                    }
                case "cr420":
                    {
                        _productIdSelected = 196;
                        _productIdConnected = 12289;
                        _strAppliMultiC = "MOD420";
                        _tabAffiche = new TabControlRadar(this, _productIdSelected);
                        _addTabControl(true, false);

                        break;
                    }
                case "nrv-rs485":
                    {
                        _productIdSelected = 199;
                        _productIdConnected = 12289;
                        _strAppliMultiC = "RS485_2";
                        _tabAffiche = new TabControlRadar(this, _productIdSelected);
                        _addTabControl(true, false);

                        break;
                    }
                case "nrv-4/20":
                    {
                        _productIdSelected = 198;
                        _productIdConnected = 12289;
                        _strAppliMultiC = "MOD420";
                        _tabAffiche = new TabControlRadar(this, _productIdSelected);
                        _addTabControl(true, false);

                        break;
                    }

                // Any other name gets a TabControlDefault. Its selected id leads to the same appli
                // singleton as "adp-usb", but the appli name "MOD420" means the appli is started
                // on connect.
                default:
                    {
                        _productIdSelected = 12289;
                        _productIdConnected = 12289;
                        _strAppliMultiC = "MOD420";
                        _tabAffiche = new TabControlDefault();
                        _addTabControl(false, false);

                        break;
                    }
            }
        }

        /// <summary>
        /// Indexes the current m_Config with the index stored by _SelectionProduit; with -1 nothing
        /// happens. An empty description leaves the box as _SelectionProduit cleared it.
        /// </summary>
        private void _DisplayProductInfos()
        {
            if (_productIndexInConfig != -1)
            {
                if (m_Config.TypeCapteurs.ListeProduits[_productIndexInConfig].DescProduit != null && m_Config.TypeCapteurs.ListeProduits[_productIndexInConfig].DescProduit.Length != 0)
                {
                    richTextBoxDesc.Text = m_Config.TypeCapteurs.ListeProduits[_productIndexInConfig].DescProduit;
                }
                else
                    Console.WriteLine("Pas de description pour le produit");
            }
        }


        /// <summary>
        /// The tab is placed just below the menu strip that shares panelCenter. The three file menu
        /// items and the radio address controls are switched together.
        /// </summary>
        private void _addTabControl(bool enableFileMenu, bool enableRadioItems)
        {
            _tabAffiche.Location = new Point(0, menuStrip1.Size.Height);
            panelCenter.Controls.Add(_tabAffiche);
            ouvrirToolStripMenuItem.Enabled = enableFileMenu;
            enregistrerSousToolStripMenuItem.Enabled = enableFileMenu;
            enregistrerToolStripMenuItem.Enabled = enableFileMenu;

            labelAdrRadio.Visible = enableRadioItems;
            cbBoxAdrRadio.Visible = enableRadioItems;
        }

        #endregion GUI



        #region Gestion des langues
        /// <summary>
        /// The loader is created only once. Returns false without selecting a language when the
        /// language list cannot be read. The saved language is read from the registry, with French
        /// as the default.
        /// </summary>
        private bool Lang_Init_v2()
        {
            if (m_langLoader == null)
            {
                m_langLoader = new LangLoader(this);
            }

            if (!m_langLoader.Lang_Read_LangList())
                return false;

            string sLang_Selected = Util_Registry.GetLangInRegistry(LangsEnumeration.LANG_DEFAULT_FR);
            m_langLoader.Lang_Select(sLang_Selected, true);

            return true;
        }

        #region IFormLocalizable methods

        /// <summary>
        /// bFirstInit is true at startup and false on later language changes. The tab's
        /// unsaved-change flag is read before the config reload and translation and restored
        /// afterwards, so its value after the call equals its value before.
        /// </summary>
        public void Lang_Select_v2(bool bFirstInit)
        {
            _Display_Title();

            // est-ce que la lang change en cours d'utilisation ?
            bool bSettingsChanged = (!bFirstInit && _tabAffiche != null && _tabAffiche.IsSettingsChanged);   // sauvegardé le current state

            // The config is reloaded for the new language on every call. The product combo is
            // filled only on first init, so later reloads keep the existing entries and selection.
            _Load_XmlConfigFile(m_langLoader.Lang_Get_Current_LangId());
            if (bFirstInit)
            {
                _Load_Combo_Products();
            }

            // menus
            m_langLoader.Lang_Menus_Set(menuStrip1, bFirstInit);

            // forms
            m_langLoader.TranslateForm(this, bFirstInit, null, true);

            // TabControl
            if (_tabAffiche != null)
                m_langLoader.TranslateForm(_tabAffiche, false, null, true);


            _DisplayProductInfos();
            if (!bFirstInit && _tabAffiche != null)
                _tabAffiche.SetSettingsChanged(bSettingsChanged);
        }

        /// <summary>
        /// IFormLocalizable accessors exposing the loader, the menu strip and the language submenu
        /// item.
        /// </summary>
        public LangLoader GetLangLoader()
        {
            return m_langLoader;
        }

        public MenuStrip GetMenu()
        {
            return menuStrip1;
        }

        public ToolStripMenuItem GetMenu_LangItem()
        {
            return langToolStripMenuItem;
        }
        #endregion IFormLocalizable methods        

        #endregion Gestion des langues


        #region UI events
        /// <summary>
        /// Order matters: _SelectionProduit sets _productIndexInConfig, which _DisplayProductInfos
        /// then uses.
        /// </summary>
        private void cbProduit_SelectedIndexChanged(object sender, EventArgs e)
        {
            _SelectionProduit();
            _DisplayProductInfos();
        }

        /// <summary>
        /// Close raises FormClosing, where Disconnect may cancel the close.
        /// </summary>
        private void btnQuitter_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception error)
            {
                Util_log.LogDebugMessage("EXCEPTION btnQuitter_Click DANS IHM Capteurs :" + error.Message, ELog_Level.Log_Error);
            }
        }

        /// <summary>
        /// Explicit interface member; refreshes the button caption in the new language according to
        /// the connection state.
        /// </summary>
        void IFormLocalizable.OnLangChanged()
        {
            UpdateConnexionText(IsConnect);
        }

        /// <summary>
        /// Toggles the connection. After Connect, if the tab flagged the other LH version, the
        /// other LH product is selected and connected.
        /// </summary>
        private void btnConnexion_Click(object sender, EventArgs e)
        {
            if (IsConnect)
                Disconnect();
            else
            {
                Connect(true);
                // L'enregistreur trouvé est de l'autre version : l'onglet LH de cette version prend la connexion
                if (m_Connect_To_LhV1_From_LhV2 || m_Connect_To_LhV2_From_LhV1)
                    _connectAutreVersionLH(m_Connect_To_LhV1_From_LhV2 ? "lh(c)" : "lh(c) v2");
            }
        }

        /// <summary>
        /// Setting SelectedItem raises cbProduit_SelectedIndexChanged, which builds the other tab
        /// before the second Connect. Does nothing if no entry has that lowercased name. Because
        /// Connect resets the flags and this path runs only once per click, a second mismatch does
        /// not chain further.
        /// </summary>
        private void _connectAutreVersionLH(string sNomProduit)
        {
            foreach (object produit in cbProduit.Items)
            {
                if (produit.ToString().ToLower() == sNomProduit)
                {
                    cbProduit.SelectedItem = produit;
                    Connect(true);
                    return;
                }
            }
        }

        /// <summary>
        /// Works only while connected. The chosen file becomes _ficEnregistre, so "Enregistrer"
        /// later writes back to it, and the registry working folder is updated.
        /// </summary>
        private void OuvrirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_isConnecte)
                return;

            OpenFileDialog fileDiagOpen = new OpenFileDialog
            {
                DefaultExt = ".xml",
                InitialDirectory = Util_Registry.GetWorkingFolderInRegistry(),
                Multiselect = false,
                Filter = "XML Files|*.xml",
                FilterIndex = 1,
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Title = Localizer.Translate("Choix du fichier de paramétrages")
            };

            if (fileDiagOpen.ShowDialog() == DialogResult.OK)
            {
                _ficEnregistre = fileDiagOpen.FileName;
                _tabAffiche.ChargeFile(_ficEnregistre);

                Util_Registry.WriteWorkingFolderInRegistry(fileDiagOpen.FileName);
            }
        }

        private void EnregistrerSousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _EnregistreFile("");
        }

        private void EnregistrerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _EnregistreFile(_ficEnregistre);
        }

        /// <summary>
        /// Works only while connected, and only if CheckSettingsChanged with Save_and_Continue
        /// returns true. An empty path opens the save dialog, and cancelling aborts without
        /// changing _ficEnregistre.
        /// </summary>
        private void _EnregistreFile(string strPathFile)
        {
            if (!_isConnecte)
                return;

            if (!_tabAffiche.CheckSettingsChanged(TabControlPere.ESettings_Modified_Choice.Save_and_Continue))
                return;

            if (strPathFile.Length == 0)
            {
                SaveFileDialog fileDiagSave = new SaveFileDialog
                {
                    Filter = "XML Files|*.xml",
                    FilterIndex = 2,
                    RestoreDirectory = true,
                    Title = Localizer.Translate("Choisir le nom et chemin du fichier pour l'enregistrement des paramètres"),
                    CheckPathExists = true,
                    InitialDirectory = Util_Registry.GetWorkingFolderInRegistry()
                };

                if (fileDiagSave.ShowDialog() != DialogResult.OK)
                    return;
                Util_Registry.WriteWorkingFolderInRegistry(fileDiagSave.FileName);
                _ficEnregistre = fileDiagSave.FileName;
            }
            else
                _ficEnregistre = strPathFile;

            _tabAffiche.SaveFile(_ficEnregistre);
        }

        /// <summary>
        /// Tries the help file for the current language, then the French one if that fails.
        /// </summary>
        private void AideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_ouvrirAide(m_langLoader.Lang_Get_Current_LangId()))
            {
                //on reessaye en francais
                _ = _ouvrirAide(LangsEnumeration.ELangId.fr.ToString());
            }
        }

        /// <summary>
        /// Looks in three places in order: relative to the working directory, under the application
        /// folder, then a setup folder one level up. The first file found is started through
        /// Process.Start. Returns false when none exists.
        /// </summary>
        private bool _ouvrirAide(string sLang)
        {
            string strHelpFile = Util.GetHelpFile(sLang);

            // 1) répertoire courant
            string path = strHelpFile;
            if (File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
                return true;
            }

            // 2) répertoire IHM_Capteurs
            path = Util_Files.ProgramApplicationFolder + strHelpFile;
            if (File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
                return true;
            }

            // 3) dans le répertoire RTM du projet (pour debogage sous vs2012)
            path = Util_Files.ProgramApplicationFolder + @"..\IHM_capteurs_Setup\" + strHelpFile;
            if (File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
                return true;
            }
            return false;

        }
        private void A_ProposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal dialog constructed with this form.
            AboutBox boiteAPropos = new AboutBox(this);
            _ = boiteAPropos.ShowDialog();
        }
        #endregion UI events


        #region Base

        /// <summary>
        /// Delegate types used to post UI updates to the UI thread with BeginInvoke.
        /// </summary>
        private delegate void d_enableBtn(bool bEnable);
        private delegate void d_updateCombo(string strChamps);
        private delegate void d_updateText(string strTxt);

        /// <summary>
        /// Active ou non le bouton connecter
        /// </summary>
        public void updateBtn(bool enable)
        {
            // Callable from any thread. Off the UI thread the call is queued asynchronously, so
            // the change appears after the method returns.
            if (this.InvokeRequired)
            {
                d_enableBtn del = new d_enableBtn(updateBtn);
                this.BeginInvoke(del, new object[] { enable });
            }
            else
            {
                btnConnexion.Enabled = enable;
            }
        }

        /// <summary>
        /// Active ou non le bouton connecter
        /// </summary>
        public void updateConnexion(bool enable)
        {
            // enable true means the disconnected state (selectable combos, "Connexion",
            // disconnected LED); false means the connected state.
            if (this.InvokeRequired)
            {
                d_enableBtn del = new d_enableBtn(updateConnexion);
                this.BeginInvoke(del, new object[] { enable });
            }
            else
            {
                cbTypeConnex.Enabled = enable;
                cbProduit.Enabled = enable;

                if (enable)
                {
                    btnConnexion.Text = Localizer.Translate("Connexion");
                    // Image du LED de connection
                    try
                    {
                        pictureBoxLed.Image = Image.FromFile("img/deconnect.ico");
                    }
                    catch
                    {
                        pictureBoxLed.Image = Image.FromFile(Util_Files.ProgramApplicationFolder + "img/deconnect.ico");
                    }
                }
                else
                {
                    btnConnexion.Text = Localizer.Translate("Déconnexion");
                    try
                    {
                        pictureBoxLed.Image = Image.FromFile("img/connect.ico");
                    }
                    catch
                    {
                        pictureBoxLed.Image = Image.FromFile(Util_Files.ProgramApplicationFolder + "img/connect.ico");
                    }
                }
            }
        }

        /// <summary>
        /// Here enable true means connected and shows "Déconnexion", the opposite sense of
        /// updateConnexion's parameter.
        /// </summary>
        public void UpdateConnexionText(bool enable)
        {
            if (this.InvokeRequired)
            {
                d_enableBtn del = new d_enableBtn(UpdateConnexionText);
                _ = this.BeginInvoke(del, new object[] { enable });
            }
            else
                btnConnexion.Text = enable ? Localizer.Translate("Déconnexion") : Localizer.Translate("Connexion");
        }

        /// <summary>
        /// Entries are separated by spaces, and '~' inside an entry becomes a space. For example,
        /// "A~(12) B~(34)" gives "A (12)" and "B (34)", and the first is selected. Null or empty
        /// input leaves the combo empty.
        /// </summary>
        public void updateComboAdrRadio(string strChamps)
        {
            if (this.InvokeRequired)
            {
                d_updateCombo del = new d_updateCombo(updateComboAdrRadio);
                this.BeginInvoke(del, new object[] { strChamps });
            }
            else
            {
                cbBoxAdrRadio.Items.Clear();
                if (!string.IsNullOrEmpty(strChamps))
                {
                    string[] chaine = strChamps.Split(' ');
                    for (int i = 0; i < chaine.Length; i++)
                    {
                        _ = cbBoxAdrRadio.Items.Add(chaine[i].Replace('~', ' '));
                    }
                    if (cbBoxAdrRadio.Items.Count > 0)
                    {
                        cbBoxAdrRadio.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// The address is the text between the first '(' and the first ')'. For example, "A (12)"
        /// gives "12"; without '(' the whole item is used. Any exception, including a cast failure
        /// when the tab is not a TabRadiusControl, is caught and ignored.
        /// </summary>
        private void cbBoxAdrRadio_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbBoxAdrRadio.SelectedItem != null && cbBoxAdrRadio.SelectedItem.ToString().Length != 0 && _tabAffiche != null)
            {
                try
                {
                    string strValue = cbBoxAdrRadio.SelectedItem.ToString();
                    if (strValue.Contains("("))
                    {
                        int start = strValue.IndexOf('(');
                        int end = strValue.IndexOf(')');
                        strValue = strValue.Substring(start + 1, end - start - 1);
                        Console.WriteLine("Adresse radio selectionne :" + strValue);
                    }
                    ((TabRadiusControl)_tabAffiche).AdresseRadio = strValue;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Disconnect can veto closing through the tab. Otherwise the server link is ended,
        /// references are dropped and language resources are cleared. Exceptions are logged and do
        /// not stop the close.
        /// </summary>
        private void FormPrinc_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!Disconnect())
                {
                    e.Cancel = true;
                    return;
                }

                //ferme le multicanal si connecté
                fermeMulticanal();

                _tabAffiche = null;
                m_Config = null;

                m_langLoader.Lang_Clear(true);
            }
            catch (Exception error)
            {
                Util_log.LogDebugMessage("EXCEPTION FormPrinc_FormClosing DANS IHM Capteurs :" + error.Message, ELog_Level.Log_Error);
            }
        }

        /// <summary>
        /// Runs on a worker thread. It creates the reply event and the first client, then tries the
        /// server path under the current directory and then under the base directory, both on
        /// loopback port 31000. If both fail, _erreurConnexionMulticanal throws; BackgroundWorker
        /// passes the exception to RunWorkerCompleted, which still enables the button.
        /// </summary>
        private void bgWorkerMulticanal_DoWork(object sender, DoWorkEventArgs e)
        {
            // connexion au serveur multicanal

            Console.WriteLine("Entree CommUSB " + DateTime.Now.ToLongTimeString());

            _isConnecte = false;

            _dataReceived_AutoResetEvent = new AutoResetEvent(false);

            _multicanalClt = new CMulticanalClientCsharp();
            if (!_multicanalClt.IsConnectToServer &&
                !_multicanalClt.ConnectToServer(Directory.GetCurrentDirectory() + _SERVEUR_MULTICANAL, IPAddress.Loopback, 31000) &&
                !_multicanalClt.ConnectToServer(AppDomain.CurrentDomain.BaseDirectory + _SERVEUR_MULTICANAL, IPAddress.Loopback, 31000))
            {
                _erreurConnexionMulticanal();
            }
            Console.WriteLine("sortie CommUSB " + DateTime.Now.ToLongTimeString());
        }


        private void bgWorkerMulticanal_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            updateBtn(true);
        }


        /// <summary>
        /// renvoi les infos sur le produit courant (chaine vide si erreur)
        /// </summary>
        /// <returns></returns>
        public string getInfosProduit()
        {
            // Returns "" when not connected. Otherwise it registers a temporary command channel
            // numbered 1, asks the appli manager to refresh the product info, and waits for a
            // non-empty reply. Each wait lasts up to 10 s, and a silent 10 s ends the loop with
            // whatever has been collected. The handler and the channel are removed afterwards.
            string strData = "";
            if (_multicanalClt == null || !_isConnecte)
                return strData;

            _dataReceived = "";
            CChannelCmd cAsciiChanalCmd = new CChannelCmd(_multicanalClt, 1);
            _ = cAsciiChanalCmd.MulticanalClient.AddChannel(cAsciiChanalCmd);
            cAsciiChanalCmd.StringReceived += OnStringReceived;

            if (cAsciiChanalCmd.MulticanalClient.AppliManager.RefreshInfoProduit(1000))
            {
                // Every OnStringReceived signal wakes this loop. Lines that do not start with
                // info_produit leave _dataReceived empty, so the loop waits again.
                while (_dataReceived_AutoResetEvent.WaitOne(10000))
                {
                    lock (_dataReceived_Locker)
                    {
                        if (_dataReceived.Length == 0)
                            continue;
                        else if (_dataReceived.Length > 0)
                            break;
                    }
                }
                strData = _dataReceived;
            }
            cAsciiChanalCmd.StringReceived -= OnStringReceived;
            _ = cAsciiChanalCmd.MulticanalClient.RemoveChannel(cAsciiChanalCmd);

            return strData;
        }

        /// <summary>
        /// Always throws; the message lists both server paths that were tried.
        /// </summary>
        private void _erreurConnexionMulticanal()
        {
            throw new Exception(string.Format(Localizer.Translate("Connexion au serveur Multicanal impossible (Emplacement serveur : {0} ou {1})"),
                Directory.GetCurrentDirectory() + _SERVEUR_MULTICANAL, AppDomain.CurrentDomain.BaseDirectory + _SERVEUR_MULTICANAL));
        }
        /// <summary>
        /// Obligatoire si on reçoit que les evenements ne sont pas branchés
        /// </summary>
        private void OnStringReceived(System.Net.IPAddress ip, string str)
        {
            // Only strings reported with IPAddress.None are handled, compared through ToString.
            // The event is set for each one, even when filtered out, so the waiter re-checks.
            if (ip.ToString() == IPAddress.None.ToString())
            {
                // seule la réponse à info_produit est gardée : les lignes run/stop/appli d'une appli
                // passent aussi par le canal 1
                if (!string.IsNullOrEmpty(str) && str.StartsWith("info_produit"))
                    _dataReceived += str;

                _ = _dataReceived_AutoResetEvent.Set();
            }
        }

        /// <summary>
        /// Needs a client, an opened USB link and a selected appli; the last is null after
        /// deconnexionBoitier or when an unregistered secondary is selected.
        /// </summary>
        public bool IsMulticanalConnected()
        {
            return (_multicanalClt != null && _isConnecte && _appliMultiCanal != null);
        }

        /// <summary>
        /// Returns "" when not connected, for an empty command, or for CAppliCruzoe and
        /// CAppliCR420, which are reached through the SendCommand_JBUS methods. A data logger
        /// receives the command on its command channel; any other appli is cast to CAppliMultiC.
        /// </summary>
        public String sendCommand(string cmd, bool noWaitResponse = false)
        {
            if (!IsMulticanalConnected() || cmd.Length == 0)
                return "";
            Type type = _appliMultiCanal.GetType();
            if (type == typeof(CAppliCruzoe) || type == typeof(CAppliCR420))
                return "";

            if (type == typeof(CAppliDataLogger))
                return ((CAppliDataLogger)_appliMultiCanal).SendCmd(CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD, cmd, noWaitResponse);

            return ((CAppliMultiC)_appliMultiCanal).SendCmd(cmd, noWaitResponse);
        }

        public byte[] sendCommand(byte[] cmd, int lenAttempted)
        {
            if (!IsMulticanalConnected() || cmd == null || cmd.Length == 0)
                return null;

            ErrJBUS err = _checkAppliJBUS();
            if (err == ErrJBUS.Err_OK)
            {
                return null;
            }
            return ((CAppliMultiC)_appliMultiCanal).SendCmd_bytes(cmd, lenAttempted);
        }

        public void setChanalType(EChanalType eType)
        {
            if (!IsMulticanalConnected())
                return;

            ErrJBUS err = _checkAppliJBUS();
            if (err == ErrJBUS.Err_OK)
            {
                return;
            }
            ((CAppliMultiC)_appliMultiCanal).setChanalType(eType);
        }

        /// <summary>
        /// Forwards directly to the current appli, so _appliMultiCanal must be set before calling.
        /// </summary>
        public void setMulticanalHighSpeed(int iWaitMs)
        {
            _appliMultiCanal.setMulticanalHighSpeed(iWaitMs);
        }

        /// <summary>
        /// Err_OK only for a connected CAppliCruzoe or CAppliCR420. ErrCOM_NonConnecte is returned
        /// when not connected, and ErrJBUS_NonSupporte for any other appli type.
        /// </summary>
        private ErrJBUS _checkAppliJBUS()
        {
            if (!IsMulticanalConnected())
                return ErrJBUS.ErrCOM_NonConnecte;

            if (_appliMultiCanal.GetType() != typeof(CAppliCruzoe) && _appliMultiCanal.GetType() != typeof(CAppliCR420))
                return ErrJBUS.ErrJBUS_NonSupporte;

            return ErrJBUS.Err_OK;
        }

        /// <summary>
        /// Reads one word, with at most two attempts. wordRead is 0xFFFF unless a read succeeds.
        /// The error goes through DisplayErrorJBUS, which may report it when bDisplayErrors is
        /// true, and that method's result is returned.
        /// </summary>
        internal ErrJBUS SendCommand_JBUS3(ushort numEsclave, EJBUS_ADDRESS JBUS_Address, out ushort wordRead, bool bDisplayErrors = true)
        {
            ushort[] tabWordRead = new ushort[1];
            tabWordRead[0] = 0;
            ErrJBUS err = _checkAppliJBUS();
            if (err == ErrJBUS.Err_OK)
            {
                for (int i = 0; i < 2; i++)
                {
                    err = ((CAppliMultiC_JBUS)_appliMultiCanal).SendCmd_JBUS3(numEsclave, JBUS_Address, 1, tabWordRead);
                    if (err == ErrJBUS.Err_OK)
                        break;
                }
            }
            wordRead = (err == ErrJBUS.Err_OK) ? tabWordRead[0] : (ushort)0xFFFF;
            return FonctionsJBUS.Instance.DisplayErrorJBUS(this, err, bDisplayErrors);
        }
        /// <summary>
        /// wordsRead is cleared by clearArray before reading, then filled by up to two attempts;
        /// the result comes from DisplayErrorJBUS, as in the single-word read.
        /// </summary>
        internal ErrJBUS SendCommand_JBUS3(ushort numEsclave, EJBUS_ADDRESS JBUS_Address, ushort nbWordsToRead, ushort[] wordsRead, bool bDisplayErrors = true)
        {
            Util_strings.clearArray<ushort>(wordsRead, 0, 0, nbWordsToRead);
            ErrJBUS err = _checkAppliJBUS();
            if (err == ErrJBUS.Err_OK)
            {
                for (int i = 0; i < 2; i++)
                {
                    err = ((CAppliMultiC_JBUS)_appliMultiCanal).SendCmd_JBUS3(numEsclave, JBUS_Address, nbWordsToRead, wordsRead);
                    if (err == ErrJBUS.Err_OK)
                        break;
                }
            }
            return FonctionsJBUS.Instance.DisplayErrorJBUS(this, err, bDisplayErrors);
        }

        /// <summary>
        /// Writes one word with at most two attempts; errors are displayed by default.
        /// </summary>
        internal ErrJBUS SendCommand_JBUS6(ushort numEsclave, EJBUS_ADDRESS JBUS_Address, ushort wordToWrite, bool bDisplayErrors = true)
        {
            ErrJBUS err = _checkAppliJBUS();
            if (err == ErrJBUS.Err_OK)
            {
                for (int i = 0; i < 2; i++)
                {
                    err = ((CAppliMultiC_JBUS)_appliMultiCanal).SendCmd_JBUS6(numEsclave, JBUS_Address, wordToWrite);
                    if (err == ErrJBUS.Err_OK)
                        break;
                }
            }
            return FonctionsJBUS.Instance.DisplayErrorJBUS(this, err, bDisplayErrors);
        }
        /// <summary>
        /// Single attempt. strError stays null unless the appli call sets it.
        /// </summary>
        internal ErrJBUS SendMAJ_Code_JBUS(TabControlRadar tabControlRadar, ushort numEsclave, byte[] bufferToWrite, out string strError, bool bDisplayErrors = true)
        {
            strError = null;
            ErrJBUS err = _checkAppliJBUS();
            if (err == ErrJBUS.Err_OK)
            {
                err = ((CAppliMultiC_JBUS)_appliMultiCanal).SendMAJ_Code_JBUS(tabControlRadar, numEsclave, bufferToWrite, out strError);
            }
            return FonctionsJBUS.Instance.DisplayErrorJBUS(this, err, bDisplayErrors);
        }

        /// <summary>
        /// Single attempt; errors are not displayed unless requested.
        /// </summary>
        internal ErrJBUS SendCommand_JBUS25(ushort numEsclave, ushort adresse, ushort data, bool bDisplayErrors = false)
        {
            ErrJBUS err = _checkAppliJBUS();
            if (err == ErrJBUS.Err_OK)
            {
                err = ((CAppliMultiC_JBUS)_appliMultiCanal).SendCmd_JBUS25(numEsclave, adresse, data);
            }
            return FonctionsJBUS.Instance.DisplayErrorJBUS(this, err, bDisplayErrors);
        }
        /// <summary>
        /// Single attempt; errors are not displayed unless requested.
        /// </summary>
        internal ErrJBUS SendCommand_JBUS27(ushort numEsclave, bool bDisplayErrors = false)
        {
            ErrJBUS err = _checkAppliJBUS();
            if (err == ErrJBUS.Err_OK)
            {
                err = ((CAppliMultiC_JBUS)_appliMultiCanal).SendCmd_JBUS27(numEsclave);
            }
            return FonctionsJBUS.Instance.DisplayErrorJBUS(this, err, bDisplayErrors);
        }

        /// <summary>
        /// Closes the USB channel but keeps the server link, clears all three appli references and
        /// marks the form disconnected before resetting the UI. On an exception it returns false
        /// and the UI is left unchanged.
        /// </summary>
        public bool deconnexionBoitier()
        {
            try
            {
                if (_multicanalClt != null)
                    _multicanalClt.CloseMulticanal();
                _appliMultiCanal = _appliMultiCanal_Main = _appliMultiCanal_Secondary = null;
                _isConnecte = false;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception fermeture multicanal : " + e.Message);
                return false;
            }

            updateConnexion(true);

            return true;
        }

        /// <summary>
        /// Ends the server link of the current client, which the background worker or
        /// _connexionUSB_Multicanal created.
        /// </summary>
        public void fermeMulticanal()
        {
            if (_multicanalClt.IsConnectToServer)
            {
                _multicanalClt.DisconnectFromServer();
            }
        }
        /// <summary>
        /// First picks the appli singleton from _productIdSelected; unknown ids return false, and
        /// 12293 depends on _productIdConnected. Then it replaces the client with a new one holding
        /// that appli and connects to the server, throwing on failure. Finally it opens the first
        /// USB device whose vendor id is 9441 and whose ProductId equals _productIdConnected, and
        /// starts the appli if needed.
        /// </summary>
        private bool _connexionUSB_Multicanal()
        {
            switch (_productIdSelected)
            {
                case 12293:
                    {
                        if (_productIdConnected == 12293)
                            _appliMultiCanal_Main = CAppliRadius.Instance;
                        else if (_productIdConnected == 12295)
                            _appliMultiCanal_Main = CAppliBaseRadio.Instance;
                        else
                            return false;
                        break;
                    }
                case 12295:
                    {
                        _appliMultiCanal_Main = CAppliBaseRadio.Instance;
                        break;
                    }
                case 197:
                    {
                        _appliMultiCanal_Main = CAppliSNXN.Instance;
                        break;
                    }
                case 12289:
                    {
                        _appliMultiCanal_Main = CAppliAdpUsb.Instance;
                        break;
                    }
                case 192:
                    {
                        _appliMultiCanal_Main = CAppliCruzoe.Instance;
                        break;
                    }
                case 196:
                    {
                        _appliMultiCanal_Main = CAppliCR420.Instance;
                        break;
                    }
                case 199:
                    {
                        _appliMultiCanal_Main = CAppliCruzoe.Instance;
                        break;
                    }
                case 198:
                    {
                        _appliMultiCanal_Main = CAppliCR420.Instance;
                        break;
                    }
                case 12320:
                    {
                        _appliMultiCanal_Main = CAppliDataLogger.Instance;
                        break;
                    }
                default:
                    return false;
            }

            // The previous client, such as the one from the background worker, is closed and
            // disconnected before being replaced.
            if (_multicanalClt != null)
            {
                _multicanalClt.CloseMulticanal();
                _multicanalClt.DisconnectFromServer();
            }

            _multicanalClt = new CMulticanalClientCsharp();
            _appliMultiCanal_Main.MulticanalClient = _multicanalClt;
            _ = _multicanalClt.AddAppli(_appliMultiCanal_Main);
            _appliMultiCanal = _appliMultiCanal_Main;

            if (!_multicanalClt.IsConnectToServer && !_multicanalClt.ConnectToServer(Directory.GetCurrentDirectory() + _SERVEUR_MULTICANAL, IPAddress.Loopback, 31000) &&
                !_multicanalClt.ConnectToServer(AppDomain.CurrentDomain.BaseDirectory + _SERVEUR_MULTICANAL, IPAddress.Loopback, 31000))
            {
                _erreurConnexionMulticanal();
            }

            List<UsbLink> listUsb;
            listUsb = _multicanalClt.GetListUsbLink();
            if (listUsb == null || listUsb.Count == 0)
            {
                throw new Exception(string.Format(Localizer.Translate("Aucun capteur détecté sur l'USB."), new object[] { }));
            }

            foreach (UsbLink usb in listUsb)
            {
                Console.WriteLine("----------- USB FIND -----------");
                Console.WriteLine(usb.Manufacturer + " " + usb.Product + " " + usb.SerialNumber);
                Console.WriteLine("-------------------------------");

                // Devices with another vendor id are skipped silently; same-vendor devices with
                // another ProductId are logged. Only the first match is opened.
                if (usb.VendorId == 9441)
                {
                    if (usb.ProductId != _productIdConnected)
                    {
                        Console.WriteLine("Trouvé un autre USB : " + usb.ProductId);
                        continue;
                    }

                    //on se connecte
                    if (!_multicanalClt.OpenMulticanal(usb))
                    {
                        throw new Exception(string.Format(Localizer.Translate("Erreur lors de l'ouverture du canal avec le boitier {0}"), usb.SerialNumber));
                    }

                    _isConnecte = true;
                    break;
                }
            }

            // on se connecte pas
            if (!_isConnecte)
            {
                return false;
            }


            // The ADP_USB appli is never started here. Any other appli is started only if it is
            // not already running, and a failed start closes the channel and returns false.
            if (_strAppliMultiC != "ADP_USB" && !_appliMultiCanal.IsRunning)
            {
                if (!_appliMultiCanal.Run(1000))
                {
                    Console.WriteLine("Erreur lancement appli " + _appliMultiCanal.Name);
                    _isConnecte = false;
                    _multicanalClt.CloseMulticanal();
                    return false;
                }
                else
                {
                    Console.WriteLine("Lancement réussi de l'appli " + _appliMultiCanal.Name + " réussi");
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Requires an open USB link. The first appli passed is registered on the same client and
        /// kept, so later calls ignore their argument and run that first one again. Returns the
        /// result of Run. _appliMultiCanal is not switched; callers use Select_Multicanal_Appli for
        /// that.
        /// </summary>
        public bool ConnexionUSB_Multicanal_Secondary(CAppliMultiC_Base appliMultiC)
        {
            if (!_isConnecte)
            {
                return false;
            }

            if (_appliMultiCanal_Secondary == null)
            {
                _appliMultiCanal_Secondary = appliMultiC;
                _appliMultiCanal_Secondary.MulticanalClient = _multicanalClt;
                _ = _multicanalClt.AddAppli(_appliMultiCanal_Secondary);
            }

            return _appliMultiCanal_Secondary.Run(1000);
        }
        /// <summary>
        /// Returns false when not connected. The ASCII and binary channel numbers are read before
        /// Stop and written back after it, so their values after the call equal those before.
        /// </summary>
        public bool DeconnexionUSB_Multicanal_Secondary()
        {
            if (!_isConnecte)
            {
                return false;
            }

            byte chanASCII = _appliMultiCanal_Secondary.GetChannel_Number(EChanalType.chanal_ASCII);
            byte chanBinary = _appliMultiCanal_Secondary.GetChannel_Number(EChanalType.chanal_Binary);
            bool bOk = _appliMultiCanal_Secondary.Stop(1000);
            _appliMultiCanal_Secondary.SetChannel_Number(EChanalType.chanal_ASCII, chanASCII);
            _appliMultiCanal_Secondary.SetChannel_Number(EChanalType.chanal_Binary, chanBinary);
            return bOk;
        }

        /// <summary>
        /// Selecting Secondary before ConnexionUSB_Multicanal_Secondary has registered one sets
        /// _appliMultiCanal to null, and IsMulticanalConnected then returns false.
        /// </summary>
        public void Select_Multicanal_Appli(EMulticanal_Appli eMulticanal_Appli)
        {
            switch (eMulticanal_Appli)
            {
                case EMulticanal_Appli.Main:
                    _appliMultiCanal = _appliMultiCanal_Main;
                    break;
                case EMulticanal_Appli.Secondary:
                    _appliMultiCanal = _appliMultiCanal_Secondary;
                    break;
            }

        }

        #endregion Base

        #endregion methodes Form1

    }
}
