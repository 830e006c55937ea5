// Stand-in for the Nevron chart control (third party, not served). Only the members the console's
// storage pane (051 PaneHistory) calls: it draws a plain pie of the values it is given, the footer
// labels and a one-column legend with GDI+, hit-tests the slices and shows the slice tooltips.
// Collections set to null (the pane's form layout holds none) keep their defaults.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.Standard;

namespace Nevron.GraphicsCore
{
    public enum CursorType { Default, Hand }
}

namespace Nevron.Standard
{
    public enum FrameType { None, Border }
    public enum ShadowType { None, Solid }
    public enum HorzAlign { Left, Center, Right }
    public enum VertAlign { Top, Middle, Bottom }

    public class NBackground { public FrameType FrameType { get; set; } }
    public class NBackplane { public bool Visible { get; set; } }
    public class NShadow { public ShadowType Type { get; set; } }
    public class NLineProperties { public float Width { get; set; } = 1; }

    public class NFillEffect
    {
        public NFillEffect() { }
        public NFillEffect(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class NTextProps
    {
        public NBackplane Backplane { get; } = new NBackplane();
        public NShadow Shadow { get; } = new NShadow();
        public Font Font { get; set; }
        public HorzAlign HorzAlign { get; set; }
        public VertAlign VertAlign { get; set; }
    }

    /// <summary>A text placed with its margins given in percent of the control's size.</summary>
    public class NLabel
    {
        public string Text { get; set; }
        public NTextProps TextProps { get; } = new NTextProps();
        public float HorizontalMargin { get; set; }
        public float VerticalMargin { get; set; }
    }

    public class NLabelCollection : List<NLabel>
    {
        public NLabel AddFooter(string text)
        {
            NLabel label = new NLabel { Text = text, VerticalMargin = 90 };
            Add(label);
            return label;
        }
    }

    public class NWatermarkCollection : List<object> { }
}

namespace Nevron.NChart
{
    public enum AppearanceFillMode { Series, PointColors }
    public enum DataLabelsMode { None, Every }
    public enum LegendExpandMode { RowsOnly, ColsFixed }
    public enum LegendMode { Automatic, Manual }
    public enum LightScheme { None, FiveLight }
    public enum MarginMode { Percentage }
    public enum PieStyle { Chart2D, Chart3D }
    public enum PredefinedChartStyle { Style1 }
    public enum PredefinedProjection { Normal }
    public enum RenderDevice { GDI, OpenGL }
    public enum SeriesCursorMode { None, DataPoints }
    public enum SeriesLegendMode { None, DataPoints }
    public enum SeriesTooltipMode { None, DataPoints }
    public enum SeriesURLMode { None, DataPoints }
    public enum SeriesType { Pie }

    public class NSettings { public RenderDevice RenderDevice { get; set; } }
    public class NTooltipInteractivityOperation { public int AutoPopDelay { get; set; } public int InitialDelay { get; set; } public int ReshowDelay { get; set; } }
    public class NCursorChangeInteractivityOperation { }
    public class NInteractivityOperationsCollection : List<object> { }

    public class NHitTestResult
    {
        public int DataPointIndex { get; internal set; } = -1;
        public object Object { get; internal set; }
    }

    public class NLightModel { public LightScheme Scheme { get; private set; } public void SetPredefinedScheme(LightScheme scheme) { Scheme = scheme; } }
    public class NChartView { public PredefinedProjection Projection { get; private set; } public void SetPredefinedProjection(PredefinedProjection p) { Projection = p; } }

    public class NSeriesCollection : List<NPieSeries>
    {
        public NPieSeries Add(SeriesType type)
        {
            NPieSeries series = new NPieSeries();
            Add(series);
            return series;
        }
    }

    /// <summary>The plot area; its margins are in percent of the control's size.</summary>
    public class NChart
    {
        public float Height { get; set; }
        public NLightModel LightModel { get; } = new NLightModel();
        public MarginMode MarginMode { get; set; }
        public RectangleF Margins { get; set; } = new RectangleF(5, 5, 90, 90);
        public PredefinedChartStyle PredefinedChartStyle { get; set; }
        public NSeriesCollection Series { get; } = new NSeriesCollection();
        public NChartView View { get; } = new NChartView();
    }

    public class NChartCollection : List<NChart> { public NChartCollection() { Add(new NChart()); } }

    public class NSeriesAppearance { public AppearanceFillMode FillMode { get; set; } }
    public class NDataLabels { public DataLabelsMode Mode { get; set; } public string Format { get; set; } }
    public class NSeriesLegend { public SeriesLegendMode Mode { get; set; } public string Format { get; set; } }

