/*
 * Drives one probe's tab. On connection it reads the version, the identifier and the serial
 * number, then the parameters. If the version cannot be read, only the info page stays enabled,
 * for a software update. Every exchange goes through _sendCmdSNXN, which adds a checksum, sends
 * the frame through the main form and returns only the value that follows the echoed command name.
 * Parameters and the height/flow table move between the probe, the form fields and an XML file.
 * Every write is checked in full before anything is sent, and it is followed by a re-read so the
 * screen shows what the probe holds. The update runs on a BackgroundWorker that shares
 * m_bBootloader_AtInit by reference and may call Connect_actions back from its own thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using IHM_capteurs.Appli;
using IHM_capteurs.i18n;
using IHM_capteurs.SNXN;
using IHM_capteurs.SoftUpdates;
using IHM_capteurs.Utils;

namespace IHM_capteurs
{
    /// <summary>
    /// Onglet de la sonde SNXN (produit "sondes", appli MOD420) : paramètres (CSNXNBean), table
    /// hauteur/débit, mesures instantanées, mesures brutes (option /snxnBrut), informations et mise à
    /// jour du logiciel. Les commandes sont les trames texte de CCommandSNXN : "cmd#checksum" pour une
    /// lecture, "cmd=valeur#checksum" pour une écriture ; la sonde répond "cmd;valeur#checksum".
    /// </summary>
    public sealed partial class TabSondeSNXNControl : TabControlPere, IFormLocalizable
    {
        /// <summary>
        /// Une seule sonde par boitier
        /// </summary>
        private const int ID_SONDE = 0;

        /// <summary>
        /// Main form that gives the connection state, the command channel and the language loader;
        /// it is set once in the constructor and never replaced.
        /// </summary>
        private readonly FormPrinc m_formPrinc;

        /// <summary>
        /// La sonde n'a pas répondu à la connexion : elle est supposée en mode bootloader, seule la
        /// mise à jour du logiciel est proposée.
        /// </summary>
        public bool m_bBootloader_AtInit;

        /// <summary>
        /// Lets SetLabelState post itself to the UI thread with BeginInvoke when the update worker
        /// reports a state.
        /// </summary>
        private delegate void d_SetLabelState(int id, string str, Color color);
        /// <summary>
        /// Lets Connect_actions re-enter itself on the UI thread through a blocking Invoke, so a
        /// caller on the worker thread still gets the boolean result.
        /// </summary>
        private delegate bool d_Connect_actions(bool bConnectProduct);

        /// <summary>
        /// Builds the tab for the given main form; controls must exist before they are translated,
        /// so the order of the next calls matters.
        /// </summary>
        public TabSondeSNXNControl(FormPrinc fPrinc)
        {
            m_formPrinc = fPrinc;

            InitializeComponent();
            fPrinc.GetLangLoader().TranslateForm(this, true, null, true);
            ((IFormLocalizable)this).OnLangChanged();

            // l'onglet des mesures brutes n'est affiché qu'avec l'option /snxnBrut
            if (!fPrinc.SnxnOngletMesBrutes)
                tabControlSNXN.TabPages.Remove(tabMesuresBrutes);

            // Clears the info labels so no designer text is shown before a probe is connected.
            _resetFormItems();
        }

        /// <summary>
        /// Empties only the identifier, version, serial number and point-count labels; the
        /// parameter fields and the table grid keep their contents.
        /// </summary>
        private void _resetFormItems()
        {
            labelPID.Text = "";
            labelVersion.Text = "";
            labelNoSerie.Text = "";
            labelNbPoints.Text = "";
        }

        #region override from TabControlPere
        /// <summary>
        /// The type, data file and measures file arguments are ignored here; only bConnectProduct
        /// is passed on.
        /// </summary>
        public override bool Connect_actions(string type, string dataFilePath, string xmlFileMesures, bool bConnectProduct)
        {
            return Connect_actions(bConnectProduct);
        }

        /// <summary>
        /// Returns false only when the main form is not connected. A probe that does not answer
        /// still gives true, but in the restricted bootloader mode.
        /// </summary>
        public override bool Connect_actions(bool bConnectProduct)
        {
            // appelé aussi par la mise à jour du logiciel depuis son thread
            if (InvokeRequired)
                return (bool)Invoke(new d_Connect_actions(Connect_actions), bConnectProduct);

            // These resets run before the connection check, so even a false return leaves a
            // cleared tab.
            InitTabControlPereData();
            _resetFormItems();

            if (!m_formPrinc.IsConnect)
                return false;

            // The decision rests on the version reply alone, which InitInfosVersion checks through
            // ReadVersion.
            if (!InitInfosVersion(bConnectProduct))
            {
                // pas de réponse de l'application : la sonde est peut-être restée dans son bootloader
                m_bBootloader_AtInit = true;
                // Disables every page except the info page, which still allows the update, while
                // the buttons stay enabled.
                _enableTabPages(false);
                EnableButtons(true);
                MessageBox.Show(this, L._T_("La sonde ne répond pas : elle est peut-être en mode bootloader.\nSeule la mise à jour du logiciel est possible."),
                    L._T_("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }

            // Clears the flag, since an earlier connection or update may have left it set.
            m_bBootloader_AtInit = false;
            _enableTabPages(true);
            EnableButtons(true);
            // The result of the parameter read is not used: a failed read shows its own message,
            // but the connection still counts as successful.
            _lectureParametres();
            return true;
        }

        /// <summary>
        /// Only the version reply decides success. A missing identifier or serial number just
        /// leaves its label empty, because a null reply is shown as an empty string.
        /// </summary>
        public override bool InitInfosVersion(bool bConnectProduct)
        {
            string sVersion = _sendCmdSNXN(CCommandSNXN.CMD_VERSION_LOG);
            if (!ReadVersion(ID_SONDE, sVersion))
                return false;

            string sValeur = _sendCmdSNXN(CCommandSNXN.CMD_IDENTIFIANT);
            labelPID.Text = sValeur ?? "";
            sValeur = _sendCmdSNXN(CCommandSNXN.CMD_NOSERIE);
            labelNoSerie.Text = sValeur ?? "";
            return true;
        }

        /// <summary>
        /// Called with the raw reply to the version command; a false result here is what puts the
        /// tab into bootloader mode.
        /// </summary>
        public override bool ReadVersion(int idSensor, string sVersionDevice)
        {
            return ReadVersion(idSensor, sVersionDevice, 1, labelVersion);
        }

        public override bool Deconnect_actions(bool bForce)
        {
            // A disconnect is refused while an update is running unless bForce is set; the false
            // return tells the caller that nothing was reset.
            if (!bForce && UpdateWorker.IsBusy)
                return false;
            ResetLabelState(ID_SONDE);
            _resetFormItems();
            // Clears the bootloader state so the next connection is judged afresh.
            m_bBootloader_AtInit = false;
            return true;
        }

        /// <summary>
        /// Both checks show their own message on the first bad value, and then nothing is written
        /// to the file.
        /// </summary>
        public override void SaveFile(string strFile)
        {
            CSNXNBean bean;
            if (!_getParametresForm(out bean))
                return;
            List<CPointHD> lstPoints;
            if (!_getTableHDForm(out lstPoints))
                return;
            // Identifier and version are copied from the labels, so a file saved without a
            // connected probe holds empty strings for them.
            bean.Ident = labelPID.Text;
            bean.Version = labelVersion.Text;
            bean.ListePointsHD = lstPoints;

            try
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(CSNXNBean));
                // The StreamWriter creates the file or overwrites an existing one.
                using (TextWriter textWriter = new StreamWriter(strFile))
                {
                    xmlSer.Serialize(textWriter, bean);
                }
            }
            catch (Exception e)
            {
                // Path, access and serialization errors are all caught here and reported, not
                // thrown on.
                MessageBox.Show(this, string.Format(L._T_("Echec enregistrement du fichier :\n{0}"), e.Message), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// If the file cannot be read, the message is shown and the fields and the grid stay as
        /// they were.
        /// </summary>
        public override void ChargeFile(string strFile)
        {
            CSNXNBean bean;
            try
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(CSNXNBean));
                using (TextReader textReader = new StreamReader(strFile))
                {
                    bean = (CSNXNBean)xmlSer.Deserialize(textReader);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this, string.Format(L._T_("Fichier de paramètres illisible :\n{0}"), e.Message), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // les paramètres du fichier sont affichés ; ils sont envoyés à la sonde par "Ecrire"
            _afficheParametres(bean, false);
            // A file without a table gives a null list, which leaves the grid empty.
            _afficheTableHD(bean.ListePointsHD);
        }

        /// <summary>
        /// The id is not used, since the box holds a single probe.
        /// </summary>
        public override void SetLabelState(int id, string str, Color color)
        {
            if (labelState.InvokeRequired)
            {
                // BeginInvoke does not wait, so the calling worker is never blocked by the UI
                // thread.
                labelState.BeginInvoke(new d_SetLabelState(SetLabelState), id, str, color);
            }
            else
            {
                labelState.Text = str;
                labelState.ForeColor = color;
            }
        }

        public override FormPrinc GetFormPrinc()
        {
            return m_formPrinc;
        }

        /// <summary>
        /// Setting a scale is not supported for this probe; false is always returned.
        /// </summary>
        public override bool MiseEchelle_Click(double newValeur, ContainerControl parentControl)
        {
            return false;
        }

        /// <summary>
        /// Setting the time is not supported for this probe; false is always returned.
        /// </summary>
        public override bool MiseAHeure_Click(DateTime td)
        {
            return false;
        }

        /// <summary>
        /// Entry point of the base class for saving; it writes the form parameters into the probe.
        /// </summary>
        public override bool Enregistrer_Parametres(bool bMessageIfOk)
        {
            return _ecritureParametres(bMessageIfOk);
        }
        #endregion //from TabControlPere

        #region Commandes SNXN
        /// <summary>
        /// Envoie une commande avec son checksum.
        /// </summary>
        /// <param name="sCmd">commande, ou commande=valeur pour une écriture</param>
        /// <returns>la valeur de la réponse "cmd;valeur", null si pas de réponse ou réponse invalide</returns>
        private string _sendCmdSNXN(string sCmd)
        {
            // The reply is checked by controleCheckSum before its prefix is tested.
            string sRetour = m_formPrinc.sendCommand(CCommandSNXN.getCmdWithCheckSum(sCmd));
            string sTrame = CCommandSNXN.controleCheckSum(sRetour);

            // A write is cut at the first write marker so only the command name is compared. For
            // cmd=12.5 the expected prefix is cmd plus the read separator, so the reply cmd;12.5
            // yields 12.5.
            int ich = sCmd.IndexOf(CCommandSNXN.CMD_WRITE_SET_VALUE);
            string sNomCmd = (ich < 0 ? sCmd : sCmd.Substring(0, ich)) + CCommandSNXN.CMD_READ_SEPARATOR;
            // A reply that does not start with the expected command name is logged and treated as
            // no reply.
            if (!sTrame.StartsWith(sNomCmd))
            {
                Util_log.LogDebugMessage("Réponse SNXN invalide à " + sCmd + " : " + sRetour, ELog_Level.Log_Error);
                return null;
            }
            // The value can be an empty string when the reply holds only the name and separator;
            // that is not null, so callers count it as a success.
            return sTrame.Substring(sNomCmd.Length);
        }

        /// <summary>
        /// Joins the name, the write marker and the value; callers only check the echoed value for
        /// null.
        /// </summary>
        private string _ecrireCmdSNXN(string sCmd, string sValeur)
        {
            return _sendCmdSNXN(sCmd + CCommandSNXN.CMD_WRITE_SET_VALUE + sValeur);
        }

        /// <summary>
        /// A null value gives an empty string. The invariant culture keeps '.' as the decimal mark
        /// whatever the language of the interface.
        /// </summary>
        private static string _decimalToString(decimal? value)
        {
            return value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : "";
        }

        /// <summary>
        /// Same rule as _decimalToString, for the integer parameters.
        /// </summary>
        private static string _intToString(int? value)
        {
            return value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : "";
        }

        /// <summary>
        /// Accepts a comma as the decimal mark: " 12,5 " becomes 12.5. A comma can therefore not
        /// group thousands, so "1,234.5" becomes "1.234.5" and fails. NumberStyles.Float also
        /// accepts a sign and an exponent, so "1e3" gives 1000.
        /// </summary>
        private static bool _parseDecimal(string sValeur, out decimal value)
        {
            return decimal.TryParse(sValeur.Trim().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
        #endregion

        #region Paramètres
        /// <summary>
        /// Lit les paramètres de la sonde et les affiche.
        /// </summary>
        private bool _lectureParametres()
        {
            // Every reply is gathered before anything is shown. The first missing reply stops the
            // read with a message that names its command, and the fields keep their old values.
            Dictionary<string, string> valeurs = new Dictionary<string, string>();
            foreach (string sCmd in new string[] { CCommandSNXN.CMD_MODELE, CCommandSNXN.CMD_MODE,
                CCommandSNXN.CMD_PRESSION4, CCommandSNXN.CMD_PRESSION20, CCommandSNXN.CMD_HAUT4, CCommandSNXN.CMD_HAUT20,
                CCommandSNXN.CMD_DEBIT4, CCommandSNXN.CMD_DEBIT20, CCommandSNXN.CMD_MASSEVOL, CCommandSNXN.CMD_UNITE_DEBIT,
                CCommandSNXN.CMD_DECIMALES_DEBIT, CCommandSNXN.CMD_OFFSET_HAUTEUR })
            {
                string sValeur = _sendCmdSNXN(sCmd);
                if (sValeur == null)
                {
                    MessageBox.Show(this, string.Format(L._T_("Echec lecture du paramètre '{0}' de la sonde"), sCmd), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                valeurs[sCmd] = sValeur;
            }

            // Identifier and version come from the labels filled at connection, not from a new
            // request.
            CSNXNBean bean = new CSNXNBean();
            bean.Ident = labelPID.Text;
            bean.Version = labelVersion.Text;
            bean.Modele = valeurs[CCommandSNXN.CMD_MODELE];
            bean.Mode = valeurs[CCommandSNXN.CMD_MODE];
            decimal dValue;
            int iValue;
            // A reply that cannot be parsed becomes null and is shown as an empty field instead of
            // stopping the read.
            bean.Press4 = _parseDecimal(valeurs[CCommandSNXN.CMD_PRESSION4], out dValue) ? dValue : (decimal?)null;
            bean.Press20 = _parseDecimal(valeurs[CCommandSNXN.CMD_PRESSION20], out dValue) ? dValue : (decimal?)null;
            bean.Haut4 = _parseDecimal(valeurs[CCommandSNXN.CMD_HAUT4], out dValue) ? dValue : (decimal?)null;
            bean.Haut20 = _parseDecimal(valeurs[CCommandSNXN.CMD_HAUT20], out dValue) ? dValue : (decimal?)null;
            bean.Debit4 = _parseDecimal(valeurs[CCommandSNXN.CMD_DEBIT4], out dValue) ? dValue : (decimal?)null;
            bean.Debit20 = _parseDecimal(valeurs[CCommandSNXN.CMD_DEBIT20], out dValue) ? dValue : (decimal?)null;
            // Density and number of decimals must be whole numbers: a reply such as "1.5" becomes
            // null.
            bean.MasseVol = int.TryParse(valeurs[CCommandSNXN.CMD_MASSEVOL], NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue) ? iValue : (int?)null;
            bean.UniteDebit = valeurs[CCommandSNXN.CMD_UNITE_DEBIT];
            bean.NbreDecimalesDebit = int.TryParse(valeurs[CCommandSNXN.CMD_DECIMALES_DEBIT], NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue) ? iValue : (int?)null;
            bean.OffsetNiveau = _parseDecimal(valeurs[CCommandSNXN.CMD_OFFSET_HAUTEUR], out dValue) ? dValue : (decimal?)null;

            // Passing true also shows the model, which only the probe supplies.
            _afficheParametres(bean, true);
            return true;
        }

        /// <summary>
        /// bAvecModele is false when loading a file, so the model shown stays the one read from the
        /// probe.
        /// </summary>
        private void _afficheParametres(CSNXNBean bean, bool bAvecModele)
        {
            if (bAvecModele)
                PSetText(txtModele, bean.Modele);
            // The text is set directly, so a mode that is not in the list is still shown as
            // entered.
            cbMode.Text = bean.Mode ?? "";
            PSetText(txtPress4, _decimalToString(bean.Press4));
            PSetText(txtPress20, _decimalToString(bean.Press20));
            PSetText(txtHaut4, _decimalToString(bean.Haut4));
            PSetText(txtHaut20, _decimalToString(bean.Haut20));
            PSetText(txtDebit4, _decimalToString(bean.Debit4));
            PSetText(txtDebit20, _decimalToString(bean.Debit20));
            PSetText(txtMasseVol, _intToString(bean.MasseVol));
            PSetText(txtUniteDebit, bean.UniteDebit);
            PSetText(txtNbDecimales, _intToString(bean.NbreDecimalesDebit));
            PSetText(txtOffsetNiveau, _decimalToString(bean.OffsetNiveau));
        }

        /// <summary>
        /// Contrôle et lit les paramètres saisis ; affiche un message et renvoie false sur la première
        /// valeur refusée.
        /// </summary>
        private bool _getParametresForm(out CSNXNBean bean)
        {
            // The bean is created before any check, so the out value is never null, even when
            // false is returned.
            bean = new CSNXNBean();
            bean.Modele = txtModele.Text;

            // Input is trimmed and put in upper case before it is compared, so lower-case entry is
            // accepted and stored in upper case.
            string sMode = cbMode.Text.Trim().ToUpper();
            if (sMode != CCommandSNXN.MODE_PRESSION && sMode != CCommandSNXN.MODE_HAUTEUR && sMode != CCommandSNXN.MODE_DEBIT)
            {
                _messageValeurRefusee(labelMode.Text, cbMode.Text,
                    string.Format(L._T_("Le mode doit être {0} (pression), {1} (hauteur) ou {2} (débit)"), CCommandSNXN.MODE_PRESSION, CCommandSNXN.MODE_HAUTEUR, CCommandSNXN.MODE_DEBIT));
                return false;
            }
            bean.Mode = sMode;

            decimal dValue;
            // The text boxes, labels and values arrays are parallel: index i matches in all three,
            // and the positions 0 to 6 are mapped below. A new field must take the same position
            // in each array.
            TextBox[] txtDecimaux = { txtPress4, txtPress20, txtHaut4, txtHaut20, txtDebit4, txtDebit20, txtOffsetNiveau };
            Label[] lblDecimaux = { labelPress4, labelPress20, labelHaut4, labelHaut20, labelDebit4, labelDebit20, labelOffsetNiveau };
            decimal[] valeurs = new decimal[txtDecimaux.Length];
            for (int i = 0; i < txtDecimaux.Length; i++)
            {
                if (!_parseDecimal(txtDecimaux[i].Text, out dValue))
                {
                    _messageValeurRefusee(lblDecimaux[i].Text, txtDecimaux[i].Text, L._T_("Un nombre est attendu"));
                    return false;
                }
                valeurs[i] = dValue;
            }
            // Positions follow the text box array: 0 and 1 are pressures, 2 and 3 heights, 4 and 5
            // flows, 6 the offset. No range or order check is made on these numbers.
            bean.Press4 = valeurs[0];
            bean.Press20 = valeurs[1];
            bean.Haut4 = valeurs[2];
            bean.Haut20 = valeurs[3];
            bean.Debit4 = valeurs[4];
            bean.Debit20 = valeurs[5];
            bean.OffsetNiveau = valeurs[6];

            int iValue;
            // Density must be strictly positive: "0", "-1" or "2.5" are refused.
            if (!int.TryParse(txtMasseVol.Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue) || iValue <= 0)
            {
                _messageValeurRefusee(labelMasseVol.Text, txtMasseVol.Text, L._T_("Un nombre entier positif est attendu"));
                return false;
            }
            bean.MasseVol = iValue;

            if (txtUniteDebit.Text.Trim().Length == 0)
            {
                _messageValeurRefusee(labelUniteDebit.Text, txtUniteDebit.Text, L._T_("L'unité du débit doit être renseignée"));
                return false;
            }
            // The unit is stored trimmed, the same as the text that was checked.
            bean.UniteDebit = txtUniteDebit.Text.Trim();

            // Zero decimals is allowed, only negative or non-integer values are refused.
            if (!int.TryParse(txtNbDecimales.Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue) || iValue < 0)
            {
                _messageValeurRefusee(labelNbDecimales.Text, txtNbDecimales.Text, L._T_("Un nombre entier positif ou nul est attendu"));
                return false;
            }
            bean.NbreDecimalesDebit = iValue;
            return true;
        }

        /// <summary>
        /// Trailing spaces and colons are trimmed from the label, so "Mode :" is shown as Mode in
        /// the message.
        /// </summary>
        private void _messageValeurRefusee(string sChamp, string sValeur, string sRegle)
        {
            MessageBox.Show(this, string.Format(L._T_("Valeur refusée pour '{0}' : '{1}'\n{2}"), sChamp.TrimEnd(' ', ':'), sValeur, sRegle),
                L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Ecrit les paramètres saisis dans la sonde puis les relit ; rien n'est envoyé si une valeur est refusée.
        /// </summary>
        private bool _ecritureParametres(bool bMessageIfOk)
        {
            CSNXNBean bean;
            // All checks end before the first write, so a refused value leaves the probe
            // untouched.
            if (!_getParametresForm(out bean))
                return false;

            // The writes are sent in this fixed order, mode first. The model is never written, so
            // it stays as the probe reports it.
            KeyValuePair<string, string>[] ecritures = {
                new KeyValuePair<string, string>(CCommandSNXN.CMD_MODE, bean.Mode),
                new KeyValuePair<string, string>(CCommandSNXN.CMD_PRESSION4, _decimalToString(bean.Press4)),
                new KeyValuePair<string, string>(CCommandSNXN.CMD_PRESSION20, _decimalToString(bean.Press20)),
                new KeyValuePair<string, string>(CCommandSNXN.CMD_HAUT4, _decimalToString(bean.Haut4)),
                new KeyValuePair<string, string>(CCommandSNXN.CMD_HAUT20, _decimalToString(bean.Haut20)),
                new KeyValuePair<string, string>(CCommandSNXN.CMD_DEBIT4, _decimalToString(bean.Debit4)),
                new KeyValuePair<string, string>(CCommandSNXN.CMD_DEBIT20, _decimalToString(bean.Debit20)),
                new KeyValuePair<string, string>(CCommandSNXN.CMD_MASSEVOL, _intToString(bean.MasseVol)),
                new KeyValuePair<string, string>(CCommandSNXN.CMD_UNITE_DEBIT, bean.UniteDebit),
                new KeyValuePair<string, string>(CCommandSNXN.CMD_DECIMALES_DEBIT, _intToString(bean.NbreDecimalesDebit)),
                new KeyValuePair<string, string>(CCommandSNXN.CMD_OFFSET_HAUTEUR, _decimalToString(bean.OffsetNiveau)),
            };
            // Stops at the first write that gets no valid echo; writes already sent stay in the
            // probe.
            foreach (KeyValuePair<string, string> ecriture in ecritures)
            {
                if (_ecrireCmdSNXN(ecriture.Key, ecriture.Value) == null)
                {
                    MessageBox.Show(this, string.Format(L._T_("Echec écriture du paramètre '{0}' dans la sonde"), ecriture.Key), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Runs once every write has been echoed, even if the re-read below then fails.
            SetSettingsChanged(false);
            // The re-read replaces the fields with the probe's own values, so the screen shows
            // what was stored rather than what was typed.
            if (!_lectureParametres())
                return false;
            if (bMessageIfOk)
                MessageBox.Show(this, L._T_("Les paramètres ont été enregistrés dans la sonde."), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        private void btnLireParam_Click(object sender, EventArgs e)
        {
            _lectureParametres();
        }

        private void btnEcrireParam_Click(object sender, EventArgs e)
        {
            // Goes through the overridable entry point, asking for a confirmation message on
            // success.
            Enregistrer_Parametres(true);
        }
        #endregion

        #region Table hauteur/débit
        /// <summary>
        /// Lit la table de la sonde : "nl" donne le nombre de points, "Td[*,*]" les points
        /// "h1,d1;h2,d2;...".
        /// </summary>
        private bool _lectureTableHD()
        {
            // Both requests are sent before anything is checked. A missing reply or a point count
            // that cannot be read stops the read, and the grid is left as it was.
            string sNbPoints = _sendCmdSNXN(CCommandSNXN.CMD_TABLE_HD_LIRE_NBPTS);
            string sTable = _sendCmdSNXN(CCommandSNXN.CMD_TABLE_HD_LIRE);
            int iNbPoints;
            if (sNbPoints == null || sTable == null || !int.TryParse(sNbPoints, out iNbPoints))
            {
                MessageBox.Show(this, L._T_("Echec lecture tableau conversion hauteur débit !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            List<CPointHD> lstPoints = new List<CPointHD>();
            // Points are split on the read separator and empty entries are dropped, so a trailing
            // separator is harmless; each point is then split into height and flow on the table
            // separator.
            foreach (string sPoint in sTable.Split(new char[] { CCommandSNXN.CMD_READ_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] sValeurs = sPoint.Split(CCommandSNXN.CMD_TABLE_SEPARATOR);
                double dHauteur, dDebit;
                // Each point must have exactly two readable fields; one bad point stops the whole
                // read before the grid changes.
                if (sValeurs.Length != 2
                    || !double.TryParse(sValeurs[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dHauteur)
                    || !double.TryParse(sValeurs[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dDebit))
                {
                    MessageBox.Show(this, string.Format(L._T_("Point de la table hauteur/débit illisible : '{0}'"), sPoint), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                lstPoints.Add(new CPointHD(dHauteur, dDebit));
            }
            // The parsed count must match the announced one; an empty table with a count of 0 is
            // accepted.
            if (lstPoints.Count != iNbPoints)
            {
                MessageBox.Show(this, string.Format(L._T_("Table hauteur/débit incomplète : {0} points lus sur {1}"), lstPoints.Count, iNbPoints), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The grid and the count label are replaced only once every check has passed.
            _afficheTableHD(lstPoints);
            labelNbPoints.Text = string.Format(L._T_("{0} points dans la sonde"), iNbPoints);
            return true;
        }

        private void _afficheTableHD(List<CPointHD> lstPoints)
        {
            // Clearing happens before the null test, so a null list leaves an empty grid.
            dataGridViewHD.Rows.Clear();
            if (lstPoints == null)
                return;
            foreach (CPointHD point in lstPoints)
            {
                dataGridViewHD.Rows.Add(point.valHaut.ToString(CultureInfo.InvariantCulture), point.valDebit.ToString(CultureInfo.InvariantCulture));
            }
            // Leaves no row selected after the refill.
            dataGridViewHD.ClearSelection();
        }

        /// <summary>
        /// Lit les points saisis ; une ligne vide est ignorée, une ligne incomplète ou illisible est refusée.
        /// </summary>
        private bool _getTableHDForm(out List<CPointHD> lstPoints)
        {
            lstPoints = new List<CPointHD>();
            for (int iRow = 0; iRow < dataGridViewHD.Rows.Count; iRow++)
            {
                // Skips the empty entry row that the grid keeps for new input.
                if (dataGridViewHD.Rows[iRow].IsNewRow)
                    continue;
                string sHauteur = Convert.ToString(dataGridViewHD.Rows[iRow].Cells[0].Value, CultureInfo.InvariantCulture) ?? "";
                string sDebit = Convert.ToString(dataGridViewHD.Rows[iRow].Cells[1].Value, CultureInfo.InvariantCulture) ?? "";
                // A row with both cells blank is ignored. A row with only one blank cell fails the
                // parse below and is refused.
                if (sHauteur.Trim().Length == 0 && sDebit.Trim().Length == 0)
                    continue;

                decimal dHauteur, dDebit;
                if (!_parseDecimal(sHauteur, out dHauteur) || !_parseDecimal(sDebit, out dDebit))
                {
                    // The row number in the message starts at 1.
                    MessageBox.Show(this, string.Format(L._T_("Valeur refusée dans la table hauteur/débit (ligne {0}) : '{1}' / '{2}'"), iRow + 1, sHauteur, sDebit),
                        L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Values are parsed as decimal, with comma support, then converted to double.
                // Heights are not checked for order or duplicates.
                lstPoints.Add(new CPointHD((double)dHauteur, (double)dDebit));
            }
            return true;
        }

        /// <summary>
        /// Efface la table de la sonde puis écrit la colonne des hauteurs (Td[1,1]) et celle des débits (Td[1,2]).
        /// </summary>
        private bool _ecritureTableHD()
        {
            List<CPointHD> lstPoints;
            if (!_getTableHDForm(out lstPoints))
                return false;

            // The table is cleared before it is written. If a later write fails, the probe keeps
            // an empty or partial table.
            if (_sendCmdSNXN(CCommandSNXN.CMD_RAZ_TABLE_HD) == null)
            {
                MessageBox.Show(this, L._T_("Echec écriture table (Impossible de vider la table pour la remplir)"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // An empty grid only clears the probe's table, which the re-read then confirms.
            if (lstPoints.Count > 0)
            {
                List<string> hauteurs = new List<string>();
                List<string> debits = new List<string>();
                foreach (CPointHD point in lstPoints)
                {
                    hauteurs.Add(point.valHaut.ToString(CultureInfo.InvariantCulture));
                    debits.Add(point.valDebit.ToString(CultureInfo.InvariantCulture));
                }
                // Heights go in one command and flows in a second, each joined with the table
                // separator: points (h1,d1) and (h2,d2) are sent as h1,h2 then d1,d2.
                string sSeparateur = CCommandSNXN.CMD_TABLE_SEPARATOR.ToString();
                // The flows are not sent if the heights write fails.
                if (_sendCmdSNXN(CCommandSNXN.CMD_TABLE_HD_ECRIRE_H + string.Join(sSeparateur, hauteurs)) == null
                    || _sendCmdSNXN(CCommandSNXN.CMD_TABLE_HD_ECRIRE_D + string.Join(sSeparateur, debits)) == null)
                {
                    MessageBox.Show(this, L._T_("Echec écriture de la table hauteur/débit dans la sonde"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The read-back applies the count check, so the success message only appears when the
            // probe reports the points it was sent.
            if (!_lectureTableHD())
                return false;
            MessageBox.Show(this, L._T_("La table de conversion hauteur/débit a été enregistrée dans la sonde."), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        private void btnLireHD_Click(object sender, EventArgs e)
        {
            _lectureTableHD();
        }

        private void btnEcrireHD_Click(object sender, EventArgs e)
        {
            _ecritureTableHD();
        }

        /// <summary>
        /// Asks for confirmation first; after clearing, the table is re-read so the grid shows the
        /// empty table.
        /// </summary>
        private void btnRazHD_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, L._T_("Effacer la table hauteur/débit de la sonde ?"), L._T_("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (_sendCmdSNXN(CCommandSNXN.CMD_RAZ_TABLE_HD) == null)
            {
                MessageBox.Show(this, L._T_("Echec effacement de la table hauteur/débit"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _lectureTableHD();
        }
        #endregion

        #region Mesures
        /// <summary>
        /// Lit chaque commande et affiche sa valeur dans la zone correspondante ; "?" si la sonde ne répond pas.
        /// </summary>
        private void _lectureMesures(string[] commandes, TextBox[] zones)
        {
            // commandes and zones are parallel arrays. Each reply is handled on its own, so one
            // failed request does not stop the others.
            for (int i = 0; i < commandes.Length; i++)
            {
                string sValeur = _sendCmdSNXN(commandes[i]);
                PSetText(zones[i], sValeur ?? "?");
            }
        }

        private void btnLireMesures_Click(object sender, EventArgs e)
        {
            // Reads the four instant measures into their boxes, in matching order.
            _lectureMesures(new string[] { CCommandSNXN.CMD_INSTANT_P, CCommandSNXN.CMD_INSTANT_H, CCommandSNXN.CMD_INSTANT_D, CCommandSNXN.CMD_INSTANT_T },
                new TextBox[] { txtMesPression, txtMesHauteur, txtMesDebit, txtMesTemperature });
        }

        private void btnLireMesuresBrutes_Click(object sender, EventArgs e)
        {
            // The raw-measures page is removed when the option is absent, so this button is only
            // reachable when that option is given.
            _lectureMesures(new string[] { CCommandSNXN.CMD_BRUT_CAN_P, CCommandSNXN.CMD_BRUT_ONDULCAN_P, CCommandSNXN.CMD_BRUT_CAN_T, CCommandSNXN.CMD_BRUT_ONDULCAN_T, CCommandSNXN.CMD_BRUT_CNA_420 },
                new TextBox[] { txtBrutCanP, txtBrutOndulP, txtBrutCanT, txtBrutOndulT, txtBrutCna420 });
        }
        #endregion

        #region Mise à jour du logiciel
        /// <summary>
        /// En mode bootloader, seul l'onglet des informations (mise à jour) reste accessible.
        /// </summary>
        private void _enableTabPages(bool bEnabled)
        {
            // tabInfos is never disabled, so the update stays reachable whatever the mode.
            foreach (TabPage page in tabControlSNXN.TabPages)
            {
                if (page != tabInfos)
                    page.Enabled = bEnabled;
            }
            // When the pages are disabled, the info page is brought to the front so the update
            // controls are visible.
            if (!bEnabled)
                tabControlSNXN.SelectedTab = tabInfos;
        }

        private void btnMajLogiciel_Click(object sender, EventArgs e)
        {
            // Keeps a second update from starting while one is running.
            if (UpdateWorker.IsBusy)
                return;

            // The buttons are disabled before the worker starts, so the user cannot send commands
            // during the update.
            EnableButtons(false);
            ResetLabelState(ID_SONDE);
            UpdateWorker.RunWorkerAsync();
        }

        private void UpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. m_bBootloader_AtInit is passed by reference so the update
            // can read and change it, and UI calls made from there go through the Invoke paths
            // above.
            SoftUpdate_Mod420.SUpdate_AppliMod420(this, ID_SONDE, (BackgroundWorker)sender,
                FormPrinc.EMulticanal_Appli.Main, CAppliSNXN.Instance, true, ref m_bBootloader_AtInit);
        }

        private void UpdateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Clamps the reported percentage into the bar's range, e.g. 120 becomes Maximum.
            // ProgressBar.Value throws for values outside that range.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, e.ProgressPercentage));
        }
        #endregion

        /// <summary>
        /// Called from the constructor and on each language change, so the headers always follow
        /// the current language.
        /// </summary>
        void IFormLocalizable.OnLangChanged()
        {
            // les entêtes de colonnes ne passent pas par la traduction des contrôles
            dataGridViewHD.Columns[0].HeaderText = L._T_("Hauteur (m)");
            dataGridViewHD.Columns[1].HeaderText = L._T_("Débit");
        }
    }
}
