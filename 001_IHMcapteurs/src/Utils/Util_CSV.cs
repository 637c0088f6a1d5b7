/*
 * Reads a delimited text file line by line and hands each split line to a subclass through
 * onNewLine, which decides whether the line counts as imported. onEndFile runs once at end of
 * file. browseCSV must run before showReport, which compares the imported lines with the data
 * lines read and picks an icon.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace IHM_capteurs.Utils
{
    abstract class Util_CSV
    {
        readonly string m_sFile;
        readonly bool m_bHeader;
        readonly char m_cSeparator;

        int m_NbLinesImported;
        int m_NbLinesInFile;

        /// <summary>
        /// iLine is the raw line index, header included. It is passed by ref, so an override can
        /// change where counting continues.
        /// </summary>
        protected abstract bool onNewLine(ref int iLine, ref string[] sValues);
        protected abstract void onEndFile();
        public Util_CSV(string sFile, bool bHeader, char cSeparator)
        {
            m_sFile = sFile;
            m_bHeader = bHeader;
            m_cSeparator = cSeparator;
            m_NbLinesImported = m_NbLinesInFile = 0;
        }

        public bool browseCSV()
        {
            StreamReader streamReader = null;
            try
            {
                // FileShare.ReadWrite lets the file be read while another program still has it
                // open for writing.
                streamReader = new StreamReader(File.Open(m_sFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                int iLine = 0;
                while (true)
                {
                    string sLine = streamReader.ReadLine();
                    if (sLine == null)
                    {
                        onEndFile();
                        break;
                    }
                    if (!m_bHeader || iLine > 0)
                    {
                        m_NbLinesInFile++;
                        string[] sValues = sLine.Split(m_cSeparator);
                        // Split always returns at least one element, so an empty line still
                        // reaches onNewLine as a single empty value.
                        if (sValues != null && sValues.Length > 0)
                        {
                            if (onNewLine(ref iLine, ref sValues))
                                m_NbLinesImported++;
                        }
                    }
                    iLine++;
                }
                return true;
            }
            catch (Exception e)
            {
                // Any failure, whether on opening or inside a callback, shows a message and
                // returns false. The reader is closed in finally either way.
                MessageBox.Show(e.Message, CParaErrModIHM.GetErrorName(CParaErrModIHM.ERR_FILE_OPEN, null, null) + Util_Files.FILE_CSV_MSG, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            finally
            {
                if (streamReader != null)
                    streamReader.Close();
            }

        }

        public void showReport(IWin32Window parent)
        {
            string sMessage = string.Format(i18n.Localizer.Translate("{0}/{1} lignes importées"), m_NbLinesImported, m_NbLinesInFile);
            MessageBoxIcon icon;
            const MessageBoxIcon icoOk = MessageBoxIcon.Asterisk;
            const MessageBoxIcon icoNok = MessageBoxIcon.Warning;

            // Example: 8/10 imported shows the warning icon, while 10/10 shows the information
            // icon, as does 0/0.
            if (m_NbLinesImported == m_NbLinesInFile)
            {
               icon = icoOk;
            }
            else
                icon = icoNok;

            MessageBox.Show(parent, sMessage, i18n.Localizer.Translate("Import CSV terminé"), MessageBoxButtons.OK, icon);
        }
    }
}
