/*
 * Draws a static diagram of a radar's measurement settings on a fixed-size dialog: a vertical
 * distance axis on the left, a level axis 700 pixels to its right, horizontal bands for the useful
 * measuring range, full scale and current reading, and a sketch of the sensor on top.
 * SetRadarSettings stores the values. On each paint, OnPaint hands the Graphics to _drawGraphic,
 * which builds a list of shape objects through _initGraph and then draws them in list order.
 * _initGraph moves an x cursor left to right, and each _calc_ helper adds its labels and advances
 * the cursor by the widest text it placed, so columns never overlap. A flag taken under a lock
 * suppresses painting between ResizeBegin and ResizeEnd.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Resources;

using IHM_capteurs.Graphs.PGraphics;

using IHM_capteurs.i18n;
using IHM_capteurs.Utils;

namespace IHM_capteurs.Graphs
{
    public sealed partial class FormRadarsGraphic : Form, IFormLocalizable
    {
        /// <summary>
        /// Guards m_isDrawingEnabled so that the test and the clear in _lockDrawingEnabled happen
        /// as one step.
        /// </summary>
        readonly object m_Locker = new object();
        /// <summary>
        /// True when a paint may start; cleared while a paint runs and while the user drags the
        /// window border.
        /// </summary>
        volatile bool m_isDrawingEnabled = true; 


        TabControlRadar m_TabControlRadar; // ensemble des onglets des capteurs seclectionnés
        /// <summary>
        /// Outer size of the form, refreshed by the Resize handler and passed into every PGContext;
        /// it stays at zero until a Resize event fires.
        /// </summary>
        Size m_GraphicSize;
        /// <summary>
        /// Display list of shapes; null until the first paint, then filled by _initGraph and drawn
        /// in insertion order, so later entries paint over earlier ones.
        /// </summary>
        List<BaseObjet> m_lstObject;

        #region Parametres
        // Paramètres récupérés depuis le Radar
        bool m_bCR420;
        bool m_bRabattementCR420;
        int m_uPleineEchelleMin_mm;
        int m_uPleineEchelleMax_mm;
        int m_uPleineEchelle_mm;

        // Données calculées (simplifications)
        int m_iPleineEchelleMin;
        int m_iPleineEchelleMax;

        // Mesures
        int m_iTirantAirActuel_mm;
        int m_iTirantAirMin;
        int m_iTirantAirMax;
        int m_iMesureActuelle;
        int m_iPlageMesuresUtiles1_mm;
        int m_iPlageMesuresUtiles2_mm;
        #endregion
       
        #region Dimensionnement

        /// <summary>
        /// Only offsets the sensor sketch: both radar branches place it at x + 350 - 50 = x + 300.
        /// </summary>
        const int LINE_DY = 50;

        const int GRAPH_DX = 700;
        const int GRAPH_DY = 750;

        /// <summary>
        /// Sensor body is 100 by 25 pixels; the arc of the first sensor shape sits in a 66 by 41
        /// box.
        /// </summary>
        const int DX_RADAR = 100;
        const int DY_RADAR = 25;
        const int DX_RADAR_CIRCLE = 66;
        const int DY_RADAR_CIRCLE = 41;

        const int DELTA_SEPAR = 5;
        const int DELTA_RADAR_Y = 15;
        const int LINE1_RADAR = 12;

        const int LINE2_LIBELLES = 43;
        /// <summary>
        /// The graph spans LINE3_GRAPH_START to LINE9_GRAPH_END: 68 + GRAPH_DY (750) = 818, and
        /// LINE_GRAPH_MIDDLE is 68 + 375 = 443.
        /// </summary>
        const int LINE3_GRAPH_START = 68;
        const int LINE9_GRAPH_END = 818;
        const int LINE_GRAPH_MIDDLE = 443;

        const int COL1_START_SCHEMA = 5;

        #region Libellés
        /// <summary>
        /// Left-hand labels end with a dash and right-hand labels start with one, so the dash
        /// points toward the axis being labelled.
        /// </summary>
        const string FORMAT_MILLI_METERS_LEFT = "{0} mm -";
        const string FORMAT_MILLI_METERS_RIGHT = "- {0} mm";

        const string FORMAT_METRES = "{0} m -";

        const string FORMAT_4MA_0MM_RIGHT = "- 4 mA - 0 mm";
        const string FORMAT_20MA_xMM_RIGHT = "- 20 mA - {0} mm";

        const string FORMAT_4MA_xMM_LEFT = "4 mA - ";
        const string FORMAT_20MA_xMM_LEFT = "20 mA - ";

		#endregion

		#endregion

		#region Initialisation
		/// <summary>
		/// Translates the title through the main form's language loader, takes the main form's size
		/// and centres on it, then keeps the tab control, which supplies the modal flag, the
		/// measurement validity test and the selected product id.
		/// </summary>
		public FormRadarsGraphic(TabControlRadar tabControlRadar)
        {
            InitializeComponent();

            FormPrinc form = tabControlRadar.GetFormPrinc();

            string szTitle = Localizer.Translate("Représentation graphique des paramètres");
            form.GetLangLoader().TranslateForm(this, true, szTitle, false);

            Size = form.Size;
            IHM_capteurs.Utils.Util_forms.CenterForm(this, form);

            m_TabControlRadar = tabControlRadar;
        }

        /// <summary>
        /// Must run before the first paint: _calcPosY divides by max minus min full scale, which is
        /// zero while these fields hold their defaults. When IsformRadarsGraphique_Modal returns
        /// true the list built at the first paint is kept, so values set after it do not appear.
        /// </summary>
        public void SetRadarSettings(bool bCR420, bool bRabattementCR420,
                                     int uPleineEchelleMin_mm, int uPleineEchelleMax_mm,
                                     int uPleineEchelle_mm,
                                     int iTirantAirActuel_mm,
                                     int iTirantAirMin, int iTirantAirMax,
                                     int iMesureActuelle,
                                     int iPlageMesuresUtiles1_mm, int iPlageMesuresUtiles2_mm)
        {
            m_bCR420 = bCR420;
            m_bRabattementCR420 = bRabattementCR420;
            m_uPleineEchelleMin_mm = uPleineEchelleMin_mm;
            m_uPleineEchelleMax_mm = uPleineEchelleMax_mm;
            // Metre values used for axis labels are truncated by integer division, e.g. 10500 mm
            // gives 10 and 500 mm gives 0.
            m_iPleineEchelleMin = m_uPleineEchelleMin_mm / 1000;
            m_iPleineEchelleMax = m_uPleineEchelleMax_mm / 1000;
            m_uPleineEchelle_mm = uPleineEchelle_mm;
            m_iTirantAirActuel_mm = iTirantAirActuel_mm;
            m_iTirantAirMin = iTirantAirMin;
            m_iTirantAirMax = iTirantAirMax;
            m_iMesureActuelle = iMesureActuelle;
            m_iPlageMesuresUtiles1_mm = iPlageMesuresUtiles1_mm;
            // A zero upper bound for the useful range is replaced by the full-scale maximum, so
            // the second useful-range line then sits on the bottom of the graph (y 818).
            m_iPlageMesuresUtiles2_mm = (iPlageMesuresUtiles2_mm == 0) ? m_uPleineEchelleMax_mm : iPlageMesuresUtiles2_mm;
        }
		#endregion

		#region GDI

        bool _isDrawingEnabled()
        {
            lock (m_Locker)
            {
                return m_isDrawingEnabled;
            }
        }

        /// <summary>
        /// Test-and-clear under the lock: returns true only for the caller that turned the flag
        /// from true to false, so a paint arriving while another paint or a resize holds the flag
        /// is skipped rather than queued.
        /// </summary>
        bool _lockDrawingEnabled()
        {
            lock (m_Locker)
            {
                if (!m_isDrawingEnabled)
                {
                    // Drawing already went
                    return false;
                }
                else
                {
                    m_isDrawingEnabled = false;
                    return true;
                }
            }
        }

        /// <summary>
        /// Re-enables painting unconditionally, whichever caller cleared the flag.
        /// </summary>
        void _unlockDrawingEnabled()
        {
            lock (m_Locker)
            {
                m_isDrawingEnabled = true;
            }
        }

        /// <summary>
        /// The list is built inside the flagged section, using a PGContext made from the Graphics
        /// being drawn so text widths are measured on it; the flag is restored only after every
        /// object has drawn.
        /// </summary>
        void _drawGraphic(ref Graphics dc)
        {
            if(_lockDrawingEnabled())
            {
                PGContext pgc = new PGContext(m_GraphicSize, ref dc);
                // bForce is the inverse of IsformRadarsGraphique_Modal, so the list is rebuilt on
                // every paint unless that call returns true.
                _initGraph(in pgc, !m_TabControlRadar.IsformRadarsGraphique_Modal());

                foreach(BaseObjet bo in m_lstObject)
                {
                    bo.Draw(in pgc);
                }
            
                _unlockDrawingEnabled();
            }
        }

        #region VARIABLE GROUP I : PMU
        /// <summary>
        /// Places the two useful-range labels at their mapped y positions at the current x and
        /// advances x by the wider of the two, e.g. widths 52 and 60 move the cursor by 60. The y
        /// values are returned for the bands and arrow added later.
        /// </summary>
        void _calc_PMU_Values_Vertical(in PGContext pgc, ref int iPosX, in Color colorPMU, out int iY_PMU1, out int iY_PMU2)
        {
            string szNumber = string.Format(FORMAT_MILLI_METERS_LEFT, m_iPlageMesuresUtiles1_mm);
            int dx = pgc.CalcTextWidth(in szNumber);

            iY_PMU1 = _calcPosY(m_iPlageMesuresUtiles1_mm);
            iY_PMU2 = _calcPosY(m_iPlageMesuresUtiles2_mm);

            // Valeur  
            m_lstObject.Add(new PGText(iPosX, iY_PMU1, szNumber, colorPMU, EPos.POS_RIGHT));

            szNumber = string.Format(FORMAT_MILLI_METERS_LEFT, m_iPlageMesuresUtiles2_mm);
            dx = Math.Max(dx, pgc.CalcTextWidth(in szNumber));
            m_lstObject.Add(new PGText(iPosX, iY_PMU2, szNumber, colorPMU, EPos.POS_RIGHT));

            iPosX += dx;
        }

        /// <summary>
        /// Adds the two range lines across the graph width and two grey fills for the parts outside
        /// the useful range: from the top of the graph down to PMU1, and from PMU2 down to the
        /// bottom. The fills are inset by ARROW_WIDTH on each side.
        /// </summary>
        void _calc_PMU_Zones_Horizontales(int iPosX, int iDx, in Color colorPMU, int iY_PMU1, int iY_PMU2)
        {
            Color colorIsCalcule = Color.LightGray;

            Rectangle rct;
            PGRect pob;

            // Ligne 1
            rct = new Rectangle(iPosX, iY_PMU1, iDx, BaseObjet.LINE_WIDTH);
            pob = new PGRect(rct, colorPMU, Color.Empty);
            m_lstObject.Add(pob);

            // Ligne 2
            rct = new Rectangle(iPosX, iY_PMU2, iDx, BaseObjet.LINE_WIDTH);
            pob = new PGRect(rct, colorPMU, Color.Empty);
            m_lstObject.Add(pob);

            int dy;

            // Remplissage
            dy = iY_PMU1 - LINE3_GRAPH_START;
            rct = new Rectangle(iPosX + BaseObjet.ARROW_WIDTH, LINE3_GRAPH_START, GRAPH_DX - 2 * BaseObjet.ARROW_WIDTH, dy);
            pob = new PGRect(rct, Color.Black, colorIsCalcule);
            m_lstObject.Add(pob);

            // Example: PMU2 at y 718 gives dy 100 and a fill from 718 to 818; a PMU2 below the
            // bottom of the graph gives a negative height.
            dy = LINE9_GRAPH_END - iY_PMU2;
            rct = new Rectangle(iPosX + BaseObjet.ARROW_WIDTH, LINE9_GRAPH_END - dy, GRAPH_DX - 2 * BaseObjet.ARROW_WIDTH, dy);
            pob = new PGRect(rct, Color.Black, colorIsCalcule);
            m_lstObject.Add(pob);
        }

        /// <summary>
        /// Dessine la fleche verticale spécifique des plages de mesures utiles
        /// incrémente la position en fonction de la longueur du texte associé
        /// </summary>
        /// <param name="pgc"></param>
        /// <param name="iPosX"></param>
        /// <param name="colorPMU"></param>
        /// <param name="iY_PMU1"></param>
        /// <param name="iY_PMU2"></param>
        void _calc_PMU_Fleche_Verticale(in PGContext pgc, ref int iPosX, in Color colorPMU, 
                                        int iY_PMU1, int iY_PMU2)
        {
            string szText = Localizer.Translate("Plage de mesures utiles");

            // Height is PMU2 minus PMU1, so the arrow covers the useful range; the cursor then
            // moves by the label width so the full-scale arrow sits to its right.
            Rectangle rct = new Rectangle(iPosX, iY_PMU1, BaseObjet.LINE_WIDTH, iY_PMU2 - iY_PMU1);
            BaseObjet fleche = new PGArrow(rct, szText, colorPMU, EPos.POS_RIGHT, EArrow.ARROW_BOTH);
            m_lstObject.Add(fleche);

            iPosX += pgc.CalcTextWidth(in szText);
        }
        #endregion

        #region VARIABLE GROUP II : Pleine Echelle
        /// <summary>
        /// With m_bCR420 set the labels read "4 mA - {TirantAirMin} mm -" and "20 mA -
        /// {TirantAirMax} mm -"; otherwise "0 mm -" and the full-scale value. Both sit at the y of
        /// TirantAirMin and TirantAirMax, and x advances by the wider text.
        /// </summary>
        void _calc_PE_Values_Vertical(in PGContext pgc, ref int iPosX, in Color colorPleineEchelle, out int iY_PE1, out int iY_PE2)
        {
            iY_PE1 = _calcPosY(m_iTirantAirMin);
            iY_PE2 = _calcPosY(m_iTirantAirMax);

            // - Valeur  
            int milimeters = (m_bCR420 ? m_iTirantAirMin : 0);
            string szNumber = string.Format(FORMAT_MILLI_METERS_LEFT, milimeters);
            if (m_bCR420)
            {
                szNumber = FORMAT_4MA_xMM_LEFT + szNumber;
            }

            int dx = pgc.CalcTextWidth(in szNumber);

            milimeters = (m_bCR420 ? m_iTirantAirMax : m_uPleineEchelle_mm);
            string szNumber2 = string.Format(FORMAT_MILLI_METERS_LEFT, milimeters);
            if (m_bCR420)
            {
                szNumber2 = FORMAT_20MA_xMM_LEFT + szNumber2;
            }

            dx = Math.Max(dx, pgc.CalcTextWidth(in szNumber2));

            m_lstObject.Add(new PGText(iPosX, iY_PE1, szNumber, colorPleineEchelle, EPos.POS_RIGHT));
            m_lstObject.Add(new PGText(iPosX, iY_PE2, szNumber2, colorPleineEchelle, EPos.POS_RIGHT));
            
            iPosX += dx;
        }

        /// <summary>
        /// Dessine la fleche verticale spécifique de la pleine echelle
        /// incrémente la position en fonction de la longueur du texte associé
        /// </summary>
        /// <param name="pgc"></param>
        /// <param name="iPosX"></param>
        /// <param name="colorPleineEchelle"></param>
        /// <param name="iY_PE1"></param>
        /// <param name="iY_PE2"></param>
        void _calc_PE_Fleche_Vertical(in PGContext pgc, ref int iPosX, in Color colorPleineEchelle,
                                        int iY_PE1, int iY_PE2)
        {
            // Spans from the TirantAirMin line to the TirantAirMax line; the height is negative
            // when the max maps above the min.
            Rectangle rct = new Rectangle(iPosX, iY_PE1, BaseObjet.LINE_WIDTH, iY_PE2 - iY_PE1);
            string szText = Localizer.Translate("Pleine échelle");
            BaseObjet fleche = new PGArrow(rct, szText, colorPleineEchelle, EPos.POS_RIGHT, EArrow.ARROW_BOTH);
            m_lstObject.Add(fleche);

            iPosX += pgc.CalcTextWidth(in szText);
        }

        /// <summary>
        /// Draws one line across the graph at each full-scale bound, in the fixed-item colour.
        /// </summary>
        void _calc_PE_Zones_Horizontales(int iPosX, int iDx, in Color colorFixedItems, in Color colorPleineEchelle, int iY_PE1, int iY_PE2)
        {
            Rectangle rct;
            PGRect pob;

            // Ligne 1
            rct = new Rectangle(iPosX, iY_PE1, iDx, BaseObjet.LINE_WIDTH);
            pob = new PGRect(rct, colorFixedItems, Color.Empty);
            m_lstObject.Add(pob);

            // Ligne 2
            rct = new Rectangle(iPosX, iY_PE2, iDx, BaseObjet.LINE_WIDTH);
            pob = new PGRect(rct, colorFixedItems, Color.Empty);
            m_lstObject.Add(pob);
        }
        #endregion

        #region VARIABLE GROUP III : TIRANT D'AIR            
        /// <summary>
        /// The y position is always returned because the horizontal current-reading line is drawn
        /// from it even when IsMesureDistanceOk rejects the value; only the left label and the
        /// cursor advance are skipped then.
        /// </summary>
        void _calc_TirantAir_Values_Vertical(in PGContext pgc, ref int iPosX, in Color colorTA, out int iY_TA)
        {
            iY_TA = _calcPosY(m_iTirantAirActuel_mm);

            if (!m_TabControlRadar.IsMesureDistanceOk(m_iTirantAirActuel_mm))
            {
                return;
            }

            string szNumber = string.Format(FORMAT_MILLI_METERS_LEFT, m_iTirantAirActuel_mm);
            m_lstObject.Add(new PGText(iPosX, iY_TA, szNumber, colorTA, EPos.POS_RIGHT));

            iPosX += pgc.CalcTextWidth(in szNumber);            
        }

        /// <summary>
        /// Centres the caption over the line by hand: with iPosX 100, iDx 700 and text width 80, x
        /// = 100 + 350 - 40 = 410, raised DELTA_SEPAR (5) pixels above the line.
        /// </summary>
        void _calc_TirantAir_Zones_Horizontales(in PGContext pgc, int iPosX, int iDx, in Color colorTA, int iY_TA)
        {
            // Cote actuele - Line
            Rectangle rct = new Rectangle(iPosX, iY_TA, iDx, BaseObjet.LINE_WIDTH);
            PGRect pob = new PGRect(rct, colorTA, Color.Empty);
            m_lstObject.Add(pob);

            // Cote actuelle - Texte
            string szText = Localizer.Translate("Cote actuelle");

            int dx = pgc.CalcTextWidth(in szText);
            int x = (iPosX + iDx / 2) - dx / 2;
            m_lstObject.Add(new PGText(x, iY_TA - DELTA_SEPAR, szText, colorTA, EPos.POS_CENTER));
        }
        #endregion

        #region VARIABLE GROUP IV : REF DISTANCE (AXE1)
        /// <summary>
        /// Dessine les parties associés à la partie distance
        /// incrémente la position en fonction de la longueur du texte associé pour les parties
        /// à gauche du graphique
        /// et positionne la dernière info associé au graphique pour les autre parties
        /// 
        /// 1 Valeur 0      -               Tirant d'air
        /// 2 Valeur Pleine Echele
        /// 3 (PleineEchelle Max - Valeur Pleine echelle) / 2
        /// 4 Flèche Axe Y
        /// </summary>
        /// <param name="pgc"></param>
        /// <param name="iPosXAxe1"></param>
        /// <param name="iPosXAxe2"></param>
        /// <param name="colorFixedItems"></param>
        void _calc_Distance_Axe1_Vertical(in PGContext pgc, ref int iPosXAxe1, out int iPosXAxe2, in Color colorFixedItems)
        {
            // - Valeur 0
            string szNumberZero = string.Format(FORMAT_METRES, 0);
            string szNumberMax = string.Format(FORMAT_METRES, m_iPleineEchelleMax);

            // Mid label is half the span in whole metres, e.g. 500 mm to 10500 mm gives (10 - 0) /
            // 2 = 5, shown at y 443.
            int pleineEchelleMidRoundMetres = (m_iPleineEchelleMax - m_iPleineEchelleMin) / 2;
            string szNumberMid = string.Format(FORMAT_METRES, pleineEchelleMidRoundMetres);

            string szTextCotes = Localizer.Translate("tirant d'air");

            // The axis starts after the widest of the three metre labels, so all of them fit
            // between the left columns and the axis.
            int dx = pgc.CalcTextWidth(in szNumberMid);
            dx = Math.Max(dx, pgc.CalcTextWidth(in szNumberMax));
            dx = Math.Max(dx, pgc.CalcTextWidth(in szNumberZero));
            
            // Place l'ordonnée de départ du repère après l'affichage du texte
            iPosXAxe1 += dx;

            // Place l'ordonée de fin du repère après une longueur équivalente à GRAPH_DX
            iPosXAxe2 = iPosXAxe1 + GRAPH_DX;

            m_lstObject.Add(new PGText(iPosXAxe1, LINE3_GRAPH_START, szNumberZero, colorFixedItems, EPos.POS_LEFT));
            m_lstObject.Add(new PGText(iPosXAxe1, LINE9_GRAPH_END, szNumberMax, colorFixedItems, EPos.POS_LEFT));
            m_lstObject.Add(new PGText(iPosXAxe1, LINE_GRAPH_MIDDLE, szNumberMid, colorFixedItems, EPos.POS_LEFT));
            m_lstObject.Add(new PGText(iPosXAxe1, LINE2_LIBELLES, szTextCotes, colorFixedItems, EPos.POS_LEFT));

            // The arrow is 800 pixels tall from y 68, so it ends at 868, past the bottom of the
            // graph at 818.
            Rectangle rct = new Rectangle(iPosXAxe1, LINE3_GRAPH_START, BaseObjet.LINE_WIDTH, 800);
            BaseObjet fleche = new PGArrow(rct, "", colorFixedItems, EPos.POS_LEFT, EArrow.ARROW_END);
            m_lstObject.Add(fleche);            
        }
        #endregion

        #region VARIABLE GROUP V : NIVEAU (AXE2)
        /// <summary>
        /// Dessine les parties associés à la partie niveau
        /// incrémente la position en fonction de la longueur du texte associé
        /// 
        /// 1 Axe Y
        /// 2 Texte Axe Y
        /// 3 - 4 Valeur
        /// 6 - 5 Valeur
        /// </summary>        
        /// <param name="pgc"></param>
        /// <param name="iPosX"></param>
        /// <param name="colorFixedItems"></param>
        /// <param name="colorPE"></param>
        /// <param name="iY_PE1"></param>
        /// <param name="iY_PE2"></param>
        void _calc_Niveau_Axe2_Vertical(in PGContext pgc, ref int iPosX,
                                             in Color colorFixedItems, in Color colorPE,
                                             int iY_PE1, int iY_PE2)
        {
            int yNumberMax, yNumberMin;
            int plageMilimeters;
            int iDy;

            // With m_bCR420 the end labels follow the full-scale lines and the span is
            // TirantAirMin minus TirantAirMax, positive only when the min exceeds the max (9000
            // and 1000 give 8000). Without it they sit at the graph top and bottom, plus a middle
            // label of half the span.
            if(m_bCR420)
            {
                yNumberMax = iY_PE2;
                yNumberMin = iY_PE1;

                iDy = 0;
                // Cela va permettre d'avoir des informations similaires mais elles s'inversent ls unes et les autres
                plageMilimeters = m_iTirantAirMin - m_iTirantAirMax;
            }
            else
            {
                // - Valeur 0 
                yNumberMax = LINE3_GRAPH_START;
                yNumberMin = LINE9_GRAPH_END;

                // Example: TirantAirMin 500 and TirantAirMax 10500 give a middle label of "- 5000
                // mm" and a span of 10000; the middle label's width seeds the cursor advance.
                int range = (m_iTirantAirMax - m_iTirantAirMin) / 2;
                string szTextRange = string.Format(FORMAT_MILLI_METERS_RIGHT, range);
                iDy = pgc.CalcTextWidth(in szTextRange);
                plageMilimeters = m_iTirantAirMax - m_iTirantAirMin;
                m_lstObject.Add(new PGText(iPosX, LINE_GRAPH_MIDDLE, szTextRange, colorFixedItems, EPos.POS_RIGHT));
            }

            // Si l'on veut afficher le rabattement alors on affiche des données sur ce dernier
            string szText, szNumberMin, szNumberMax;
            Color colorTexts;
            int yFlecheStart, yFlecheEnd;
            // With rabattement the arrow runs down from the top (height 800) and the labels are in
            // mA with the full-scale colour even if m_bCR420 is clear; otherwise the arrow starts
            // at the bottom with height -800, so only the sign of the height differs between the
            // two arrows.
            if (m_bRabattementCR420)
            {
                szText = Localizer.Translate(" Rabattement");
                szNumberMin = FORMAT_4MA_0MM_RIGHT;
                szNumberMax = string.Format(FORMAT_20MA_xMM_RIGHT, plageMilimeters);
                colorTexts = colorPE;
                yFlecheStart = LINE3_GRAPH_START;
                yFlecheEnd = 800;
            }
            else
            {
                szText = Localizer.Translate(" Niveau");
                
                if (m_bCR420)
                {
                    szNumberMin = FORMAT_4MA_0MM_RIGHT;
                    szNumberMax = string.Format(FORMAT_20MA_xMM_RIGHT, plageMilimeters);
                    colorTexts = colorPE;
                }
                else
                {
                    szNumberMin = string.Format(FORMAT_MILLI_METERS_RIGHT, 0);
                    szNumberMax = string.Format(FORMAT_MILLI_METERS_RIGHT, plageMilimeters);
                    colorTexts = colorFixedItems;
                }

                yFlecheStart = LINE9_GRAPH_END;
                yFlecheEnd = -800;
            }

            m_lstObject.Add(new PGText(iPosX, LINE2_LIBELLES, szText, colorFixedItems, EPos.POS_RIGHT));

            // The max label goes to yNumberMax, which is the graph top or the TirantAirMax line,
            // and the min label to yNumberMin.
            m_lstObject.Add(new PGText(iPosX, yNumberMax, szNumberMax, colorTexts, EPos.POS_RIGHT));
            m_lstObject.Add(new PGText(iPosX, yNumberMin, szNumberMin, colorTexts, EPos.POS_RIGHT));

            Rectangle rct = new Rectangle(iPosX, yFlecheStart, BaseObjet.LINE_WIDTH, yFlecheEnd);
            BaseObjet fleche = new PGArrow(rct, "", colorFixedItems, EPos.POS_RIGHT, EArrow.ARROW_END);
            m_lstObject.Add(fleche);

            // Réajustement en fonction de la longueur des données de l'Axe 2
            iDy = Math.Max(iDy, pgc.CalcTextWidth(in szNumberMax));
            iDy = Math.Max(iDy, pgc.CalcTextWidth(in szNumberMin));
            iPosX += iDy;
        }
        
        /// <summary>
        /// Prints the current measurement at the current-reading line, right of the level axis
        /// labels; x advances by its width.
        /// </summary>
        void _calc_Niveau_Value_Vertical(in PGContext pgc, ref int iPosX, in Color colorTA, int iY_TA)
        {
            string szNumber = string.Format(FORMAT_MILLI_METERS_RIGHT, m_iMesureActuelle);

            m_lstObject.Add(new PGText(iPosX, iY_TA, szNumber, colorTA, EPos.POS_RIGHT));

            // Réajustement en fonction de la longueur des données de l'Axe 2
            iPosX += pgc.CalcTextWidth(in szNumber);
        }

        #endregion

        #region VARIABLE GROUP VI : RADAR
        /// <summary>
        /// Draws the sensor sketch above the graph, 300 pixels right of the distance axis; only the
        /// four product ids tested here get a shape, and any other id draws nothing.
        /// </summary>
        void _calc_Radar(int iPosX)
        {
            Rectangle rct;
            BaseObjet pob;

            if (m_TabControlRadar.m_formPrinc.ProductIdSelected == 192 ||
                m_TabControlRadar.m_formPrinc.ProductIdSelected == 196)   // Série 3 ou 3BW
            {
                const int DELTA_RADAR_X = 350;

                int x = iPosX + DELTA_RADAR_X - LINE_DY;
                int y = LINE1_RADAR;

                rct = new Rectangle(x, y, DX_RADAR, DY_RADAR);
                // The arc starts a third of the body width in (100 / 3 = 33) and is added before
                // the green body, so the body, drawn later, covers it where they overlap.
                Rectangle rctCircle = new Rectangle(rct.X + rct.Width/3, rct.Y,
                                              DX_RADAR_CIRCLE, DY_RADAR_CIRCLE);

                m_lstObject.Add(new PGArc(rctCircle, Color.Black, 0, 180));

                pob = new PGRect(rct, Color.Black, Color.FromArgb(32, 133, 32));
                m_lstObject.Add(pob);
                return;

            }

            if (m_TabControlRadar.m_formPrinc.ProductIdSelected == 199 ||   //Radar 3A 
                m_TabControlRadar.m_formPrinc.ProductIdSelected == 198)     //Radar 3A BW
            {
                const int DELTA_RADAR_X = 350;

                int x = iPosX + DELTA_RADAR_X - LINE_DY;

                // Radar 3A SdH
                rct = new Rectangle(x, LINE1_RADAR, DX_RADAR, 37);
                pob = new PGRect(rct, Color.Black, Color.Black);
                m_lstObject.Add(pob);

                // Cover and connector both start where the 100-pixel body ends; the connector is
                // added last so it paints over the left end of the cover.
                x += DX_RADAR;
                // Couvercle
                rct = new Rectangle(x, 16, DX_RADAR, 8);
                pob = new PGRect(rct, Color.Black, Color.Gray);
                m_lstObject.Add(pob);

                // Connecteur
                rct = new Rectangle(x, 14, 16, LINE1_RADAR);
                pob = new PGRect(rct, Color.Black, Color.Black);
                m_lstObject.Add(pob);
            }
        }
        #endregion

        /// <summary>
        /// Maps a distance in mm to a y pixel, using integer arithmetic that truncates. For
        /// example, with min 500, max 10500 and value 4500: (4000 * 750) / 10000 = 300, so y = 68 +
        /// 300 = 368. Max equal to min throws DivideByZeroException.
        /// </summary>
        int _calcPosY(int iPleineEchelle)
        {
            // Calcule la position en tenant compte de la valeur Min et Max (Range - normalement 0.5m à 10m)
            return LINE3_GRAPH_START + ((iPleineEchelle - m_uPleineEchelleMin_mm) * GRAPH_DY) / (m_uPleineEchelleMax_mm - m_uPleineEchelleMin_mm);        
        }
        #endregion
        /// <summary>
        /// Escape closes the dialog.
        /// </summary>
        private void FormRadarsGraphic_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                Close();
        }

        #region Private
        /// <summary>
        /// When the list already exists and bForce is false nothing is rebuilt. Otherwise the list
        /// is cleared and refilled in a fixed order: each left-column helper advances posX, the
        /// distance axis turns it into both axis positions, and the bands and arrows added
        /// afterwards use the axis-1 position saved in iPosXTemp.
        /// </summary>
        void _initGraph(in PGContext pgc, bool bForce)
        {
            const int NB_ITEMS = 27;

            if (m_lstObject != null)
            {
                if(!bForce)
                    return;

                m_lstObject.Clear();
                m_lstObject.Capacity = NB_ITEMS;
            }
            else
            {
                m_lstObject = new List<BaseObjet>(NB_ITEMS);
            }

            // ************ INIT COLOR **********

            Color colorFixedItems = Color.Black;
            Color colorPMU = Color.Blue;
            Color colorPleineEchelle = Color.Green;
            Color colorTA = Color.Red;

            // ************ INIT X **********

            int posX = COL1_START_SCHEMA;

            int y_PMU1, y_PMU2;
            // Left columns, in order: useful-range labels, full-scale labels (only with m_bCR420),
            // current-reading label.
            _calc_PMU_Values_Vertical(in pgc, ref posX, colorPMU, out y_PMU1, out y_PMU2);

            // Initialised to zero because the out call is conditional; every reader below sits
            // under the same m_bCR420 test.
            int y_PE1 = 0, y_PE2 = 0;
            if (m_bCR420)
            {
                _calc_PE_Values_Vertical(in pgc, ref posX, colorPleineEchelle, out y_PE1, out y_PE2);
            }

            int y_TA;
            _calc_TirantAir_Values_Vertical(in pgc, ref posX, colorTA, out y_TA);

            int iPosXAxe2;
            _calc_Distance_Axe1_Vertical(in pgc, ref posX, out iPosXAxe2, colorFixedItems);

            int iPosXTemp = posX;
            // Axis 2 labels start exactly GRAPH_DX (700) right of axis 1.
            _calc_Niveau_Axe2_Vertical(in pgc, ref iPosXAxe2, colorFixedItems, colorPleineEchelle, y_PE1, y_PE2);

            // La dernière valeur est forcément la plus grande donc de fait la longueur du texte du emplacement X de celle çi
            // mais la dernière sera la position 
            _calc_Niveau_Value_Vertical(in pgc, ref iPosXAxe2, colorTA, y_TA);

            // Tracé du radar
            _calc_Radar(iPosXTemp);

            // ************ INIT ZONES HORIZONTALES ************

            _calc_PMU_Zones_Horizontales(iPosXTemp, GRAPH_DX, colorPMU, y_PMU1, y_PMU2);

            if (m_bCR420)
            {
                _calc_PE_Zones_Horizontales(iPosXTemp, GRAPH_DX, colorFixedItems, colorPleineEchelle, y_PE1, y_PE2);
            }

            _calc_TirantAir_Zones_Horizontales(in pgc, iPosXTemp, GRAPH_DX, colorTA, y_TA);

            // ************ INIT ZONES VERTICALES 2 ************

            int posXTemp = iPosXTemp + 35;
            _calc_PMU_Fleche_Verticale(in pgc, ref posXTemp, colorPMU, y_PMU1, y_PMU2);

            if (m_bCR420)
            {
                _calc_PE_Fleche_Vertical(in pgc, ref posXTemp, colorPleineEchelle, y_PE1, y_PE2);
            }
        }
		#endregion
		#region Base
		/// <summary>
		/// The diagram is drawn before the base call, so Paint event handlers run after it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
        {
            Graphics dc = e.Graphics;

            _drawGraphic(ref dc);            
            base.OnPaint(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Clears the tab control's displayed flag when the dialog closes.
            m_TabControlRadar.m_bGraphicDisplayed = false;
            base.OnClosed(e);
        }

        /// <summary>
        /// Blocks painting while the border is dragged; ResizeEnd lifts the block and forces one
        /// full repaint.
        /// </summary>
        private void FormRadarsGraphic_ResizeBegin(object sender, EventArgs e)
        {
            _lockDrawingEnabled();
        }        

        private void FormRadarsGraphic_Resize(object sender, EventArgs e)
        {
            Control c = (Control)sender;

            // The sender is the form itself, so this stores the outer size including borders and
            // title bar.
            m_GraphicSize.Height = c.Size.Height;
            m_GraphicSize.Width = c.Size.Width;            
        }

        private void FormRadarsGraphic_ResizeEnd(object sender, EventArgs e)
        {
            _unlockDrawingEnabled();
            Refresh();
        }

        #endregion
        #region IFormLocalizable Implementation
        void IFormLocalizable.OnLangChanged()
        {
        }
        #endregion
    }
}
