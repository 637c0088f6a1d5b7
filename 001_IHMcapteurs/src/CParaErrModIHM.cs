/*
 * Maps the module's negative status codes (errors, warnings and progress notices alike) to
 * translated messages for display. It can fill in one or two arguments and can append the raw code
 * in hexadecimal. Callers such as the update worker keep a result as an int in which any of these
 * negative values marks a failure or a notice, and pass it here to get the text shown to the user.
 */
using System;
using IHM_capteurs.i18n;

namespace IHM_capteurs
{
    static class CParaErrModIHM
    {
        /// <summary>
        /// Every code is negative and unique. GetErrorName switches on the value, so two constants
        /// sharing a value would make duplicate case labels that do not compile.
        /// </summary>
        public const int ERR_READ_HEADER_FILE           = -65534;
        public const int ERR_WRITE_UPDATE               = -65533;
        public const int ERR_UPDATE_ABORT               = -65532;
        public const int ERR_UPDATE_FILE                = -65531;
        public const int ERR_REBOOT                     = -65530;
        public const int ERR_UPDATE_COM_APPLI           = -65529;
        public const int ERR_UPDATE_CONVERT_BIX2HEX     = -65528;
        public const int ERR_UPDATE_CONVERT_HEX2BIN     = -65527;
        public const int ERR_UPDATE_FILE_INCOMPATIBLE   = -65526;
        public const int ERR_UPDATE_SEND_PROG           = -65525;
        public const int ERR_EXCEPTION                  = -65524;
        public const int ERR_UPDATE_HARD_INCOMPATIBLE   = -65523;
        public const int ERR_UPDATE_ACTIVATE_BOOTLOADER = -65522;
        public const int ERR_DATA_FOLDER_READ           = -65521;

        /// <summary>
        /// WARN_FILE_EXISTS is worded as a yes/no question, so its text fits a confirmation dialog
        /// rather than a plain error box.
        /// </summary>
        public const int ERR_DATA_FOLDER_CREATE			= -65520;
        public const int WARN_FILE_EXISTS				= -65519;
        public const int ERR_FILE_OPEN					= -65518;

        /// <summary>
        /// Failures to start a multichannel application. Only the first one takes an argument, the
        /// application name.
        /// </summary>
        public const int ERR_RUN_MULTI_CANAL            = -65517;
        public const int ERR_RUN_MULTI_CANAL_UPDATE     = -65516;

        /// <summary>
        /// Notices shown one after another during the restart phase of an update, plus its timeout
        /// error. They are negative like the errors, so a result holding one would also fail a res
        /// &lt; 0 test.
        /// </summary>
        public const int INFO_UPDATE_RAZ_FILE           = -65515;
        public const int INFO_UPDATE_RESTART            = -65514;
        public const int INFO_UPDATE_RESTART_WAIT       = -65513;
        public const int ERR_UPDATE_RESTART_TIME_OUT    = -65512;
        public const int INFO_UPDATE_RESTART_SUCCESS    = -65511;

        public const int ERR_FILE_PRODUCT_READ	        = -65505;

        /// <summary>
        /// INFO_UPDATE_SENDING expects the sent size and the total size, both in kilobytes.
        /// </summary>
        public const int INFO_UPDATE_SENDING            = -65504;
        public const int INFO_UPDATE_VALIDATING         = -65503;
        public const int INFO_UPDATE_VERSIONS           = -65502;
        public const int ERR_READ			            = -65501;
        public const int ERR_FILE_FORMAT                = -65500;

        public const int INFO_PARAM_SAVED               = -65499;
        public const int INFO_NONE                      = -65498;


