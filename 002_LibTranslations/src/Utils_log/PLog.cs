/*
 * Writes log messages to the console at four levels, and warnings and errors get a prefix and
 * surrounding blank lines. Every write takes the same lock, so messages from concurrent threads
 * are not interleaved.
 */
using System;

namespace Lib_Translations.Utils_log
    {
    public static class PLog
        {
        public const string FORMAT_FILE_NUMBER = "0000";
        public const string LOG_INDENT = "     ";
        /// <summary>
        /// This lock is shared by all four methods, so only one message is written at a time.
        /// </summary>
        private static readonly object _Locker = new Object();

        public static void PLog_debug(string sMsg)
            {
            lock (_Locker)
                {
                Console.WriteLine(sMsg);
                }
            }
        public static void PLog_info(string sMsg)
            {
            lock (_Locker)
                {
                Console.WriteLine(sMsg);
                }
            }
        public static void PLog_warning(string sMsg)
            {
            lock (_Locker)
                {
                Console.WriteLine("\n" + "WARNING " + sMsg + "\n");
                }
            }
        public static void PLog_error(string sMsg)
            {
            lock (_Locker)
                {
                Console.WriteLine("\n" + "ERROR " + sMsg + "\n");
                }
            }
        }
    }
