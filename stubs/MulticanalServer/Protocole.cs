/*
 * Remplaçant du serveur multicanal (MulticanalServerSysTray.exe) : format des trames.
 *
 * Protocole entre CMulticanalServerConnection (client, 003_MulticanalClient) et le serveur
 * multicanal, sur TCP, 127.0.0.1 port 31000 par défaut. Le même texte est en tête de
 * 003_MulticanalClient/src/CMulticanalServerConnection.cs.
 *
 * Trame : [type : 1 octet][longueur du corps : 4 octets, entier non signé little-endian][corps]
 *
 *  type  sens              corps
 *  0x01  client->serveur   vide : demande la liste des liens USB.
 *        serveur->client   texte UTF-8 : pour chaque lien, 5 lignes
 *                          "n° de série\nfabricant\nproduit\nvendorId\nproductId\n" (décimal,
 *                          la forme de UsbLink.ToString()).
 *  0x02  client->serveur   vide : demande la liste des ports série.
 *        serveur->client   texte UTF-8 : un nom de port par ligne.
 *  0x03  client->serveur   [TYPE_MEDIA : 1 octet] + texte UTF-8 du lien (son ToString()) :
 *                          ouvre ce lien pour cette connexion.
 *        serveur->client   [1 octet] : 1 ouvert, 0 refusé (lien inconnu, déjà ouvert ailleurs).
 *  0x04  client->serveur   vide : ferme le lien ouvert par cette connexion.
 *        serveur->client   [1 octet] : 1 un lien était ouvert et est fermé, 0 sinon.
 *  0x05  dans les 2 sens   [n° de canal : 1 octet][données] : un paquet du lien ouvert.
 *                          Pas de réponse. Le serveur ignore un paquet sans lien ouvert.
 *
 * Une demande 0x01 à 0x04 attend sa réponse (même type) avant la suivante ; des paquets 0x05
 * peuvent arriver entre les deux. Les paquets reçus sont rendus par PacketReceived, sur un
 * thread à eux, avec l'adresse IPAddress.None pour un lien USB ou série.
 */
using System;
using System.IO;

namespace MulticanalServer
{
    internal static class Protocole
    {
        internal const byte LISTE_USB = 0x01;
        internal const byte LISTE_COM = 0x02;
        internal const byte OUVRE = 0x03;
        internal const byte FERME = 0x04;
        internal const byte PAQUET = 0x05;

        // TYPE_MEDIA.USB du client.
        internal const byte MEDIA_USB = 0;

        private const int LONGUEUR_MAX = 16 * 1024 * 1024;

        internal static byte[] Trame(byte type, byte[] corps)
        {
            byte[] trame = new byte[5 + corps.Length];
            trame[0] = type;
            Array.Copy(BitConverter.GetBytes((uint)corps.Length), 0, trame, 1, 4);
            Array.Copy(corps, 0, trame, 5, corps.Length);
            return trame;
        }

        // Lit une trame ; false à la fin de la connexion.
        internal static bool Lit(Stream stream, out byte type, out byte[] corps)
        {
            type = 0;
            corps = null;
            byte[] entete = new byte[5];
            if (!LitTout(stream, entete))
                return false;
            uint longueur = BitConverter.ToUInt32(entete, 1);
            if (longueur > LONGUEUR_MAX)
                return false;
            type = entete[0];
            corps = new byte[longueur];
            return LitTout(stream, corps);
        }

        private static bool LitTout(Stream stream, byte[] buffer)
        {
            int lu = 0;
            while (lu < buffer.Length)
            {
                int n = stream.Read(buffer, lu, buffer.Length - lu);
                if (n <= 0)
                    return false;
                lu += n;
            }
            return true;
        }
    }
}
