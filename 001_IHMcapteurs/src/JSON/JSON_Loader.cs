/*
 * Reads a JSON array of JSON_Item records from a file under the application folder. It indexes the
 * records in a dictionary keyed by mcc concatenated with mnc. LoadJson has to succeed first: both
 * FindOperator overloads read that dictionary, and before a load they just log and return false.
 * The string overload wraps the item overload and hands back only the operator field. Failures are
 * logged through Util_log and reported as -1 or false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using IHM_capteurs.Utils;

namespace IHM_capteurs.JSON
{
   
    public class JSON_Loader
    {
        #region private fields

        /// <summary>
        /// Number of records in the last loaded list, counting those left out of the dictionary; -1
        /// after a failed load, 0 before any load.
        /// </summary>
        private int                   m_nbItems;        
        private List<JSON_Item>       m_list_json_items;
        /// <summary>
        /// Only records with both mcc and mnc non-empty go in; for example mcc "208" with mnc "01"
        /// is stored under "20801".
        /// </summary>
        private Dictionary<string, JSON_Item> m_dico_json_items;

        #endregion

        #region public methods

        // retourne le nb d'item loaded ou -1 si erreur.
        public int LoadJson(string sFullPathName)
        {
            m_nbItems = 0;
            
            try
            {
                string json;
                
                // Plain string concatenation rather than Path.Combine, so sFullPathName has to fit
                // directly after the folder value as given.
                using (StreamReader sr = new StreamReader(Util_Files.ProgramApplicationFolder + sFullPathName))
                {
                    json = sr.ReadToEnd();
                }

                JavaScriptSerializer js = new JavaScriptSerializer();                
                // A missing file or malformed JSON throws before this point completes and ends in
                // the catch, returning -1.
                m_list_json_items = js.Deserialize<List<JSON_Item>>(json);
                Util_log.LogDebugMessage("LoadJson nbItems found in file=" + m_list_json_items.Count, ELog_Level.Log_Info);

                m_dico_json_items = new Dictionary<string, JSON_Item>(m_list_json_items.Count);
                foreach (JSON_Item json_item in m_list_json_items)
                {
                    if (!String.IsNullOrEmpty(json_item.mcc) && !String.IsNullOrEmpty(json_item.mnc))
                    {
                        string key_mmc_mnc = json_item.mcc+json_item.mnc;
                        // On a repeated key the record is logged and skipped, so the first record
                        // with that key stays in the dictionary.
                        if (m_dico_json_items.ContainsKey(key_mmc_mnc))
                        {
                            Util_log.LogDebugMessage("WARNING LoadJson key exists yet "+ key_mmc_mnc, ELog_Level.Log_Error);
                        }
                        else
                        {
                        m_dico_json_items.Add(key_mmc_mnc, json_item);
                        }
                    }
                }

                // Returns the full list count, which can exceed the dictionary size when records
                // lack codes or repeat a key.
                return m_nbItems = m_list_json_items.Count;
            }
            catch (Exception e)
            {
                Util_log.LogDebugMessage("LoadJson exception " + e, ELog_Level.Log_Error);
                return m_nbItems = -1;
            }
        }

        public bool FindOperator(string sOperator_mmc_mnc, out JSON_Item json_item)
        {
            // recherche par hash operator_mcc+mnc
            try
            {
                // A missing key, a null key, or a dictionary never built by LoadJson each throws
                // here; the catch turns that into false with json_item null.
                json_item = m_dico_json_items[sOperator_mmc_mnc];
                return true;
            }
            catch (Exception e)
            {
                Util_log.LogDebugMessage("ERREUR FindOperator exception " + e, ELog_Level.Log_Error);
                json_item = null;
                return false;
            }            
        }
        public bool FindOperator(string sOperator_mmc_mnc, out string sOperatorName)
        {
            JSON_Item json_item;
            // On a miss both overloads log an error, so one failed lookup writes two log lines.
            bool bFound = FindOperator(sOperator_mmc_mnc, out json_item);
            if (bFound)
            {
                sOperatorName = json_item.@operator;
                Util_log.LogDebugMessage("FindOperator found '"+sOperatorName+"' for key=" + sOperator_mmc_mnc, ELog_Level.Log_Info);
                return true;
            }
            Util_log.LogDebugMessage("ERREUR FindOperator NOTHING found for key=" + sOperator_mmc_mnc, ELog_Level.Log_Error);
            sOperatorName = null;
            return false;
        }
        

        public int Get_nbItems() { return m_nbItems; }

        #endregion        
    }
  
}
