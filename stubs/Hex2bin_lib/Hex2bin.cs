// Stand-in de Hex2bin_lib (bibliothèque externe de conversion Intel HEX -> binaire, non disponible) :
// lecteur Intel HEX réel avec les seuls membres qu'appelle IHM_capteurs (SoftUpdates/UpdateFile_bin.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Hex2bin_lib
{
    /// <summary>
    /// Lit un fichier Intel HEX (enregistrements 00 données, 01 fin, 02 segment étendu, 04 adresse linéaire
    /// étendue ; 03 et 05 ignorés ; somme de contrôle vérifiée) puis en extrait des zones d'adresses.
    /// </summary>
    public class Hex2bin
    {
        SortedDictionary<uint, byte> m_memoire = new SortedDictionary<uint, byte>();

        public string LastError { get; private set; }

        /// <summary>
        /// Analyse le texte Intel HEX (octets ASCII ; les octets nuls et blancs entre lignes sont ignorés).
        /// Renvoie false si une ligne est mal formée ou si une somme de contrôle est fausse.
        /// </summary>
        public bool setInputDatas(byte[] trame)
        {
            m_memoire.Clear();
            LastError = null;
            if (trame == null)
            {
                LastError = "aucune donnée";
                return false;
            }
            string sTexte = Encoding.ASCII.GetString(trame);
            uint uBase = 0;
            int iLigne = 0;
            foreach (string sBrute in sTexte.Split('\n'))
            {
                iLigne++;
                string sLigne = sBrute.Trim('\r', ' ', '\t', '\0');
                if (sLigne.Length == 0)
                    continue;
                if (sLigne[0] != ':' || sLigne.Length < 11 || (sLigne.Length - 1) % 2 != 0)
                    return _erreur(iLigne, "ligne mal formée");

                byte[] octets = new byte[(sLigne.Length - 1) / 2];
                for (int i = 0; i < octets.Length; i++)
                {
                    if (!byte.TryParse(sLigne.Substring(1 + 2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out octets[i]))
                        return _erreur(iLigne, "caractère non hexadécimal");
                }
                int iNb = octets[0];
                if (octets.Length != iNb + 5)
                    return _erreur(iLigne, "longueur incohérente");
                byte somme = 0;
                foreach (byte b in octets)
                    somme += b;
                if (somme != 0)
                    return _erreur(iLigne, "somme de contrôle fausse");

                uint uAdresse = (uint)((octets[1] << 8) | octets[2]);
                switch (octets[3])
                {
                    case 0x00:
                        for (int i = 0; i < iNb; i++)
                            m_memoire[uBase + uAdresse + (uint)i] = octets[4 + i];
                        break;
                    case 0x01:
                        return true;
                    case 0x02:
                        uBase = (uint)(((octets[4] << 8) | octets[5]) << 4);
                        break;
                    case 0x04:
                        uBase = (uint)(((octets[4] << 8) | octets[5]) << 16);
                        break;
                    case 0x03:
                    case 0x05:
                        break;
                    default:
                        return _erreur(iLigne, "type d'enregistrement inconnu");
                }
            }
            return true;
        }

        /// <summary>
        /// Image binaire de la zone [uStart, uStart + uLenMax) : de uStart jusqu'à la dernière adresse
        /// présente dans la zone, les trous remplis avec pad (vide si la zone n'a aucune donnée). Renvoie 0.
        /// </summary>
        public int do_Hex2bin(uint uStart, uint uLenMax, byte pad, out byte[] buff)
        {
            ulong ulFin = (ulong)uStart + uLenMax;
            long lDerniere = -1;
            foreach (uint uAdr in m_memoire.Keys)
            {
                if (uAdr >= uStart && uAdr < ulFin)
                    lDerniere = uAdr;
            }
            buff = new byte[lDerniere < 0 ? 0 : lDerniere - uStart + 1];
            for (int i = 0; i < buff.Length; i++)
                buff[i] = pad;
            foreach (KeyValuePair<uint, byte> kv in m_memoire)
            {
                if (kv.Key >= uStart && kv.Key < uStart + buff.Length)
                    buff[kv.Key - uStart] = kv.Value;
            }
            return 0;
        }

        /// <summary>
        /// Données de la zone [uStart, uStart + uLen) par plages contiguës : adresse de début -> octets. Renvoie 0.
        /// </summary>
        public int do_Hex2data(uint uStart, uint uLen, out Dictionary<uint, byte[]> dicData)
        {
            dicData = new Dictionary<uint, byte[]>();
            ulong ulFin = (ulong)uStart + uLen;
            List<byte> plage = null;
            uint uDebutPlage = 0;
            uint uSuivante = 0;
            foreach (KeyValuePair<uint, byte> kv in m_memoire)
            {
                if (kv.Key < uStart || kv.Key >= ulFin)
                    continue;
                if (plage == null || kv.Key != uSuivante)
                {
                    if (plage != null)
                        dicData.Add(uDebutPlage, plage.ToArray());
                    plage = new List<byte>();
                    uDebutPlage = kv.Key;
                }
                plage.Add(kv.Value);
                uSuivante = kv.Key + 1;
            }
            if (plage != null)
                dicData.Add(uDebutPlage, plage.ToArray());
            return 0;
        }

        public void dispose_Hex2bin()
        {
            m_memoire.Clear();
        }

        bool _erreur(int iLigne, string sMsg)
        {
            LastError = "ligne " + iLigne + " : " + sMsg;
            m_memoire.Clear();
            return false;
        }
    }
}
