using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IHM_capteurs.Graphs.PGraphics
{
//============================================================================================
    /// <summary>
    /// Base commune des objets graphiques dessinables
    /// Les objets sont définis dans l'espace virtuel (1000x1000)
    /// </summary>
    abstract class BaseObjet
    {
        /// <summary>
        /// Every object built takes the next id from this shared counter, and the counter is never
        /// reset.
        /// </summary>
        internal static int     s_currItemid = 0;         // les ItemId sont disponibles dans l'ordre les bases étant
        // générées avant les items qui les utilisent
        internal static readonly int LINE_WIDTH     = 1;        // largeur de dessin standard des lignes et formes
        internal static readonly int ARROW_WIDTH    = 2;        // largeur de dessin standard des flèches

        int m_id;                                       // ItemId de l'objet courant
        protected int m_x, m_y, m_dx, m_dy;             // coord. relative à l'espace initial
        protected int m_penSize;                        // épaisseur du stylo utilisé
        protected Color m_penColor;                     // Couleur de stylo. Si Color.Empty, pas de dessin
        protected Color m_brushColor;                   // Couleur de fond de formes. Si Color.Empty, pas de dessin

//--------------------------------------------------------------------------------------------
/// <summary>
/// Constructeur de l'objet de base pour dessin graphique dans l'IHM
///  Les unités de coordonnées, dimensions et épaisseurs sont relatives à la taille du PGON
///  Toutes les formes des objets sont réalisés outline (arêtes en fonction de la taille du stylo)
/// </summary>
/// <param name="colorPen">couleur du stylo</param>
/// <param name="iSizePen">épaisseur du stylo, en unités du PGON. Si taille <=0 pas de dessin</param>
        protected BaseObjet(   int x                    // coord. en unité de la fenêtre - si x est -,
                                                        // l'objet est dessiné en partant juste derrière la fenêtre
                             , int y                    // coord. en unité de la fenêtre - si y est -,
                                                        // l'objet est dessiné en partant juste en dessous de la fenêtre
                             , int dx                   // dimensions en unité de la fenêtre
                             , int dy                   // dimensions en unité de la fenêtre
                             , Color colorPen           // couleur du stylo/trait/bordure
                             , Color colorBrush         // couleur d'intérieur de formes
                             , int iSizePen             // épaisseur du stylo/trait/bordure, en unité du PGON
                            )
        {
            m_x = x;
            m_y = y;
            m_dx = dx;
            m_dy = dy;
            m_penColor = colorPen;
            m_brushColor = colorBrush;
            m_penSize = iSizePen;
            m_id = s_currItemid++;
        }

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Calcul du rectangle écran en fonction du RATIO et des bornes de l'objet exprimées
        ///  Ce calcul peut être exécuté au moment du dessin (approche flexible, paramètres modifiables a posteriori),
        ///  ou à l'exterieur en amont avec des paramètres pré-calculés
        /// </summary>
        protected Rectangle GetScreenRectangle(double ratio)
        {
            // Adding 0.5 before the int cast rounds values of the same sign as the counter; for
            // negative sizes the cast truncates toward zero instead.
            int iDx = (int)((m_dx * ratio) + 0.5);
            int iDy = (int)((m_dy * ratio) + 0.5);

            // Les dimensions de l'objet doivent être au moins de +/-1 afin que l'objet soit visible
            // même si le ratio d'écran est faible
            if(m_dx < 0 && iDx > -1)
            {
                iDx = -1;
            }
            if(m_dx > 0 && iDx < 1)
            {
                iDx = 1;
            }
            if(m_dy < 0 && iDy > -1)
            {
                iDy = -1;
            }
            if(m_dy > 0 && iDy < 1)
            {
                iDy = 1;
            }
            // A negative width or height is kept as it is, so the rectangle can describe a line
            // going left or up.
            return new Rectangle((int)((m_x*ratio) + 0.5), (int)((m_y*ratio) + 0.5), iDx, iDy);
        }

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Calcul de la position du point écran en fonction du RATIO
        /// </summary>
        protected Point GetScreenPoint(double ratio)
        {
            return new Point((int)((m_x*ratio)+0.5), (int)((m_y*ratio)+0.5));
        }

//--------------------------------------------------------------------------------------------
/// <summary>
/// Dessin virtuel de l'objet dans le contexte courant. Les coordonnées et dimensions sont exprimés
///  en unité du PGON
///  Le dessin respecte la largeur du stylo (centrage)
/// </summary>
        internal abstract void Draw(in PGContext pgc);   // calcul du ratio et dessin factorisé pour tous les objets du PGON
    }

//============================================================================================
/// <summary>
/// Dessin d'une ligne. La couleur de dessin est celle du stylo, éventuellement définie en amont
/// </summary>
    class PGLine : BaseObjet
    {
//--------------------------------------------------------------------------------------------
/// <summary>
/// Constructeur d'un objet "ligne"
/// </summary>
        internal PGLine( Rectangle rect                     // Rectangle contenant la longueur et l'orientation de la ligne - les dimensions
                                                            // sont exprimées dans l'espace normé 1000x1000
                        , Color color)                      // Couleur du stylo
        : base(rect.X, rect.Y, rect.Width, rect.Height           // calcul des dimensions de l'objet à partir du rectangle
            , color                                         // Couleur du stylo sur la ligne
            , Color.Empty                                   // Pas de remplissage pour une ligne
            , LINE_WIDTH)                                   // Largeur de dessin de la ligne
        {
        }

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Dessin virtuel
        /// </summary>
        internal override void Draw(in PGContext pgc)
        {
            if( pgc.SetContext_Pen(m_penSize, m_penColor))
            {
                Rectangle lineRect = GetScreenRectangle(pgc.m_ratio);
                // The width and height of the rectangle are offsets to the end point, which may be
                // negative, and not the size of a box.
                pgc.DrawLine(lineRect.X, lineRect.Y, lineRect.X + lineRect.Width, lineRect.Y + lineRect.Height);
            }
        }
    }

//============================================================================================
/// <summary>
/// Dessin d'un rectangle avec option de remplissage intérieur
/// </summary>
    class PGRect : BaseObjet
    {
//--------------------------------------------------------------------------------------------
/// <summary>
/// Constructeur d'un objet "rectangle"
/// </summary>
        internal PGRect(   Rectangle rect,              // Rectangle de base pour le dessin - les dimensions
                                                        // sont exprimées dans l'espace normé 1000x1000
                           Color colBorder              // couleur du stylo utilisé pour le dessin du rectangle.
            ,Color colFill)                             // Couleur de remplissage, Color.Empty pas de remplissage
        : base(rect.X, rect.Y, rect.Width, rect.Height   // calcul des dimensions de l'objet à partir du rectangle
            , colBorder                                 // couleur du stylo utilisé pour le dessin du rectangle
            , colFill                                   // Couleur de remplissage, Color.Empty pas de remplissage
            , LINE_WIDTH)                               // Largeur de dessin de la ligne de bord
        {
        }

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Dessin virtuel
        /// </summary>
        internal override void Draw(in PGContext pgc)      // calcul du ratio et dessin factorisé dans
                                                    // la classe de base
        {
            // The fill is drawn before the border so that it does not cover the outline.
            Rectangle circRect = GetScreenRectangle(pgc.m_ratio);
            if( pgc.SetContext_Brush(m_brushColor))
            {
                pgc.FillRectangle(circRect);
            }

            if( pgc.SetContext_Pen(m_penSize, m_penColor))
            {
                pgc.DrawRectangle(circRect);
            }
        }
    }

//============================================================================================
/// <summary>
/// Dessin d'un arc
/// </summary>
    class PGArc : BaseObjet
    {
        readonly float m_startAngle;                    // Angle de départ
        readonly float m_angleWidth;                    // Largeur d'angle

//--------------------------------------------------------------------------------------------
/// <summary>
/// Constructeur d'un objet "arc"
/// </summary>
        internal PGArc(    Rectangle rect               // Rectangle de base pour le dessin - les dimensions
                                                        // sont exprimées dans l'espace normé 1000x1000
                           ,Color colBorder             // couleur du stylo utilisé pour le dessin de l'arc
                           ,float startAngle            // angle de départ depuis l'axe horizontal
                           ,float angleWidth            // angle balayé depuis la position initiale
            )
        : base(rect.X, rect.Y, rect.Width, rect.Height   // calcul des dimensions de l'objet à partir du rectangle
                , colBorder                             // couleur du stylo utilisé pour le dessin de l'arc
                , Color.Empty                           // Couleur de remplissage, Color.Empty pas de remplissage
                , LINE_WIDTH)                           // Largeur de dessin de l'arc
        {
            m_startAngle = startAngle;
            m_angleWidth = angleWidth;
        }

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Dessin virtuel
        /// </summary>
        internal override void Draw(in PGContext pgc)      // calcul du ratio et dessin factorisé dans la
                                                    // classe de base
        {
            if( pgc.SetContext_Pen(m_penSize, m_penColor))
            {
                Rectangle arcRect = GetScreenRectangle(pgc.m_ratio);
                // The angles go straight to Graphics.DrawArc, which takes them in degrees,
                // clockwise from the x axis.
                pgc.DrawArc(arcRect, m_startAngle, m_angleWidth);
            }
        }
    }

//============================================================================================
    /// <summary>
    /// Dessin d'une double flèche sur une ligne et texte optionnel associé
    /// La flèche n'est pas traçable de manière flexible,
    ///  son orientation est fonction du rectangle cible
    /// </summary>
    class PGArrow : BaseObjet
    {
        readonly string m_sText;                        // Texte à afficher - vide pas de texte
        readonly EPos m_iPosText;                       // Position du texte par rapport à la ligne
        readonly EArrow m_iArrows;                      // Flèches à dessiner

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructeur de la flèche
        /// </summary>
        internal PGArrow(   Rectangle rect              // Rectangle de base pour le dessin - les dimensions
                                                        // sont exprimées dans l'espace normé 1000x1000
                            ,string sText               // texte de la mesure. Si vide, aucun texte ne sera tracé
                            ,Color color                // couleur du dessin objet et du texte
                            ,EPos iPosText              // position du texte
                            ,EArrow iArrows             // flèches a dessiner : aucune, 1 ou 2
                        )
        : base(rect.X, rect.Y, rect.Width, rect.Height   // calcul des dimensions de l'objet à partir du rectangle
                , color                                 // couleur des formes de la mesure
                , color                                 // Couleur de brosse, Color.Empty pas de remplissage
                , ARROW_WIDTH)                          // Epaisseur de la ligne principale de la flèche
        {
            m_sText = sText;
            m_iPosText = iPosText;
            m_iArrows = iArrows;
        }

//--------------------------------------------------------------------------------------------
/// <summary>
/// Dessin de la mesure
/// </summary>
        internal override void Draw(in PGContext pgc)      // calcul du ratio et dessin factorisé dans la
                                                    // classe de base
        {
            Rectangle arrowRect = GetScreenRectangle(pgc.m_ratio);
            int xEnd = arrowRect.X + arrowRect.Width;
            int yEnd = arrowRect.Y + arrowRect.Height;

            // Dessin de la ligne de mesure et des 2 flèches
            if( pgc.SetContext_Pen(m_penSize, m_penColor))
            {
                // Ligne
                pgc.DrawLine(arrowRect.X, arrowRect.Y, xEnd, yEnd);

                // Début et fin de la mesure
                if(m_iArrows != EArrow.NONE)
                {
                    // The arrow head size depends on the current pen thickness, in pixels, and not
                    // on the ratio, so it stays the same whichever window size is used; with a pen
                    // of 2 the head is 4 pixels.
                    int iArrowFigureSize = 2* pgc.GetCurrPenSize();  // la taille de la figure est exprimée en pixel,
                                                        // pour le speudo 3D
                    pgc.SetContext_Brush(m_penColor);   // remplissage avec la couleur du stylo

                    // A negative width or height puts the heads on the vertical sides of the
                    // triangles; for a line with positive offsets the heads open toward increasing
                    // y.
                    bool bIsHorizontal = (arrowRect.Width < 0 || arrowRect.Height < 0);
                    Point[] apts;
                    // début
                    if((m_iArrows & EArrow.ARROW_START) != 0)
                    {
                        if(bIsHorizontal)
                        {
                            // These are three points forming a V with its tip on the start point
                            // of the line.
                            apts = new Point[] { new Point(arrowRect.X-iArrowFigureSize, arrowRect.Y-iArrowFigureSize)
                                                , new Point(arrowRect.X, arrowRect.Y)
                                                , new Point(arrowRect.X+iArrowFigureSize, arrowRect.Y-iArrowFigureSize)
                            };
                        }
                        else
                        {
                            apts = new Point[] { new Point(arrowRect.X-iArrowFigureSize, arrowRect.Y+iArrowFigureSize)
                                                , new Point(arrowRect.X, arrowRect.Y)
                                                , new Point(arrowRect.X+iArrowFigureSize, arrowRect.Y+iArrowFigureSize)
                            };
                        }
                        pgc.FillPolygon(apts);
                    }

                    // Fin
                    if((m_iArrows & EArrow.ARROW_END) != 0)
                    {
                        if(bIsHorizontal)
                        {
                            // The end head mirrors the start head, with its tip on the end point
                            // of the line.
                            apts = new Point[] { new Point(xEnd-iArrowFigureSize, yEnd+iArrowFigureSize)
                                                , new Point(xEnd, yEnd)
                                                , new Point(xEnd+iArrowFigureSize, yEnd+iArrowFigureSize)
                            };
                        }
                        else
                        {
                            apts = new Point[] { new Point(xEnd-iArrowFigureSize, yEnd-iArrowFigureSize)
                                                , new Point(xEnd, yEnd)
                                                , new Point(xEnd+iArrowFigureSize, yEnd-iArrowFigureSize)
                            };
                        }
                        pgc.FillPolygon(apts);
                    }
                }
            }

            // Dessin du texte - avec room pour l'espace blanc autour du texte
            if( m_sText.Length != 0
                && pgc.SetContext_Brush(m_brushColor) )
            {
                float startTextX;
                if( (m_iPosText & EPos.POS_LEFT) != 0)
                {
                    Size textSize = TextRenderer.MeasureText(m_sText, pgc.m_currFont);
                    // For text on the left, the text's full pixel width plus the gap is moved back
                    // from the start of the line.
                    startTextX = arrowRect.X - textSize.Width - pgc.m_separText;
                }
                else
                {
                    startTextX = arrowRect.X + pgc.m_separText;
                }
                // The text is centred vertically on the line, using the font height and not the
                // measured text height.
                float startTextY = arrowRect.Y + (arrowRect.Height - pgc.m_currFontHeight)/2;
                pgc.DrawString(m_sText, startTextX, startTextY);
            }
        }
    }
    
//============================================================================================
    /// <summary>
    /// Dessin de texte seul sans marqueurs, positionné par rapport à un point précis (angle haut /gauche/droit/bas du texte)
    /// </summary>
    class PGText : BaseObjet
    {
        /// <summary>
        /// This text is used as it is; it is never checked for empty before being measured or
        /// drawn.
        /// </summary>
        readonly string m_sText;                        // Texte à afficher - vide pas de texte
        readonly EPos m_iPosText;                       // Position du texte

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructeur d'un objet "texte"
        /// </summary>
        internal PGText(   int X                        // Coord de référence pour le dessin
                                                        // sont exprimées dans l'espace normé 1000x1000
                           ,int Y                       // Coord de référence pour le dessin
                            ,string sText               // texte de la mesure. Si vide, aucun texte ne sera tracé
                            ,Color colText              // couleur du texte
                            ,EPos iPosText              // position du texte
            )
        : base(X, Y                                     // Point de référence du texte
                , 0, 0                                  // Pas de dimensions ici
                , Color.Empty                           // Pas de couleur de dessin sauf texte
                , colText                               // couleur du texte
                , -1)                                   // Pas d'épaisseur utilisée ici
        {
            m_sText = sText;
            m_iPosText = iPosText;
        }

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Dessin virtuel (text seul)
        /// </summary>
        internal override void Draw(in PGContext pgc)
        {
            pgc.SetContext_Brush(m_brushColor);         // Utilisation de la couleur de fond pour la couleur du texte
            float startTextX, startTextY;
            Point ptXY = GetScreenPoint(pgc.m_ratio);
            Size textSize = TextRenderer.MeasureText(m_sText, pgc.m_currFont);

            // Décalage à gauche - décalage réduit par rapport à un caractère blanc
            if( (m_iPosText & EPos.POS_LEFT) != 0)
            {
                // The 2 pixel offsets take back part of the padding that TextRenderer.MeasureText
                // adds around the text.
                startTextX = ptXY.X - textSize.Width + 2;
            }
            else
            {
                startTextX = ptXY.X;
            }

            // Décalage vers la haut/bas - décalage de texte réduit symétique par rapport à un caractère blanc
            if( (m_iPosText & EPos.POS_UP) != 0)
            {
                startTextY = ptXY.Y - textSize.Height + 2;
            }
            else
            {
                // Unless POS_UP is set, the text is centred vertically on the reference point,
                // moved up a further 2 pixels.
                startTextY = ptXY.Y - (textSize.Height / 2) - 2;
            }

            pgc.DrawString(m_sText, startTextX, startTextY);
        }
    }

//============================================================================================
}
