namespace IHM_capteurs
{
    /// <summary>
    /// Codes retour des échanges JBUS (FonctionsJBUS, CAppliMultiC_JBUS, FormPrinc.SendCommand_JBUS*).
    /// Err_OK vaut 0 (les appelants testent "!= 0") ; CodeAcces .. DonneeInvalide se suivent
    /// (FonctionsJBUS._testReponseJBUS) ; à partir de ErrJBUS_CopieConfig les valeurs sont des codes ETELE.
    /// </summary>
    public enum ErrJBUS
    {
        Err_OK = 0,
        __ErrJBUS_First_Error__,        // erreur d'émission
        ErrCOM_NonConnecte,

        // Réponses d'exception JBUS
        ErrJBUS_CodeAcces,
        ErrJBUS_CodeFonction,
        ErrJBUS_AdresseInvalide,
        ErrJBUS_DonneeInvalide,
        ErrJBUS_AutomateNonPret,
        ErrJBUS_NonSupporte,
        ErrJBUS_Inconnue,
        ErrJBUS_DefautEcriture,
        ErrJBUS_ChevauchementZone,

        // Contrôle de la trame réponse
        ErrTRAME_NumEsclave,
        ErrTRAME_Fonction,
        ErrTRAME_Adresse,
        ErrTRAME_NbOctets,
        ErrTRAME_Mot,
        ErrTRAME_CRC,
        ErrTRAME_TimeOut,
        ErrTRAME_NoTrameReturns,

        // Paramètres de la requête
        ErrPARAM_NoEsclave,
        ErrPARAM_NbMotsALire,
        ErrPARAM_NbMotsAEcrire,

        Err_OlimexErrProcCnx_BootSoft,

        /// <summary> Première valeur des codes de télé-programmation (ETELE) </summary>
        ErrJBUS_CopieConfig = 100,
    }

    /// <summary>
    /// Codes retour de la télé-programmation (TeleProgrammationPIC) ; convertis en ErrJBUS et retour,
    /// les erreurs sont toutes &gt;= ErrJBUS.ErrJBUS_CopieConfig.
    /// </summary>
    public enum ETELE
    {
        Err_OK = 0,
        ErrMAJ_Code = (int)ErrJBUS.ErrJBUS_CopieConfig + 1,
        ErrMAJ_Verif_Code,
        ErrTele_Protect,
        ErrTele_ZoneConf1,
        ErrTele_ZoneConf2,
        ErrTele_ZoneTele,
        ErrTele_Modele,
        ErrTele_FichCode,
        ErrTele_FichIncompatible,
    }

    /// <summary>
    /// Registres JBUS des radars (numéros envoyés tels quels dans la trame).
    /// Le remplaçant du radar (stubs/MulticanalServer/Applis/RadarJbus.cs) reprend ces numéros.
    /// </summary>
    public enum EJBUS_ADDRESS : ushort
    {
        /// <summary> Bloc des mesures : 9 mots, 23 avec les échos (cf. TabControlRadar._readAndDisplayMeasures) </summary>
        REGISTRE_DE_MESURES                 = 0,
        MESURE_DISTANCE                     = 0,    // distance (mm) ou code d'état (>= 65500)
        MESURE_AMPLITUDE                    = 1,    // amplitude de l'écho retenu
        MESURE_NB_ECHOS_PARASITES_SUPPR     = 2,    // nombre d'échos parasites supprimés
        MESURE_NB_ECHOS                     = 3,    // nombre d'échos
        MESURE_BOOST                        = 4,    // gain (boost)
        MESURE_TEMPERATURE                  = 5,    // température (0,1 °C, signé)
        MESURE_ALIMENTATION                 = 6,    // tension d'alimentation (0,01 V)
        MESURE_ETAT                         = 7,    // b0 : veille
        MESURE_COURANT                      = 8,    // courant de sortie 4-20 mA (µA)
        MESURE_ECHOS                        = 9,    // 7 points de la courbe d'écho : distance (mm), amplitude

        RADAR_IDENTIFIANT                   = 24,   // identifiant produit (192, 196, 198, 199)
        RADAR_VERSION                       = 25,   // version logicielle : majeur << 8 | mineur
        CRUZOE_NUM_ESCLAVE                  = 26,   // numéro d'esclave (écriture : la réponse vient du nouveau numéro)
        CRUZOE_LIRE_NB_RADAR                = 26,   // lecture : réponse = radar présent à ce numéro
        CRUZOE_MESURE_EN_ABSENCE_ECHO       = 27,   // distance donnée en l'absence d'écho (mm), 65533 : aucune
        CRUZOE_READ_MESURE_EN_ABSENCE_ECHO  = 27,
        RADAR_PLEINE_ECHELLE                = 28,   // pleine échelle du radar (mm), lecture seule
        NRV420_CMD_PARAMS                   = 29,   // JBUS 29 : paramètres radar (non volatil), octet haut = sensibilité
        NRV_SENSIBILITE                     = 29,
        NRV_READ_SENSIBILITE                = 29,
        NRV420_CMD_BUTTONS                  = 31,   // JBUS 31 : image des boutons poussoirs virtuels (lecture seule)
        RADARS_COMMAND                      = 32,   // commande : veille, sensibilité auto (b14), gain max (b15)

        CR420_TIRANT_AIR_PLAGE_MIN          = 33,   // plage utile de mesure (mm), échos supprimés hors plage ; 0 : pas de plage
        CR420_TIRANT_AIR_PLAGE_MAX          = 34,
        CR420_TEMPO_DEFAUT                  = 35,   // temporisation avant défaut (s)
        CR420_COURANT_DEFAUT                = 36,   // courant de défaut (µA)
        CR420_PROFONDEUR_LISSAGE            = 37,   // profondeur de lissage (s)
        CR420_MODE                          = 38,   // 0 : tirant d'air, 1 : niveau, 2 : rabattement
        CR420_ECHELLE_4MA                   = 39,   // tirant d'air / hauteur à 4 mA (mm)
        CR420_ECHELLE_20MA                  = 40,   // tirant d'air / hauteur à 20 mA (mm)
    }

    /// <summary> Identifiants produits des radars (FormPrinc._productIdSelected) </summary>
    public enum EID_de_RADAR_V2
    {
        RADAR_CRUZOE_ID         = 192,
        RADAR_CR420_ID          = 196,
        RADAR_NRV70_CR_420_ID   = 198,
        RADAR_CNRV_RS485_ID     = 199,
    }

    /// <summary> Identifiants produits des capteurs dont le changement de version demande un recalage </summary>
    public static class CProductId
    {
        public const int CAPTEUR_MESU_460 = 195;   // radarLevel MESU 460
        public const int CAPTEUR_NRV420   = 196;   // famille NRV 4-20 mA : onglet du CR420
    }
}
