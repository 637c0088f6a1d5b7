/*
 * Builds and checks the text frames exchanged with the SNXN and describes its settings for XML
 * storage. getCmdWithCheckSum appends '#', a one-byte sum written in decimal, and a newline to a
 * command string. controleCheckSum splits a received frame at its first '#', recomputes that sum
 * through getCmdWithCheckSum, and returns the payload only when the two sums agree. getPassword
 * derives a 16-bit code from a hexadecimal identifier. CSNXNBean holds the settings and the HD
 * point table, and leaves unset values out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace IHM_capteurs.SNXN
{
    /// <summary>
    /// Liste des commandes standards SNXN
    /// </summary>
    static class CCommandSNXN
    {
        /// <summary>
        /// Both line ends are removed from the two checksums before they are compared, so a frame
        /// may end with \r, \n or both.
        /// </summary>
        public static string C_FIN_REPONSE = "\r";
        public static string C_FIN_REPONSE2 = "\n";
        public const string CMD_ENDLINE = "\n";
        /// <summary>
        /// Marks the start of the checksum, and it is also added into the sum itself.
        /// </summary>
        public const char CMD_CHECKSUM = '#';
        public const char CMD_READ_SEPARATOR = ';';
        public const char CMD_WRITE_SET_VALUE = '=';
        public const char CMD_TABLE_SEPARATOR = ',';

        public const string MODE_PRESSION = "P";
        public const string MODE_HAUTEUR = "H";
        public const string MODE_DEBIT = "D";

        //------------------------------------------------------------------
        /// <summary>
        /// Constantes des chaines de commande en lecture/ecriture
        /// ---- Commandes standard ----
        /// </summary>
        public static string CMD_MODELE = "ms";
        public static string CMD_OPTION_DEBIT = "os";
        public static string CMD_OFFSET_HAUTEUR = "oh";
        public static string CMD_MODE = "mo";
        public static string CMD_MASSEVOL = "mv";
        public static string CMD_PHASE_FABRIC = "pf";
        public static string CMD_IDENTIFIANT = "iu";
        public static string CMD_BOOTLOADER = "cl=1!";
        public static string CMD_REBOOT = "rs=1";

        //------------------------------------------------------------------
        /// <summary>
        /// Constantes des chaines de commande en lecture/ecriture
        /// ---- Commandes SNXN ----
        /// </summary>
        public static string CMD_PRESSION4 = "p4";
        public static string CMD_PRESSION20 = "p2";
        public static string CMD_HAUT4 = "h4";
        public static string CMD_HAUT20 = "h2";
        public static string CMD_DEBIT4 = "d4";
        public static string CMD_DEBIT20 = "d2";
        public static string CMD_UNITE_DEBIT = "ud";
        public static string CMD_DECIMALES_DEBIT = "nd";

        public static string CMD_TABLE_HD_LIRE_NBPTS = "nl";
        public static string CMD_TABLE_HD_LIRE = "Td[*,*]";
        public static string CMD_TABLE_HD_ECRIRE_H = "Td[1,1]=";
        public static string CMD_TABLE_HD_ECRIRE_D = "Td[1,2]=";
        public static string CMD_RAZ_TABLE_HD = "rd=1234567890";

        public static string CMD_VERSION_LOG = "vl";
        public static string CMD_NOSERIE = "ns";

        public static string CMD_INSTANT_P = "pr";
        public static string CMD_INSTANT_H = "ha";
        public static string CMD_INSTANT_D = "de";
        public static string CMD_INSTANT_T = "te";

        public static string CMD_BRUT_CAN_P = "cp";
        public static string CMD_BRUT_ONDULCAN_P = "op";
        public static string CMD_BRUT_CAN_T = "ct";
        public static string CMD_BRUT_ONDULCAN_T = "ot";

        public static string CMD_BRUT_CNA_420 = "na";

        //-------------------------------------------------------------------------------------
        /// <summary>
        /// Ajout du checksum (#xxx) de fin de trame
        /// </summary>
        public static string getCmdWithCheckSum(string chaine)
        {
            string chaineNOK = chaine + CMD_CHECKSUM;
            // The sum runs in a byte, so it wraps modulo 256 in the default unchecked context;
            // each char is cast to byte, which keeps only its low 8 bits.
            byte iResult = 0;
            for (var i = 0; i < chaineNOK.Length; i++)
            {
                iResult += (byte)chaineNOK[i];
            }
            // Example: "ms" gives "ms#", and 109 + 115 + 35 = 259, which wraps to 3, so the frame
            // is "ms#3\n"; the checksum is written in decimal without padding, as one to three
            // digits.
            chaineNOK = chaineNOK + iResult.ToString();
            return chaineNOK + CMD_ENDLINE;

        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Controle le checksum en fin de trame de type #xxx, FIN_LIGNE
        /// </summary>
        /// <param name="chaine">trame de donnees a controler</param>
        /// <returns>la trame moins le checksum si valide, rien si checksum errone</returns>
        public static string controleCheckSum(string chaine)
        {
            int indexOfChksmStart = chaine.IndexOf(CMD_CHECKSUM, 0);

            // Rejects a frame with no '#' (index -1), with '#' as its first character, or with
            // nothing after the '#'.
            if (indexOfChksmStart < 1 || indexOfChksmStart >= chaine.Length-1)
            {
                return "";
            }

            // isole le checksum sur la trame recue (un seul octet)
            string sOriginChkSum = chaine.Substring(indexOfChksmStart + 1);
            // The payload is everything before the first '#', so a '#' inside the payload would
            // split the frame early.
            string sCmdSansCS = chaine.Substring(0, indexOfChksmStart);
            // recalcule le checksum de la trame precedente.
            string sStrCsCalc = getCmdWithCheckSum(sCmdSansCS);
            // Takes back only the digits after '#' in the recomputed frame; its trailing \n is
            // stripped below.
            int indexCSCalc = sStrCsCalc.IndexOf(CMD_CHECKSUM, 0);
            sStrCsCalc = sStrCsCalc.Substring(indexCSCalc + 1);

            sOriginChkSum = sOriginChkSum.Replace(C_FIN_REPONSE, "").Replace(C_FIN_REPONSE2, "");
            sStrCsCalc = sStrCsCalc.Replace(C_FIN_REPONSE, "").Replace(C_FIN_REPONSE2, "");

            // The sums are compared as strings, so "03" does not match "3". Example: "ms#3\r\n"
            // leaves "3" on both sides and returns "ms".
            if (sStrCsCalc == sOriginChkSum)
            {
                return chaine.Substring(0, indexOfChksmStart);
            }

            // On a mismatch the details go to the console, and the caller receives an empty
            // string, the same as for a malformed frame.
            System.Console.WriteLine("Echec controle CheckSum : strCS_Calcule=" + sStrCsCalc
                                    + " *** strCS=" + sOriginChkSum
                                    + " *** chaineSansCS=" + sCmdSansCS
                                    + " *** chaine=" + chaine);
            return "";
        }

        //--------------------------------------------------------------------------------------
/// <summary>
/// Calcul du code : xor des groupes successifs de 4 caractères hexadécimaux de l'identifiant
/// </summary>
/// <param name="strId">identifiant du SNXN (hexadécimal)</param>
/// <returns>le code calculé, 0 si la longueur n'est pas multiple de 4</returns>
        public static uint getPassword(string strId)
        {
            uint iResult = 0;

            // travaux par lecture de 4 caractères successives
            for (var i = 0; i < strId.Length; i += 4)
            {
                // A trailing group shorter than 4 characters makes the whole result 0; for
                // example, "123456" fails at i = 4. An empty string skips the loop and also
                // returns 0.
                if (i + 4 > strId.Length)
                {
                    return 0;
                }
                // Each group is parsed as a 16-bit hex value, so a non-hex character throws
                // FormatException. Example: "12340F0F" gives 0x1234 ^ 0x0F0F = 0x1D3B = 7483.
                iResult ^= Convert.ToUInt16(strId.Substring(i, 4), 16);
            }
            return iResult;
        }
    }



    /// <summary>
    /// Root element of the SNXN settings document; properties without XmlElement use their own
    /// names.
    /// </summary>
    [XmlRoot(ElementName = "SNX")]
    public class CSNXNBean
    {
        public string Ident { get; set; }

        public string Version { get; set; }

        public string Modele { get; set; }

        public string Mode { get; set; }

        /// <summary>
        /// XmlSerializer calls ShouldSerialize plus the property name and omits the element when
        /// that method returns false, so null values are left out instead of written as nil
        /// elements.
        /// </summary>
        public bool ShouldSerializePress4() { return Press4 != null; }
        [XmlElement("pression_4mA", IsNullable = true)]
        public decimal? Press4 { get; set; }

        public bool ShouldSerializePress20() { return Press20 != null; }
        [XmlElement("pression_20mA", IsNullable = true)]
        public decimal? Press20 { get; set; }

        public bool ShouldSerializeHaut4() { return Haut4 != null; }
        [XmlElement("hauteur_4mA", IsNullable = true)]
        public decimal? Haut4 { get; set; }

        public bool ShouldSerializeHaut20() { return Haut20 != null; }
        [XmlElement("hauteur_20mA", IsNullable = true)]
        public decimal? Haut20 { get; set; }

        public bool ShouldSerializeDebit4() { return Debit4 != null; }
        [XmlElement("debit_4mA", IsNullable = true)]
        public decimal? Debit4 { get; set; }

        public bool ShouldSerializeDebit20() { return Debit20 != null; }
        [XmlElement("debit_20mA", IsNullable = true)]
        public decimal? Debit20 { get; set; }

        public bool ShouldSerializeMasseVol() { return MasseVol != null; }
        [XmlElement("masse_volumique", IsNullable = true)]
        public int? MasseVol { get; set; }

        /// <summary>
        /// There is no ShouldSerialize method here, so a null unit is written as an empty element
        /// marked xsi:nil, because IsNullable is true.
        /// </summary>
        [XmlElement("unite_debit", IsNullable = true)]
        public string UniteDebit { get; set; }

        public bool ShouldSerializeNbreDecimalesDebit() { return NbreDecimalesDebit != null; }
        [XmlElement("nbre_decimales_debit", IsNullable = true)]
        public int? NbreDecimalesDebit { get; set; }

        public bool ShouldSerializeOffsetNiveau() { return OffsetNiveau != null; }
        [XmlElement("offset_niveau", IsNullable = true)]
        public decimal? OffsetNiveau { get; set; }

        /// <summary>
        /// Serialized as a tableHD element holding one point element per CPointHD.
        /// </summary>
        [XmlArray("tableHD")]
        [XmlArrayItem("point")]
        public List<CPointHD> ListePointsHD { get { return m_lstPointsHD; } set { m_lstPointsHD = value; } }
        /// <summary>
        /// Starts as an empty list, so the getter returns a list until a setter call replaces it.
        /// </summary>
        List<CPointHD> m_lstPointsHD = new List<CPointHD>();
    }
}
