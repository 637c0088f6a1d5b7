/*
 * Remplaçant d'une application ("appli") d'un produit derrière le serveur multicanal.
 * Chaque produit met les siennes dans Applis/<Nom>.cs et les enregistre dans Applis/Registre.cs.
 */
namespace MulticanalServer
{
    // Envoie un paquet au client, sur n'importe quel canal du lien ouvert.
    public delegate void EnvoiPaquet(byte canal, byte[] donnees);

    public interface IAppliStandIn
    {
        // Nom de l'appli, tel que le client le lance par "run <Name>".
        string Name { get; }

        // Ses numéros de canaux, dans l'ordre de la ligne "appli <Name> n1 n2 ...".
        byte[] Channels { get; }

        // Reçoit chaque paquet que le client envoie sur l'un de ces canaux, tant que l'appli tourne.
        void Recoit(byte canal, byte[] donnees, EnvoiPaquet envoie);

        // Appelé chaque seconde tant que l'appli tourne et que le lien est ouvert (données poussées).
        void Tick(EnvoiPaquet envoie);
    }
}
