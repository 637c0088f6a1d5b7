/*
 * Builds the paths the application uses: the language-specific configuration file, schema files
 * under the param folder, a temp folder and a shared data folder. ProgramApplicationFolder must be
 * set before GetXSD_FullPath is called. The data folder is resolved once and cached in
 * m_sProgramDataFolder.
 */
using System;
using System.Xml.Schema;
using System.IO;
using Lib_Translations;

namespace IHM_capteurs.Utils
{
    static class Util_Files
    {
        static string m_sProgramDataFolder;
        public static string ProgramApplicationFolder { get; set; }

        /// <summary>
        /// For the default French language or an empty code it returns param/IHM_capteurs.xml, and
        /// for "en" it returns param/IHM_capteurs.en.xml. The language comparison ignores case.
        /// </summary>
        public static string GetFichierConf(string sLang)
        {
            if (!string.IsNullOrEmpty(sLang) && string.Compare(sLang, LangsEnumeration.LANG_DEFAULT_FR, ignoreCase: true) != 0)
                return SubDirParam + CONF_FILE + "." + sLang + FILE_CONF_EXT;
            return SubDirParam + CONF_FILE + FILE_CONF_EXT;
        }

        public const string BIX_FILTER = "(*.bix)|*.bix";
        public const string HEX_FILTER = "(*.hex)|*.hex";
        public const string XML_FILER = "XML Files|*.xml";
        public const string CSV_FILER = "(*.csv)|*.csv";

        const string SubDirParam = "param/";
        const string CONF_FILE = "IHM_capteurs";
        public const string FILE_CONF_EXT = ".xml";
        public const string FILE_CSV_MSG = " CSV";

        // Config XSD
        public const string XSD_DATALOGGER_V2_PARAMETERS = "LH/parametres_v2.xsd";
        public const string XSD_DATALOGGER_V2_MEASURES = "LH/FLUX_MESURES.xsd";
        public const string XSD_DATALOGGER_PARAMETERS = "LH/parametres.xsd";
        public const string XSD_DATALOGGER_MEASURES = "LH/FLUX_MESURES.xsd";

        public const string NOM_XML_MESURES_DEFAULT = "capteur_mesures.xml";
        public const string NOM_XML_LOGS_DEFAULT = "capteur_logs.xml";
        public const string FIC_XML_MESURES_DEFAULT = SubDirParam + NOM_XML_MESURES_DEFAULT;
        public const string FIC_XML_LOGS_DEFAULT = SubDirParam + NOM_XML_LOGS_DEFAULT;

        /// <summary>
        /// Example: with the folder set to C:\App and sFileName set to LH/parametres.xsd, the
        /// result is C:\App\param/LH/parametres.xsd. Path.Combine keeps the forward slashes as
        /// given.
        /// </summary>
        public static string GetXSD_FullPath(string sFileName) { return Path.Combine(ProgramApplicationFolder, SubDirParam, sFileName); }

        /// <summary>
        /// Rechercher dossier temp renvoie dossier courant si inconnu.
        /// </summary>
        /// <returns></returns>
        public static string GetTempPath()
        {
            // Tries TEMP, temp, TMP and tmp in that order, then falls back to C:\. The result
            // always ends with a backslash.
            string sDirTempPath = Environment.GetEnvironmentVariable("TEMP");
            if (string.IsNullOrEmpty(sDirTempPath))
                sDirTempPath = Environment.GetEnvironmentVariable("temp");
            if (string.IsNullOrEmpty(sDirTempPath))
                sDirTempPath = Environment.GetEnvironmentVariable("TMP");
            if (string.IsNullOrEmpty(sDirTempPath))
                sDirTempPath = Environment.GetEnvironmentVariable("tmp");
            if (string.IsNullOrEmpty(sDirTempPath))
                sDirTempPath = "C:\\";

            if (!sDirTempPath.EndsWith("\\"))
                sDirTempPath += ("\\");

            return sDirTempPath;
        }

        public static string GetProgramDataFolder()
        {
            // Null means the folder is not yet resolved. The path is assigned before
            // CreateDirectory runs, so if creation fails this call returns "", but later calls
            // return the path without trying again.
            if (m_sProgramDataFolder == null)
            {
                //Recherche du dossier
                try
                {
                    // The folder lies in a fixed two-level subfolder under the common Documents
                    // folder, and it ends with a backslash so file names can be appended directly.
                    m_sProgramDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Seltatra\\IHM_capteurs\\";
                    Console.WriteLine("Lecture du dossier des données : " + m_sProgramDataFolder);
                }
                catch (Exception e)
                {
                    string sMsg = CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_DATA_FOLDER_READ, null, null);
                    Console.WriteLine(sMsg + " " + e.Message);
                    System.Windows.Forms.MessageBox.Show(sMsg, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return "";
                }

                try
                {
                    // CreateDirectory also succeeds when the folder already exists.
                    Directory.CreateDirectory(m_sProgramDataFolder);
                }
                catch (Exception e)
                {
                    string sMsg = string.Format(CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_DATA_FOLDER_CREATE, null, null), m_sProgramDataFolder);
                    Console.WriteLine(sMsg + " : " + e.Message);
                    System.Windows.Forms.MessageBox.Show(sMsg, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return "";
                }
            }
            return m_sProgramDataFolder;
        }
    }
}
