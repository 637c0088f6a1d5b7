using System.Collections.Generic;
using IHM_capteurs.DataLogger.Bean;

namespace IHM_capteurs.Utils
{
    /// <summary>
    /// Tri des historiques de l'enregistreur LH (mesures, journal de transmission, voies XML)
    /// </summary>
    public static partial class Util_mesures
    {
        /// <summary>
        /// Trie les données de l'historique par date croissante (la plus récente en dernier).
        /// Renvoie false si l'historique ne contient pas de liste de TItem.
        /// </summary>
        public static bool Trier_Mesures<TContainer, TItem>(in TContainer historique)
            where TContainer : IDataLoggerHistoryBase
            where TItem : IDataLoggerDataBase
        {
            if (historique == null)
                return false;
            List<TItem> lstDatas = historique.GetListDatas<TItem>();
            if (lstDatas == null)
                return false;
            // tri stable (OrderBy) : deux données de même date gardent leur ordre
            List<TItem> lstTriee = new List<TItem>(System.Linq.Enumerable.OrderBy(lstDatas, d => d.GetDateTime_Epoch()));
            lstDatas.Clear();
            lstDatas.AddRange(lstTriee);
            return true;
        }
    }
}