    public class NSeriesInteractivity
    {
        public SeriesCursorMode CursorMode { get; set; }
        public SeriesTooltipMode TooltipMode { get; set; }
        public SeriesURLMode URLMode { get; set; }
        public List<CursorType> Cursors { get; } = new List<CursorType>();
        public List<string> Tooltips { get; } = new List<string>();
        public List<string> URLs { get; } = new List<string>();
    }

    /// <summary>How far each slice is pulled out of the pie, in pixels.</summary>
    public class NDetachments : List<double>
    {
        static readonly Random random = new Random();

        public void FillRandomRange(int count, double min, double max)
        {
            Clear();
            for (int i = 0; i < count; i++)
                Add(min + random.NextDouble() * (max - min));
        }
    }

    public class NPieSeries
    {
        public NSeriesAppearance Appearance { get; } = new NSeriesAppearance();
        public NDataLabels DataLabels { get; } = new NDataLabels();
        public NDetachments Detachments { get; } = new NDetachments();
        public NSeriesInteractivity Interactivity { get; } = new NSeriesInteractivity();
        public List<string> Labels { get; } = new List<string>();
        public NSeriesLegend Legend { get; } = new NSeriesLegend();
        public float PieEdgePercent { get; set; }
        public PieStyle PieStyle { get; set; }
        public List<double> Values { get; } = new List<double>();
        public List<NFillEffect> FillEffects { get; } = new List<NFillEffect>();

        public void Add(double value, string label, NFillEffect fill, NLineProperties border)
        {
            Values.Add(value);
            Labels.Add(label);
            FillEffects.Add(fill);
        }
    }

    public class NLegendItemInteractivity { public string Tooltip { get; set; } }

    public class NLegendDataItem
    {
        public string Text { get; set; }
        public NLegendItemInteractivity Interactivity { get; } = new NLegendItemInteractivity();
        public NFillEffect MarkFillEffect { get; } = new NFillEffect(Color.Gray);
    }

    public class NLegendData
    {
        public int ColCount { get; set; } = 1;
        public LegendExpandMode ExpandMode { get; set; }
        public NLineProperties HorizontalLinesProps { get; } = new NLineProperties();
        public NLineProperties VerticalLinesProps { get; } = new NLineProperties();
        public NLineProperties OutlineHorizontalLinesProps { get; } = new NLineProperties();
        public NLineProperties OutlineVerticalLinesProps { get; } = new NLineProperties();
        public List<NLegendDataItem> Items { get; } = new List<NLegendDataItem>();
    }

    public class NLegend
    {
        public NBackplane Backplane { get; } = new NBackplane();
        public NLegendData Data { get; } = new NLegendData();
        public float HorizontalMargin { get; set; }
        public float VerticalMargin { get; set; }
        public HorzAlign HorzAlign { get; set; }
        public VertAlign VertAlign { get; set; }
        public LegendMode Mode { get; set; }
    }

    public class NLegendCollection : List<NLegend> { public NLegendCollection() { Add(new NLegend()); } }

    public class NChartControl : Control
    {
        NBackground background = new NBackground();
        NChartCollection charts = new NChartCollection();
        NInteractivityOperationsCollection operations = new NInteractivityOperationsCollection();
        NLabelCollection labels = new NLabelCollection();
        NLegendCollection legends = new NLegendCollection();
        NSettings settings = new NSettings();
        NWatermarkCollection watermarks = new NWatermarkCollection();
        readonly ToolTip toolTip = new ToolTip();

        public NChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public NBackground Background { get { return background; } set { if (value != null) background = value; } }
        public NChartCollection Charts { get { return charts; } set { if (value != null) charts = value; } }
        public NInteractivityOperationsCollection InteractivityOperations { get { return operations; } set { if (value != null) operations = value; } }
        public NLabelCollection Labels { get { return labels; } set { if (value != null) labels = value; } }
        public NLegendCollection Legends { get { return legends; } set { if (value != null) legends = value; } }
        public NSettings Settings { get { return settings; } set { if (value != null) settings = value; } }
        public NWatermarkCollection Watermarks { get { return watermarks; } set { if (value != null) watermarks = value; } }

        RectangleF PlotArea(NChart chart)
        {
            RectangleF m = chart.Margins;
            float w = Width * m.Width / 100, h = Height * m.Height / 100, d = Math.Min(w, h);
            return new RectangleF(Width * m.X / 100 + (w - d) / 2, Height * m.Y / 100 + (h - d) / 2, d, d);
        }

        static double Total(NPieSeries pie)
        {
            double total = 0;
            foreach (double v in pie.Values) total += Math.Max(0, v);
            return total;
        }

