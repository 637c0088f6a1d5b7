using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.Script.Serialization;
using System.Windows.Forms;

using IHM_capteurs.i18n;
using IHM_capteurs.JSON;
using IHM_capteurs.Utils;

namespace IHM_capteurs.Formes
{
    /// <summary>
    /// Fenêtre qui affiche en tableau une réponse de l'enregistreur : liste des opérateurs trouvés par
    /// le scan (get-operator), informations MQTT automatique (mqtt-info).
    /// </summary>
    public class FormDisplayTable : Form
    {
        /// <summary>
        /// Base des opérateurs (MCC+MNC), sous le dossier de l'application
        /// </summary>
        public const string FICHIER_OPERATEURS = "param/LH/operateurs.json";

        readonly Label m_labelSousTitre;
        readonly DataGridView m_dataGridView;
        readonly ProgressBar m_progressBar;
        readonly bool m_bTriColonnes;

        /// <param name="owner">fenêtre principale</param>
        /// <param name="sTitre">titre de la fenêtre</param>
        /// <param name="sSousTitre">texte au-dessus du tableau</param>
        /// <param name="bProgressBar">barre de progression du remplissage</param>
        /// <param name="bTriColonnes">colonnes triables par un clic sur l'entête</param>
        public FormDisplayTable(FormPrinc owner, string sTitre, string sSousTitre, bool bProgressBar, bool bTriColonnes)
        {
            Owner = owner;
            Text = sTitre;
            m_bTriColonnes = bTriColonnes;
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            m_labelSousTitre = new Label { Dock = DockStyle.Top, Height = 24, Text = sSousTitre, TextAlign = ContentAlignment.MiddleLeft };
            m_progressBar = new ProgressBar { Dock = DockStyle.Bottom, Height = 16, Minimum = 0, Maximum = 100, Visible = bProgressBar };
            m_dataGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            Controls.Add(m_dataGridView);
            Controls.Add(m_labelSousTitre);
            Controls.Add(m_progressBar);
        }

        /// <summary>
        /// Liste des opérateurs : une ligne par opérateur "MCC;MNC[;informations...]". Le nom et le pays
        /// de l'opérateur viennent de la base des opérateurs (chargée au premier appel dans jsonLoader).
        /// </summary>
        public void LoadTable_Operators(ref JSON_Loader jsonLoader, string sOperateurs)
        {
            if (jsonLoader == null)
            {
                jsonLoader = new JSON_Loader();
                if (jsonLoader.LoadJson(FICHIER_OPERATEURS) < 0)
                    Util_log.LogDebugMessage("LoadTable_Operators base des opérateurs non chargée : " + FICHIER_OPERATEURS, ELog_Level.Log_Error);
            }

            _setColonnes(L._T_("MCC"), L._T_("MNC"), L._T_("Opérateur"), L._T_("Pays"), L._T_("Informations"));

            string[] lignes = sOperateurs.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lignes.Length; i++)
            {
                string[] champs = lignes[i].Trim().Split(';');
                if (champs.Length < 2)
                    continue;
                string sMcc = champs[0].Trim();
                string sMnc = champs[1].Trim();
                string sNom = "";
                string sPays = "";
                JSON_Item item;
                if (jsonLoader.FindOperator(sMcc + sMnc, out item))
                {
                    sNom = item.@operator ?? item.brand;
                    sPays = item.countryName;
                }
                string sInfos = champs.Length > 2 ? string.Join(" ", champs, 2, champs.Length - 2).Trim() : "";
                m_dataGridView.Rows.Add(sMcc, sMnc, sNom, sPays, sInfos);
                m_progressBar.Value = (i + 1) * 100 / lignes.Length;
            }
        }

        /// <summary>
        /// Informations MQTT automatique : objet JSON dont chaque propriété donne une ligne
        /// "paramètre, valeur" ; sEntete donne le titre des deux colonnes séparés par '='.
        /// </summary>
        public void LoadTable_MQTT_Infos(string sEntete, string sInfos)
        {
            string[] entetes = sEntete.Split('=');
            _setColonnes(entetes[0], entetes.Length > 1 ? entetes[1] : "");

            Dictionary<string, object> dico;
            try
            {
                dico = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(sInfos.Trim());
            }
            catch (Exception ex)
            {
                Util_log.LogDebugMessage("LoadTable_MQTT_Infos réponse non JSON : " + ex.Message + "\n" + sInfos, ELog_Level.Log_Error);
                m_labelSousTitre.Text = L._T_("Réponse de l'enregistreur incorrecte");
                return;
            }
            int i = 0;
            foreach (KeyValuePair<string, object> pair in dico)
            {
                m_dataGridView.Rows.Add(pair.Key, Convert.ToString(pair.Value, System.Globalization.CultureInfo.InvariantCulture));
                m_progressBar.Value = ++i * 100 / dico.Count;
            }
        }

        private void _setColonnes(params string[] titres)
        {
            m_dataGridView.Rows.Clear();
            m_dataGridView.Columns.Clear();
            foreach (string sTitre in titres)
            {
                int iCol = m_dataGridView.Columns.Add(sTitre, sTitre);
                m_dataGridView.Columns[iCol].SortMode = m_bTriColonnes ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }
    }
}
