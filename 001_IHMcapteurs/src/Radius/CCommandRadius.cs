/*
 * Holds the text commands, radio codes and reply labels used to talk to a sensor, and builds the
 * exact string to send for a given link. getCommand is the only logic: it takes a command name
 * from the CMD_ constants and a connection type. For type 0 (serial) it sends the name with its
 * parameters appended. For type 1 (radio) it wraps a numeric RADIO_ code in a send_command line
 * that carries the radio address, a fixed 12293 field and a closing 0. Any other connection type
 * yields an empty string.
 */
namespace IHM_capteurs.Radius
{
    static class CCommandRadius
    {
        //import, export fichier
        public static string FILE_HISTO_MESURES = "USN_RECORD";
        public static string FILE_HISTO_SURVERSES = "USN_SURVERSE";
        public static int FILE_HISTO_NOVOL = 1;

        //antenne
        public static string CMD_AD_ANTENNE = "get_addr";
        /// <summary>
        /// The end-of-reply marker is kept in two forms, with and without a trailing newline.
        /// </summary>
        public static string C_FIN_REPONSE = "commande_ok";
        public static string C_FIN_REPONSE2 = "commande_ok\n";
        public static string CMD_GETTIME = "get_time";
        public static string CMD_SETTIME = "set_time";
        public static string CMD_FORCE_MESURE = "mesure";
        public static string CMD_MES_INSTANT = "get_mesure";
        public static string CMD_GETCONFIG = "get_config";
        public static string CMD_RESET_CONF = "reset_config";
        public static string CMD_GETECHOS = "get_echos";
        public static string CMD_SETCONFIG_NORMAL = "normal_config";
        public static string CMD_SETCONFIG_ALERTE = "alerte_config";
        public static string CMD_SETCONFIG_SEUIL = "set_seuil";
        public static string CMD_SETCONFIG_SEUIL_ECHO_VALIDE = "set_seuil_echo_valide";
        public static string CMD_SETDISTDEFAUT = "set_distance_defaut";
        public static string CMD_SETAUTORISE_HEUREAUTO = "set_recalage_heure";
        public static string CMD_SETVAL_REELLE = "set_ref";
        public static string CMD_DELFILES = "del_files";
        public static string CMD_SET_UNITE_VOLUME = "set_unite_volume";  //volume : N si on utilise pas le hd
        public static string CMD_SET_UNITE_TEMPS = "set_unite_temps";
        public static string CMD_ADD_H2B = "add_H2B";
        public static string CMD_RM_H2B = "rm_all_H2B";
        public static string CMD_RM_ECHO = "rm_all_parasite";
        public static string CMD_ADD_ECHO = "add_parasite";
        public static string CMD_ALL_ECHOS = "all_echoes";
        public static int MAX_ECHOS_PARASITES = 7;
        public static string CMD_SEND_RADIO = "send_command";
        public static string CMD_ETAT_MARCHE_ARRET = "set_etat_radius";

        /// <summary>
        /// Radio codes are sent in place of the command names in radio mode; RADIO_MSG_FIN closes
        /// every radio command that getCommand builds with the send_command header.
        /// </summary>
        public static string RADIO_MSG_FIN = "0";
        public static string RADIO_CONFIG = "1";
        public static string RADIO_RESET_CONFIG = "22";
        public static string RADIO_LST_MESURES = "2";
        public static string RADIO_LST_ECHOS_PARA = "10";
        public static string RADIO_AJOUT_ECHO_PARA = "11";
        public static string RADIO_RM_ECHO_PARA = "20";
        public static string RADIO_LST_ECHOS = "23";
        public static string RADIO_SET_V_REELLE = "13";
        public static string RADIO_CONFIG_NORMAL = "14";
        public static string RADIO_CONFIG_RAPIDE = "15";
        public static string RADIO_CONFIG_SEUILS = "16";
        public static string RADIO_AUTORIS_HEURE_AUTO = "17";
        public static string RADIO_DIST_DEFAUT = "19";
        public static string RADIO_SEUIL_ECHO_VALIDE = "24";

        /// <summary>
        /// Labels that introduce sections of a sensor reply: the default distance, the H2B
        /// conversion and the parasite echoes.
        /// </summary>
        public static string REP_DISTANCE = "Distance sol :";
        public static string REP_HAUTDEBIT = "conversion H2B :";
        public static string REP_ECHO = "echo parasites :";

