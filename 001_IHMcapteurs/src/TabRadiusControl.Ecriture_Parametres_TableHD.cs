/*
 * Reads settings from the form's controls, checks their ranges and writes them to a level sensor
 * through m_formPrinc.sendCommand. It also handles clock setting, height scaling, forced
 * measurements, the height/flow table, printing the central panel, and the labels that show how
 * often data is transmitted. The ecrit_* methods share one pattern. They build a space-separated
 * value string, then branch on _iTypeConn. When it is not 1, they send the command at once and
 * return "". When it is 1, they return a fragment headed by a RADIO_* keyword for the caller to
 * append to a larger command. A reply counts as successful only when it ends with C_FIN_REPONSE or
 * C_FIN_REPONSE2. _iTypeConn, _strAdRadio, _dTirantAirMemo and imgPanel are state shared by
 * several of these methods.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IHM_capteurs.Radius;
using IHM_capteurs.Formes;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs
{
    public sealed partial class TabRadiusControl : TabControlPere, IFormLocalizable
    {
        /// <summary>
        /// Retourne la chaine à envoyer pour l'écriture du seuil de validité des échos.
        /// A envoyer à la suite de la "grosse" chaine de commande.
        /// </summary>
        /// <returns></returns>
        private String ecrit_seuil_echo(bool bVersion_1_3_Min)
        {
          // Before version 1.3 the parameter does not exist, so the method contributes nothing and
          // sends nothing.
          if (!bVersion_1_3_Min) return "";

          String cmdSet = "";
          try
          {
            // Decimal.ToInt32 drops any fraction toward zero before the inclusive 1 to 50 check.
            // For example, 50.9 becomes 50 and is accepted, while 0.5 becomes 0 and is rejected.
            int seuil = Decimal.ToInt32(numericSeuilEchos.Value);
            if (seuil < 1 ||
                seuil > 50)
            { MessageBox.Show(this, String.Format(L._T_("Erreur le seuil de validité des échos doit être compris entre {0} et {1} : {2}.\nPas d'enregistrement possible !"), 1, 50, seuil), L._T_("Erreur saisie"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              Console.WriteLine("le seuil de validite des echos doit etre compris entre 1 et 50 : " + seuil);
              return "";
            }
            // The trailing space separates this value from whatever the caller appends next, so a
            // threshold of 12 yields "12 ".
            cmdSet = seuil.ToString() + " ";
          }
          catch (Exception e)
          {
            MessageBox.Show(this, L._T_("Echec écriture du seuil de validité des échos, vérifiez les valeurs saisies !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Console.WriteLine("Echec ecriture seuil de validite des echos : " + e.Message);
            return "";
          }
          // This test is reached only after validation succeeds, so cmdSet is not empty here. On
          // connection types other than 1 the value is sent directly and "" is returned even on
          // success, so nothing is appended. On type 1 the keyword fragment is returned instead,
          // e.g. RADIO_SEUIL_ECHO_VALIDE + " 12 ".
          if (cmdSet.Length != 0 && _iTypeConn != 1)
          {
            String retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_SETCONFIG_SEUIL_ECHO_VALIDE, _iTypeConn, _strAdRadio, " " + cmdSet));
            // A failed reply is only shown and logged. The caller still receives "", the same as
            // on success, so it cannot tell the two apart.
            if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
            {
              MessageBox.Show(this, L._T_("Echec écriture du seuil de validité des échos !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              Console.WriteLine("Echec ecriture seuil de validite des echos : " + retour);
            }
            return "";
          }
          else if (cmdSet.Length != 0)
          {
            return CCommandRadius.RADIO_SEUIL_ECHO_VALIDE + " " + cmdSet;
          }
          return "";
        }

        /// <summary>
        /// Envoie les commandes d'écriture des 2 unités.
        /// </summary>
        private void ecrit_unites(bool bVersion_1_3_Min)
        {
          // Both unit commands exist only from version 1.3 on.
          if (!bVersion_1_3_Min) return;

          // Units are sent only on connection type 0; any other type returns without a message.
          if (_iTypeConn != 0) return;

          // Indexing Items with SelectedIndex requires an item to be selected in both combo boxes.
          // With no selection the index is -1 and the lookup throws.
          String strUniteVol = cbBoxUnitesVolume.Items[cbBoxUnitesVolume.SelectedIndex].ToString();
          String strUniteTemps = cbBoxUnitesTemps.Items[cbBoxUnitesTemps.SelectedIndex].ToString();

          // Both writes are attempted even if the first fails. The local unit display is refreshed
          // by _MAJ_UnitesVolume only when both replies are accepted, so the screen never shows
          // units the device refused.
          bool bSuccesTot = true;
          //--- ecriture de l'unite de volume.
          String retour = m_formPrinc.sendCommand(CCommandRadius.CMD_SET_UNITE_VOLUME + " " + strUniteVol);
          // Each reply is checked separately, so a message box can appear for each failing unit.
          if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
          {
            bSuccesTot = false;
            MessageBox.Show(this, L._T_("Echec écriture de l'unité de volume !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Console.WriteLine("Echec ecriture unite de volume : " + retour);
          }
          //--- ecriture de l'unite de temps.
          retour = m_formPrinc.sendCommand(CCommandRadius.CMD_SET_UNITE_TEMPS + " " + strUniteTemps);
          if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
          {
            bSuccesTot = false;
            MessageBox.Show(this, L._T_("Echec écriture de l'unité de temps !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Console.WriteLine("Echec ecriture unite de temps : " + retour);
          }
          if (bSuccesTot)
          {
            //--- mise a jour des unités de volume et du temps
            _MAJ_UnitesVolume(strUniteVol, strUniteTemps);
          }
        }

        /// <summary>
        /// Retourne la chaine à envoyer pour l'écriture du tirant d'air en cas de défaut
        /// A envoyer à la suite de la "grosse" chaine de commande.
        /// </summary>
        /// <returns></returns>
        private String ecrit_distDefaut()
        {
            String cmdSet = "";
            try
            {
                // The entered distance is scaled by 1000 and rounded to a whole number before
                // sending; "2.5" becomes "2500 ". Math.Round on a double uses round-half-to-even,
                // so an exact half such as 2.0005 × 1000 may round down.
                cmdSet = (Math.Round(Util.ReadDouble(txtBoxDistDefaut.Text, -1) * 1000)).ToString() + " ";
            }
            catch (Exception e)
            {
                MessageBox.Show(this, L._T_("Echec écriture tirant d'air en cas de défaut, vérifiez les valeurs saisies !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Echec écriture tirant d'air en cas de défaut :" + e.Message);
                return "";
            }
            // Same direct-send versus fragment choice as the echo threshold. Here cmdSet is not
            // empty whenever this test is reached.
            if (cmdSet.Length != 0 && _iTypeConn != 1)
            {
                String retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_SETDISTDEFAUT, _iTypeConn, _strAdRadio, " " + cmdSet));
                if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
                {
                    MessageBox.Show(this, L._T_("Echec écriture tirant d'air en cas de défaut !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine("Echec écriture tirant d'air en cas de défaut :" + retour);
                }
                return "";
            }
            else if (cmdSet.Length != 0)
            {
              return CCommandRadius.RADIO_DIST_DEFAUT + " " + cmdSet;
            }
            return "";
        }

        /// <summary>
        /// Retourne la chaine à envoyer pour l'écriture de la configuration du mode normal 
        /// A envoyer à la suite de la "grosse" chaine de commande.
        /// </summary>
        /// <returns></returns>
        private String ecrit_configNormal()
        {
            String cmdSet = "";
            try
            {
                int periode;
                // The trackbar value becomes the third number of the command.
                int ft = trackBarN.Value;
                //periode
                periode = Decimal.ToInt32(numUpDownPAcq_normal.Value);
                // The unit combo sets the multiplier that turns the period into seconds: index 0
                // multiplies by 60 and index 1 by 3600. Any other index leaves the number
                // unchanged. For example, 15 with index 0 gives 900 seconds.
                if (cbBoxPAcq_normal.SelectedIndex == 0)
                    periode *= 60;
                if (cbBoxPAcq_normal.SelectedIndex == 1)
                    periode *= 3600;
                cmdSet = periode.ToString() + " ";
                // The limit is 43200 seconds (12 h). Thirteen hours (46800) or a zero period is
                // rejected, and returning "" discards the partly built cmdSet.
                if (periode <= 0 || periode > 3600 * 12) //12 H max
                {
                    String str = String.Format(L._T_("Erreur la période d'acquisition doit être comprise entre {0} min et {1} H : {2} (Mode normal).\nPas d'enregistrement possible !"), 1, 12, periode);
                    MessageBox.Show(this, str, L._T_("Erreur saisie"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine(str);
                    return "";
                }
                //frequence de transmission
                periode = Decimal.ToInt32(numUpDownFreqTrans_normal.Value);
                // periode is reused for the transmission count. calculeFreqTransmissionN treats
                // this count as the number of acquisition periods between transmissions.
                cmdSet += periode.ToString() + " ";

                // The int-to-decimal-to-int round trip leaves the trackbar value unchanged. The
                // final string has no trailing space, e.g. "900 4 3".
                periode = Decimal.ToInt32(ft);
                cmdSet += periode.ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, L._T_("Echec écriture configuration du mode normal, vérifiez les valeurs saisies !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Echec écriture configuration du mode normal :" + e.Message);
                return "";
            }
            // Type 1 returns RADIO_CONFIG_NORMAL + " 900 4 3" to the caller; any other type sends
            // CMD_SETCONFIG_NORMAL itself.
            if (cmdSet.Length != 0 && _iTypeConn != 1)
            {
                String retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_SETCONFIG_NORMAL, _iTypeConn, _strAdRadio, " " + cmdSet));
                if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
                {
                    String strErrconfignorm = String.Format(L._T_("Echec écriture configuration du mode normal !\n{0}"), retour);
                    MessageBox.Show(this, strErrconfignorm, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine(strErrconfignorm);
                }
                return "";
            }
            else if (cmdSet.Length != 0)
            {
              return CCommandRadius.RADIO_CONFIG_NORMAL + " " + cmdSet;
            }
            return "";
        }

        /// <summary>
        /// Retourne la chaine à envoyer pour l'écriture de la configuration du mode rapide (mode alerte)
        /// A envoyer à la suite de la "grosse" chaine de commande.
        /// </summary>
        /// <returns></returns>
        private String ecrit_configRapide()
        {
            String cmdSet = "";
            String retour = "";
            try
            {
                int periode;
                //periode
                periode = Decimal.ToInt32(numUpDownPAcq_rapide.Value);
                // Same minutes/hours conversion and 12-hour limit as the normal mode, applied to
                // the rapid-mode controls.
                if (cbBoxPAcq_rapide.SelectedIndex == 0)
                    periode *= 60;
                if (cbBoxPAcq_rapide.SelectedIndex == 1)
                    periode *= 3600;
                cmdSet = periode.ToString() + " ";
                if (periode <= 0 || periode > 3600 * 12) //12 H max
                {
                    String str = String.Format(L._T_("Erreur la période d'acquisition doit être comprise entre {0} min et {1} H : {2} (Mode normal).\nPas d'enregistrement possible !"), 1, 12, periode);
                    MessageBox.Show(this, str, L._T_("Erreur de saisie"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine(str);
                    return "";
                }
                //frequence de transmission
                periode = Decimal.ToInt32(numUpDownFreqTrans_rapide.Value);
                // The rapid-mode string keeps the same order as the normal mode: period in
                // seconds, transmission count, then trackBarA.
                cmdSet = cmdSet + periode.ToString() + " ";

                int ft = trackBarA.Value;
                periode = Decimal.ToInt32(ft);
                cmdSet += periode.ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, L._T_("Echec écriture configuration du mode rapide, vérifiez les valeurs saisies !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Echec écriture configuration du mode rapide :" + e.Message);
                return "";
            }
            if (cmdSet.Length != 0 && _iTypeConn != 1)
            {
                retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_SETCONFIG_ALERTE, _iTypeConn, _strAdRadio, " " + cmdSet));
                if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
                {
                    // The raw device reply is appended to the error text so the user can see what
                    // the sensor answered.
                    MessageBox.Show(this, L._T_("Echec écriture configuration du mode rapide !\n") + retour, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine("Echec écriture configuration du mode rapide :" + retour);
                }
                return "";
            }
            else if (cmdSet.Length != 0)
            {
              return CCommandRadius.RADIO_CONFIG_RAPIDE + " " + cmdSet;
            }
            return "";
        }

        /// <summary>
        /// Retourne la chaine à envoyer pour l'écriture de la configuration des seuils
        /// A envoyer à la suite de la "grosse" chaine de commande.
        /// </summary>
        /// <returns></returns>
        private String ecrit_seuils()
        {
            String cmdSet = "";
            try
            {
                // Seuil du mode rapide
                double seuilM = Util.ReadDouble(txtBoxLimite_rapide.Text, -1);
                // The rapid threshold comes first in the command and the normal threshold second.
                // Each is scaled by 1000 and rounded, so "1.2" and "0.8" give "1200 800".
                seuilM *= 1000;
                cmdSet = (Math.Round(seuilM)).ToString() + " ";
                // Seuil du Mode normal
                seuilM = Util.ReadDouble(txtBoxLimite_normal.Text, -1);
                // No range is checked for either threshold. A value Util.ReadDouble cannot read
                // only reaches the catch block if that helper throws.
                seuilM *= 1000;
                cmdSet += (Math.Round(seuilM)).ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, L._T_("Echec écriture seuils des modes normal et rapide, vérifiez les valeurs saisies !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Echec écriture seuils des modes normal et rapide :" + e.Message);
                return "";
            }
            // Same direct-send versus RADIO_CONFIG_SEUILS fragment choice as the other ecrit_*
            // methods.
            if (cmdSet.Length != 0 && _iTypeConn != 1)
            {
                String retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_SETCONFIG_SEUIL, _iTypeConn, _strAdRadio, " " + cmdSet));
                if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
                {
                    MessageBox.Show(this, L._T_("Echec écriture seuils modes normal et rapide !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine("Echec écriture seuils modes normal et rapide :" + retour);
                }
                return "";
            }
            else if (cmdSet.Length != 0)
            {
              return CCommandRadius.RADIO_CONFIG_SEUILS + " " + cmdSet;
            }
            return "";
        }

        /// <summary>
        /// Calcul de la fréquence de transmission pour le mode normal
        /// </summary>
        private void calculeFreqTransmissionN()
        {
            // The result is the period times the transmission count, kept in the unit chosen in
            // the combo box rather than converted to seconds. For example, 15 min × 4 is shown as
            // "(soit toutes les 60 min)". The combo must have a selection or the Items lookup
            // throws.
            int periode = Decimal.ToInt32(numUpDownPAcq_normal.Value);
            periode *= Decimal.ToInt32(numUpDownFreqTrans_normal.Value);
            labelTransN.Text = L._T_("(soit toutes les ") + periode + " " + cbBoxPAcq_normal.Items[cbBoxPAcq_normal.SelectedIndex].ToString() + ")";
        }

        /// <summary>
        /// Calcul de la fréquence de transmission pour le mode rapide
        /// </summary>
        private void calculeFreqTransmissionA()
        {
            // Rapid-mode counterpart of calculeFreqTransmissionN, reading the rapid-mode controls
            // and writing labelTransA.
            int periode = Decimal.ToInt32(numUpDownPAcq_rapide.Value);
            periode *= Decimal.ToInt32(numUpDownFreqTrans_rapide.Value);
            labelTransA.Text = L._T_("(soit toutes les ") + periode + " " + cbBoxPAcq_rapide.Items[cbBoxPAcq_rapide.SelectedIndex].ToString() + ")";
        }

        #region Evenements

        // Evenements générés par les modifications des valeurs du normal

        private void numUpDownPAcq_normal_ValueChanged(object sender, EventArgs e)
        {
            // Each change to an acquisition period, a transmission count or a period unit re-runs
            // the label calculation for its own mode, so labelTransN and labelTransA stay in step
            // with the controls.
            calculeFreqTransmissionN();
        }

        private void numUpDownPAcq_rapide_ValueChanged(object sender, EventArgs e)
        {
            calculeFreqTransmissionA();
        }

        private void numUpDownFreqTrans_normal_ValueChanged(object sender, EventArgs e)
        {
            calculeFreqTransmissionN();
        }

        private void numUpDownFreqTrans_rapide_ValueChanged(object sender, EventArgs e)
        {
            calculeFreqTransmissionA();
        }

        private void cbBoxPAcq_rapide_SelectedIndexChanged(object sender, EventArgs e)
        {
            calculeFreqTransmissionA();
        }

        private void cbBoxPAcq_normal_SelectedIndexChanged(object sender, EventArgs e)
        {
            calculeFreqTransmissionN();
        }

        /// <summary>
        /// surcharge de TabControlPere
        /// </summary>
        /// <param name="newValeur"></param>
        /// <returns></returns>
        public override bool MiseAHeure_Click(DateTime newValeur)
        {
            // Calcul du nombre de secondes écoulées depuis 1/1/1970
            TimeSpan ts = (newValeur - new DateTime(1970, 1, 1, 0, 0, 0));
            // TotalSeconds is truncated to whole seconds and formatted with the invariant culture,
            // so no fraction or locale separator is sent.
            String retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_SETTIME, _iTypeConn, _strAdRadio, " " + ((long)ts.TotalSeconds).ToString(CultureInfo.InvariantCulture)));
            // The seconds count is taken from a plain DateTime subtraction, which ignores
            // DateTime.Kind. No UTC conversion is done, so the device receives the clock of
            // whatever time base newValeur is in. The local display is updated through
            // updateDateTime only after the device accepts the value.
            if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
            {
                Console.WriteLine("Echec mise a l heure :" + retour);
                return false;
            }
            updateDateTime(newValeur);
            return true;
        }

        /// <summary>
        /// écoute de l'appui du bouton Mise à l'heure
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMiseAHeure_Click(object sender, EventArgs e)
        {
            // The entry dialog is modal and starts from the current local time. ShowDialog blocks
            // this handler until it closes.
            FormSaisieHeure formSaisieHeure = new FormSaisieHeure(this, System.DateTime.Now);
            formSaisieHeure.ShowDialog();
        }

        /// <summary>
        /// écoute de l'appui du bouton Mise en échelle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMiseEchelle_Click(object sender, EventArgs e)
        {
            // The dialog receives MiseEchelle_Click as its update delegate, the current height
            // text, and the bounds -16.0 and 16.0. It opens only when CanUseLastMesasure returns
            // true.
            FormSaisieVal.d_updateFormSaisieValue d_update = new FormSaisieVal.d_updateFormSaisieValue(MiseEchelle_Click);
            FormSaisieVal frmSaisie = new FormSaisieVal(this, txtBoxHauteur.Text, d_update, -16.0, 16.0);
            if (frmSaisie.CanUseLastMesasure()) frmSaisie.ShowDialog(this);
        }

        /// <summary>
        /// surcharge de TabControlPere
        /// </summary>
        /// <param name="newValeur_mm"></param>
        /// <returns></returns>
        public override bool MiseEchelle_Click(Double newValeur_mm, ContainerControl formSaisieValue)
        {
            // The new setting is the stored air-gap value plus the entered real value, both in
            // thousandths. With _dTirantAirMemo = 3000 and newValeur_mm = 250, the command carries
            // 3250 and the height box shows "0.25".
            Double valeur = 0;
            try
            {
                //
                // Envoi de la nouvelle valeur au capteur :
                // 1 lire le tirant d'air
                // 2 calculer la nouvelle valeur en fonction de la nouvelle valeur réelle saisie
                // 3 envoyer le nouveau tirant d'air calculé
                //
                valeur = newValeur_mm;

                String retour;
                // Zero stands for "no value stored yet". A genuine reading of exactly zero
                // therefore triggers a fresh instant measurement on every call.
                if (_dTirantAirMemo == 0)
                {
                    // Only connection type 0 can query an instant measurement here. Other types
                    // must wait for the stored value to be filled by an earlier reading.
                    if (_iTypeConn == 0)
                    {
                        retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_MES_INSTANT, _iTypeConn, _strAdRadio, ""));
                        if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
                        {
                            Console.WriteLine("Echec lecture anciennes valeurs pour la mise a l echelle :" + retour);
                            return false;
                        }
                        // The reply is split into lines and passed to Util.getReponseCourte with
                        // index 0 and "=". The text it returns is parsed with en-US rules, so a
                        // dot is the decimal separator.
                        retour = Util.getReponseCourte(retour.Split('\n'), 0, "=");
                        _dTirantAirMemo = Double.Parse(retour, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"));
                    }
                    else
                    {
                        MessageBox.Show(this, L._T_("Veuillez attendre une première lecture des mesures instantanées pour saisir la valeur réelle"), L._T_("Echec"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // The sum is rounded to a whole number before sending, with round-half-to-even as
                // for every Math.Round call here.
                retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_SETVAL_REELLE, _iTypeConn, _strAdRadio, " " + (Math.Round(_dTirantAirMemo + valeur).ToString())));
                if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
                {
                    // A rejected write is logged and the method returns false.
                    Console.WriteLine("Echec écriture mise a l echelle :" + retour);
                    return false;
                }
                else
                {
                    // ToString uses the current culture here, so the height box may show a comma
                    // as the decimal separator.
                    updateHauteurInst((valeur / 1000.0).ToString());
                }
            }
            catch (Exception e)
            {
                // Any exception from the query, the parse or the send ends up here, and the method
                // returns false.
                Console.WriteLine("Echec parse valeur reelle hauteur :" + txtBoxHauteur.Text + " : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// écoute de l'appui du bouton pour forcer une mesure.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnForceMesure_Click(object sender, EventArgs e)
        {
            // On success the user is told, and getMesuresInstant is called to refresh the instant
            // measurements.
            String retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_FORCE_MESURE, _iTypeConn, _strAdRadio, ""));
            if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
            {
                MessageBox.Show(this, L._T_("La demande de mesure forcée a échoué !"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Echec demande mesure :" + retour);
                return;
            }
            MessageBox.Show(this, L._T_("Lancement d'une mesure réussi"), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            getMesuresInstant();
        }

        #endregion

        #region HAUTEUR/DEBIT

        /// <summary>
        /// Lecture de la table H/D du capteur et affichage sur l'IHM
        /// </summary>
        private void lectureTableHD()
        {
            double val1;
            double val2;

            // && binds tighter than ||, so the reply is rejected when it lacks both terminators,
            // or lacks the height/flow marker, or lacks the echo marker.
            String retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_GETCONFIG, _iTypeConn, _strAdRadio, ""));
            if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2) || retour.IndexOf(CCommandRadius.REP_HAUTDEBIT) == -1 || retour.IndexOf(CCommandRadius.REP_ECHO) == -1)
            {
                MessageBox.Show(this, String.Format(L._T_("Echec lecture tableau conversion hauteur débit !\n{0}"), retour), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Echec lecture config :" + retour);
                return;
            }
            // Nettoyage du tableau
            dataGridViewHD.Rows.Clear();
            // Every occurrence of the height/flow marker is removed, and the text is cut at the
            // first echo marker. Any text that came before the height/flow marker is kept and
            // filtered only by the ':' test in the loop.
            retour = retour.Replace(CCommandRadius.REP_HAUTDEBIT, "");
            int ich2 = retour.IndexOf(CCommandRadius.REP_ECHO);
            retour = retour.Substring(0, ich2);

            // A leading newline is dropped before Trim, so the first Split entry is a table line
            // rather than an empty string.
            if (retour[0] == '\n') retour = retour.Substring(1);
            retour = retour.Trim();

            String[] listeValeur = retour.Split('\n');
            for (int i = 0; i < listeValeur.Length; i++)
            {
                try
                {
                    // Each line has the form "height:flow". The height is divided by 1000 and the
                    // flow is rounded to three decimals, so "1500 : 12.34567" becomes the row 1.5
                    // / 12.346. Lines without ':' are skipped, and lines that fail to parse are
                    // logged and skipped.
                    int ich = listeValeur[i].IndexOf(":");
                    if (ich == -1) continue;
                    val1 = Double.Parse(listeValeur[i].Substring(0, ich).Trim(), CultureInfo.GetCultureInfo("en-US")) / 1000.0;
                    val2 = Double.Parse(listeValeur[i].Substring(ich + 1).Trim(), CultureInfo.GetCultureInfo("en-US"));
                    val2 = Math.Round(val2, 3);
                    // Ajout des lignes dans le tableau
                    dataGridViewHD.Rows.Add(new Object[] { val1, val2 });
                }
                catch (Exception e)
                {
                    Console.WriteLine("Echec lecture tableau H/D : " + retour + " pour valeur = " + listeValeur[i] + "\n" + e.Message);
                }
            }
            // Rows are sorted by height (column 0) so the table reads in rising order before
            // InitTableHD redraws the curve. Write is disabled until the user edits or resets the
            // table.
            dataGridViewHD.Sort(dataGridViewHD.Columns[0], ListSortDirection.Ascending);
            dataGridViewHD.ClearSelection();
            // pour éviter la mise en surbrillance de la première ligne.
            dataGridViewHD.CurrentCell = null;

            // Affichage de la courbe
            InitTableHD();
            // grisayge du bouton d'écriture
            btnEcrireHD.Enabled = false;
        }
        
        /// <summary>
        /// Bouton pour forcer la lecture de la table H/D
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLireHD_Click(object sender, EventArgs e)
        {
            lectureTableHD();
        }

        /// <summary>
        /// écoute du bouton Ecrire une nouvelle table H/D
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEcrireHD_Click(object sender, EventArgs e)
        {
            int indice = 0;
            //--- Vidage de l'ancienne table
            String retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_RM_H2B, _iTypeConn, _strAdRadio, ""));
            if (!retour.EndsWith(CCommandRadius.C_FIN_REPONSE) && !retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
            {
              MessageBox.Show(this, String.Format(L._T_("Echec écriture table (Impossible de vider la table pour la remplir)\n{0}"), retour), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Erreur vidage table Hauteur/debit :" + retour);
                return;
            }
            //--- Recopie des valeurs de la table dans le radius
            Double hauteur;
            Double debit;
            // The loop also reaches the grid's empty new-entry row. Its null cells are skipped by
            // the following test.
            for (int ich = 0; ich < dataGridViewHD.Rows.Count; ich++)
            {
                if (dataGridViewHD.Rows[ich].Cells[0].Value == null ||
                    dataGridViewHD.Rows[ich].Cells[1].Value == null ||
                    dataGridViewHD.Rows[ich].Cells[0].Value.ToString().Length == 0 ||
                    dataGridViewHD.Rows[ich].Cells[1].Value.ToString().Length == 0)
                {
                    continue;
                }
                // On ne sauvegarde que si les 2 cellule de la ligne sont non vides
                if (dataGridViewHD.Rows[ich].Cells[0].Value.ToString().Length == 0 ||
                    dataGridViewHD.Rows[ich].Cells[1].Value.ToString().Length == 0)
                {
                    continue;
                }
                try
                {
                    // A comma is replaced by a dot and the text is parsed as en-US, so "1,5" and
                    // "1.5" both give 1.5. The height is then scaled by 1000 to 1500.
                    hauteur = Double.Parse(dataGridViewHD.Rows[ich].Cells[0].Value.ToString().Replace(",", "."), NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"));
                    hauteur *= 1000;
                    debit = Double.Parse(dataGridViewHD.Rows[ich].Cells[1].Value.ToString().Replace(",", "."), NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"));

                    // Heights must lie within ±32000 thousandths (±32 m in the message). Flows
                    // must lie within 0 to 65500 inclusive. A row outside these bounds is reported
                    // with its 1-based grid line and skipped without using an index.
                    if (hauteur < -32000 || hauteur > 32000)
                    {
                        MessageBox.Show(this, String.Format(L._T_("Erreur : La valeur de la hauteur doit être comprise entre {0} et {1} m, les valeurs suivantes ne seront pas enregistrées : {2} m/{3} (ligne:{4})"), -32, 32, (hauteur / 1000.0).ToString(), debit, (ich + 1).ToString()), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Console.WriteLine("Erreur valeur hauteur non comprise entre -32 et 32 m :" + hauteur);
                        continue;
                    }
                    if (debit < 0 || debit > 65500)
                    {
                        MessageBox.Show(this, String.Format(L._T_("Erreur : La valeur du débit doit être comprise entre {0} et {1}, les valeurs suivantes ne seront pas enregistrées : {2}/{3} (ligne:{4})"), 0, 65500, (hauteur / 1000.0).ToString(), debit, (ich + 1).ToString()), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Console.WriteLine("Erreur valeur debit non comprise entre 0 et 65500 :" + debit);
                        continue;
                    }
                    // indice is the device-side slot. It advances only on an accepted write, so
                    // stored rows stay contiguous from 0 even when grid rows are skipped or
                    // rejected. For example, 0.75 / 3.14159 at slot 2 is sent as " 2 750 3.142".
                    retour = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_ADD_H2B, _iTypeConn, _strAdRadio, " " + indice + " " + Math.Round(hauteur) + " " + Math.Round(debit, 3).ToString().Replace(',', '.')));
                    if (retour.EndsWith(CCommandRadius.C_FIN_REPONSE) || retour.EndsWith(CCommandRadius.C_FIN_REPONSE2))
                    {
                        indice++;
                    }
                    else
                    {
                        MessageBox.Show(this, String.Format(L._T_("Echec écriture table (ligne:{0})\n{1}"), (ich + 1).ToString(), retour), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Console.WriteLine("Echec ecriture ligne table Hauteur/debit :" + retour);
                    }
                    // At most 32 rows are stored. Any later grid rows are ignored without a
                    // message.
                    if (indice >= 32)
                        break;
                }
                catch (Exception ex)
                {
                    // A parse exception only logs; the row is skipped and the loop continues.
                    Console.WriteLine("Exception write H/D :" + ex.Message);
                }

            }
            // The table is re-read only when at least one row was stored; if none were, only the
            // per-row error messages are shown.
            if (indice > 0)
            {
                MessageBox.Show(this, L._T_("La table de conversion hauteur/débit a été enregistrée dans le radius."), L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                lectureTableHD();
            }
        }

        /// <summary>
        /// Effacement de l'affichage de la courbe et du tableau
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRazHD_Click(object sender, EventArgs e)
        {
            // Clearing the grid and curve allows a new table to be entered. Writing is re-enabled
            // only while connected on connection type 0.
            _clearDisplayedHD();
            if (m_formPrinc != null && m_formPrinc.IsConnect && _iTypeConn == 0)
            {
                btnEcrireHD.Enabled = true;
            }
        }

        private void _clearDisplayedHD()
        {
            // Clear Points :
            if (dataGridViewHD.Rows != null && dataGridViewHD.Rows.Count > 0) dataGridViewHD.Rows.Clear();
            // Only series 0 of the chart is cleared; the guards keep an empty chart from causing
            // an index error.
            if (chartHD.Series != null && chartHD.Series.Count > 0)
                chartHD.Series[0].Points.Clear();
        }

        #endregion

        #region Impression
        /// <summary>
        /// Impresion le panel couramment affiché
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImprimer_Click(object sender, EventArgs e)
        {
            //-----------------------------
            // Récupération de l'image du panel central :
            //    on ne peut pas imprimer le panel à proprement parler
            //    on crée donc un bitmap qui contienne le résultat du DrawToBitmap
            imgPanel = new Bitmap(panelCenter.Width, panelCenter.Height);

            // The panel's bitmap is stored in imgPanel because printdoc_PrintPage draws it later,
            // when the preview renders the page. It must therefore be captured before ShowDialog.
            panelCenter.DrawToBitmap(imgPanel, new Rectangle(0, 0, panelCenter.Width, panelCenter.Height));

            // l'impression sera faite par printdoc_PrintPage

            //---  ouvre l'aperçu avant impression.
            m_printdoc.DocumentName = L._T_("IHM capteurs - Radius");
            // Landscape is set on the document's default page settings before the preview renders,
            // so the preview and the print use the same orientation.
            m_previewDlg.Document = m_printdoc;
            m_previewDlg.Document.DefaultPageSettings.Landscape = true;

            // PrintPreviewDialog derives from Form, so the cast succeeds and the window title is
            // localized.
            PrintPreviewDialog p = m_previewDlg;
            Form ff = p as Form;
            if (ff != null)
            {
                ff.Text = L._T_("Aperçu avant impression");
            }
            m_previewDlg.ShowDialog();
        }

        /// <summary>
        /// Dessin de l'image du panel sur la page à imprimer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle pageBounds = e.PageBounds;
            // The image is stretched to the page with margins of 10 units at the sides and 20 at
            // top and bottom. Its aspect ratio is not kept.
            e.Graphics.DrawImage(imgPanel, 10, 20, pageBounds.Width - 20, pageBounds.Height - 40);

        }
        #endregion

        /// <summary>
        /// Permet de formater la case "débit" suivant la valeur saisie afin de lui ajouter le nombre de décimales suffisantes.
        /// 7.254     -> 7.254 
        /// 6.2       -> 6.200 
        /// 5.7258896 -> 5.726 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewHD_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
          // Row and column indexes are passed on as received, leaving _formatCellDebit to decide
          // which cells it formats.
          _formatCellDebit(e.RowIndex, e.ColumnIndex);
        }

  }
}