        /// <summary>
        /// Looks up the code with a switch and passes the text through L._T_ before any formatting,
        /// so the translation catalogue holds the pattern with its {0} and {1} placeholders. arg1
        /// and arg2 are used only by the codes that format them. A null argument becomes an empty
        /// string, so its placeholder simply disappears.
        /// </summary>
        public static string GetErrorName(int val, Object arg1 = null, Object arg2 = null)
        {
            switch (val)
            {
                case CParaErrModIHM.ERR_READ_HEADER_FILE:
                    return L._T_("Erreur lors de la lecture de l'entête du fichier de mise à jour");

                case CParaErrModIHM.ERR_UPDATE_FILE:
                    return L._T_("Erreur avec le fichier de mise à jour");

                case CParaErrModIHM.ERR_UPDATE_ABORT:
                    return L._T_("Mise à jour annulée");

                case CParaErrModIHM.ERR_REBOOT:
                    return L._T_("Erreur lors du redémarrage du produit");

                case CParaErrModIHM.ERR_UPDATE_COM_APPLI:
                    return L._T_("Erreur de communication avec l'appli update");

                case CParaErrModIHM.ERR_UPDATE_CONVERT_BIX2HEX:
                    return L._T_("Erreur de conversion du fichier de mise à jour");

                case CParaErrModIHM.ERR_UPDATE_CONVERT_HEX2BIN:
                    return L._T_("Erreur de conversion des données de mise à jour hex");

                case CParaErrModIHM.ERR_UPDATE_FILE_INCOMPATIBLE:
                    return L._T_("Fichier de mise à jour incompatible avec le produit !");

                case CParaErrModIHM.ERR_UPDATE_SEND_PROG:
                    return L._T_("Erreur d'envoi du programme au produit !");

                case CParaErrModIHM.ERR_EXCEPTION:
                    return L._T_("Exception durant le traitement");

                case CParaErrModIHM.ERR_UPDATE_HARD_INCOMPATIBLE:
                    return L._T_("Version du fichier de mise à jour incompatible avec la version du hardware du produit");

                case CParaErrModIHM.ERR_UPDATE_ACTIVATE_BOOTLOADER:
                    return L._T_("Impossible d'activer le bootloader");

                case CParaErrModIHM.ERR_DATA_FOLDER_READ:
                    return L._T_("Erreur de lecture du dossier des données");

                case CParaErrModIHM.ERR_DATA_FOLDER_CREATE:
                    return string.Format(L._T_("Erreur de création du dossier des données {0}"), arg1 != null ? arg1 : "");

                case CParaErrModIHM.WARN_FILE_EXISTS:
                    return string.Format(L._T_("Le fichier {0} existe déjà, les nouvelles données seront ajoutées à la fin.\nVoulez-vous continuer ?"), arg1 != null ? arg1 : "");

                case CParaErrModIHM.ERR_FILE_OPEN:
                    return L._T_("Erreur lors de l'ouverture du fichier");

                case CParaErrModIHM.ERR_RUN_MULTI_CANAL:
                    return string.Format(L._T_("Echec lancement application multicanal {0} !"), arg1 != null ? arg1 : "");

                case CParaErrModIHM.ERR_RUN_MULTI_CANAL_UPDATE:
                    return L._T_("Echec lancement application multicanal pour la mise à jour !");

                case CParaErrModIHM.INFO_UPDATE_RAZ_FILE:
                    return L._T_("Raz du fichier de mise à jour distant");

                case CParaErrModIHM.INFO_UPDATE_RESTART:
                    return L._T_("Redémarrage du produit...");

                case CParaErrModIHM.INFO_UPDATE_RESTART_WAIT:
                    return L._T_("Attente redémarrage du produit...");

                case CParaErrModIHM.ERR_UPDATE_RESTART_TIME_OUT:
                    return L._T_("Temps de redémarrage écoulé");

                case CParaErrModIHM.INFO_UPDATE_RESTART_SUCCESS:
                    return L._T_("Mise à jour réussie");

                case CParaErrModIHM.ERR_FILE_PRODUCT_READ:
                    return L._T_("Erreur de lecture des infos du fichier");

                case CParaErrModIHM.INFO_UPDATE_SENDING:
                    // Example: arg1 = 3 and arg2 = 195 fill the pattern as 3ko/195ko.
                    return string.Format(L._T_("Envoi du fichier.. ({0}ko/{1}ko)"), arg1 != null ? arg1 : "", arg2 != null ? arg2 : "");

                case CParaErrModIHM.INFO_UPDATE_VALIDATING:
                    return L._T_("Validation du fichier de mise à jour");

                case CParaErrModIHM.INFO_UPDATE_VERSIONS:
                    // arg1 goes on the first line and arg2 inside the bracketed current-version
                    // line.
                    return string.Format(L._T_("{0}\n(Version actuelle : {1})"), arg1 != null ? arg1 : "", arg2 != null ? arg2 : "");

                case CParaErrModIHM.ERR_READ:
                    return L._T_("Erreur lors de la lecture");

                case CParaErrModIHM.ERR_FILE_FORMAT:
                    return string.Format(L._T_("Impossible de charger le fichier, format incompatible !\n{0}"), arg1 != null ? arg1 : "");

                case CParaErrModIHM.INFO_PARAM_SAVED:
                    return L._T_("Enregistrement des paramètres effectué");

                case CParaErrModIHM.INFO_NONE:
                    return L._T_("Aucune");


                // Any value not listed, including zero and positive numbers, lands here, so a
                // success code passed in reads as an unknown error.
                default:
                    return L._T_("Erreur inconnue");
            }
        }

        /// <summary>
        /// Calls GetErrorName without arguments, so formatted messages lose their fills, then
        /// appends the code in hex. A negative int prints in 32-bit two's-complement form: -65534
        /// gives 0xFFFF0002 and -65498 gives 0xFFFF0026.
        /// </summary>
        public static string GetErrorNameWithNum(int val)
        {
            return (string.Format(CParaErrModIHM.GetErrorName(val) + " (0x{0:X})", val));
        }
    }
}
