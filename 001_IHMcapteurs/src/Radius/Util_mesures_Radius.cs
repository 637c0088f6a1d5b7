using System.Collections.Generic;
using IHM_capteurs.Radius;

namespace IHM_capteurs.Utils
{
    /// <summary>
    /// Tri et recherche des mesures historiques du radius (fichier XML des mesures).
    /// </summary>
    public static partial class Util_mesures
    {
        /// <summary>
        /// Trie les mesures par date croissante.
        /// </summary>
        public static void TrierMesures(ref CMesuresBean mesures)
        {
            if (mesures == null || mesures.getLstMes() == null) { return; }
            mesures.getLstMes().Sort((mes1, mes2) => mes1._dateMesure.CompareTo(mes2._dateMesure));
        }

        /// <summary>
        /// Vrai si la liste contient déjà une mesure de même date.
        /// </summary>
        public static bool TrouveMesure(List<Mesure> lstMesures, Mesure mesure)
        {
            if (lstMesures == null) { return false; }
            return lstMesures.Exists(mes => mes._dateMesure == mesure._dateMesure);
        }
    }
}
