/*
 * Runs the connection lifecycle and the parameter screen of the Radius tab. Timer ticks poll the
 * box: over USB they read the clock, the instant measures and the antenna address, and over radio
 * they ask for the base date and time. Both tick handlers skip their work while a background
 * worker is busy, and they call Deconnect_actions to tear down timers, workers and reception when
 * the link is lost. Configuration replies are parsed line by line into the parameter controls.
 * Saving checks the typed values first; over radio it then joins the ecrit_ fragments into one
 * send command. _iTypeConn and _strAdRadio choose the transport and address for every command.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.XPath;
using IHM_capteurs.Radius;
using IHM_capteurs.Utils;
using IHM_capteurs.i18n;
using Label = System.Windows.Forms.Label;
using Timer = System.Timers.Timer;

namespace IHM_capteurs
{
    public sealed partial class TabRadiusControl : TabControlPere, IFormLocalizable
    {
        

        /// <summary>
        /// Affiche ou cache les differents item du form en fonction de la version du firmware de l'Eco
        /// </summary>

        private void _adaptVersionFormItems()
        {
            // bFctEch means USB link, bFctVolSpa means the firmware state is not Off, and
            // bFctAllUnit needs both state On and USB.
            bool bFctEch, bFctVolSpa, bFctAllUnit;
            // The timer and worker callbacks can reach here from a non-UI thread, so the call is
            // re-queued on the UI thread with BeginInvoke and this pass returns at once.
            if (InvokeRequired)
            {
                var litvolspa = new d_adaptVersionFormItems(_adaptVersionFormItems);
                BeginInvoke(litvolspa);
                return;
            }

            bFctEch = _iTypeConn == (int)TYPE_CONNEX.USB;

            // Only State_On turns on bFctAllUnit, but any state other than State_Off already shows
            // the controls. For example, a radio link with state On shows the volume and unit
            // fields but leaves them disabled, because bFctEch is false.
            E3State state = _isFunctions_Version_1_3(); //==> different de Off si firmware version 1.3 ou plus
            bFctVolSpa = state != E3State.State_Off;
            bFctAllUnit = state == E3State.State_On && bFctEch;
            
            // C# chained assignment gives the same bFctVolSpa value to every property in the
            // chain, from right to left.
            labelSeuilEcho.Visible=labelPuissance.Visible=numericSeuilEchos.Visible                          =bFctVolSpa;
            groupMarcheArret.Visible=radioMarche.Visible=radioArret.Visible = cbBoxUnitesVolume.Visible=labelUnitVolumes.Visible
                =cbBoxUnitesTemps.Visible=labelUniteTemps.Visible=bFctVolSpa;

            // The run/stop radios and the unit combos are only editable when all unit functions
            // are available (state On over USB). Otherwise they stay visible but greyed out.
            radioMarche.Enabled=radioArret.Enabled = labelUnitVolumes.Enabled=labelUniteTemps.Enabled
                =cbBoxUnitesVolume.Enabled=cbBoxUnitesTemps.Enabled  =bFctAllUnit;

            txtBoxVolumeJourCourant.Visible =txtBoxVolumeJourPrecedent.Visible=labelVolumeJourCourant.Visible=labelVolumeJourPrecedent.Visible
                =labelUniteVolumeJourCourant.Visible=labelUniteVolumeJourPrecedent.Visible=bFctVolSpa;
            labelVolumeJourCourant.Enabled =labelVolumeJourPrecedent.Enabled=labelUniteVolumeJourCourant.Enabled=
                labelUniteVolumeJourPrecedent.Enabled=bFctAllUnit;

            // Clears the daily volume boxes whenever they cannot be refreshed, so values from an
            // earlier session or link are not left on screen.
            if (!bFctAllUnit)
                txtBoxVolumeJourCourant.Text=txtBoxVolumeJourPrecedent.Text="";

        }


        /// <summary>
        /// Actions a faire lors de la déconnection du boitier : arret timers, connexion socket etc
        /// </summary>
        /// <param name="bForce"> si vrai, force la déconnexion socket, si false on regarde avant</param>
        /// <returns></returns>

        public override bool Deconnect_actions(bool bForce)
        {
            //Annule les BGworkers s'ils sont occupés
            if (ReadFileCsvWorker.IsBusy)
                ReadFileCsvWorker.CancelAsync();
            // CancelAsync only asks the worker to stop. The worker must check its cancellation
            // flag itself, so it may still be running when this method goes on.
            if (ReadFileXmlWorker.IsBusy)
                ReadFileXmlWorker.CancelAsync();
            if (UpdateWorker.IsBusy)
                UpdateWorker.CancelAsync();


            //On désactive les timers
            if (_timerConnexion != null)
            {
                // Stop halts the Elapsed events and Close frees the timer. After this a new timer
                // object is needed for the next connection.
                _timerConnexion.Stop();
                _timerConnexion.Close();
            }

            //Si la tabpage détection tx Radio étaiit visible, arret timers recherche tx radio
            if (_bTabPageTramesRadioVisible)
                _stopTramesRadio();

            // Over USB the measure timer is stopped. Over radio the reception thread is stopped
            // instead, and the calling thread then sleeps 1.5 s, which also blocks the UI when
            // this runs on it.
            if (_iTypeConn == (int)TYPE_CONNEX.USB)
            {
                if (_timerMajMesInstant != null)
                    _timerMajMesInstant.Stop();
            }
            else
            {
                if (myThreadRec != null)
                {
                    myThreadRec.stopReception();
                    Thread.Sleep(1500);
                }
            }

            // The measure timer is closed on both paths, after the transport-specific stop above.
            if (_timerMajMesInstant != null)
                _timerMajMesInstant.Close();
            // Puts the tab back in its offline state: actions disabled, the read button
            // relabelled, the file-name field shown, the history erase and browse buttons hidden,
            // and the antenna and state labels reset.
            EnableButtons(false);
            btnLecture.Text = L._T_("Accès sauvegarde");
            labelFicXML.Visible = true;
            txtBoxNomFicHisto.Visible = true;
            btnEffaceHisto.Visible = false;
            btnParcourir.Visible = false;

            //Label antenne text mis à vide 
            labelAdAntenne.Text = L._T_("Aucune antenne");

            //Reset visu des etats boitier
            ResetLabelState(0);

            // The shown code returns true on every path. bForce is not read in this part of the
            // class.
            return true;
        }


        /// Timer : on fait la mise à jour des mesures instantannées toutes les 30 secondes

        private void OnTimedEvent_MesuresInstant(object source, ElapsedEventArgs e)
        {
            // A tick that comes while a CSV or XML read or an update is running is dropped, so
            // polling never competes with those transfers on the link.
            if (ReadFileCsvWorker.IsBusy || ReadFileXmlWorker.IsBusy || UpdateWorker.IsBusy) return;

            //Verification que les sockets sont toujours ouverts sinon on se deconnecte
            if (!m_formPrinc._multicanalClt.IsConnectToServer)
            {
                // If the multichannel client has lost its server, the main form is told first and
                // then the local teardown runs, and the tick ends.
                m_formPrinc.deconnexionBoitier();
                Deconnect_actions(true);
                return;
            }
            

            // The interval is forced to 30 s on every tick. On a running System.Timers.Timer,
            // setting Interval also restarts the countdown, so the next tick comes 30 s from now.
            _timerMajMesInstant.Interval =  30000;
            
            // USB polls the measures only when the main form reports a live connection. Every
            // other link type uses the tick to request the radio base date and time.
            if (_iTypeConn == (int)TYPE_CONNEX.USB)
            {
                //la comm via client MulticanalService doit être initialisee
                if (m_formPrinc.IsConnect) 
                    getMesuresInstant();
            }
            else //On en profite pour demander la date et l'heure de la base Radio
                getDateHeureBaseRadio();
        }

        /// <summary>
        /// /Timer de connexion, on lance la recup des infos produit
        /// </summary>

        private void OnTimedEvent_Connexion(object source, ElapsedEventArgs e)
        {
            //Est on occupé à copier un fichier histo en memoire eco os ???
            if (ReadFileCsvWorker.IsBusy || ReadFileXmlWorker.IsBusy || UpdateWorker.IsBusy) return;

            // Asks for the product information with a 2000 timeout argument. A false result counts
            // as a lost box and triggers the same two-step disconnect as the measure timer.
            if (!m_formPrinc._multicanalClt.AppliManager.RefreshInfoProduit(2000))
            {
                m_formPrinc.deconnexionBoitier();
                Deconnect_actions(true);
            }
        }
       

       

        /// <summary>
        /// Demande en TCP la mesure instantannée
        /// </summary>
        
        private void getMesuresInstant()
        {
            // Sends the get-time command. A reply that ends with neither of the two end-of-reply
            // markers is logged, and the whole poll is abandoned before the measure request.
            string strRep = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_GETTIME, _iTypeConn, _strAdRadio, ""),false);
            if (!strRep.EndsWith(CCommandRadius.C_FIN_REPONSE) && !strRep.EndsWith(CCommandRadius.C_FIN_REPONSE2))
            {
                Console.WriteLine("Timer mes instant ... recu reponse erreur MC : " + strRep);
                return;
            }
            double doubleVal = 0;
            // The clock value is read as seconds counted from 1970-01-01 00:00:00. A reply value
            // of 90 gives 1 min 30 s past that instant.
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            int i = strRep.IndexOf(":");

            // The value is the text after the first ':' and up to the next newline, trimmed. A
            // colon at position 0 or a missing newline is treated as malformed, and only the time
            // update is skipped.
            if (i >0)
            {
                strRep = strRep.Substring(i + 1);
                i = strRep.IndexOf('\n');
                if (i > 0)
                {
                    strRep = strRep.Substring(0, i);
                    strRep = strRep.Trim();
                    try
                    {
                        // Double.Parse without a culture uses the current thread culture here,
                        // unlike the measure fields below, which force en-US.
                        doubleVal = Double.Parse(strRep);
                        time = time.AddSeconds(doubleVal);
                        updateDateTime(time);
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine("Exception lecture heure formatage : " + strRep + "\nExcept=" + ex.Message);
                    }

                }
                else Console.WriteLine("Pb lecture heure reponse mal formatee :" + strRep);
            }
            else Console.WriteLine("Pb lecture heure reponse mal formatee :" + strRep);



            // Second request of the poll: the instant measures. It is only reached if the time
            // reply had a valid terminator, though a badly formed time value does not stop it.
            strRep = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_MES_INSTANT, _iTypeConn, _strAdRadio, ""),false);
            if (!strRep.EndsWith(CCommandRadius.C_FIN_REPONSE) && !strRep.EndsWith(CCommandRadius.C_FIN_REPONSE2))
            {
                Console.WriteLine("Timer mes instant ... recu reponse erreur MC : " + strRep);
                return;
            }

            // The reply is split into one field per line. At least 7 lines are needed to read
            // indexes 0, 1, 2, 5 and 6. Indexes 3 and 4 are not read here.
            string[] array = strRep.Split('\n');
            if (array.Length >= 7)
            {
                // Each field has its own try block, so one bad value is logged and the other
                // fields are still shown.
                string str = IHM_capteurs.Utils.Util.getReponseCourte(array, 0, "=");
                try
                {
                    // Distance arrives in millimetres with a '.' decimal point (en-US). For
                    // example "2500" is shown as 2.5.
                    double db = Double.Parse(str, CultureInfo.GetCultureInfo("en-US"));
                    updateTirantAirInst((db / 1000).ToString());
                }
                catch (Exception e)
                {
                    Console.WriteLine("Distance : Erreur parse reponse : " + str + ":" + e.Message);
                }

                str = IHM_capteurs.Utils.Util.getReponseCourte(array, 1, "=");
                try
                {
                    double db = Double.Parse(str, CultureInfo.GetCultureInfo("en-US"));
                    updateHauteurInst((db / 1000).ToString());
                }
                catch (Exception e)
                {
                    Console.WriteLine("Hauteur : Erreur parse reponse : " + str + ":" + e.Message);
                }

                // Flow is shown as received, rounded to 2 decimals. For example 12.3456 becomes
                // 12.35.
                str = IHM_capteurs.Utils.Util.getReponseCourte(array, 2, "=");
                try
                {
                    double db = Double.Parse(str, CultureInfo.GetCultureInfo("en-US"));
                    db = Math.Round(db, 2);
                    updateDebitInst(db.ToString());
                }
                catch (Exception e)
                {
                    Console.WriteLine("Debit : Erreur parse reponse : " + str + ":" + e.Message);
                }

                str = IHM_capteurs.Utils.Util.getReponseCourte(array, 5, "=");
                try
                {
                    // Temperature is in hundredths of a degree. For example 2367 becomes 23.67,
                    // then 23.7 after rounding to one decimal.
                    double db = Double.Parse(str);
                    db /= 100;// temp en centiemes degre
                    db = Math.Round(db, 1);
                    updateTemperatureInst(db.ToString());
                }
                catch (Exception e)
                {
                    Console.WriteLine("Temperature : Erreur parse reponse : " + str + ":" + e.Message);
                }

                str = IHM_capteurs.Utils.Util.getReponseCourte(array, 6, "=");
                try
                {
                    // Voltage is in millivolts. For example 12345 becomes 12.345, then 12.3 V.
                    double db = Double.Parse(str);
                    db /= 1000; // tension = millivolts
                    db = Math.Round(db, 1);
                    updateTensionInst(db);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Tension : Erreur parse reponse : " + str + ":" + e.Message);
                }

                // Daily volumes exist only when the firmware state is On. In every other state
                // updateVolumes gets -1 for both values, the same number ReadDouble is given as
                // its fallback below.
                if (_isFunctions_Version_1_3() == E3State.State_On)
                {
                    if (array.Length >= 9)
                    {
                        try
                        {
                            str = IHM_capteurs.Utils.Util.getReponseCourte(array, 8, "=");
                            // Index 8 is the current-day volume and index 9 the previous-day
                            // volume. Both are read with ReadDouble and a -1 fallback argument.
                            double vc = Util.ReadDouble(str, -1);//Volume courant
                            str = IHM_capteurs.Utils.Util.getReponseCourte(array, 9, "=");
                            double vp = Util.ReadDouble(str, -1);//Volume precedent
                            updateVolumes(vc, vp);
                        }
                        catch(Exception e)
                        {
                            Console.WriteLine("Erreur parse reponse 'volume' ': " + str+ "' :" + e.Message);
                        }
                    }
                    else Console.WriteLine("Erreur decodage reponse 'volume' : " + strRep + " contient " + array.Length+ " champs");
                }
                else
                {
                    // With the firmware state not On, both volumes are sent as -1.
                    updateVolumes(-1, -1);
                }
            }
            else Console.WriteLine("Erreur decodage reponse : "+strRep+ " contient "+array.Length+ " champs");

            //on met l'adresse d'antenne à jour, si antenne detectee ...
            string strRepAdAn = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_AD_ANTENNE, _iTypeConn, _strAdRadio, ""),false);
            // A reply ending in "erreur" means no antenna was found and the label is cleared.
            // Otherwise the command echo and all newlines are removed and the rest is shown as the
            // antenna address.
            if (strRepAdAn.EndsWith("erreur"))
            {
                //Label antenne text mis à vide 
                updateLabelAntenne("");
            }
            else
            {
                updateLabelAntenne(strRepAdAn.Replace(CCommandRadius.CMD_AD_ANTENNE,"").Replace("\n",""));
            }
        }
        

        /// <summary>
        /// Demande la lecture des parametres de configuration 
        /// </summary>

        private void btnChargePrm_Click(object sender, EventArgs e)
        {
            // Over USB the full configuration reply comes back in this call and is parsed at once.
            // Over radio the reply comes later through received data, so only a notice is shown
            // here.
            String sRepMC = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_GETCONFIG, _iTypeConn, _strAdRadio, ""),false);
            if (_iTypeConn == (int)TYPE_CONNEX.USB)
                _remplitOngletParam(sRepMC);
            else
            {
                //Des messages recus retardes via radio remplistront les champs dans le 'on event receive data'
                MessageBox.Show(this, L._T_("La demande de lecture des paramètres a été effectuée.\nLa réponse peut prendre plusieurs minutes, en fonction de la période de transmission des mesures ou au maximum 10 min"),
                    L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// maj des champs de l'onglet parametre 
        /// </summary>
        /// <param name="strReponseMC"></param>

        private void _remplitOngletParam(string strReponseMC)
        {
            // Can be called from the radio receive path, so it re-queues itself on the UI thread
            // with the reply string as its only argument.
            if (InvokeRequired)
            {
                var litvolspa = new d_remplitOngletParam(_remplitOngletParam);
                BeginInvoke(litvolspa,new Object[] { strReponseMC });
                return;
            }

            int i = 0;
            // Only a reply that ends with an end-of-reply marker and contains REP_DISTANCE is
            // parsed. Cutting the text at REP_DISTANCE makes that line index 0, and every field
            // below is found by its line index from there.
            if (strReponseMC.EndsWith(CCommandRadius.C_FIN_REPONSE) || strReponseMC.EndsWith(CCommandRadius.C_FIN_REPONSE2))
            {
                // Line map after the cut: 1 default distance, 3 normal period, 4 rapid period, 5
                // rapid threshold, 6 normal threshold, 7 normal send frequency, 8 rapid send
                // frequency, 9 N, 10 A, 11 echo threshold, 12 run/stop, 13 volume unit, 14 time
                // unit. Each field needs array.Length of at least its index plus one.
                if ((i = strReponseMC.IndexOf(CCommandRadius.REP_DISTANCE)) >= 0)
                {
                    string strRep1 = strReponseMC.Substring(i);
                    string[] array = strRep1.Split('\n');
                    string stri;

                    //Periode d'acquisition normale : converti en MINUTES
                    if (array.Length >= 4)
                    {
                        // The period is in seconds, possibly followed by a unit word, so only the
                        // text before the first space is parsed.
                        stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 3, ":");
                        stri = stri.Trim();
                        try
                        {
                            int val = 0;
                            i = stri.IndexOf(" ");
                            if (i > 0)
                                val = Int32.Parse(stri.Substring(0, i));
                            else
                                val = Int32.Parse(stri.Trim());

                            // Whole hours are shown in hours and anything else in minutes, using
                            // integer division. For example 7200 gives 2 hours (combo index 1),
                            // 5400 gives 90 minutes (index 0), and 90 gives 1 minute because the
                            // 30 s are dropped.
                            if ((val >= 3600) && (val % 3600) == 0)
                            {
                                //Periode normale CCD est un multiple d'heure
                                numUpDownPAcq_normal.Value = val / 3600;
                                cbBoxPAcq_normal.SelectedIndex = 1; //heure
                            }
                            else
                            {
                                //Periode normale CCD s'exprime en nb de minutes
                                numUpDownPAcq_normal.Value = val / 60;
                                // Setting NumericUpDown.Value outside its Minimum..Maximum throws
                                // ArgumentOutOfRangeException. The catch below logs it and leaves
                                // the control as it was.
                                cbBoxPAcq_normal.SelectedIndex = 0; //minute
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Echec formatage reponse periode normale : " + stri + "\nException:" + e.Message);
                        }
                    }
                    else
                        Console.WriteLine("Erreur decodage reponse Periode Normale =" + strRep1);



                    //Nb d'acq des mesures du mode normal, les N premieres dans la période
                    if (array.Length >= 10)
                    {
                        stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 9, ":");
                        try
                        {
                            // TrackBar.Value also throws for a value outside its range, so an
                            // out-of-range count from the box is logged and not shown.
                            int val = Int32.Parse(stri);
                            trackBarN.Value = val;
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Echec parse reponse nb acq par mesure mode Normal : chaine recue = " + stri + "\nErreur :" + e.Message);
                        }
                    }
                    else
                        Console.WriteLine("Erreur decodage reponse nb acq Normale =" + strRep1);

                    //Seuil du mode normal
                    if (array.Length >= 7)
                    {
                        stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 6, ":");
                        try
                        {
                            // Thresholds arrive in millimetres and are shown in metres, formatted
                            // with the current culture. For example 1500 gives 1.5.
                            double val = Double.Parse(stri);
                            val /= 1000;
                            txtBoxLimite_normal.Text = val.ToString();
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Echec parse reponse seuil mode Normal : ch recu=" + stri + " \nException=" + e.Message);
                        }
                    }
                    else
                        Console.WriteLine("Erreur decodage reponse seuil Normal =" + strRep1);

                    //Freq de transmission des mesures pour le mode normal
                    if (array.Length >= 8)
                    {
                        stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 7, ":");
                        try
                        {
                            int val = Int32.Parse(stri);
                            numUpDownFreqTrans_normal.Value = val;
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Echec parse reponse freq transmiss mode Normal : chaine recue = " + stri + "\nErreur :" + e.Message);
                        }
                    }
                    else
                        Console.WriteLine("Erreur decodage reponse freq Normale =" + strRep1);

                    //Periode d'acquisition mode rapide converti en MINUTES
                    if (array.Length >= 5)
                    {
                        stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 4, ":");
                        try
                        {
                            int val = 0;
                            i = stri.IndexOf(" ");
                            if (i > 0)
                                val = Int32.Parse(stri.Substring(0, i));
                            else
                                val = Int32.Parse(stri.Trim());

                            // Same seconds-to-hours-or-minutes rule as the normal period, applied
                            // to the rapid-mode controls.
                            if ((val >= 3600) && (val % 3600) == 0)
                            {
                                //Periode rapide est un multiple d'heure
                                numUpDownPAcq_rapide.Value = val / 3600;
                                cbBoxPAcq_rapide.SelectedIndex = 1; //heure
                            }
                            else
                            {
                                //Periode rapide s'exprime en nb de minutes
                                numUpDownPAcq_rapide.Value = val / 60;
                                cbBoxPAcq_rapide.SelectedIndex = 0; //minute
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Echec formatage reponse periode Rapide :" + stri + "\nException:" + e.Message);
                        }
                    }
                    else
                        Console.WriteLine("Erreur decodage reponse Periode rapide =" + strRep1);


                    //Nb d'acq des mesures du mode rapide
                    if (array.Length >= 11)
                    {
                        stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 10, ":");
                        try
                        {
                            int val = Int32.Parse(stri);
                            trackBarA.Value = val;
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Echec parse reponse nb acq par mesure mode Rapide : chaine recue = " + stri + "\nErreur :" + e.Message);
                        }
                    }
                    else
                        Console.WriteLine("Erreur decodage reponse nb acq rapide =" + strRep1);

                    //Seuil du mode rapide
                    if (array.Length >= 6)
                    {
                        stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 5, ":");
                        try
                        {
                            double val = Double.Parse(stri);
                            val /= 1000;
                            txtBoxLimite_rapide.Text = val.ToString();
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Echec parse reponse seuil mode Rapide : ch recu=" + stri + " \nException=" + e.Message);
                        }
                    }
                    else
                        Console.WriteLine("Erreur decodage reponse seuil rapide =" + strRep1);


                    //Freq de transmission des mesures pour le mode rapide
                    if (array.Length >= 9)
                    {
                        stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 8, ":");
                        try
                        {
                            int val = Int32.Parse(stri);
                            numUpDownFreqTrans_rapide.Value = val;
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Echec parse reponse freq transmiss mode Rapide : chaine recue = " + stri + "\nErreur :" + e.Message);
                        }
                    }
                    else
                        Console.WriteLine("Erreur decodage reponse freq rapide =" + strRep1);

                    //Valeur par défaut en cas de défaut 
                    if (array.Length >= 2)
                    {
                        stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 1, ":");
                        try
                        {
                            // The default distance is converted from millimetres to metres for the
                            // text box. btnSavePrm later checks this value against 0..16 m.
                            double val = Double.Parse(stri);
                            txtBoxDistDefaut.Text = (val / 1000).ToString();
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Echec parse reponse distance par défaut : ch recu=" + stri + " \nException=" + e.Message);
                        }
                    }
                    else
                        Console.WriteLine("Erreur decodage reponse distance par defaut =" + strRep1);


                    // Echo threshold, run/stop state and units are only parsed when the firmware
                    // state is On. With other states these controls keep their old values.
                    if (_isFunctions_Version_1_3() == E3State.State_On)
                    {
                        //val seuil puissance echo
                        if (array.Length >= 12)
                        {
                            stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 11, ":");
                            try
                            {
                                numericSeuilEchos.Value = Int32.Parse(stri);
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine("Echec parse reponse SeuilEchos : chaine recue = " + stri + "\nErreur :" + e.Message);
                            }
                        }
                        else
                            Console.WriteLine("Erreur decodage reponse SeuilEchos = " + strRep1);

                        //val marche/arret

                        if (array.Length >= 13)
                        {
                            stri = IHM_capteurs.Utils.Util.getReponseCourte(array, 12, ":");
                            // Only the word "marche", in any letter case, counts as running. Any
                            // other text, an empty field included, sets the stopped state.
                            _bEnMarche = stri.Equals("marche", StringComparison.OrdinalIgnoreCase);
                            radioMarche.Checked = _bEnMarche;
                            radioArret.Checked = !_bEnMarche;
                            // Util_forms.SetMarcheArretColors receives both radio buttons through
                            // in parameters.
                            Util_forms.SetMarcheArretColors(_bEnMarche ? E3State.State_On : E3State.State_Off, in radioMarche, in radioArret);
                        }
                        else
                            Console.WriteLine("Erreur decodage reponse 'marche/arret' = " + strRep1);

                        string strUV,strUT;
                        if (array.Length >= 14)
                        {
                            // A missing unit line sets that unit to null. The unit refresh below
                            // only runs when both units were received, though the time-unit combo
                            // text is still set on its own.
                            strUV = IHM_capteurs.Utils.Util.getReponseCourte(array, 13, ":");
                        }
                        else
                        {
                            Console.WriteLine("Erreur decodage reponse 'Unite de volume' = " + strRep1);
                            strUV = null;
                        }

                        if (array.Length >= 15)
                        {
                            strUT = IHM_capteurs.Utils.Util.getReponseCourte(array, 14, ":");
                            cbBoxUnitesTemps.Text = strUT;
                        }
                        else
                        {
                            Console.WriteLine("Erreur decodage reponse 'Unite de temps' = " + strRep1);
                            strUT = null;
                        }

                        if((strUV!=null) && (strUT!= null))
                            _MAJ_UnitesVolume(strUV, strUT);

                    }
                }
            }
        }


        //MAJ tous les champs d'unité de volume à partir de "litres" et "jours"
        private void _MAJ_UnitesVolume(string sUniteVolume, string sUniteTemps)
        {
            // Builds the flow unit as volume/time. For example "litres" and "jours" give
            // "litres/jours", and the header text then reads "Débit (litres/jours)" after
            // translation.
            string sUniteDeb=sUniteVolume+'/'+sUniteTemps;
            string sUniteDebitIHM = string.Format(L._T_("Débit ({0})"),sUniteDeb);
            
            cbBoxUnitesVolume.Text = sUniteVolume;

            //Onglet Communication
            labelUniteVolumeJourCourant.Text = labelUniteVolumeJourPrecedent.Text=sUniteVolume;

            //Onglet Mesures
            labelUniteDebit.Text = sUniteDeb;

            //Onglet Historique
            dataGridViewHisto.Columns[5].HeaderText = sUniteDebitIHM; //onglet historique
            // The history chart title is only changed when series 4 is the one selected in
            // comboVoieGraphe. The ChartAreas count check avoids indexing an empty collection.
            if (chartHistorique.ChartAreas.Count > 0)
            {
                if (comboVoieGraphe.SelectedIndex == 4)
                    chartHistorique.ChartAreas[0].AxisY.Title = sUniteDebitIHM;
            }

            //Onglet Historique journalier
            dataGridViewHD.Columns[1].HeaderText = sUniteDebitIHM;
            if (chartHD.ChartAreas.Count > 0)
                chartHD.ChartAreas[0].AxisY.Title = sUniteDebitIHM;

            //Onglet Comptages par voie
            dataGridSurverses.Columns[2].HeaderText = L._T_("Volume (") + sUniteVolume+")";



        }


        private string _get_CurrentTitleUniteDebit()
        {
            // Falls back to the plain "Débit" title when the firmware state is not On or either
            // unit combo has no selection (SelectedIndex -1). Otherwise it builds the title from
            // the selected combo items, not from their Text.
            if ((_isFunctions_Version_1_3() != E3State.State_On) || (cbBoxUnitesVolume.SelectedIndex == -1) || (cbBoxUnitesTemps.SelectedIndex == -1))
                return L._T_("Débit");

            string strUV = cbBoxUnitesVolume.Items[cbBoxUnitesVolume.SelectedIndex].ToString();
            string strUT = cbBoxUnitesTemps.Items[cbBoxUnitesTemps.SelectedIndex].ToString();
            string strDeb = strUV + '/' + strUT;
            return string.Format(L._T_("Débit ({0})"), strDeb);
        }


        /// <summary>
        /// Ecrit les parametres usine puis relit la configuration
        /// </summary>

        private void btnConfigUsine_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless the user confirms. Answering No returns at once.
            if (MessageBox.Show(L._T_("Etes-vous sûr de vouloir écrire les paramètres de configuration usine dans le Radius ?"), L._T_("Confirmation"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            // A failed reset shows an error but does not stop the method, and the configuration is
            // read back anyway.
            string sRepReset = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_RESET_CONF, _iTypeConn, _strAdRadio, ""), false);
            if (!sRepReset.EndsWith(CCommandRadius.C_FIN_REPONSE) && !sRepReset.EndsWith(CCommandRadius.C_FIN_REPONSE2))
            {
                MessageBox.Show(this, String.Format(L._T_("Echec écriture configuration usine !\n{0}"), sRepReset),
                    L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Echec ecriture configuration usine : " + sRepReset);
            }

            //Relecture de la configuration
            String sRepMC = m_formPrinc.sendCommand(CCommandRadius.getCommand(CCommandRadius.CMD_GETCONFIG, _iTypeConn, _strAdRadio, ""), false);
            // Over USB the read-back reply is parsed at once and the method ends here.
            if (_iTypeConn == (int)TYPE_CONNEX.USB)
            {
                _remplitOngletParam(sRepMC);
                return;
            }

            // Over radio the reset reply is checked again. On failure the user gets the error and
            // no information notice; on success they are told the change arrives later.
            if (!sRepReset.EndsWith(CCommandRadius.C_FIN_REPONSE) && !sRepReset.EndsWith(CCommandRadius.C_FIN_REPONSE2))
            {
                MessageBox.Show(this, String.Format(L._T_("Echec écriture configuration usine !\n{0}"), sRepReset),
                    L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Echec ecriture configuration usine :" + sRepReset);
                return;
            }

            MessageBox.Show(this, L._T_("La demande d'écriture des paramétrages usine a été effectuée.\nLa réponse peut prendre plusieurs minutes, en fonction de la période de transmission des mesures ou au maximum 10 min"),
                L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        

       
        //Enregistre les parametres, ecrit la config dans le boitier

        private void btnSavePrm_Click(object sender, EventArgs e)
        {
            try
            {
                // Commas are turned into points and the text is parsed as en-US, so both "2,5" and
                // "2.5" give 2.5. A parse error goes to the catch below.
                var sr = Double.Parse(txtBoxDistDefaut.Text.Replace(",", "."), CultureInfo.GetCultureInfo("en-US"));
                // The default distance must lie between 0 and 16 m, bounds included. Values
                // outside stop the save before anything is sent.
                if ((sr < 0) || (sr > 16))
                {
                    string strErr =
                       String.Format(L._T_("Erreur de saisie de la valeur du tirant d'air en cas de défaut (doit être comprise entre {0} et {1}m)", 0,
                                           16)
                                     + " : " + sr);
                    MessageBox.Show(this, strErr, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine(strErr);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, String.Format(L._T_("Erreur de saisie de la valeur du tirant d'air en cas de défaut (doit être comprise entre {0} et {1}m)", 0,
                                                        16)), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Erreur valeur en cas de defaut (doit etre comprise entre 0 et16m) :" + ex.Message);
                return;
            }

            try
            {

                // Both thresholds must lie between -32 and 32 m. ReadDouble receives -1 as its
                // fallback argument for text it cannot read.
                double val1 = IHM_capteurs.Utils.Util.ReadDouble(txtBoxLimite_rapide.Text, -1);
                if ((val1 < -32) || (val1 > 32))
                {
                    string strErr = string.Format(L._T_("Erreur valeur d'activation du mode rapide (doit être comprise entre {0} et {1}m) : {2}"), -32,
                        32, val1);
                    MessageBox.Show(this,strErr, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine(strErr);
                    return;
                }

                double val2 = IHM_capteurs.Utils.Util.ReadDouble(txtBoxLimite_normal.Text, -1);
                if ((val2 < -32) || (val2 > 32))
                {
                    string strErr = string.Format(L._T_("Erreur valeur d'activation du mode normal (doit être comprise entre {0} et {1}m) : {2}"),
                        -32, 32, val2);
                    MessageBox.Show(this, strErr, L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine(strErr);
                    return;
                }

                // The normal-mode threshold may not be above the rapid-mode threshold. For example
                // rapid 1.5 and normal 2.0 are rejected; equal values are accepted.
                if (val2> val1)
                {
                    MessageBox.Show(this, 
                        L._T_("Erreur : La valeur d'activation du mode normal doit être inférieure ou égale à celle du mode rapide"), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Console.WriteLine("Erreur valeur de seuil rapide < seuil normal :" + val1 + "<" + val2);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,string.Format(L._T_("Erreur vérifiez les valeurs d'activation des modes normal et rapide (doivent être comprises entre {0} et {1}m)"), 
                    0, MAX_DISTANCE), L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Erreur valeur de seuil rapide erronée (doit etre comprise entre 0 et 3.2m) :" + ex.Message);
                return;
            }

            // The four ecrit_ calls always run in this order. Their returned strings are the
            // fragments joined into the radio command below.
            var sNormal = ecrit_configNormal();
            var sRapide = ecrit_configRapide();
            var sSeuils = ecrit_seuils();
            var sDistDef = ecrit_distDefaut();

            bool bVolSpa = false;
            if (_isFunctions_Version_1_3() == E3State.State_On)
                bVolSpa = true;

            // The echo-threshold fragment and the units are only included when the firmware state
            // is On, and ecrit_unites' return value is not used.
            var sSeuilEch = ecrit_seuil_echo(bVolSpa);
            ecrit_unites(bVolSpa);

            if (bVolSpa)
            {
                //Si firmware version 1.3
                _setMarcheArret(radioMarche.Checked,false);
            }

            // Over radio every fragment becomes part of one send command for the radio address.
            // 0x3005 is an int, so it is added as decimal digits, not as hex text.
            if (_iTypeConn == (int)TYPE_CONNEX.RADIO)
            {
                string sRep;
                string sSaveRadioHead2 = "";

                sSaveRadioHead2 = CCommandRadius.CMD_SEND_RADIO + ' ' + _strAdRadio + ' ' + 0x3005;

                // An empty fragment ends the save with no message and no command sent.
                if (sNormal.Length == 0) { return; }
                sSaveRadioHead2 += ' ' + sNormal;

                if (sRapide.Length == 0) { return; }
                sSaveRadioHead2 += ' ' + sRapide;

                if (sSeuils.Length == 0) { return; }
                sSaveRadioHead2 += ' ' + sSeuils;

                if (sDistDef.Length == 0) { return; }
                sSaveRadioHead2 += ' ' + sDistDef;

                if (bVolSpa)
                {
                    if (sSeuilEch.Length == 0) { return; }
                    sSaveRadioHead2 += ' ' + sSeuilEch;
                }

                //V1.0.5 : La RAdius est arretee apres config par  radio
                sSaveRadioHead2 += ' ' + CCommandRadius.RADIO_CONFIG + ' ' + CCommandRadius.RADIO_MSG_FIN;
                
                // A reply with an end-of-reply marker only means the command was accepted. The
                // configuration itself reaches the device later, which the notice tells the user.
                sRep = m_formPrinc.sendCommand(sSaveRadioHead2, false);
                if (sRep.EndsWith(CCommandRadius.C_FIN_REPONSE) || sRep.EndsWith(CCommandRadius.C_FIN_REPONSE2))
                {
                    //L'écho est reçu par MC, on arrete la radius			
                    MessageBox.Show(this, L._T_("La configuration sera envoyée par radio dans le radius dans un délai de maximum 10 min, en fonction de la période de transmission des mesures"),
                        L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                MessageBox.Show(this, string.Format(L._T_("Echec écriture configuration, erreur de communication avec la base radio\n{0}"), sRep), 
                    L._T_("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Erreur enregistrement configuration :" + sRep);
            }
            else
            {
                // With any other link type no combined command is built here. The user gets the
                // text CParaErrModIHM.GetErrorName returns for this fixed code, shown as
                // information.
                MessageBox.Show(this, CParaErrModIHM.GetErrorName(-65499, null, null),
                    L._T_("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    }
}
