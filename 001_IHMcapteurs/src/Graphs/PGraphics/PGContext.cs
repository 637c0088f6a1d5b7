using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IHM_capteurs.Graphs.PGraphics
{
//============================================================================================
/// <summary>
/// Contexte de dessin : surcouche d'abstraction de l'objet "Graphics"
/// </summary>
    class PGContext
    {
        /// <summary>
        /// Objects are laid out in a 1000 by 1000 virtual space and scaled to the control when
        /// drawn.
        /// </summary>
        internal const int  SPACE_DX        = 1000;     // Taille de l'échelle en X pour le dessin des objets
        internal const int  SPACE_DY        = 1000;     // Taille de l'échelle en Y pour le dessin des objets

        private const int   SEPAR_X         = 10;       // Espacement horizontal constant pour les textes
        private const double GLOBAL_ZOOM    = 1.0;      // Coefficient de zoom des graphiques
        private const float FONT_SIZE_RATIO = 75;       // Facteur de réduction de la taille de la police par rapport à la taille du contrôle

        private Graphics    m_Graphics;                 // Graphique associé au contexte
        internal double     m_ratio;                    // Ratio basé sur des taille de fenêtre

        internal float      m_currFontHeight;           // Hauteur de police courante
        internal Font       m_currFont;                 // Police courante
        internal float      m_separText;                // Espace blanc entre un objet et son texte
        private int         m_currPenSize = -1;         // Epaisseur de trait courante >0 si valide
        private Pen         m_currPen;                  // Stylo courant
        private Color       m_currPenColor = Color.Empty; // Couleur de stylo courante
        private SolidBrush  m_currBrush;                // Brosse courante
        private Color       m_currBrushColor = Color.Empty;     // Couleur de brosse courante

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructeur
        /// </summary>
        internal PGContext(   Size controlSize                    // Dimensionin des graphiques
                            , ref Graphics graphics               // Support graphique
                            )
        {
            // The background is cleared here, so a new context must be built before each redraw
            // and never in the middle of one.
            graphics.Clear(Color.White);        // Reset de la zone de graphique
            m_Graphics = graphics;

            // Calcul du zoom à appliquer à tous les objets graphiques de l'espace réel afin de pouvoir les dessiner dans la zone graphique
            double fRatioX   = ((double)controlSize.Width)/SPACE_DX;
            // A control height of zero gives a ratio of zero, and CalcTextWidth would then divide
            // by zero.
            double fRatioY   = ((double)controlSize.Height)/SPACE_DY;
            // Taking the smaller ratio keeps the sketch's proportions, so with an 800 by 600
            // control the ratio is min(0.8, 0.6) = 0.6 and the width leaves blank space.
            m_ratio = Math.Min(fRatioX, fRatioY) * GLOBAL_ZOOM;

            // Calcul de la taille de la police courante en fonction de la taille de la fenêtre
            m_currFontHeight = ((float)controlSize.Height) / FONT_SIZE_RATIO;

            // Initialisation de la police courante
            m_currFont = new Font("Arial", m_currFontHeight);

            // Calcul de l'espacement entre les objet et leur texte en corrigeant avec le ratio
            m_separText = (float)(SEPAR_X * m_ratio);
        }

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Accesseur : récupération de l'épaisseur du stylo courant
        /// </summary>
        internal int GetCurrPenSize()
        {
            return m_currPenSize;
        }

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Calcul de la longueur du texte
        /// </summary>
        internal int CalcTextWidth(in string sText)
        {
            // The measured pixel width is divided by the ratio to give a width in the 1000 by 1000
            // space; at a ratio of 0.5, 60 pixels become 120 units.
            return (int)(TextRenderer.MeasureText(sText, m_currFont).Width / m_ratio);
        }

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Gestion du contexte de stylo courant
        /// </summary>
        /// <param name="iNewPenSize">taille du stylo</param>
        /// <param name="newPenColor">couleur du stylo. Valeur Color.Empty = pas de dessin</param>
        internal bool SetContext_Pen(int iNewPenSize, Color newPenColor)
        {
            // Color.Empty means the shape has no outline; returning false tells the caller to skip
            // the outline, and the previous pen is kept.
            if(newPenColor.Equals(Color.Empty))
            {
                return false;
            }

            // A new Pen is only created when the size or colour changes, so objects drawn one
            // after another with the same style share a single pen.
            if( ! newPenColor.Equals(m_currPenColor)
                || iNewPenSize != m_currPenSize)
            {
                m_currPenSize = iNewPenSize;
                m_currPenColor = newPenColor;
                m_currPen = new Pen(m_currPenColor, m_currPenSize);
            }
            return true;
        }

//--------------------------------------------------------------------------------------------
        /// <summary>
        /// Gestion du contexte de brosse courante
        /// </summary>
        /// <param name="newFillColor">couleur de la brosse. Valeur Color.Empty = pas de changement</param>
        internal bool SetContext_Brush(Color newFillColor)
        {
            // Color.Empty means no fill; returning false leaves the previous brush in place and
            // tells the caller to skip the fill.
            if(newFillColor.Equals(Color.Empty))
            {
                return false;
            }

            if( ! newFillColor.Equals(m_currBrushColor))
            {
                m_currBrushColor = newFillColor;
                m_currBrush = new SolidBrush(m_currBrushColor);
            }
            return true;
        }

//--------------------------------------------------------------------------------------------
/// <summary>
/// Wrappers de dessin
/// </summary>
        internal void DrawLine(int xx, int yy, int dx, int dy)
        {
            // These wrappers use the current pen or brush, so SetContext_Pen or SetContext_Brush
            // must have succeeded before the call; before that the pen and brush are null.
            m_Graphics.DrawLine(m_currPen, xx, yy, dx, dy);
        }

//--------------------------------------------------------------------------------------------
        internal void DrawArc(Rectangle rect, float startAngle, float angleWidth)
        {
            m_Graphics.DrawArc(m_currPen, rect, startAngle, angleWidth);
        }

//--------------------------------------------------------------------------------------------
        internal void DrawRectangle(Rectangle rect)
        {
            m_Graphics.DrawRectangle(m_currPen, rect);
        }

//--------------------------------------------------------------------------------------------
        internal void FillRectangle(Rectangle rect)
        {
            m_Graphics.FillRectangle(m_currBrush, rect);
        }

//--------------------------------------------------------------------------------------------
        internal void FillPolygon(Point[] pts)
        {
            m_Graphics.FillPolygon(m_currBrush, pts);
        }

//--------------------------------------------------------------------------------------------
        internal void DrawString(string sText, float xPos, float yPos)
        {
            m_Graphics.DrawString(sText, m_currFont, m_currBrush, xPos, yPos);
        }
    }
}
