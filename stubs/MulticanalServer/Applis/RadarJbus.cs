/*
 * Remplaçant des radars JBUS (Cruzoe, NRV RS485 sur l'appli "RS485_2" ; CR420, NRV 4-20mA derrière
 * l'appli "MOD420", par Mod420) : chaque radar garde en mémoire sa table de registres, numérotée comme
 * Registre (001_IHMcapteurs/src/ErrJBUS.cs) : voir l'énumération Registre.
 *
 * Réglages (variables d'environnement) : RADAR_RS485 = produit du radar RS485 (192 Cruzoe par défaut,
 * 199 NRV RS485), RADAR_420 = produit du radar 4-20mA (196 CR420 par défaut, 198 NRV 4-20mA),
 * RADAR_ESCLAVES = numéros d'esclave des radars sur la liaison ("1" par défaut, ex. "1,5").
 *
 * Trames (Modbus RTU : esclave, fonction, ..., CRC-16 0xA001 octet bas en premier) :
 *  - CRC faux, ou esclave inconnu : pas de réponse. Esclave 0 (diffusion) : écriture faite, pas de réponse.
 *  - 3 lecture de N mots, 6 écriture d'un mot, 16 écriture de N mots ; registre inconnu ou en
 *    lecture seule : exception 2, valeur refusée : exception 3 (réponse : esclave, fonction | 0x80, code).
 *    L'écriture du numéro d'esclave (26) répond depuis le nouveau numéro.
 *  - Mesures (0..22) : elles évoluent chaque seconde ; en veille (commande 32) elles sont figées,
 *    au réveil la 1re lecture donne 65535 (mesure en cours). Un écho hors de la plage utile (33, 34)
 *    donne la distance en absence d'écho (27).
 *  - Commande (32) : b14 sensibilité auto (b14 du registre 31 ; finie après 3 lectures du registre 31,
 *    la sensibilité calculée est dans l'octet haut du registre 29), b15 gain max (b13 du registre 31),
 *    veille 0x0001 (Cruzoe) ou 0x0100 (NRV RS485), 0 : normal.
 *  - Télé-programmation (fonctions + 32) : 37 bit 0 = téléchargement (le radar passe dans son
 *    bootloader, qui ne connaît plus que 35, 37, 38, 39, 48), bit 1 = programmation (à 1 : mémoire
 *    effacée ; à 0 : programme validé, la version "VERSION=x.y" trouvée dans l'image est prise) ;
 *    39 lecture rapide -> octet d'état (b0 téléchargement, b1 programmation) ; 48 écrit des mots de
 *    code, 35 les relit. Bit 0 remis à 0 : le radar repart sur son application si un programme a été
 *    validé, sinon il reste dans son bootloader.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MulticanalServer.Applis
{
    internal class RadarJbus : IAppliStandIn
    {
        // Produits (EID_de_RADAR_V2)
        private const ushort CRUZOE = 192;
        private const ushort NRV_RS485 = 199;

        /// <summary> Registres, mêmes numéros que EJBUS_ADDRESS de l'IHM </summary>
        private enum Registre : ushort
        {
            REGISTRE_DE_MESURES = 0,
            MESURE_DISTANCE = 0,
            MESURE_AMPLITUDE = 1,
            MESURE_NB_ECHOS_PARASITES_SUPPR = 2,
            MESURE_NB_ECHOS = 3,
            MESURE_BOOST = 4,
            MESURE_TEMPERATURE = 5,
            MESURE_ALIMENTATION = 6,
            MESURE_ETAT = 7,
            MESURE_COURANT = 8,
            MESURE_ECHOS = 9,
            RADAR_IDENTIFIANT = 24,
            RADAR_VERSION = 25,
            CRUZOE_NUM_ESCLAVE = 26,
            CRUZOE_MESURE_EN_ABSENCE_ECHO = 27,
            RADAR_PLEINE_ECHELLE = 28,
            NRV_SENSIBILITE = 29,
            NRV420_CMD_BUTTONS = 31,
            RADARS_COMMAND = 32,
            CR420_TIRANT_AIR_PLAGE_MIN = 33,
            CR420_TIRANT_AIR_PLAGE_MAX = 34,
            CR420_TEMPO_DEFAUT = 35,
            CR420_COURANT_DEFAUT = 36,
            CR420_PROFONDEUR_LISSAGE = 37,
            CR420_MODE = 38,
            CR420_ECHELLE_4MA = 39,
            CR420_ECHELLE_20MA = 40,
        }

        private readonly string _nom;
        private readonly byte[] _canaux;
        private readonly List<Radar> _radars = new List<Radar>();

        /// <param name="nom">nom de l'appli ("RS485_2", "MOD420")</param>
        /// <param name="canaux">canaux de l'appli (réponses sur le canal de la requête)</param>
        /// <param name="reglageProduit">variable d'environnement du produit</param>
        /// <param name="produitParDefaut">produit sans réglage</param>
        internal RadarJbus(string nom, byte[] canaux, string reglageProduit, ushort produitParDefaut)
        {
            _nom = nom;
            _canaux = canaux;
            ushort produit;
            if (!ushort.TryParse(Environment.GetEnvironmentVariable(reglageProduit), out produit))
                produit = produitParDefaut;
            string esclaves = Environment.GetEnvironmentVariable("RADAR_ESCLAVES") ?? "1";
            foreach (string s in esclaves.Split(','))
            {
                byte esclave;
                if (byte.TryParse(s.Trim(), out esclave) && esclave > 0)
                    _radars.Add(new Radar(produit, esclave));
            }
        }

        public string Name { get { return _nom; } }

        public byte[] Channels { get { return _canaux; } }

        public void Recoit(byte canal, byte[] trame, EnvoiPaquet envoie)
        {
            if (trame.Length < 4 || Crc(trame, trame.Length - 2) != (trame[trame.Length - 2] | (trame[trame.Length - 1] << 8)))
            {
                Console.WriteLine(_nom + " : trame ignorée (longueur ou CRC) " + BitConverter.ToString(trame));
                return;
            }
            lock (_radars)
            {
                foreach (Radar radar in _radars)
                {
                    if (trame[0] != 0 && trame[0] != radar.Esclave)
                        continue;
                    // A broadcast (slave 0) goes to every radar whatever its function, reads
                    // included, and gets no reply; the Modbus specification allows only write
                    // requests in broadcast.
                    byte[] reponse = radar.Traite(trame, trame.Length - 2);
                    if (trame[0] != 0 && reponse != null)
                        envoie(canal, AjouteCrc(reponse));
                    if (trame[0] != 0)
                        break;
                }
            }
        }

        public void Tick(EnvoiPaquet envoie)
        {
            lock (_radars)
            {
                foreach (Radar radar in _radars)
                    radar.Tick();
            }
        }

        internal static ushort Crc(byte[] trame, int longueur)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < longueur; i++)
            {
                crc ^= trame[i];
                for (int j = 0; j < 8; j++)
                    crc = (ushort)(((crc & 1) != 0) ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        private static byte[] AjouteCrc(byte[] reponse)
        {
            byte[] trame = new byte[reponse.Length + 2];
            Array.Copy(reponse, trame, reponse.Length);
            ushort crc = Crc(reponse, reponse.Length);
            trame[reponse.Length] = (byte)(crc & 0xFF);
            trame[reponse.Length + 1] = (byte)(crc >> 8);
            return trame;
        }

        /// <summary> Un radar : registres, mesures, commande, bootloader </summary>
        private class Radar
        {
            private const int NB_REGISTRES = 64;
            private const int NB_LECTURES_SENSIBILITE_AUTO = 3;
            private const byte SENSIBILITE_CALCULEE = 5;
            private const int NB_POINTS_ECHOS = 7;

            private readonly ushort[] _registres = new ushort[NB_REGISTRES];
            private readonly ushort _produit;
            private readonly ushort _commandeVeille;
            private readonly Random _hasard = new Random();
            private long _secondes;
            private bool _veille;
            private bool _reveil;
            private int _lecturesSensibiliteAuto = -1;

            // Bootloader
            private bool _bootloader;
            private bool _programmation;
            private bool _programmeValide = true;
            private readonly Dictionary<ushort, ushort> _code = new Dictionary<ushort, ushort>();

            internal byte Esclave { get { return (byte)_registres[(int)Registre.CRUZOE_NUM_ESCLAVE]; } }

            internal Radar(ushort produit, byte esclave)
            {
                _produit = produit;
                _commandeVeille = (produit == CRUZOE) ? (ushort)0x0001 :
                                  (produit == NRV_RS485) ? (ushort)0x0100 : (ushort)0;
                ushort pleineEchelle = (produit == CRUZOE) ? (ushort)30000 : (ushort)12000;
                Ecrit(Registre.RADAR_IDENTIFIANT, produit);
                Ecrit(Registre.RADAR_VERSION, 0x0104);
                Ecrit(Registre.CRUZOE_NUM_ESCLAVE, esclave);
                Ecrit(Registre.CRUZOE_MESURE_EN_ABSENCE_ECHO, 65533);
                Ecrit(Registre.RADAR_PLEINE_ECHELLE, pleineEchelle);
                Ecrit(Registre.NRV_SENSIBILITE, (4 << 8) | 0x12);
                Ecrit(Registre.CR420_TEMPO_DEFAUT, 10);
                Ecrit(Registre.CR420_COURANT_DEFAUT, 22000);
                Ecrit(Registre.CR420_PROFONDEUR_LISSAGE, 10);
                Ecrit(Registre.CR420_ECHELLE_4MA, pleineEchelle);
                Ecrit(Registre.CR420_ECHELLE_20MA, 0);
                Tick();
            }

            private void Ecrit(Registre registre, int valeur)
            {
                _registres[(int)registre] = (ushort)valeur;
            }

            private ushort Lit(Registre registre)
            {
                return _registres[(int)registre];
            }

            /// <summary> Mesures : surface qui monte et descend lentement, température, tension, échos </summary>
            internal void Tick()
            {
                if (_veille)
                    return;
                _secondes++;
                int pleineEchelle = Lit(Registre.RADAR_PLEINE_ECHELLE);
                int distance = pleineEchelle / 2 + (int)(pleineEchelle / 4 * Math.Sin(_secondes / 20.0)) + _hasard.Next(-20, 21);
                int plageMin = Lit(Registre.CR420_TIRANT_AIR_PLAGE_MIN), plageMax = Lit(Registre.CR420_TIRANT_AIR_PLAGE_MAX);
                bool horsPlage = (plageMin != 0 || plageMax != 0) && (distance < plageMin || (plageMax != 0 && distance > plageMax));
                Ecrit(Registre.MESURE_DISTANCE, horsPlage ? Lit(Registre.CRUZOE_MESURE_EN_ABSENCE_ECHO) : distance);
                int gain = ((Lit(Registre.NRV420_CMD_BUTTONS) & (1 << 13)) != 0) ? 7 : (Lit(Registre.NRV_SENSIBILITE) >> 8);
                int amplitude = 1500 + 200 * gain + _hasard.Next(0, 100);
                Ecrit(Registre.MESURE_AMPLITUDE, amplitude);
                Ecrit(Registre.MESURE_NB_ECHOS_PARASITES_SUPPR, (plageMin > 0) ? 1 : 0);
                Ecrit(Registre.MESURE_NB_ECHOS, 2 + _hasard.Next(0, 3));
                Ecrit(Registre.MESURE_BOOST, gain);
                Ecrit(Registre.MESURE_TEMPERATURE, (short)(215 + _hasard.Next(-5, 6)));
                bool rs485 = _commandeVeille != 0;
                Ecrit(Registre.MESURE_ALIMENTATION, rs485 ? 1200 + _hasard.Next(-10, 11) : 0);
                Ecrit(Registre.MESURE_ETAT, 0);
                Ecrit(Registre.MESURE_COURANT, rs485 ? 0 : Courant(distance));
                for (int i = 0; i < NB_POINTS_ECHOS; i++)
                {
                    int ecart = i - NB_POINTS_ECHOS / 2;
                    _registres[(int)Registre.MESURE_ECHOS + 2 * i] = (ushort)Math.Max(0, distance + 100 * ecart);
                    _registres[(int)Registre.MESURE_ECHOS + 2 * i + 1] = (ushort)(amplitude / (1 + ecart * ecart));
                }
            }

            /// <summary> Courant de sortie (µA) : 4 mA et 20 mA aux tirants d'air réglés </summary>
            private int Courant(int distance)
            {
                int ta4 = Lit(Registre.CR420_ECHELLE_4MA), ta20 = Lit(Registre.CR420_ECHELLE_20MA);
                if (ta4 == ta20)
                    return Lit(Registre.CR420_COURANT_DEFAUT);
                double courant = 4000 + 16000.0 * (distance - ta4) / (ta20 - ta4);
                return (int)Math.Max(3800, Math.Min(20500, courant));
            }

            /// <summary> Réponse (sans CRC) à la requête trame[0..longueur), ou null si aucune </summary>
            internal byte[] Traite(byte[] trame, int longueur)
            {
                byte fonction = trame[1];
                if (_bootloader)
                    return TraiteBootloader(trame, longueur);
                switch (fonction)
                {
                    case 3:
                        return LectureMots(trame, fonction, _registres, true);
                    case 6:
                        {
                            ushort adresse = Mot(trame, 2), valeur = Mot(trame, 4);
                            byte code = EcritRegistre(adresse, valeur);
                            if (code != 0)
                                return Exception(trame, code);
                            byte[] echo = new byte[6];
                            Array.Copy(trame, echo, 6);
                            echo[0] = Esclave;  // le numéro d'esclave a pu changer
                            return echo;
                        }
                    case 16:
                        {
                            ushort adresse = Mot(trame, 2), nb = Mot(trame, 4);
                            // The register count is checked only against the byte count and the
                            // frame length, so this stub accepts up to 127 registers, while the
                            // Modbus specification limits function 16 to 123 and answers exception
                            // 3 beyond that.
                            if (nb == 0 || trame[6] != 2 * nb || longueur < 7 + 2 * nb)
                                return Exception(trame, 3);
                            for (int i = 0; i < nb; i++)
                            {
                                byte code = EcritRegistre((ushort)(adresse + i), Mot(trame, 7 + 2 * i));
                                if (code != 0)
                                    return Exception(trame, code);
                            }
                            return new byte[] { Esclave, fonction, trame[2], trame[3], trame[4], trame[5] };
                        }
                    case 37:
                        // Entrée en téléchargement depuis l'application
                        if (Mot(trame, 2) == 0 && Mot(trame, 4) == 0xFF00)
                        {
                            _bootloader = true;
                            return Echo(trame);
                        }
                        return Exception(trame, 2);
                    default:
                        return Exception(trame, 1);
                }
            }

            private byte[] TraiteBootloader(byte[] trame, int longueur)
            {
                byte fonction = trame[1];
                switch (fonction)
                {
                    case 37:
                        {
                            ushort bit = Mot(trame, 2);
                            bool actif = Mot(trame, 4) == 0xFF00;
                            if (bit == 1)
                            {
                                if (actif)
                                {   // mémoire effacée
                                    _code.Clear();
                                    _programmeValide = false;
                                }
                                else if (_programmation)
                                {   // programme validé
                                    _programmeValide = _code.Count > 0;
                                    ushort version;
                                    if (_programmeValide && VersionDuCode(out version))
                                        Ecrit(Registre.RADAR_VERSION, version);
                                }
                                _programmation = actif;
                            }
                            else if (bit == 0)
                            {
                                if (!actif && _programmeValide)
                                    _bootloader = false;
                            }
                            else
                                return Exception(trame, 2);
                            return Echo(trame);
                        }
                    case 39:
                        return new byte[] { trame[0], fonction, (byte)(0x01 | (_programmation ? 0x02 : 0)) };
                    case 48:
                        {
                            if (!_programmation)
                                return Exception(trame, 4);
                            ushort adresse = Mot(trame, 2), nb = Mot(trame, 4);
                            if (nb == 0 || trame[6] != 2 * nb || longueur < 7 + 2 * nb)
                                return Exception(trame, 3);
                            for (int i = 0; i < nb; i++)
                                _code[(ushort)(adresse + i)] = Mot(trame, 7 + 2 * i);
                            return new byte[] { trame[0], fonction, trame[2], trame[3], trame[4], trame[5] };
                        }
                    case 35:
                        {
                            ushort adresse = Mot(trame, 2), nb = Mot(trame, 4);
                            if (nb == 0 || nb > 125)
                                return Exception(trame, 3);
                            byte[] reponse = new byte[3 + 2 * nb];
                            reponse[0] = trame[0];
                            reponse[1] = fonction;
                            reponse[2] = (byte)(2 * nb);
                            for (int i = 0; i < nb; i++)
                            {
                                ushort mot;
                                if (!_code.TryGetValue((ushort)(adresse + i), out mot))
                                    mot = 0xFFFF;
                                reponse[3 + 2 * i] = (byte)(mot >> 8);
                                reponse[4 + 2 * i] = (byte)mot;
                            }
                            return reponse;
                        }
                    default:
                        return Exception(trame, 1);
                }
            }

            /// <summary> "VERSION=x.y" dans l'image programmée (mots : octet bas puis haut) </summary>
            private bool VersionDuCode(out ushort version)
            {
                version = 0;
                List<ushort> adresses = new List<ushort>(_code.Keys);
                adresses.Sort();
                StringBuilder sb = new StringBuilder();
                foreach (ushort a in adresses)
                {
                    sb.Append((char)(_code[a] & 0xFF));
                    sb.Append((char)(_code[a] >> 8));
                }
                string image = sb.ToString();
                int i = image.IndexOf("VERSION=", StringComparison.Ordinal);
                if (i < 0)
                    return false;
                string[] parties = image.Substring(i + 8).Split('\0')[0].Split('.');
                byte majeur, mineur;
                if (parties.Length < 2 || !byte.TryParse(parties[0], out majeur) || !byte.TryParse(parties[1], out mineur))
                    return false;
                version = (ushort)((majeur << 8) | mineur);
                return true;
            }

            private byte[] LectureMots(byte[] trame, byte fonction, ushort[] registres, bool suiviSensibilite)
            {
                ushort adresse = Mot(trame, 2), nb = Mot(trame, 4);
                if (nb == 0 || nb > 125)
                    return Exception(trame, 3);
                for (int r = adresse; r < adresse + nb; r++)
                {
                    if (!Lisible(r))
                        return Exception(trame, 2);
                }
                byte[] reponse = new byte[3 + 2 * nb];
                reponse[0] = Esclave;
                reponse[1] = fonction;
                reponse[2] = (byte)(2 * nb);
                for (int i = 0; i < nb; i++)
                {
                    int registre = adresse + i;
                    ushort valeur = registres[registre];
                    if (registre == (int)Registre.MESURE_DISTANCE && _reveil)
                    {   // 1re mesure après le réveil
                        valeur = 65535;
                        _reveil = false;
                    }
                    if (registre == (int)Registre.NRV420_CMD_BUTTONS && suiviSensibilite)
                        valeur = SuiviSensibiliteAuto();
                    reponse[3 + 2 * i] = (byte)(valeur >> 8);
                    reponse[4 + 2 * i] = (byte)valeur;
                }
                return reponse;
            }

            /// <summary> Registres lus : mesures (0..22), infos, paramètres et commande (24..40, 30 n'existe pas) </summary>
            private static bool Lisible(int registre)
            {
                return registre <= 22 || (registre >= 24 && registre <= 40 && registre != 30);
            }

            /// <summary> Chaque lecture du registre 31 avance la sensibilité auto, finie après quelques lectures </summary>
            private ushort SuiviSensibiliteAuto()
            {
                if (_lecturesSensibiliteAuto >= 0 && ++_lecturesSensibiliteAuto > NB_LECTURES_SENSIBILITE_AUTO)
                {
                    _lecturesSensibiliteAuto = -1;
                    Ecrit(Registre.NRV420_CMD_BUTTONS, Lit(Registre.NRV420_CMD_BUTTONS) & ~(1 << 14));
                    Ecrit(Registre.NRV_SENSIBILITE, (SENSIBILITE_CALCULEE << 8) | (Lit(Registre.NRV_SENSIBILITE) & 0xFF));
                }
                return Lit(Registre.NRV420_CMD_BUTTONS);
            }

            /// <summary> Ecriture d'un registre : 0, ou le code d'exception (2 registre, 3 valeur) </summary>
            private byte EcritRegistre(ushort adresse, ushort valeur)
            {
                int pleineEchelle = Lit(Registre.RADAR_PLEINE_ECHELLE);
                switch ((Registre)adresse)
                {
                    case Registre.CRUZOE_NUM_ESCLAVE:
                        if (valeur < 1 || valeur > 255) return 3;
                        break;
                    case Registre.CRUZOE_MESURE_EN_ABSENCE_ECHO:
                        if (valeur > 30000 && valeur != 65533) return 3;
                        break;
                    case Registre.NRV_SENSIBILITE:
                        if ((valeur >> 8) > 7) return 3;
                        valeur = (ushort)((valeur & 0xFF00) | (Lit(Registre.NRV_SENSIBILITE) & 0xFF));   // "Cap" gardé
                        break;
                    case Registre.RADARS_COMMAND:
                        Commande(valeur);
                        break;
                    case Registre.CR420_TIRANT_AIR_PLAGE_MIN:
                    case Registre.CR420_TIRANT_AIR_PLAGE_MAX:
                    case Registre.CR420_ECHELLE_4MA:
                    case Registre.CR420_ECHELLE_20MA:
                        if (valeur > pleineEchelle) return 3;
                        break;
                    case Registre.CR420_TEMPO_DEFAUT:
                        if (valeur > 600) return 3;
                        break;
                    case Registre.CR420_COURANT_DEFAUT:
                        if (valeur < 3500 || valeur > 22000) return 3;
                        break;
                    case Registre.CR420_PROFONDEUR_LISSAGE:
                        if (valeur < 1 || valeur > 100) return 3;
                        break;
                    case Registre.CR420_MODE:
                        if (valeur > 2) return 3;
                        break;
                    default:
                        return 2;   // inconnu ou en lecture seule
                }
                _registres[adresse] = valeur;
                return 0;
            }

            private void Commande(ushort valeur)
            {
                ushort boutons = Lit(Registre.NRV420_CMD_BUTTONS);
                boutons = (ushort)(((valeur & 0x8000) != 0) ? boutons | (1 << 13) : boutons & ~(1 << 13));
                if ((valeur & 0x4000) != 0)
                {
                    boutons |= 1 << 14;
                    _lecturesSensibiliteAuto = 0;
                }
                Ecrit(Registre.NRV420_CMD_BUTTONS, boutons);
                bool veille = _commandeVeille != 0 && (valeur & _commandeVeille) != 0;
                if (_veille && !veille)
                    _reveil = true;
                _veille = veille;
                Ecrit(Registre.MESURE_ETAT, _veille ? 1 : 0);
            }

            private static ushort Mot(byte[] trame, int index)
            {
                return (ushort)((trame[index] << 8) | trame[index + 1]);
            }

            private byte[] Echo(byte[] trame)
            {
                return new byte[] { trame[0], trame[1], trame[2], trame[3], trame[4], trame[5] };
            }

            private byte[] Exception(byte[] trame, byte code)
            {
                return new byte[] { trame[0], (byte)(trame[1] | 0x80), code };
            }
        }
    }
}
