using System;
using System.Collections.Generic;

namespace IHM_capteurs.DataLogger.Bean
{
    /// <summary>
    /// Bean XML de l'enregistreur (paramètres, mesures) : DoIndex reconstruit les index après la désérialisation.
    /// </summary>
    public interface IDataLoggerBean
    {
        void DoIndex();
    }

    /// <summary>
    /// Historique lu dans l'enregistreur (mesures, journal de transmission).
    /// </summary>
    public interface IDataLoggerHistoryBase
    {
        void ClearDatas();
        void _resetDatas();
        bool IsEmptyDatas();
        List<T> GetListDatas<T>();
    }

    /// <summary>
    /// Historique exportable en CSV : entête, séparateur et plage de dates UTC lue.
    /// </summary>
    public interface IDataLoggerHistoryBean : IDataLoggerHistoryBase
    {
        string GetCsvHeader(string sSensorName, DateTime dtLocal1, DateTime dtLocal2);
        string GetCsvSeparator();
        DateTime GetDateTimeUtc1();
        DateTime GetDateTimeUtc2();
    }

    /// <summary>
    /// Donnée horodatée d'un historique.
    /// </summary>
    public interface IDataLoggerDataBase
    {
        DateTime GetDateTime_Local();
        long GetDateTime_Epoch();
    }

    /// <summary>
    /// Donnée horodatée exportable en une ligne CSV.
    /// </summary>
    public interface IDataLoggerDataBean : IDataLoggerDataBase
    {
        string GetCsvLine(Util_LH.EMeasure_Type eMeasure_Type, string sCsvSepar);
    }
}
