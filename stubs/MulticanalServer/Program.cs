/*
 * Remplaçant de MulticanalServerSysTray.exe (serveur multicanal) et des produits USB derrière lui.
 * Usage : mono MulticanalServer.exe [port [productId,...]]   (127.0.0.1, port 31000 par défaut ;
 *         sans liste, tous les produits sont branchés)
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace MulticanalServer
{
    internal static class Program
    {
        internal const int PORT_DEFAUT = 31000;

        private static int Main(string[] args)
        {
            int port = PORT_DEFAUT;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Usage : MulticanalServer.exe [port]");
                return 2;
            }
            Serveur serveur = new Serveur();
            if (args.Length > 1)
                serveur.Branches = new HashSet<ushort>(Array.ConvertAll(args[1].Split(','), ushort.Parse));
            Applis.Registre.Remplit(serveur);
            serveur.Demarre(port);
            Console.WriteLine("Serveur multicanal (remplaçant) à l'écoute sur 127.0.0.1:" + port);
            // Tourne jusqu'à ce qu'on l'arrête (pas de lecture de l'entrée, qui peut être absente).
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