        /// <summary>The slice of the first pie under the point, or DataPointIndex -1.</summary>
        public NHitTestResult HitTest(int x, int y)
        {
            NHitTestResult result = new NHitTestResult();
            foreach (NChart chart in charts)
                foreach (NPieSeries pie in chart.Series)
                {
                    RectangleF area = PlotArea(chart);
                    double total = Total(pie);
                    float dx = x - (area.X + area.Width / 2), dy = y - (area.Y + area.Height / 2);
                    if (total <= 0 || Math.Sqrt(dx * dx + dy * dy) > area.Width / 2) continue;
                    double angle = (Math.Atan2(dy, dx) * 180 / Math.PI + 360) % 360, start = 0;
                    for (int i = 0; i < pie.Values.Count; i++)
                    {
                        double sweep = Math.Max(0, pie.Values[i]) * 360 / total;
                        if (angle >= start && angle < start + sweep)
                        {
                            result.DataPointIndex = i;
                            result.Object = pie;
                            return result;
                        }
                        start += sweep;
                    }
                }
            return result;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            NHitTestResult hit = HitTest(e.X, e.Y);
            NPieSeries pie = hit.Object as NPieSeries;
            string tip = null;
            Cursor cursor = Cursors.Default;
            if (pie != null)
            {
                if (hit.DataPointIndex < pie.Interactivity.Tooltips.Count) tip = pie.Interactivity.Tooltips[hit.DataPointIndex];
                if (hit.DataPointIndex < pie.Interactivity.Cursors.Count && pie.Interactivity.Cursors[hit.DataPointIndex] == CursorType.Hand) cursor = Cursors.Hand;
            }
            foreach (object op in operations)
            {
                NTooltipInteractivityOperation tipOp = op as NTooltipInteractivityOperation;
                if (tipOp != null && toolTip.GetToolTip(this) != (tip ?? ""))
                {
                    toolTip.AutoPopDelay = tipOp.AutoPopDelay; toolTip.InitialDelay = tipOp.InitialDelay; toolTip.ReshowDelay = tipOp.ReshowDelay;
                    toolTip.SetToolTip(this, tip);
                }
                if (op is NCursorChangeInteractivityOperation) Cursor = cursor;
            }
            base.OnMouseMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (NChart chart in charts)
                foreach (NPieSeries pie in chart.Series)
                {
                    RectangleF area = PlotArea(chart);
                    double total = Total(pie);
                    if (total <= 0) continue;
                    float start = 0;
                    for (int i = 0; i < pie.Values.Count; i++)
                    {
                        float sweep = (float)(Math.Max(0, pie.Values[i]) * 360 / total);
                        double detach = i < pie.Detachments.Count ? pie.Detachments[i] : 0, mid = (start + sweep / 2) * Math.PI / 180;
                        RectangleF r = area;
                        r.Offset((float)(Math.Cos(mid) * detach), (float)(Math.Sin(mid) * detach));
                        Color color = i < pie.FillEffects.Count && pie.FillEffects[i] != null ? pie.FillEffects[i].Color : Color.Gray;
                        using (Brush brush = new SolidBrush(color)) g.FillPie(brush, r.X, r.Y, r.Width, r.Height, start, sweep);
                        start += sweep;
                    }
                }
            float bottom = 0;
            foreach (NLabel label in labels)
                bottom = DrawText(g, label.Text, label.TextProps.Font ?? Font, label.HorizontalMargin, label.VerticalMargin, null, 0);
            foreach (NLegend legend in legends)
            {
                float y = Math.Max(bottom, Height * legend.VerticalMargin / 100), width = 0;
                foreach (NLegendDataItem item in legend.Data.Items)
                    width = Math.Max(width, g.MeasureString(item.Text ?? "", Font).Width);
                foreach (NLegendDataItem item in legend.Data.Items)
                    y = DrawText(g, item.Text, Font, legend.HorizontalMargin, y * 100 / Math.Max(1, Height), item.MarkFillEffect.Color, width);
            }
            base.OnPaint(e);
        }

        /// <summary>Draws one line centred at the given percent position (lines of one block share the
        /// block's width), with a colour mark before it when given; returns where the next line starts.</summary>
        float DrawText(Graphics g, string text, Font font, float xPercent, float yPercent, Color? mark, float blockWidth)
        {
            SizeF size = g.MeasureString(text ?? "", font);
            float x = Width * xPercent / 100 - Math.Max(blockWidth, size.Width) / 2, y = Height * yPercent / 100 - size.Height / 2;
            if (mark.HasValue)
            {
                using (Brush brush = new SolidBrush(mark.Value)) g.FillRectangle(brush, x - size.Height, y + 2, size.Height - 4, size.Height - 4);
            }
            using (Brush brush = new SolidBrush(ForeColor)) g.DrawString(text ?? "", font, brush, x, y);
            return y + size.Height * 1.5f;
        }
    }
}
