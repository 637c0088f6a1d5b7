/*
 * A vertical slider with two thumbs lets the user pick a range of integer values between Min and
 * Max by dragging along the control's height. Paint uses ToPixel to turn SelectedMin and
 * SelectedMax into y positions. It draws the min thumb just above its position and the max thumb
 * just below it, and each thumb shows a caption string that the caller sets separately. MouseDown
 * picks the thumb nearer the click and passes the event to MouseMove. While the left button is
 * held, MouseMove turns the pointer's y back into a value, clamps it to Min..Max and writes it
 * through the property, which raises SelectionChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace IHM_capteurs
{
    public partial class SelectionRangeSlider : UserControl
    {
        /// <summary>
        /// Which thumb a drag moves. MouseDown sets it and every later MouseMove reads it.
        /// </summary>
        enum MovingMode
        {
            MovingMin,
            MovingMax
        }

        private MovingMode movingMode;

        private int min = 0;
        private int max = 12000;
        /// <summary>
        /// Thumb height in pixels. It is also the margin kept at the top and bottom of the track,
        /// so a thumb drawn beyond its position still fits inside the control.
        /// </summary>
        public const int HAUTEUR_CURSEUR = 16;
        public const int LARGEUR_CURSEUR = 75;
        private const int LARGEUR_BARRE_CURSEUR = 3;
        private Brush _brush_color_curseur;
        private Brush _brush_fond;
        private int TAILLE_POLICE = 10;

        /// <summary>
        /// When true, the thumbs have their notch on the right and the captions start at the left
        /// edge. When false, the layout is mirrored.
        /// </summary>
        private bool _fleche_droite;

        /// <summary>
        /// Changing the bounds only repaints. SelectedMin and SelectedMax are not clamped to the
        /// new range here.
        /// </summary>
        public int Min
        {
            get => min;
            set { min = value; Invalidate(); }
        }

        public int Max
        {
            get => max;
            set
            {
                max = value;
                Invalidate();
            }
        }
        private int selectedMin;
        private int selectedMax;
        /// <summary>
        /// Setting this raises SelectionChanged with null event args and repaints, whatever caused
        /// the change. No range check is made.
        /// </summary>
        public int SelectedMin
        {
            get => selectedMin;
            set
            {
                selectedMin = value;
                SelectionChanged?.Invoke(this, null);
                Invalidate();
            }
        }

        public int SelectedMax
        {
            get => selectedMax;
            set
            {
                selectedMax = value;
                SelectionChanged?.Invoke(this, null);
                Invalidate();
            }
        }

        private string selectedMax_txt;
        /// <summary>
        /// Caption drawn on the max thumb. It is independent of SelectedMax, so the caller keeps
        /// the text in step with the value. Setting it repaints but raises no event.
        /// </summary>
        public string SelectedMax_txt
        {
            get => this.selectedMax_txt;
            set
            {
                selectedMax_txt = value;
                Invalidate();
            }
        }

        private string selectedMin_txt;
        public string SelectedMin_txt
        {
            get => this.selectedMin_txt;
            set
            {
                this.selectedMin_txt = value;
                Invalidate();
            }
        }
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Both brushes are kept and used on every paint. The background brush also supplies the
        /// colour that cuts the thumb notches.
        /// </summary>
        public SelectionRangeSlider(Brush brush_fond, Brush brush_curseur, bool fleche_droite)
        {
            InitializeComponent();
            // Painting everything in WM_PAINT, together with double buffering, avoids flicker from
            // the repeated repaints during a drag.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            Paint += SelectionRangeSlider_Paint;
            MouseDown += SelectionRangeSlider_MouseDown;
            MouseMove += SelectionRangeSlider_MouseMove;
            this._brush_color_curseur = brush_curseur;
            this._brush_fond = brush_fond;
            this._fleche_droite = fleche_droite;
        }

        private void SelectionRangeSlider_Paint(object sender, PaintEventArgs e)
        {
            // Background
            e.Graphics.FillRectangle(_brush_fond, ClientRectangle);
            // If disabled, don't draw
            if (!Enabled) return;
            // Main Center Line
            
            var topCenter = ClientRectangle.Top + HAUTEUR_CURSEUR;
            // The track line stops HAUTEUR_CURSEUR pixels from each end, matching the range that
            // ToPixel maps values into.
            var bottomCenter = ClientRectangle.Bottom - HAUTEUR_CURSEUR;

            // Both branches give the same x for an even width. For an odd width such as 41, the
            // left form gives 20 and the right form gives 21.
            int centerX;
            if (_fleche_droite)
            {
                centerX = ClientRectangle.Left + ClientRectangle.Width / 2;
            }
            else
            {
                centerX = ClientRectangle.Right - ClientRectangle.Width / 2;
            }
            e.Graphics.DrawLine(new Pen(Color.Gray, LARGEUR_BARRE_CURSEUR),
                centerX, topCenter, centerX, bottomCenter);

            // Thumbs

            #region premier curseur

            Rectangle modified = new Rectangle(0, ToPixel(SelectedMin) - HAUTEUR_CURSEUR, Width, HAUTEUR_CURSEUR);
            // The min thumb spans the full width and ends exactly at the min position. The max
            // thumb starts at its own position, so two equal values draw as touching thumbs.
            e.Graphics.FillRectangle(_brush_color_curseur, modified);

            // A 16-pixel triangle in the background colour cuts the thumb's outer corner on the
            // notched side: the top corner for the min thumb and the bottom corner for the max
            // thumb.
            SolidBrush brush = new SolidBrush(new Pen(_brush_fond).Color);
            if (_fleche_droite)
            {
                Point point1 = new Point(modified.Right - HAUTEUR_CURSEUR, modified.Top);
                Point point2 = new Point(modified.Right, modified.Top);
                Point point3 = new Point(modified.Right, modified.Bottom);
                Point[] curvePoints = { point1, point2, point3 };
                e.Graphics.FillPolygon(brush, curvePoints);

                using (Font font1 = new Font("Microsoft Sans Serif", TAILLE_POLICE, FontStyle.Bold))
                {
                    e.Graphics.DrawString(this.SelectedMin_txt, font1, Brushes.Black, (int)modified.X, (int)modified.Y);
                }
            }
            else
            {
                Point point1 = new Point(modified.Left + HAUTEUR_CURSEUR, modified.Top);
                Point point2 = new Point(modified.Left, modified.Top);
                Point point3 = new Point(modified.Left, modified.Bottom);
                Point[] curvePoints = { point1, point2, point3 };
                e.Graphics.FillPolygon(brush, curvePoints);

                using (Font font1 = new Font("Microsoft Sans Serif", TAILLE_POLICE, FontStyle.Bold))
                {
                    // In the left-notched layout the caption is shifted right by HAUTEUR_CURSEUR
                    // so that it clears the notch.
                    e.Graphics.DrawString(this.SelectedMin_txt, font1, Brushes.Black, (int)modified.X + HAUTEUR_CURSEUR, (int)modified.Y);
                }

            }

            #endregion

            #region second curseur

            modified = new Rectangle(0, ToPixel(SelectedMax), Width, HAUTEUR_CURSEUR);
            e.Graphics.FillRectangle(_brush_color_curseur, modified);

            brush = new SolidBrush(new Pen(_brush_fond).Color);
            if (_fleche_droite)
            {
                Point point1 = new Point(modified.Right, modified.Top);
                Point point2 = new Point(modified.Right - HAUTEUR_CURSEUR, modified.Bottom);
                Point point3 = new Point(modified.Right, modified.Bottom);
                Point[] curvePoints = { point1, point2, point3 };
                e.Graphics.FillPolygon(brush, curvePoints);

                using (Font font1 = new Font("Microsoft Sans Serif", TAILLE_POLICE, FontStyle.Bold))
                {
                    e.Graphics.DrawString(this.SelectedMax_txt, font1, Brushes.Black, (int)modified.X, (int)modified.Y);
                }
            }
            else
            {
                Point point1 = new Point(modified.Left, modified.Top);
                Point point2 = new Point(modified.Left + HAUTEUR_CURSEUR, modified.Bottom);
                Point point3 = new Point(modified.Left, modified.Bottom);
                Point[] curvePoints = { point1, point2, point3 };
                e.Graphics.FillPolygon(brush, curvePoints);

                using (Font font1 = new Font("Microsoft Sans Serif", TAILLE_POLICE, FontStyle.Bold))
                {
                    e.Graphics.DrawString(this.SelectedMax_txt, font1, Brushes.Black, (int)modified.X + HAUTEUR_CURSEUR, (int)modified.Y);
                }

            }

            #endregion

        }

        /// <summary>
        /// Maps a value linearly onto the track between HAUTEUR_CURSEUR and Height minus
        /// HAUTEUR_CURSEUR, using integer division that truncates. For example, with Height 98, Min
        /// 0 and Max 12000, the value 6000 gives 6000*66/12000+16 = 49. Max must differ from Min.
        /// </summary>
        private int ToPixel(int value)
        {
            return (value - Min) * (Height - HAUTEUR_CURSEUR * 2) / (Max - Min) + HAUTEUR_CURSEUR;
        }

        private void SelectionRangeSlider_MouseDown(object sender, MouseEventArgs e)
        {
            var value = e.Y;
            var distToMin = Math.Abs(value - ToPixel(SelectedMin));
            var distToMax = Math.Abs(value - ToPixel(SelectedMax));
            // On a tie, including when both thumbs sit at the same spot, the min thumb is chosen.
            if (Math.Min(distToMin, distToMax) == distToMin)
                movingMode = MovingMode.MovingMin;
            else
                movingMode = MovingMode.MovingMax;

            // Calling MouseMove at once makes a plain click jump the chosen thumb to the pointer,
            // not only a drag.
            SelectionRangeSlider_MouseMove(sender, e);
        }

        private void SelectionRangeSlider_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // This maps y across the whole height, without the margins that ToPixel uses. With
            // Height 98, Min 0 and Max 12000, y 49 gives 6000. A pointer outside the control is
            // clamped below.
            var value = Min + e.Y * (Max - Min) / Height;
            if(value > Max)
            {
                value = Max;
            }
            if (value < Min)
            {
                value = Min;
            }
            switch (movingMode)
            {
                case MovingMode.MovingMin:
                    // The setter raises SelectionChanged before the check below. The correction
                    // writes the backing field and raises no second event, so handlers may see a
                    // max that is still below the new min.
                    SelectedMin = value;
                    if (selectedMax < selectedMin)
                    {
                        selectedMax = selectedMin;
                    }
                    break;
                case MovingMode.MovingMax:
                    SelectedMax = value;
                    // Equal values stay as they are. Only a max dragged below the min pulls the
                    // min down with it.
                    if (selectedMin >= selectedMax)
                    {
                        selectedMin = selectedMax;
                    }
                    break;
            }
        }
    }
}
