// Stands in for DevExpress XtraCharts, written from the project's callers only. Mono's
// System.Windows.Forms.DataVisualization throws NotImplementedException when a series or chart area
// is added, so the chart draws itself with GDI+: bar, line, pie and funnel views of one series whose
// points are the rows of its DataTable grouped by the argument column and summarized by the
// qualitative summary function (COUNT(), SUM([f]), AVERAGE([f]), MIN([f]), MAX([f])).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Numbered as the program's own chart type setting (Bar, Pie, Line, Funnel), which is cast to it.
    /// </summary>
    public enum ViewType { Bar, Pie, Line, Funnel }

    public enum LegendAlignmentHorizontal { LeftOutside, Left, Center, Right, RightOutside }

    public enum LegendAlignmentVertical { TopOutside, Top, Center, Bottom, BottomOutside }

    public class AxisTitle
    {
        public string Text { get; set; } = "";
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        internal bool Shown => Visibility == DefaultBoolean.True && !string.IsNullOrEmpty(Text);
    }

    public class AxisX
    {
        public AxisTitle Title { get; } = new AxisTitle();
    }

    public class AxisY
    {
        public AxisTitle Title { get; } = new AxisTitle();
    }

    public class Diagram
    {
    }

    public class XYDiagram : Diagram
    {
        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
    }

    public class Legend
    {
        public string Name { get; set; }
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public LegendAlignmentVertical AlignmentVertical { get; set; } = LegendAlignmentVertical.Top;
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
    }

    public class SeriesLabelBase
    {
        /// <summary>
        /// {A} argument, {V} value, {S} series name.
        /// </summary>
        public string TextPattern { get; set; } = "{V}";
    }

    public class QualitativeSummaryOptions
    {
        public string SummaryFunction { get; set; }
    }

    public class Series
    {
        public Series(string name, ViewType view)
        {
            Name = name;
            View = view;
        }

        public string Name { get; set; }
        public ViewType View { get; set; }
        public object DataSource { get; set; }
        public string ArgumentDataMember { get; set; }
        public string ToolTipSeriesPattern { get; set; }
        public SeriesLabelBase Label { get; } = new SeriesLabelBase();
        public QualitativeSummaryOptions QualitativeSummaryOptions { get; } = new QualitativeSummaryOptions();

        /// <summary>
        /// One point per argument value, in the order the values first appear.
        /// </summary>
        internal List<KeyValuePair<string, double>> GetPoints()
        {
            var points = new List<KeyValuePair<string, double>>();
            DataTable table = DataSource as DataTable ?? (DataSource as DataView)?.Table;
            if (table == null || string.IsNullOrEmpty(ArgumentDataMember))
                return points;
            Match match = Regex.Match(QualitativeSummaryOptions.SummaryFunction ?? "COUNT()", @"^\s*(\w+)\s*\(\s*(?:\[(.*)\])?\s*\)\s*$");
            string function = match.Success ? match.Groups[1].Value.ToUpperInvariant() : "";
            if (!new[] { "COUNT", "SUM", "AVERAGE", "MIN", "MAX" }.Contains(function))
                throw new NotSupportedException("Summary function not supported: " + QualitativeSummaryOptions.SummaryFunction);
            var groups = new Dictionary<string, List<double>>();
            var order = new List<string>();
            foreach (DataRow row in table.Rows)
            {
                string argument = Convert.ToString(row[ArgumentDataMember]);
                if (!groups.ContainsKey(argument))
                {
                    groups[argument] = new List<double>();
                    order.Add(argument);
                }
                double value;
                if (function == "COUNT")
                    groups[argument].Add(1);
                else if (DataValues.TryNumber(row[match.Groups[2].Value], out value))
                    groups[argument].Add(value);
            }
            foreach (string argument in order)
            {
                List<double> values = groups[argument];
                double result = function == "COUNT" ? values.Count : values.Count == 0 ? 0
                    : function == "SUM" ? values.Sum() : function == "AVERAGE" ? values.Average()
                    : function == "MIN" ? values.Min() : values.Max();
                points.Add(new KeyValuePair<string, double>(argument, result));
            }
            return points;
        }

        internal string LabelText(KeyValuePair<string, double> point)
        {
            return (Label.TextPattern ?? "").Replace("{A}", point.Key).Replace("{V}", point.Value.ToString("#,0.##")).Replace("{S}", Name);
        }
    }

    public class SeriesCollection : Collection<Series>
    {
    }

    /// <summary>
    /// Draws the first series on screen and into exported images.
    /// </summary>
    public class ChartControl : Control
    {
        static readonly Color[] Palette = { Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89),
            Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70), Color.FromArgb(44, 77, 117), Color.FromArgb(119, 44, 42) };
        readonly XYDiagram xyDiagram = new XYDiagram();
        readonly Diagram simpleDiagram = new Diagram();

        public ChartControl()
        {
            ResizeRedraw = true;
            BackColor = Color.White;
        }

        public SeriesCollection Series { get; } = new SeriesCollection();
        public Legend Legend { get; } = new Legend();

        /// <summary>
        /// Bar and line views have axes (an XYDiagram); pie and funnel views have none.
        /// </summary>
        public Diagram Diagram => Series.Count > 0 && (Series[0].View == ViewType.Pie || Series[0].View == ViewType.Funnel) ? simpleDiagram : xyDiagram;

        public void ExportToImage(string filePath, ImageFormat format)
        {
            using (Bitmap bitmap = Render())
                bitmap.Save(filePath, format);
        }

        public void ExportToMht(string filePath)
        {
            using (Bitmap bitmap = Render())
            using (MemoryStream png = new MemoryStream())
            {
                bitmap.Save(png, ImageFormat.Png);
                string title = Series.Count > 0 ? Series[0].Name : Name;
                MhtWriter.Write(filePath, title, $"<img src=\"cid:image.png\" width=\"{bitmap.Width}\" height=\"{bitmap.Height}\" alt=\"{System.Net.WebUtility.HtmlEncode(title)}\">", png.ToArray());
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        Bitmap Render()
        {
            Bitmap bitmap = new Bitmap(Width > 0 ? Width : 800, Height > 0 ? Height : 600);
            using (Graphics g = Graphics.FromImage(bitmap))
                Draw(g, new Rectangle(Point.Empty, bitmap.Size));
            return bitmap;
        }

        void Draw(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(BackColor);
            if (Series.Count == 0)
                return;
            Series series = Series[0];
            List<KeyValuePair<string, double>> points = series.GetPoints();
            bool xy = Diagram == xyDiagram;
            Rectangle plot = Rectangle.Inflate(bounds, -16, -16);
            if (Legend.Visibility != DefaultBoolean.False)
                plot = DrawLegend(g, plot, xy ? new List<string> { series.Name } : points.Select(p => p.Key).ToList());
            if (points.Count == 0)
                return;
            if (xy)
                DrawXY(g, plot, series, points);
            else if (series.View == ViewType.Pie)
                DrawPie(g, plot, series, points);
            else
                DrawFunnel(g, plot, series, points);
        }

        Rectangle DrawLegend(Graphics g, Rectangle plot, List<string> entries)
        {
            int line = Font.Height + 4;
            int width = (int)entries.Select(x => g.MeasureString(x ?? "", Font).Width).DefaultIfEmpty(0).Max() + line + 12;
            int height = entries.Count * line + 8;
            LegendAlignmentHorizontal h = Legend.AlignmentHorizontal;
            LegendAlignmentVertical v = Legend.AlignmentVertical;
            int x = h == LegendAlignmentHorizontal.Center ? plot.Left + (plot.Width - width) / 2
                : h == LegendAlignmentHorizontal.Left || h == LegendAlignmentHorizontal.LeftOutside ? plot.Left : plot.Right - width;
            int y = v == LegendAlignmentVertical.Center ? plot.Top + (plot.Height - height) / 2
                : v == LegendAlignmentVertical.Bottom || v == LegendAlignmentVertical.BottomOutside ? plot.Bottom - height : plot.Top;
            if (v == LegendAlignmentVertical.TopOutside)
                plot = Rectangle.FromLTRB(plot.Left, plot.Top + height + 8, plot.Right, plot.Bottom);
            else if (v == LegendAlignmentVertical.BottomOutside)
                plot = Rectangle.FromLTRB(plot.Left, plot.Top, plot.Right, plot.Bottom - height - 8);
            else if (h == LegendAlignmentHorizontal.LeftOutside)
                plot = Rectangle.FromLTRB(plot.Left + width + 8, plot.Top, plot.Right, plot.Bottom);
            else if (h == LegendAlignmentHorizontal.RightOutside)
                plot = Rectangle.FromLTRB(plot.Left, plot.Top, plot.Right - width - 8, plot.Bottom);
            g.FillRectangle(Brushes.White, x, y, width, height);
            g.DrawRectangle(Pens.Gray, x, y, width, height);
            for (int i = 0; i < entries.Count; i++)
            {
                using (Brush brush = new SolidBrush(Palette[i % Palette.Length]))
                    g.FillRectangle(brush, x + 6, y + 6 + i * line, line - 6, line - 6);
                g.DrawString(entries[i], Font, Brushes.Black, x + line + 4, y + 5 + i * line);
            }
            return plot;
        }

        void DrawXY(Graphics g, Rectangle plot, Series series, List<KeyValuePair<string, double>> points)
        {
            double min = Math.Min(0, points.Min(p => p.Value)), max = Math.Max(0, points.Max(p => p.Value));
            double step = Math.Pow(10, Math.Floor(Math.Log10(Math.Max(max - min, 1e-9) / 5)));
            step *= (max - min) / step > 25 ? 5 : (max - min) / step > 10 ? 2 : 1;
            min = Math.Floor(min / step) * step;
            max = Math.Max(Math.Ceiling(max / step) * step, min + step);
            int fontHeight = Font.Height;
            int left = (int)Math.Max(g.MeasureString(min.ToString("#,0.##"), Font).Width, g.MeasureString(max.ToString("#,0.##"), Font).Width) + 8;
            AxisTitle xTitle = xyDiagram.AxisX.Title, yTitle = xyDiagram.AxisY.Title;
            if (yTitle.Shown)
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(plot.Left, plot.Top + plot.Height / 2f);
                g.RotateTransform(-90);
                g.DrawString(yTitle.Text, Font, Brushes.Black, -g.MeasureString(yTitle.Text, Font).Width / 2, 0);
                g.Restore(state);
                left += fontHeight + 4;
            }
            int bottom = fontHeight + 8 + (xTitle.Shown ? fontHeight + 4 : 0);
            Rectangle area = Rectangle.FromLTRB(plot.Left + left, plot.Top + fontHeight + 4, plot.Right - 8, plot.Bottom - bottom);
            if (area.Width <= 0 || area.Height <= 0)
                return;
            Func<double, float> yOf = value => (float)(area.Bottom - (value - min) / (max - min) * area.Height);
            for (double tick = min; tick <= max + step / 2; tick += step)
            {
                g.DrawLine(Pens.Gainsboro, area.Left, yOf(tick), area.Right, yOf(tick));
                string text = tick.ToString("#,0.##");
                g.DrawString(text, Font, Brushes.Black, area.Left - 4 - g.MeasureString(text, Font).Width, yOf(tick) - fontHeight / 2f);
            }
            g.DrawLine(Pens.Gray, area.Left, area.Top, area.Left, area.Bottom);
            g.DrawLine(Pens.Gray, area.Left, yOf(0), area.Right, yOf(0));
            float slot = area.Width / (float)points.Count;
            var centers = new List<PointF>();
            using (StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            using (Brush brush = new SolidBrush(Palette[0]))
            using (Pen pen = new Pen(Palette[0], 2))
            {
                for (int i = 0; i < points.Count; i++)
                {
                    float x = area.Left + slot * (i + 0.5f), y = yOf(points[i].Value);
                    centers.Add(new PointF(x, y));
                    if (series.View == ViewType.Bar)
                        g.FillRectangle(brush, x - slot * 0.3f, Math.Min(y, yOf(0)), slot * 0.6f, Math.Abs(yOf(0) - y));
                    g.DrawString(series.LabelText(points[i]), Font, Brushes.Black, new RectangleF(x - slot / 2, Math.Min(y, yOf(0)) - fontHeight - 2, slot, fontHeight + 2), centered);
                    g.DrawString(points[i].Key, Font, Brushes.Black, new RectangleF(x - slot / 2, area.Bottom + 4, slot, fontHeight + 2), centered);
                }
                if (series.View == ViewType.Line)
                {
                    if (centers.Count > 1)
                        g.DrawLines(pen, centers.ToArray());
                    foreach (PointF center in centers)
                        g.FillEllipse(brush, center.X - 4, center.Y - 4, 8, 8);
                }
                if (xTitle.Shown)
                    g.DrawString(xTitle.Text, Font, Brushes.Black, new RectangleF(area.Left, plot.Bottom - fontHeight - 2, area.Width, fontHeight + 2), centered);
            }
        }

        void DrawPie(Graphics g, Rectangle plot, Series series, List<KeyValuePair<string, double>> points)
        {
            double total = points.Where(p => p.Value > 0).Sum(p => p.Value);
            float size = Math.Min(plot.Width, plot.Height) * 0.7f;
            if (total <= 0 || size <= 0)
                return;
            RectangleF pie = new RectangleF(plot.Left + (plot.Width - size) / 2, plot.Top + (plot.Height - size) / 2, size, size);
            float start = -90;
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i].Value <= 0)
                    continue;
                float sweep = (float)(points[i].Value / total * 360);
                using (Brush brush = new SolidBrush(Palette[i % Palette.Length]))
                    g.FillPie(brush, pie.X, pie.Y, pie.Width, pie.Height, start, sweep);
                g.DrawPie(Pens.White, pie.X, pie.Y, pie.Width, pie.Height, start, sweep);
                double angle = (start + sweep / 2) * Math.PI / 180;
                string text = series.LabelText(points[i]);
                SizeF textSize = g.MeasureString(text, Font);
                float x = (float)(pie.X + size / 2 + Math.Cos(angle) * size * 0.6), y = (float)(pie.Y + size / 2 + Math.Sin(angle) * size * 0.6);
                g.DrawString(text, Font, Brushes.Black, Math.Cos(angle) < 0 ? x - textSize.Width : x, y - textSize.Height / 2);
                start += sweep;
            }
        }

        void DrawFunnel(Graphics g, Rectangle plot, Series series, List<KeyValuePair<string, double>> points)
        {
            var ordered = points.Select((p, i) => new { Point = p, Color = Palette[i % Palette.Length] }).OrderByDescending(x => x.Point.Value).ToList();
            double max = Math.Max(ordered[0].Point.Value, 1e-9);
            float height = plot.Height / (float)ordered.Count, center = plot.Left + plot.Width / 2f;
            using (StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                for (int i = 0; i < ordered.Count; i++)
                {
                    float top = plot.Top + i * height, half = (float)(Math.Max(ordered[i].Point.Value, 0) / max * plot.Width * 0.35);
                    float nextHalf = i + 1 < ordered.Count ? (float)(Math.Max(ordered[i + 1].Point.Value, 0) / max * plot.Width * 0.35) : half * 0.6f;
                    PointF[] shape = { new PointF(center - half, top), new PointF(center + half, top), new PointF(center + nextHalf, top + height - 2), new PointF(center - nextHalf, top + height - 2) };
                    using (Brush brush = new SolidBrush(ordered[i].Color))
                        g.FillPolygon(brush, shape);
                    g.DrawString(series.LabelText(ordered[i].Point), Font, Brushes.Black, new RectangleF(plot.Left, top, plot.Width, height), centered);
                }
            }
        }
    }
}
