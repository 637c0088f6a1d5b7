/*
 * Remplaçant de l'appli "COLLECTEUR" (suite) : les commandes qu'elle relaie par radio aux radius
 * qu'elle entend (onglet radius, connexion "Radio"). Chaque radius entendu garde sa configuration.
 *
 * Canal 7 : send_command <adresse 12 car.> 12293 <code> [paramètres] <code> [paramètres] ... 0
 *   -> "commande_ok\n" tout de suite ; la réponse du radius arrive ensuite en trame 'C' sur le
 *   canal 8 (même en-tête que les trames 'D', octet 25 = code de la réponse) :
 *   1              -> trame 'C' 01 : 28-29 distance par défaut mm, 30-33 période normale s,
 *                     34-35 nb transmissions normal, 36 nb acquisitions normal, 37-40 période
 *                     rapide s, 41-42 nb transmissions rapide, 43 nb acquisitions rapide,
 *                     44-45 seuil rapide mm, 46-47 seuil normal mm, 48 mise à l'heure par radio,
 *                     50 seuil écho valide
 *   10             -> trame 'C' 0A : échos parasites, 8 x (int16 distance mm, uint8 puissance) dès l'octet 26
 *   23             -> trame 'C' 17 : les 8 échos les plus puissants, même forme
 *   2              -> trame 'D' du radius
 *   14 p n a | 15 p n a : période s, nb transmissions, nb acquisitions (mode normal | rapide)
 *   16 r n : seuils rapide et normal mm ; 19 d : distance par défaut mm ; 24 s : seuil écho valide
 *   17 x : mise à l'heure par radio autorisée (0|1) ; 20 : efface les échos parasites ;
 *   11 mm p : ajoute un écho parasite ; 22 : configuration usine
 * Une commande refusée (radius inconnu, code ou paramètre invalide) ne change rien et répond "erreur ...".
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MulticanalServer.Applis
{
    internal partial class Collecteur
    {
        internal const ushort PRODUIT_RADIUS = 12293;
        internal const int NB_ECHOS = 8;
        internal const int NB_PARASITES_MAX = 7;

        /// <summary>
        /// Configuration d'un radius entendu par radio.
        /// </summary>
        internal class ConfigRadius
        {
            internal int DistanceDefaut = 2000, PeriodeNormale = 900, PeriodeRapide = 300;
            internal int NbTxNormal = 4, NbTxRapide = 1, NbAcqNormal = 4, NbAcqRapide = 2;
            internal int SeuilRapide = 1200, SeuilNormal = 1000, SeuilEcho = 10, HeureRadio = 1;
            internal readonly List<KeyValuePair<int, int>> Parasites = new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(650, 95) };
        }

        private readonly Dictionary<string, ConfigRadius> _configsRadius = new Dictionary<string, ConfigRadius>();

        internal ConfigRadius ConfigDuRadius(string adresse)
        {
            ConfigRadius config;
            if (!_configsRadius.TryGetValue(adresse, out config))
            {
                config = new ConfigRadius();
                _configsRadius[adresse] = config;
            }
            return config;
        }

        private string SendCommand(string[] a)
        {
            CapteurRadio capteur = a.Length > 1 ? Capteurs.Find(c => c.Adresse == a[1]) : null;
            if (capteur == null)
                throw new FormatException("radius inconnu");
            if (Entier(a, 2, 0, ushort.MaxValue) != PRODUIT_RADIUS || capteur.TypeProduit != PRODUIT_RADIUS)
                throw new FormatException("produit " + a[2] + " non géré");
            if (a[a.Length - 1] != "0")
                throw new FormatException("fin de commande 0 attendue");

            // Les changements sont faits sur une copie, gardée si toute la commande est valide.
            ConfigRadius avant = ConfigDuRadius(capteur.Adresse);
            ConfigRadius config = new ConfigRadius();
            Copie(avant, config);
            List<byte[]> reponses = new List<byte[]>();
            int i = 3;
            while (i < a.Length - 1)
            {
                int code = Entier(a, i++, 0, 255);
                switch (code)
                {
                    case 1:
                        reponses.Add(TrameConfig(capteur, config));
                        break;
                    case 2:
                        reponses.Add(capteur.TrameD(Maintenant));
                        break;
                    case 10:
                        reponses.Add(TrameEchos(capteur, 0x0A, config.Parasites));
                        break;
                    case 23:
                        reponses.Add(TrameEchos(capteur, 0x17, MeilleursEchos(capteur, config)));
                        break;
                    case 11:
                        if (config.Parasites.Count >= NB_PARASITES_MAX)
                            throw new FormatException("table des échos parasites pleine");
                        config.Parasites.Add(new KeyValuePair<int, int>(Entier(a, i, 1, 32000), Entier(a, i + 1, 0, 255)));
                        i += 2;
                        break;
                    case 14:
                    case 15:
                        {
                            int periode = Entier(a, i, 60, 12 * 3600), nbTx = Entier(a, i + 1, 1, 255), nbAcq = Entier(a, i + 2, 1, 8);
                            if (code == 14) { config.PeriodeNormale = periode; config.NbTxNormal = nbTx; config.NbAcqNormal = nbAcq; }
                            else { config.PeriodeRapide = periode; config.NbTxRapide = nbTx; config.NbAcqRapide = nbAcq; }
                            i += 3;
                            break;
                        }
                    case 16:
                        config.SeuilRapide = Entier(a, i, -32000, 32000);
                        config.SeuilNormal = Entier(a, i + 1, -32000, 32000);
                        if (config.SeuilNormal > config.SeuilRapide)
                            throw new FormatException("seuil normal au-dessus du seuil rapide");
                        i += 2;
                        break;
                    case 17:
                        config.HeureRadio = Entier(a, i++, 0, 1);
                        break;
                    case 19:
                        config.DistanceDefaut = Entier(a, i++, 0, 16000);
                        break;
                    case 20:
                        config.Parasites.Clear();
                        break;
                    case 22:
                        Copie(new ConfigRadius(), config);
                        break;
                    case 24:
                        config.SeuilEcho = Entier(a, i++, 1, 50);
                        break;
                    default:
                        throw new FormatException("code " + code + " non géré");
                }
            }
            Copie(config, avant);
            foreach (byte[] trame in reponses)
                PousseTrame(trame);
            return FIN;
        }

        private static void Copie(ConfigRadius de, ConfigRadius vers)
        {
            vers.DistanceDefaut = de.DistanceDefaut; vers.PeriodeNormale = de.PeriodeNormale; vers.PeriodeRapide = de.PeriodeRapide;
            vers.NbTxNormal = de.NbTxNormal; vers.NbTxRapide = de.NbTxRapide; vers.NbAcqNormal = de.NbAcqNormal; vers.NbAcqRapide = de.NbAcqRapide;
            vers.SeuilRapide = de.SeuilRapide; vers.SeuilNormal = de.SeuilNormal; vers.SeuilEcho = de.SeuilEcho; vers.HeureRadio = de.HeureRadio;
            vers.Parasites.Clear();
            vers.Parasites.AddRange(de.Parasites);
        }

        private byte[] TrameConfig(CapteurRadio capteur, ConfigRadius config)
        {
            byte[] trame = capteur.Entete(Maintenant, 'C');
            trame[25] = 0x01;
            CapteurRadio.BigEndian(trame, 28, (uint)(ushort)config.DistanceDefaut, 2);
            CapteurRadio.BigEndian(trame, 30, (uint)config.PeriodeNormale, 4);
            CapteurRadio.BigEndian(trame, 34, (uint)config.NbTxNormal, 2);
            trame[36] = (byte)config.NbAcqNormal;
            CapteurRadio.BigEndian(trame, 37, (uint)config.PeriodeRapide, 4);
            CapteurRadio.BigEndian(trame, 41, (uint)config.NbTxRapide, 2);
            trame[43] = (byte)config.NbAcqRapide;
            CapteurRadio.BigEndian(trame, 44, (uint)(ushort)config.SeuilRapide, 2);
            CapteurRadio.BigEndian(trame, 46, (uint)(ushort)config.SeuilNormal, 2);
            trame[48] = (byte)config.HeureRadio;
            trame[50] = (byte)config.SeuilEcho;
            return trame;
        }

        // L'écho de l'eau, son double (aller-retour), les échos parasites, puis des échos faibles, du plus puissant au plus faible.
        private List<KeyValuePair<int, int>> MeilleursEchos(CapteurRadio capteur, ConfigRadius config)
        {
            int tirantAir = capteur.TirantAir(Maintenant);
            List<KeyValuePair<int, int>> echos = new List<KeyValuePair<int, int>>();
            echos.Add(new KeyValuePair<int, int>(tirantAir, 180));
            echos.Add(new KeyValuePair<int, int>(2 * tirantAir, 70));
            echos.AddRange(config.Parasites);
            for (int i = 0; echos.Count < NB_ECHOS; ++i)
                echos.Add(new KeyValuePair<int, int>(300 + 250 * i, 20 + i));
            echos.Sort((e1, e2) => e2.Value.CompareTo(e1.Value));
            return echos.GetRange(0, NB_ECHOS);
        }

        private byte[] TrameEchos(CapteurRadio capteur, byte code, List<KeyValuePair<int, int>> echos)
        {
            byte[] trame = capteur.Entete(Maintenant, 'C');
            trame[25] = code;
            for (int i = 0; i < NB_ECHOS && i < echos.Count; ++i)
            {
                CapteurRadio.BigEndian(trame, 26 + 3 * i, (uint)(ushort)echos[i].Key, 2);
                trame[28 + 3 * i] = (byte)echos[i].Value;
            }
            return trame;
        }
    }
}
