using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using IHM_capteurs.i18n;

namespace IHM_capteurs.Radius
{
    /// <summary>
    /// Import dans la table de conversion hauteur/débit du radius d'un fichier CSV : une ligne par
    /// point, colonne 1 = hauteur en m, colonne 2 = débit. Au plus NB_POINTS_MAX points sont gardés ;
    /// les lignes refusées sont listées dans le compte rendu.
    /// </summary>
    public class Radius_TableHD_ImportCSV
    {
        public const int NB_POINTS_MAX = 32;

        private DataGridView _dataGridViewHD;
        private string _strFichier;
        private bool _bEntetes;
        private char _cSeparateur;
        private int _nbLignesImportees = 0;
        private List<string> _lstLignesRefusees = new List<string>();

        public Radius_TableHD_ImportCSV(ref DataGridView dataGridViewHD, string strFichier, bool bEntetes, char cSeparateur)
        {
            _dataGridViewHD = dataGridViewHD;
            _strFichier = strFichier;
            _bEntetes = bEntetes;
            _cSeparateur = cSeparateur;
        }

        /// <summary>
        /// Le séparateur décimal peut être '.' ou ',' (sauf si ',' sépare les colonnes).
        /// </summary>
        private static double _litNombre(string sValeur)
        {
            return double.Parse(sValeur.Trim().Trim('"').Replace(',', '.'), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"));
        }

        /// <summary>
        /// Lit le fichier et ajoute ses points à la table. Renvoie false si le fichier ne peut pas être lu.
        /// </summary>
        public bool browseCSV()
        {
            string[] lignes;
            try
            {
                lignes = File.ReadAllLines(_strFichier, Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(L._T_("Echec lecture du fichier CSV '{0}'\n{1}"), _strFichier, ex.Message), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            for (int iLigne = _bEntetes ? 1 : 0; iLigne < lignes.Length; iLigne++)
            {
                if (lignes[iLigne].Trim().Length == 0) { continue; }
                string[] champs = lignes[iLigne].Split(_cSeparateur);
                if (_nbLignesImportees >= NB_POINTS_MAX)
                {
                    _lstLignesRefusees.Add(string.Format(L._T_("ligne {0} : au-delà de {1} points"), iLigne + 1, NB_POINTS_MAX));
                    continue;
                }
                try
                {
                    double dHauteur = _litNombre(champs[0]);
                    double dDebit = _litNombre(champs[1]);
                    _dataGridViewHD.Rows.Add(new object[] { dHauteur, Math.Round(dDebit, 3) });
                    _nbLignesImportees++;
                }
                catch (Exception)
                {
                    _lstLignesRefusees.Add(string.Format(L._T_("ligne {0} : valeurs illisibles '{1}'"), iLigne + 1, lignes[iLigne]));
                }
            }
            return true;
        }

        public void showReport(IWin32Window owner)
        {
            StringBuilder sMsg = new StringBuilder(string.Format(L._T_("{0} point(s) importé(s) dans la table hauteur/débit."), _nbLignesImportees));
            if (_lstLignesRefusees.Count > 0)
            {
                sMsg.Append("\n").Append(string.Format(L._T_("{0} ligne(s) refusée(s) :"), _lstLignesRefusees.Count));
                foreach (string sLigne in _lstLignesRefusees)
                {
                    sMsg.Append("\n").Append(sLigne);
                }
            }
            MessageBox.Show(owner, sMsg.ToString(), L._T_("Import CSV"), MessageBoxButtons.OK, _lstLignesRefusees.Count > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }
}
