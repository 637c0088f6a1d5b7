// Stand-in de System.Windows.Forms.DataVisualization.Charting (assembly du framework que Mono n'implémente pas :
// chaque Add lève NotImplementedException). Seuls les membres qu'appelle IHM_capteurs existent ; le contrôle
// garde les séries et leurs points et dessine chaque série comme une ligne simple dans sa zone.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, Column, StackedColumn, Area, Pie }
    public enum ChartValueType { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time, DateTimeOffset }
    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum PointSortOrder { Ascending, Descending }

    /// <summary>Point d'une série : X (les dates en jours OLE, comme la bibliothèque d'origine) et Y.</summary>
    public class DataPoint
    {
        public DataPoint() { YValues = new double[] { 0 }; }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new double[] { yValue }; }
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    /// <summary>Points d'une série : le graphique qui porte la série est redessiné à chaque changement.</summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        internal Series Series { get; set; }
        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); Series.Chart?.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); Series.Chart?.Invalidate(); }

        /// <summary>Ajoute un point ; X et Y peuvent être des nombres, des dates ou du texte numérique.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            double y = (yValue != null && yValue.Length > 0) ? ToDouble(yValue[0]) : 0;
            Add(new DataPoint(ToDouble(xValue), y));
            return Count - 1;
        }

        internal static double ToDouble(object value)
        {
            if (value == null || value is DBNull)
                return double.NaN;
            if (value is DateTime)
                return ((DateTime)value).ToOADate();
            if (value is string)
            {
                double d;
                return double.TryParse((string)value, NumberStyles.Float, CultureInfo.CurrentCulture, out d) ? d : double.NaN;
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }

    public class Series
    {
        public Series() : this("") { }
        /// <summary>
        /// Series start as line charts here, whereas the library's default chart type is Column.
        /// </summary>
        public Series(string name) { Name = name; ChartType = SeriesChartType.Line; IsVisibleInLegend = true; Points = new DataPointCollection { Series = this }; }
        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public bool IsVisibleInLegend { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public Color Color { get; set; }
        public int BorderWidth { get; set; }
        public DataPointCollection Points { get; private set; }
        internal Chart Chart { get; set; }

        public void Sort(IComparer<DataPoint> comparer)
        {
            List<DataPoint> points = Points.ToList();
            points.Sort(comparer);
            Points.Clear();
            foreach (DataPoint point in points)
                Points.Add(point);
        }
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
        public int Angle { get; set; }
    }

    /// <summary>Axe : limites fixées (Minimum/Maximum) ou, si NaN, prises sur les points.</summary>
    public class Axis
    {
        public string Title { get; set; } = "";
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public LabelStyle LabelStyle { get; private set; } = new LabelStyle();
    }

    public class ChartArea
    {
        public ChartArea() : this("") { }
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; }
        public Axis AxisX { get; private set; } = new Axis();
        public Axis AxisY { get; private set; } = new Axis();
        public ElementPosition Position { get; private set; } = new ElementPosition();
        public ElementPosition InnerPlotPosition { get; private set; } = new ElementPosition();
        internal Chart Chart { get; set; }

        /// <summary>
        /// This stub only asks for a repaint and leaves Minimum and Maximum unchanged, with NaN
        /// when they were never set. The library recomputes the axis scale when this is called;
        /// here the bounds are worked out only while painting.
        /// </summary>
        public void RecalculateAxesScale()
        {
            Chart?.Invalidate();
        }
    }

    public class Legend
    {
        public string Name { get; set; } = "";
        public ElementPosition Position { get; private set; } = new ElementPosition();
    }

    public class Title
    {
        public Title() { }
        public Title(string text) { Text = text; }
        public string Text { get; set; } = "";
    }

    /// <summary>Collection qui redessine le graphique à chaque changement.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        readonly Chart m_chart;
        internal ChartElementCollection(Chart chart) { m_chart = chart; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); _attach(item); m_chart.Invalidate(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); _attach(item); m_chart.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); m_chart.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); m_chart.Invalidate(); }
        void _attach(T item)
        {
            ChartArea area = item as ChartArea; if (area != null) area.Chart = m_chart;
            Series series = item as Series; if (series != null) series.Chart = m_chart;
        }
    }

    public class SeriesCollection : ChartElementCollection<Series> { internal SeriesCollection(Chart chart) : base(chart) { } }
    public class ChartAreaCollection : ChartElementCollection<ChartArea> { internal ChartAreaCollection(Chart chart) : base(chart) { } }
    public class LegendCollection : ChartElementCollection<Legend> { internal LegendCollection(Chart chart) : base(chart) { } }

    public class TitleCollection : ChartElementCollection<Title>
    {
        internal TitleCollection(Chart chart) : base(chart) { }
        public Title Add(string text)
        {
            Title title = new Title(text);
            Add(title);
            return title;
        }
    }

    public class DataManipulator
    {
        /// <summary>Trie les points de la série selon "X" ou "Y".</summary>
        public void Sort(PointSortOrder order, string sortBy, Series series)
        {
            bool bByY = string.Equals(sortBy, "Y", StringComparison.OrdinalIgnoreCase);
            int iSign = order == PointSortOrder.Ascending ? 1 : -1;
            series.Sort(Comparer<DataPoint>.Create((a, b) => iSign * (bByY ? a.YValues[0].CompareTo(b.YValues[0]) : a.XValue.CompareTo(b.XValue))));
        }
    }

    /// <summary>
    /// Graphique : titres en haut, puis une zone par ChartArea (les unes sous les autres) où chaque série
    /// rattachée est tracée en ligne simple, avec les bornes des axes et leurs titres.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] COULEURS = { Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.DarkViolet, Color.Goldenrod, Color.Teal, Color.Brown };

        public Chart()
        {
            Series = new SeriesCollection(this);
            ChartAreas = new ChartAreaCollection(this);
            Legends = new LegendCollection(this);
            Titles = new TitleCollection(this);
            DataManipulator = new DataManipulator();
            BackColor = Color.White;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public SeriesCollection Series { get; private set; }
        public ChartAreaCollection ChartAreas { get; private set; }
        public LegendCollection Legends { get; private set; }
        public TitleCollection Titles { get; private set; }
        public DataManipulator DataManipulator { get; private set; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        /// <summary>
        /// No legend is ever drawn here, whatever Legends holds, unlike the library, which draws
        /// each legend next to the chart.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float y = 4;
            foreach (Title title in Titles)
            {
                SizeF size = g.MeasureString(title.Text, Font);
                g.DrawString(title.Text, Font, Brushes.Black, (Width - size.Width) / 2, y);
                y += size.Height + 2;
            }
            // Position and InnerPlotPosition are ignored here: the areas are stacked in equal
            // bands under the titles. The library places each area by its Position.
            List<ChartArea> areas = ChartAreas.Count > 0 ? ChartAreas.ToList() : new List<ChartArea> { new ChartArea("") };
            float hArea = (Height - y) / areas.Count;
            int iCouleur = 0;
            for (int i = 0; i < areas.Count; i++)
            {
                RectangleF zone = new RectangleF(0, y + i * hArea, Width, hArea);
                List<Series> series = Series.Where(s => areas.Count == 1 || s.ChartArea == areas[i].Name || (i == 0 && string.IsNullOrEmpty(s.ChartArea))).ToList();
                _paintArea(g, zone, areas[i], series, ref iCouleur);
            }
        }

        void _paintArea(Graphics g, RectangleF zone, ChartArea area, List<Series> series, ref int iCouleur)
        {
            RectangleF plot = new RectangleF(zone.X + 60, zone.Y + 8, Math.Max(1, zone.Width - 75), Math.Max(1, zone.Height - 40));
            List<DataPoint> points = series.SelectMany(s => s.Points).Where(p => !double.IsNaN(p.XValue) && !double.IsNaN(p.YValues[0])).ToList();
            double xMin = _borne(area.AxisX.Minimum, points.Select(p => p.XValue), true);
            double xMax = _borne(area.AxisX.Maximum, points.Select(p => p.XValue), false);
            double yMin = _borne(area.AxisY.Minimum, points.Select(p => p.YValues[0]), true);
            double yMax = _borne(area.AxisY.Maximum, points.Select(p => p.YValues[0]), false);
            if (xMax <= xMin) xMax = xMin + 1;
            if (yMax <= yMin) yMax = yMin + 1;

            g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
            bool bDates = series.Any(s => s.XValueType == ChartValueType.DateTime || s.XValueType == ChartValueType.Date);
            g.DrawString(_texte(yMax, false, null), Font, Brushes.Black, zone.X + 2, plot.Y);
            g.DrawString(_texte(yMin, false, null), Font, Brushes.Black, zone.X + 2, plot.Bottom - Font.Height);
            g.DrawString(_texte(xMin, bDates, area.AxisX.LabelStyle.Format), Font, Brushes.Black, plot.X, plot.Bottom + 2);
            string sXMax = _texte(xMax, bDates, area.AxisX.LabelStyle.Format);
            g.DrawString(sXMax, Font, Brushes.Black, plot.Right - g.MeasureString(sXMax, Font).Width, plot.Bottom + 2);
            if (!string.IsNullOrEmpty(area.AxisX.Title))
                g.DrawString(area.AxisX.Title, Font, Brushes.Black, plot.X + (plot.Width - g.MeasureString(area.AxisX.Title, Font).Width) / 2, plot.Bottom + 2 + Font.Height);
            if (!string.IsNullOrEmpty(area.AxisY.Title))
                g.DrawString(area.AxisY.Title, Font, Brushes.Black, zone.X + 2, plot.Y + plot.Height / 2);

            // Each series is drawn as a plain line whatever its ChartType or MarkerStyle, and the
            // axis Interval and label Angle are not used. The library draws every chart type, its
            // markers and gridlines at each interval.
            foreach (Series s in series)
            {
                using (Pen pen = new Pen(s.Color.IsEmpty ? COULEURS[iCouleur++ % COULEURS.Length] : s.Color, s.BorderWidth > 0 ? s.BorderWidth : 1.5f))
                {
                    PointF[] pts = s.Points.Where(p => !double.IsNaN(p.XValue) && !double.IsNaN(p.YValues[0]))
                        .Select(p => new PointF(plot.X + (float)((p.XValue - xMin) / (xMax - xMin) * plot.Width),
                                                plot.Bottom - (float)((p.YValues[0] - yMin) / (yMax - yMin) * plot.Height))).ToArray();
                    Region clip = g.Clip;
                    g.SetClip(plot);
                    if (pts.Length > 1)
                        g.DrawLines(pen, pts);
                    else if (pts.Length == 1)
                        g.DrawEllipse(pen, pts[0].X - 2, pts[0].Y - 2, 4, 4);
                    g.Clip = clip;
                }
            }
        }

        static double _borne(double dFixe, IEnumerable<double> valeurs, bool bMin)
        {
            if (!double.IsNaN(dFixe))
                return dFixe;
            List<double> liste = valeurs.ToList();
            if (liste.Count == 0)
                return bMin ? 0 : 1;
            return bMin ? liste.Min() : liste.Max();
        }

        static string _texte(double d, bool bDate, string sFormat)
        {
            if (bDate)
                return DateTime.FromOADate(d).ToString(string.IsNullOrEmpty(sFormat) ? "g" : sFormat, CultureInfo.CurrentCulture);
            return d.ToString("G4", CultureInfo.CurrentCulture);
        }
    }
}
