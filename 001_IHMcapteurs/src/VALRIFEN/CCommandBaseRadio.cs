/*
 * Holds, as public static fields, the names of base radio commands, the reply labels, the record
 * file name and default values. None of them is readonly or const, so any code can reassign them
 * at run time and every reader sees the change.
 */
namespace IHM_capteurs.VALRIFEN
{
    //this class is for setting up the command to be sent to the BaseRadio
    internal class CCommandBaseRadio
    {
        public static string FILE_HISTO_MESURES = "BASE_RADIO_RECORD";
        public static int FILE_HISTO_NOVOL = 1;
        public static string CMD_SET_CONNECT_MODE = "set_radio_connection_mode";
        /// <summary>
        /// The two forms of the end-of-reply marker, without and with the trailing newline. The
        /// newline form is the same text CAppliDataLogger waits for on its channels.
        /// </summary>
        public static string C_FIN_REPONSE = "commande_ok";
        public static string C_FIN_REPONSE2 = "commande_ok\n";
        public static string CMD_GET_CONNEXIONS = "get_connections";
        public static string CMD_GET_CONFIG = "get_config";
        public static string CMD_CONFIG_JBUSBASE = "config_JbusBase";
        public static string CMD_GETTIME = "get_time";
        public static string CMD_SETTIME = "set_time";
        public static string CMD_AD_ANTENNE = "get_addr";
        public static string CMD_VITESSE_ESCL = "config_JbusSlaveSpeed";
        /// <summary>
        /// Twelve characters long, the same length as the radio address that ThreadRadioBase builds
        /// from twelve bytes.
        /// </summary>
        public static string ADRESSE_DEFAULT = "000000000000";
        public static int NO_ESCLAVE_DEFAULT = 11;
        public static int TIMEOUT_DEFAULT = 60;
        public static string REP_NO_ESCLAVE = "Numero d'esclave de la Base";
        public static string REP_VITESSE_ESCL = "Vitesse Jbus Esclave";
        public static string REP_CONNECTION = "connection";
        public static string REP_MODULE = "module";
        public static string CMD_RESET_CONNEX = "reset_all_connections";
        public static string CMD_RESET_UNE_CONNEX = "reset_single_connection";
        public static string CMD_CONF_AD = "config_address";
        public static string CMD_CONF_NAME = "config_name";
        public static string CMD_CONF_JBUSS = "config_jbusS";
        public static string CMD_CONF_TIMEOUT = "config_timeout";
        public static string CMD_CONF_MODULE = "config_jbusM";
        public static string CMD_CONF_420 = "config_420";
        public static string CMD_CONF_MES = "config_mesure";
        public static string CMD_RESET_MOD = "reset_all_modules";
        public static string CMD_RESET_UN_MOD = "reset_single_module";
        public static string CMD_DELFILES = "del_files";
    }
}
