/*
 * Displays a logger's measure history as vertically stacked line charts, with one chart area and
 * one series for each quantity the caller selects. The form is created with the main form and the
 * LH version, then InitTable fills the chart from a measure history. Version 2 adds conductivity
 * to the list of quantities that can be drawn. Pressing Escape closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using IHM_capteurs.Utils;
using IHM_capteurs.DataLogger.Bean;
using IHM_capteurs.DataLogger.Bean.Measures;

namespace IHM_capteurs.DataLogger
{
    public sealed class FormDataLoggerGraph : Form, IFormLocalizable
    {
        /// <summary>
        /// A value of 2 makes InitTable offer the conductivity chart. Any other value leaves
        /// conductivity out.
        /// </summary>
        private int m_iVersionLh;
        private IContainer components;
        private Chart chartLhHistoricMeasures;

        public FormDataLoggerGraph(FormPrinc formPrinc, int iVersionLh = 1)
        {
            InitializeComponent();
            // The window title is translated when the form is built. OnLangChanged does nothing
            // afterwards, so a later language switch leaves the title as it is.
            formPrinc.GetLangLoader().TranslateForm(this, true, i18n.Localizer.Translate("Historique des mesures"));

            Util_forms.CenterForm(this, formPrinc);

            this.m_iVersionLh = iVersionLh;
        }

        /// <summary>
        /// Identifies which property of each measure a series is drawn from.
        /// </summary>
        private enum EItems { Mesure, TempEau, PressionEau, PressionAir, TempAir, TensionPiles, Conductivite };

        /// <summary>
        /// Returns false after showing a message when the history is empty or when no quantity is
        /// selected. Otherwise it clears the previous series and titles and builds one chart area
        /// per selected quantity.
        /// </summary>
        public bool InitTable(in CDataLoggerMeasuresHisto historyMeasures, bool bEauNiveau, bool bEauTemp, bool bEauPression, 
            bool bAirPression, bool bAirTemp, bool bTensionPiles, bool bConductivite = false)
        {
            if (historyMeasures == null || historyMeasures.ListMeasures == null || historyMeasures.ListMeasures.Count == 0)
            {
                MessageBox.Show(this, i18n.Localizer.Translate("Actualiser le tableau avant de tracer le graphe"),
                    i18n.Localizer.Translate("Graphe"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // In each tuple, Item1 is the selection flag and Item2 says which property to plot.
            // Item3 is the translated label, used as the area name, the series name and the Y-axis
            // title. Item4 is the line colour.
            List<Tuple<bool, EItems, string, Color>> itemsaTracer = new List<Tuple<bool, EItems, string, Color>>(6);
            int iIndex = 0;
            itemsaTracer.Add(new Tuple<bool, EItems, string, Color>(bEauNiveau, EItems.Mesure, i18n.Localizer.Translate("Niveau (m)"), Color.Red));
            itemsaTracer.Add(new Tuple<bool, EItems, string, Color>(bEauTemp, EItems.TempEau, i18n.Localizer.Translate("Température de l'eau (° C)"), Color.Blue));
            itemsaTracer.Add(new Tuple<bool, EItems, string, Color>(bEauPression, EItems.PressionEau, i18n.Localizer.Translate("Pression de l'eau (mBar)"), Color.Green));
            itemsaTracer.Add(new Tuple<bool, EItems, string, Color>(bAirPression, EItems.PressionAir, i18n.Localizer.Translate("Pression de l'air (mBar)"), Color.Orange));
            itemsaTracer.Add(new Tuple<bool, EItems, string, Color>(bAirTemp, EItems.TempAir, i18n.Localizer.Translate("Température de l'air (° C)"), Color.Violet));
            itemsaTracer.Add(new Tuple<bool, EItems, string, Color>(bTensionPiles, EItems.TensionPiles, i18n.Localizer.Translate("Tension des piles (V)"), Color.Brown));
            // The conductivity entry exists only for version 2, so bConductivite has no effect for
            // any other version.
            if (m_iVersionLh == 2)
            {
                itemsaTracer.Add(new Tuple<bool, EItems, string, Color>(bConductivite, EItems.Conductivite, i18n.Localizer.Translate("Conductivité (µs)"), Color.Aqua));
            }

            int iNbCharts = 0;

            // The number of selected quantities decides how tall each chart band is.
            foreach (Tuple<bool, EItems, string, Color> tplItemToDraw in itemsaTracer)
                if (tplItemToDraw.Item1)
                    ++iNbCharts;

            if (iNbCharts == 0)
            {
                MessageBox.Show(this, i18n.Localizer.Translate("Sélectionner au moins un élément à tracer"),
                    i18n.Localizer.Translate("Graphe"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            this.chartLhHistoricMeasures.Series.Clear();
            this.chartLhHistoricMeasures.Titles.Clear();
            // Legend coordinates are percentages of the chart. This places the legend in a
            // full-width strip 3% high near the bottom edge.
            this.chartLhHistoricMeasures.Legends[0].Position.X = 0;
            this.chartLhHistoricMeasures.Legends[0].Position.Y = 98;
            this.chartLhHistoricMeasures.Legends[0].Position.Width = 100;
            this.chartLhHistoricMeasures.Legends[0].Position.Height = 3;

            iIndex = 0;
            // Each selected area starts at fHeight × its index but is only 80/n percent tall,
            // which leaves a gap between bands. For example, with 3 items the bands start at 0,
            // 33.3 and 66.7 and each is 26.7 high.
            float fHeight = (100F / iNbCharts);
            foreach (Tuple<bool, EItems, string, Color> tplItemToDraw in itemsaTracer)
            {
                try {
                    // An unselected item jumps past the index increment, so it reserves no band
                    // and the selected areas stay contiguous.
                    if (!tplItemToDraw.Item1)
                        continue;

                    string sChartArea = tplItemToDraw.Item3;

                    ChartArea area = new ChartArea(sChartArea);
                    this.chartLhHistoricMeasures.ChartAreas.Add(area);
                    area.Position.X = 0;
                    area.Position.Y = fHeight * iIndex;
                    area.Position.Width = 99;
                    area.Position.Height = (80F / iNbCharts);

                    // The inner plot is 99 × 0.98 = 97.02 percent of the area width, offset 8
                    // percent from the left to leave room for the Y-axis labels.
                    area.InnerPlotPosition.Width = area.Position.Width * 0.98F;
                    area.InnerPlotPosition.Height = 80;
                    area.InnerPlotPosition.X = 8;
                    area.InnerPlotPosition.Y = 1;

                    area.AxisX.LabelStyle.Format = "dd/MM/yyyy HH:mm";
                    area.AxisX.LabelStyle.Angle = -90;
                    area.AxisX.IsLabelAutoFit = true;
                    area.AxisX.Interval = 0;
                    area.AxisX.IntervalType = DateTimeIntervalType.Auto;
                    area.AxisY.Title = sChartArea;

                    Series serie = new Series(sChartArea){ ChartType = SeriesChartType.Line,
                                                            MarkerStyle = MarkerStyle.Cross,
                                                            XValueType = ChartValueType.DateTime,
                                                            YValueType = ChartValueType.Double,
                                                            IsVisibleInLegend = true,
                                                            Color = tplItemToDraw.Item4,
                                                            BorderWidth = 2};
                    // The series is linked to its area by the shared label, so two items with the
                    // same translated label would conflict.
                    serie.ChartArea = sChartArea;
                    this.chartLhHistoricMeasures.Series.Add(serie);

                    // Each case adds a point only where that value is non-null, with the measure's
                    // local time on the X axis. Missing values therefore leave gaps instead of
                    // zero points.
                    switch (tplItemToDraw.Item2)
                    {
                        case EItems.Mesure:
                            foreach (IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto mesureHisto in historyMeasures.ListMeasures)
                                if (mesureHisto.Measure != null)
                                    serie.Points.AddXY(((IDataLoggerDataBase)mesureHisto).GetDateTime_Local(), mesureHisto.Measure);
                            break;
                        case EItems.TempEau:
                            foreach (IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto mesureHisto in historyMeasures.ListMeasures)
                                if (mesureHisto.WaterTemp != null)
                                    serie.Points.AddXY(((IDataLoggerDataBase)mesureHisto).GetDateTime_Local(), mesureHisto.WaterTemp);
                            break;
                        case EItems.PressionEau:
                            foreach (IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto mesureHisto in historyMeasures.ListMeasures)
                                if (mesureHisto.WaterPressure != null)
                                    serie.Points.AddXY(((IDataLoggerDataBase)mesureHisto).GetDateTime_Local(), mesureHisto.WaterPressure);
                            break;
                        case EItems.PressionAir:
                            foreach (IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto mesureHisto in historyMeasures.ListMeasures)
                                if (mesureHisto.AirPressure != null)
                                    serie.Points.AddXY(((IDataLoggerDataBase)mesureHisto).GetDateTime_Local(), mesureHisto.AirPressure);
                            break;
                        case EItems.TempAir:
                            foreach (IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto mesureHisto in historyMeasures.ListMeasures)
                                if (mesureHisto.AirTemp != null)
                                    serie.Points.AddXY(((IDataLoggerDataBase)mesureHisto).GetDateTime_Local(), mesureHisto.AirTemp);
                            break;
                        case EItems.TensionPiles:
                            foreach (IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto mesureHisto in historyMeasures.ListMeasures)
                                if (mesureHisto.Voltage != null)
                                    serie.Points.AddXY(((IDataLoggerDataBase)mesureHisto).GetDateTime_Local(), mesureHisto.Voltage);
                            break;
                        case EItems.Conductivite:
                            foreach (IHM_capteurs.DataLogger.Bean.Measures.CMeasureHisto mesureHisto in historyMeasures.ListMeasures)
                                if (mesureHisto.Conductivite != null)
                                    serie.Points.AddXY(((IDataLoggerDataBase)mesureHisto).GetDateTime_Local(), mesureHisto.Conductivite);
                            break;
                    }
                    // Sorting by X makes the line join points in time order, whatever order the
                    // history list is in.
                    this.chartLhHistoricMeasures.DataManipulator.Sort(PointSortOrder.Ascending, "X", serie);
                } catch (Exception ex) {
                    // A failure while drawing one quantity is logged and the loop goes on. That
                    // quantity's band stays reserved because the index is still incremented.
                    Util_log.LogDebugMessage("ERREUR trace point sur graphe : " + ex.Message, ELog_Level.Log_Error);
                }
                ++iIndex;
            }
            return true;
        }

        /// <summary>
        /// Pressing Escape closes the graph window.
        /// </summary>
        private void FormDataLoggerGraph_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                Close();
        }

        void IFormLocalizable.OnLangChanged()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Legend legend1 = new Legend();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDataLoggerGraph));
            this.chartLhHistoricMeasures = new Chart();
            ((ISupportInitialize)(this.chartLhHistoricMeasures)).BeginInit();
            this.SuspendLayout();
            // 
            // chartLhHistoricMeasures
            // 
            legend1.Name = "Legend1";
            this.chartLhHistoricMeasures.Legends.Add(legend1);
            this.chartLhHistoricMeasures.Location = new Point(20, 19);
            this.chartLhHistoricMeasures.Margin = new Padding(0);
            this.chartLhHistoricMeasures.Name = "chartLhHistoricMeasures";
            this.chartLhHistoricMeasures.Size = new Size(972, 662);
            this.chartLhHistoricMeasures.TabIndex = 6;
            this.chartLhHistoricMeasures.TabStop = false;
            this.chartLhHistoricMeasures.Text = "chart1";
            // 
            // FormDataLoggerGraph
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 703);
            this.Controls.Add(this.chartLhHistoricMeasures);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDataLoggerGraph";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Historique des mesures";
            this.KeyUp += new KeyEventHandler(this.FormDataLoggerGraph_KeyUp);
            ((ISupportInitialize)(this.chartLhHistoricMeasures)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
