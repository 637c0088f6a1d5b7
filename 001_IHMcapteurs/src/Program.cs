/*
 * Starts the Windows Forms application with the main form built from the command-line arguments.
 * Any exception that escapes the message loop is logged, and the process is then forced to end
 * with exit code 1.
 */
using System;
using System.Windows.Forms;
using IHM_capteurs.Utils;

namespace IHM_capteurs
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Application.Run(new FormPrinc(args));

            }
            catch (Exception e)
            {
                Util_log.LogDebugMessage("EXCEPTION GENERALE DANS IHM Capteurs : " + e.Message + "\n", ELog_Level.Log_Error);
                Util_log.LogDebugMessage(e.StackTrace.ToString() + "\n", ELog_Level.Log_Error);
                // Both exit calls are wrapped so that a failure during shutdown cannot raise a
                // second unhandled exception.
                try
                {
                    Application.Exit();
                    Environment.Exit(1);
                }
                catch (Exception) { }
            }
        }
    }
}
