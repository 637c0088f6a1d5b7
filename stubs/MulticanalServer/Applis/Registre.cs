/*
 * Remplaçant du serveur multicanal : les produits USB qu'il liste (vendor 9441) et les applis de
 * chacun, avec leurs canaux (lus par le client dans la ligne "appli NOM n1 n2 ...", un numéro par
 * canal de l'appli côté client, dans l'ordre où elle les ajoute ; le dernier sert aux suivants).
 *
 * Brancher le remplaçant d'une appli (une ligne par appli) :
 *   1. écrire Applis/<Nom>.cs, une classe qui implémente IAppliStandIn (Name = le nom ci-dessous,
 *      Channels = les canaux ci-dessous, Recoit = réponses aux paquets du client, Tick = données
 *      poussées chaque seconde) ;
 *   2. remplacer ici sa ligne   serveur.Appli(12293, "USN", 7);
 *      par                      serveur.Appli(12293, new Usn());
 * Une appli sans remplaçant se lance et s'arrête ("run"/"stop" et "appli NOM ..."), ses paquets
 * sont ignorés. Un nom ne figure qu'une fois par produit : MOD420 sur 12289 sert aux sondes (SNXN,
 * texte) comme aux cr420 / nrv-4/20 (JBUS, binaire), un seul remplaçant les sert tous.
 * La première appli déclarée d'un produit est la sienne : après un "reboot", elle seule tourne.
 */
namespace MulticanalServer.Applis
{
    internal static class Registre
    {
        internal static void Remplit(Serveur serveur)
        {
            // Produits : id produit, nom (info_produit), version, n° de série, fabricant et produit USB.
            serveur.Produit(12289, "ADP_USB", "2.0", "ADP00001", "Stand-in", "ADP-USB");
            serveur.Produit(12293, "RADIUS", "1.3", "RAD00001", "Stand-in", "Radius USN");
            serveur.Produit(12295, "COLLECTEUR", "2.0", "COL00001", "Stand-in", "Collecteur radio");
            serveur.Produit(12320, "LH", "2.0", "LH000001", "Stand-in", "Sonde LH");

            // ADP-USB (adp-usb, sondes, cruzoe, nrv-rs485, cr420, nrv-4/20, autres produits).
            serveur.Appli(12289, "ADP_USB", 2);
            serveur.Appli(12289, new Update());
            // sonde SNXN, et derrière elle le radar 4-20mA (cr420, nrv-4/20 : RadarJbus, réglage RADAR_420)
            serveur.Appli(12289, new Mod420(13, new RadarJbus("MOD420", new byte[] { 13 }, "RADAR_420", 196)));
            serveur.Appli(12289, new RadarJbus("RS485_2", new byte[] { 7, 8 }, "RADAR_RS485", 192));

            // Radius USB (USN : texte et binaire sur 7 ; trames radio poussées sur 8).
            Usn usn = new Usn();
            serveur.Appli(12293, usn);
            serveur.Appli(12293, usn.Ffs);
            serveur.Appli(12293, new Update());

            // Collecteur radio / Valrifen (texte et binaire sur 7 ; trames radio poussées sur 8).
            Collecteur collecteur = new Collecteur();
            serveur.Appli(12295, collecteur);
            serveur.Appli(12295, collecteur.Ffs);
            serveur.Appli(12295, new Update());

            // LH et LH V2 (commandes 10, paramètres 11 ; UPDATE ; capteur SFP derrière MOD420 sur 9).
            Datalogger.Branche(serveur, 12320);
        }
    }
}
