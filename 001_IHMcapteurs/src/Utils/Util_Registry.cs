using System;
using System.IO;
using Microsoft.Win32;

namespace IHM_capteurs.Utils
{
    /// <summary>
    /// Réglages de l'utilisateur gardés dans la base de registre (HKCU\Software\Seltatra\IHM_capteurs) :
    /// langue choisie et dernier dossier de travail des fichiers.
    /// </summary>
    public static class Util_Registry
    {
        const string CLE_APPLI = @"Software\Seltatra\IHM_capteurs";
        const string VAL_LANGUE = "Langue";
        const string VAL_DOSSIER_TRAVAIL = "DossierTravail";

        public static string GetLangInRegistry(string sDefault)
        {
            string sLang = _readValue(VAL_LANGUE);
            return string.IsNullOrEmpty(sLang) ? sDefault : sLang;
        }

        public static void WriteLangInRegistry(string sLangId)
        {
            _writeValue(VAL_LANGUE, sLangId);
        }

        /// <summary>
        /// Dernier dossier de travail, ou "" s'il n'y en a pas encore.
        /// </summary>
        public static string GetWorkingFolderInRegistry()
        {
            return _readValue(VAL_DOSSIER_TRAVAIL) ?? "";
        }

        /// <summary>
        /// Garde le dossier du fichier donné (ou le dossier lui-même) comme dossier de travail.
        /// </summary>
        public static void WriteWorkingFolderInRegistry(string sPath)
        {
            if (string.IsNullOrEmpty(sPath))
                return;
            string sFolder = Directory.Exists(sPath) ? sPath : Path.GetDirectoryName(sPath);
            if (!string.IsNullOrEmpty(sFolder))
                _writeValue(VAL_DOSSIER_TRAVAIL, sFolder);
        }

        static string _readValue(string sName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(CLE_APPLI))
                {
                    return key?.GetValue(sName) as string;
                }
            }
            catch (Exception e)
            {
                Util_log.LogDebugMessage("Lecture registre '" + sName + "' : " + e.Message, ELog_Level.Log_Error);
                return null;
            }
        }

        static void _writeValue(string sName, string sValue)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CLE_APPLI))
                {
                    key.SetValue(sName, sValue);
                }
            }
            catch (Exception e)
            {
                Util_log.LogDebugMessage("Ecriture registre '" + sName + "' : " + e.Message, ELog_Level.Log_Error);
            }
        }
    }
}