        /// <summary>
        /// Builds the line for one command; strParams is appended as given, so the caller supplies
        /// any separator it needs.
        /// </summary>
        public static string getCommand(string strCmd, int typeConnex, string adresseRadio, string strParams = "")
        {
            // Stays empty, and is returned as such, when typeConnex is neither 0 nor 1.
            string strcmd = "";
            // Serial link: no address or header is needed, only the command name followed by its
            // parameters.
            if (typeConnex == 0) //SERIE
            {
                // Over serial there is no separate echo command, so get_echos is sent as
                // get_config with the same parameters.
                if (strCmd == CMD_GETECHOS)
                    return CMD_GETCONFIG + strParams;
                else
                    return strCmd + strParams;

            }
                
            // Radio link: the line has the form send_command, address, 12293, code, parameters, 0.
            if (typeConnex == 1) //RADIO numSerie commandeLength commande param fin
            {
                // Without a radio address no command can be built, so an empty string is returned.
                if (adresseRadio.Length == 0)
                    return "";

                // Example: address 123 and get_config with no parameters give "send_command 123
                // 12293 1 0".
                strcmd = CCommandRadius.CMD_SEND_RADIO + " " + adresseRadio + " " + "12293" + " ";

                // Each known command is mapped to its radio code. set_time returns the bare
                // set_time early, with no header and no parameters. Any command not listed here,
                // such as get_time, mesure or get_mesure, gets code 2.
                if (strCmd == CMD_GETCONFIG)
                    strcmd += RADIO_CONFIG;

                else if (strCmd == CMD_SETTIME)
                    return CMD_SETTIME;

                else if (strCmd == CMD_ADD_ECHO) //1 masque 6 chiffres
                    strcmd += RADIO_AJOUT_ECHO_PARA;

                else if (strCmd == CMD_RM_ECHO) //0 masque 6 chiffres
                    strcmd += RADIO_RM_ECHO_PARA;

                else if (strCmd == CMD_SETCONFIG_NORMAL)
                    strcmd += RADIO_CONFIG_NORMAL;

                else if (strCmd == CMD_SETCONFIG_ALERTE)
                    strcmd += RADIO_CONFIG_RAPIDE;

                else if (strCmd == CMD_SETCONFIG_SEUIL)// 1 ou 0
                    strcmd += RADIO_CONFIG_SEUILS;

                else if (strCmd == CMD_SETAUTORISE_HEUREAUTO)
                    strcmd += RADIO_AUTORIS_HEURE_AUTO;

                else if (strCmd == CMD_GETECHOS)
                    strcmd += RADIO_LST_ECHOS_PARA;

                else if (strCmd == CMD_RESET_CONF)
                    strcmd += RADIO_RESET_CONFIG;

                else if (strCmd == CMD_SETVAL_REELLE) // 000000 a 999999
                    strcmd += RADIO_SET_V_REELLE;

                else if (strCmd == CMD_ALL_ECHOS)
                    strcmd += RADIO_LST_ECHOS;
               
                else if (strCmd == CMD_SETDISTDEFAUT) // distance cm
                    strcmd += RADIO_DIST_DEFAUT;

                else if (strCmd == CMD_SETCONFIG_SEUIL_ECHO_VALIDE)
                    strcmd += RADIO_SEUIL_ECHO_VALIDE;

                else
                    strcmd += RADIO_LST_MESURES;

                // With no parameters the line ends in " 0". Otherwise the parameters follow the
                // code directly: code 16 with " 1" gives "...12293 16 1 0", while "1" gives
                // "...12293 161 0".
                if (strParams.Length == 0)
                    strcmd += " "+RADIO_MSG_FIN;
                else
                {
                    if (strCmd == CMD_SETVAL_REELLE || strCmd == CMD_SETTIME) {
                        strcmd = strcmd + strParams + " " + RADIO_MSG_FIN;
                    }
                    else
                    {
                        strcmd = strcmd + strParams + " " + RADIO_MSG_FIN;
                    }
                }
                    
                  
            }//radio


            // Serial commands have already returned, so this is the radio line or an empty string.
            return strcmd;
        }


    }//fin CommandeRadius
}
