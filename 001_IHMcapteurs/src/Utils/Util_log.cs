using System;
using System.IO;
using Lib_Translations.Utils_log;

namespace IHM_capteurs.Utils
{
    public enum ELog_Level
    {
        Log_Debug,
        Log_Info,
        Log_Error,
    }

    /// <summary>
    /// Journal de l'IHM sur la console (par PLog de Lib_Translations) ; les messages Log_Debug ne sont
    /// écrits que dans une version de mise au point (IsDebug), qui accepte aussi les fichiers *.hex de mise à jour.
    /// </summary>
    public static class Util_log
    {
#if DEBUG
        public static bool IsDebug { get { return true; } }
#else
        public static bool IsDebug { get { return false; } }
#endif
        const string FIC_LOG = "IHM_capteurs.log";
        static readonly object s_fileLocker = new object();

        public static void LogDebugMessage(string sMsg, ELog_Level eLevel)
        {
            switch (eLevel)
            {
                case ELog_Level.Log_Debug:
                    if (IsDebug)
                        PLog.PLog_debug(sMsg);
                    break;
                case ELog_Level.Log_Info:
                    PLog.PLog_info(sMsg);
                    break;
                default:
                    PLog.PLog_error(sMsg);
                    break;
            }
        }

        /// <summary>
        /// Ajoute le message horodaté au fichier journal IHM_capteurs.log du dossier temporaire.
        /// </summary>
        public static void LogMessageToFile(string sMsg)
        {
            PLog.PLog_info(sMsg);
            try
            {
                lock (s_fileLocker)
                {
                    File.AppendAllText(Path.Combine(Path.GetTempPath(), FIC_LOG), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + sMsg + Environment.NewLine);
                }
            }
            catch (Exception e)
            {
                PLog.PLog_error("LogMessageToFile : " + e.Message);
            }
        }
    }
}
