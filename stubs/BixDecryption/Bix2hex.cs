// Stand-in de BixDecryption (déchiffrement des fichiers .bix du fabricant, qui n'est pas disponible) :
// le corps du .bix est pris tel quel, si bien qu'un .bix dont le corps est de l'Intel HEX en clair
// passe par le chemin de mise à jour (UpdateFile.convert_Bix2Hex).
namespace BixDecryption
{
    public static class Bix2hex
    {
        /// <summary>
        /// Déchiffre sur place le corps du .bix (longueur multiple de 4) : ici les octets restent tels quels.
        /// </summary>
        public static void convert_Bix2Hex(byte[] trame)
        {
            // Pas de chiffrement dans ce stand-in : trame contient déjà le texte Intel HEX.
        }
    }
}
