// Stand-in for DevExpress (XtraCharts): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    // Holds titles, legend, series and palette and draws them plainly: bars, lines, areas or pies.
    public class ChartControl : Control
    {
        readonly SeriesCollection series;
        readonly XYDiagram xy = new XYDiagram();
        readonly SimpleDiagram simple = new SimpleDiagram();
        object dataSource; string seriesDataMember = "", paletteName = Palettes.Apex.Name;

        public ChartControl()
        {
            series = new SeriesCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Size = new Size(300, 200);
        }

        public SeriesCollection Series { get { series.Sync(); return series; } }
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();
        public Legend Legend { get; } = new Legend();
        public PaletteRepository PaletteRepository { get; } = new PaletteRepository();
        public Diagram Diagram => IsPie ? (Diagram)simple : xy;
        /// <summary>
        /// Only a DataTable assigned here is ever read as data, since Series.Points and
        /// SeriesCollection.Sync cast it to DataTable and treat anything else as no data, whereas
        /// the DevExpress ChartControl also binds to other sources such as DataView and lists.
        /// </summary>
        public object DataSource { get { return dataSource; } set { dataSource = value; Invalidate(); } }
        public string SeriesDataMember { get { return seriesDataMember; } set { seriesDataMember = value ?? ""; Invalidate(); } }
        public string PaletteName { get { return paletteName; } set { paletteName = value; Invalidate(); } }
        public string[] GetPaletteNames() { return PaletteRepository.PaletteNames; }

        public void ExportToImage(Stream stream, ImageFormat format)
        {
            using (var bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (var g = Graphics.FromImage(bmp)) Draw(g, new Rectangle(Point.Empty, bmp.Size));
                bmp.Save(stream, format);
            }
            if (stream.CanSeek) stream.Position = 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        bool IsPie => (series.Count > 0 ? series[0].Src.View : SeriesTemplate.View) is PieSeriesView;

        Color[] Colors()
        {
            Palette p;
            if (!PaletteRepository.TryGetValue(paletteName ?? "", out p) || p.Count == 0) p = Palettes.Apex;
            return p.Cast<PaletteEntry>().Select(e => e.Color).ToArray();
        }

        void Draw(Graphics g, Rectangle bounds)
        {
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var all = Series.ToList();
            var colors = Colors();
            RectangleF r = RectangleF.Inflate(bounds, -6, -6);
            foreach (var t in Titles) r = DrawTitle(g, t, r);
            bool pie = IsPie;
            var args = all.SelectMany(s => s.Points.Select(p => p.Argument)).Distinct().ToList();
            var entries = pie
                ? args.Select((a, i) => Tuple.Create(SeriesLabelBase.Format(string.IsNullOrEmpty(all[0].Src.LegendTextPattern) ? "{A}" : all[0].Src.LegendTextPattern, a, 0, 0, ""), colors[i % colors.Length])).ToList()
                : all.Select((s, i) => Tuple.Create(s.Name, colors[i % colors.Length])).ToList();
            if (Legend.Visibility != DefaultBoolean.False && entries.Count > 0) r = DrawLegend(g, entries, r);
            if (r.Width < 10 || r.Height < 10) return;
            if (pie) DrawPies(g, all, args, colors, r); else DrawXY(g, all, args, colors, r);
        }

        RectangleF DrawTitle(Graphics g, ChartTitle t, RectangleF r)
        {
            bool side = t.Dock == ChartTitleDockStyle.Left || t.Dock == ChartTitleDockStyle.Right;
            using (var sf = new StringFormat { Alignment = t.Alignment, LineAlignment = StringAlignment.Center })
            using (var b = new SolidBrush(t.TextColor))
            {
                if (side) sf.FormatFlags = StringFormatFlags.DirectionVertical;
                SizeF s = g.MeasureString(t.Text, t.Font, side ? (int)r.Height : (int)r.Width, sf);
                RectangleF area;
                switch (t.Dock)
                {
                    case ChartTitleDockStyle.Bottom: area = new RectangleF(r.X, r.Bottom - s.Height, r.Width, s.Height); r.Height -= s.Height; break;
                    case ChartTitleDockStyle.Left: area = new RectangleF(r.X, r.Y, s.Width, r.Height); r.X += s.Width; r.Width -= s.Width; break;
                    case ChartTitleDockStyle.Right: area = new RectangleF(r.Right - s.Width, r.Y, s.Width, r.Height); r.Width -= s.Width; break;
                    default: area = new RectangleF(r.X, r.Y, r.Width, s.Height); r.Y += s.Height; r.Height -= s.Height; break;
                }
                g.DrawString(t.Text, t.Font, b, area, sf);
            }
            return r;
        }

        RectangleF DrawLegend(Graphics g, List<Tuple<string, Color>> entries, RectangleF r)
        {
            if (Legend.Direction == LegendDirection.BottomToTop) entries.Reverse();
            float line = Legend.Font.GetHeight(g) + 3, box = line - 5;
            float w = Math.Min(entries.Max(e => g.MeasureString(e.Item1, Legend.Font).Width) + box + 14, r.Width * (float)Legend.MaxHorizontalPercentage / 100f);
            float h = Math.Min(entries.Count * line + 8, r.Height);
            var ha = Legend.AlignmentHorizontal; var va = Legend.AlignmentVertical;
            bool left = ha == LegendAlignmentHorizontal.Left || ha == LegendAlignmentHorizontal.LeftOutside;
            bool right = ha == LegendAlignmentHorizontal.Right || ha == LegendAlignmentHorizontal.RightOutside;
            bool top = va == LegendAlignmentVertical.Top || va == LegendAlignmentVertical.TopOutside;
            bool bottom = va == LegendAlignmentVertical.Bottom || va == LegendAlignmentVertical.BottomOutside;
            float x = left ? r.X : right ? r.Right - w : r.X + (r.Width - w) / 2;
            float y = top ? r.Y : bottom ? r.Bottom - h : r.Y + (r.Height - h) / 2;
            if (left) { r.X += w + 6; r.Width -= w + 6; }
            else if (right) r.Width -= w + 6;
            else if (top) { r.Y += h + 6; r.Height -= h + 6; }
            else if (bottom) r.Height -= h + 6;
            g.DrawRectangle(Pens.Gray, x, y, w, h);
            using (var sf = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
                for (int i = 0; i < entries.Count && 4 + (i + 1) * line <= h; i++)
                {
                    float ey = y + 4 + i * line;
                    using (var b = new SolidBrush(entries[i].Item2)) g.FillRectangle(b, x + 4, ey + 2, box, box);
                    g.DrawString(entries[i].Item1, Legend.Font, Brushes.Black, new RectangleF(x + box + 8, ey, w - box - 10, line), sf);
                }
            return r;
        }

        void DrawPies(Graphics g, List<Series> all, List<string> args, Color[] colors, RectangleF r)
        {
            if (all.Count == 0) return;
            int cols = Math.Max(1, Math.Min(all.Count, simple.Dimension > 0 ? simple.Dimension : all.Count));
            int rows = (all.Count + cols - 1) / cols;
            if (simple.LayoutDirection == LayoutDirection.Vertical) { int c = cols; cols = rows; rows = c; }
            float cw = r.Width / cols, ch = r.Height / rows;
            for (int n = 0; n < all.Count; n++)
            {
                var s = all[n]; var src = s.Src;
                var label = src.Label as PieSeriesLabel;
                bool inside = label != null && label.Position == PieSeriesLabelPosition.Inside;
                int col = simple.LayoutDirection == LayoutDirection.Vertical ? n / rows : n % cols, row = simple.LayoutDirection == LayoutDirection.Vertical ? n % rows : n / cols;
                float rad = Math.Min(cw, ch) / 2 * (inside ? 0.9f : 0.62f);
                var c = new PointF(r.X + cw * (col + 0.5f), r.Y + ch * (row + 0.5f));
                var pts = s.Points;
                double total = pts.Sum(p => Math.Max(0, p.Values[0]));
                if (total <= 0) { g.DrawEllipse(Pens.Gray, c.X - rad, c.Y - rad, 2 * rad, 2 * rad); continue; }
                float a = ((src.View as PieSeriesView)?.Rotation ?? 0) - 90;
                bool labels = src.LabelsVisibility != DefaultBoolean.False;
                string pattern = string.IsNullOrEmpty(src.Label.TextPattern) ? "{VP:p0}" : src.Label.TextPattern;
                foreach (var p in pts)
                {
                    float sweep = (float)(Math.Max(0, p.Values[0]) / total * 360);
                    using (var b = new SolidBrush(colors[args.IndexOf(p.Argument) % colors.Length])) g.FillPie(b, c.X - rad, c.Y - rad, 2 * rad, 2 * rad, a, sweep);
                    g.DrawPie(Pens.White, c.X - rad, c.Y - rad, 2 * rad, 2 * rad, a, sweep);
                    if (labels && sweep > 0)
                    {
                        double mid = (a + sweep / 2) * Math.PI / 180, d = inside ? rad * 0.6 : rad * 1.18;
                        var at = new PointF(c.X + (float)(Math.Cos(mid) * d), c.Y + (float)(Math.Sin(mid) * d));
                        string text = SeriesLabelBase.Format(pattern, p.Argument, p.Values[0], p.Values[0] / total, s.Name);
                        using (var sf = new StringFormat { Alignment = inside ? StringAlignment.Center : Math.Cos(mid) >= 0 ? StringAlignment.Near : StringAlignment.Far, LineAlignment = StringAlignment.Center })
                            g.DrawString(text, Font, Brushes.Black, at, sf);
                    }
                    a += sweep;
                }
            }
        }

        static double Step(double range)
        {
            double raw = range / 5, mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / mag;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
        }

        static SizeF Rotated(SizeF s, int angle)
        {
            double a = angle * Math.PI / 180, c = Math.Abs(Math.Cos(a)), n = Math.Abs(Math.Sin(a));
            return new SizeF((float)(s.Width * c + s.Height * n), (float)(s.Width * n + s.Height * c));
        }

        static void DrawText(Graphics g, string text, AxisLabel l, PointF at, StringAlignment h, StringAlignment v)
        {
            var state = g.Save();
            g.TranslateTransform(at.X, at.Y);
            g.RotateTransform(-l.Angle);
            using (var sf = new StringFormat { Alignment = h, LineAlignment = v })
            using (var b = new SolidBrush(l.TextColor)) g.DrawString(text, l.Font, b, 0, 0, sf);
            g.Restore(state);
        }

        void DrawXY(Graphics g, List<Series> all, List<string> args, Color[] colors, RectangleF r)
        {
            var data = all.Select(s => s.Points.GroupBy(p => p.Argument).ToDictionary(p => p.Key, p => p.First().Values[0], StringComparer.Ordinal)).ToList();
            Func<int, string, double> val = (i, a) => { double v; return data[i].TryGetValue(a, out v) ? v : 0; };
            bool stacked = all.Count > 0 && all.All(s => s.Src.View is StackedBarSeriesView || s.Src.View is StackedAreaSeriesView);
            double max = 0, min = 0;
            foreach (var a in args)
                for (int i = 0; i < all.Count; i++)
                {
                    double v = stacked ? Enumerable.Range(0, i + 1).Sum(k => val(k, a)) : val(i, a);
                    max = Math.Max(max, v); min = Math.Min(min, v);
                }
            double step = Step(Math.Max(max - min, 1e-9));
            if (xy.AxisY.WholeRange.Auto) max = Math.Ceiling(max / step) * step; else { max = xy.AxisY.WholeRange.MaxValue; step = Step(Math.Max(max - min, 1e-9)); }
            if (max <= min) max = min + 1;
            var ticks = new List<double>();
            for (double t = Math.Ceiling(min / step) * step; t <= max + step / 1000; t += step) ticks.Add(t);

            bool rot = xy.Rotated;
            Axis bottomAxis = rot ? (Axis)xy.AxisY : xy.AxisX, leftAxis = rot ? (Axis)xy.AxisX : xy.AxisY;
            var tickText = ticks.Select(t => t.ToString("G6")).ToList();
            var bottomText = rot ? tickText : args; var leftText = rot ? args : tickText;
            float bh = bottomText.Select(t => Rotated(g.MeasureString(t, bottomAxis.Label.Font), bottomAxis.Label.Angle).Height).DefaultIfEmpty(0).Max() + 6;
            float lw = leftText.Select(t => Rotated(g.MeasureString(t, leftAxis.Label.Font), leftAxis.Label.Angle).Width).DefaultIfEmpty(0).Max() + 6;
            var plot = new RectangleF(r.X + lw, r.Y + 6, r.Width - lw - 10, r.Height - bh - 6);
            if (bottomAxis.Title.Visibility == DefaultBoolean.True)
            {
                float th = g.MeasureString(bottomAxis.Title.Text, bottomAxis.Title.Font, (int)plot.Width).Height;
                plot.Height -= th;
                using (var b = new SolidBrush(bottomAxis.Title.TextColor)) using (var sf = new StringFormat { Alignment = StringAlignment.Center })
                    g.DrawString(bottomAxis.Title.Text, bottomAxis.Title.Font, b, new RectangleF(plot.X, r.Bottom - th, plot.Width, th), sf);
            }
            if (leftAxis.Title.Visibility == DefaultBoolean.True)
            {
                using (var sf = new StringFormat { Alignment = StringAlignment.Center, FormatFlags = StringFormatFlags.DirectionVertical })
                using (var b = new SolidBrush(leftAxis.Title.TextColor))
                {
                    float tw = g.MeasureString(leftAxis.Title.Text, leftAxis.Title.Font, (int)plot.Height, sf).Width;
                    plot.X += tw; plot.Width -= tw;
                    var state = g.Save();
                    g.TranslateTransform(r.X, plot.Bottom);
                    g.RotateTransform(180);
                    g.DrawString(leftAxis.Title.Text, leftAxis.Title.Font, b, new RectangleF(-tw, 0, tw, plot.Height), sf);
                    g.Restore(state);
                }
            }
            if (plot.Width < 5 || plot.Height < 5) return;
            Func<double, double, PointF> P = (u, v) => rot
                ? new PointF(plot.X + (float)(v * plot.Width), plot.Bottom - (float)(u * plot.Height))
                : new PointF(plot.X + (float)(u * plot.Width), plot.Bottom - (float)(v * plot.Height));
            Func<double, double> V = v => (v - min) / (max - min);
            int n = Math.Max(1, args.Count);
            Func<int, double> U = k => (k + 0.5) / n;
            var saved = g.Save();
            using (var grid = new Pen(Color.Gainsboro))
            {
                if (xy.AxisY.GridLines.Visible) foreach (var t in ticks) g.DrawLine(grid, P(0, V(t)), P(1, V(t)));
                if (xy.AxisX.GridLines.Visible) for (int k = 0; k < args.Count; k++) g.DrawLine(grid, P(U(k), 0), P(U(k), 1));
            }
            g.SetClip(RectangleF.Inflate(plot, 1, 1));
            var tops = new double[args.Count];
            for (int i = 0; i < all.Count; i++)
            {
                var view = all[i].Src.View;
                var color = colors[i % colors.Length];
                var baseLine = args.Select((a, k) => stacked ? tops[k] : Math.Max(min, 0)).ToArray();
                var ends = args.Select((a, k) => baseLine[k] + val(i, a)).ToArray();
                if (stacked) ends.CopyTo(tops, 0);
                var line = args.Select((a, k) => P(U(k), V(ends[k]))).ToArray();
                if (view is BarSeriesView)
                    using (var b = new SolidBrush(color))
                        for (int k = 0; k < args.Count; k++)
                        {
                            double w = 0.7 / n, u0 = k / (double)n + 0.15 / n;
                            if (!stacked) { w /= all.Count; u0 += w * i; }
                            PointF p1 = P(u0, V(baseLine[k])), p2 = P(u0 + w, V(ends[k]));
                            g.FillRectangle(b, Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y));
                            line[k] = P(u0 + w / 2, V(ends[k]));
                        }
                else if (view is AreaSeriesView && line.Length > 0)
                    using (var b = new SolidBrush(Color.FromArgb(Math.Max(0, 255 - ((AreaSeriesView)view).Transparency), color)))
                        g.FillPolygon(b, line.Concat(Enumerable.Range(0, args.Count).Reverse().Select(k => P(U(k), V(baseLine[k])))).ToArray());
                if (view is LineSeriesView && line.Length > 1) using (var pen = new Pen(color, 2)) g.DrawLines(pen, line);
                if (all[i].Src.LabelsVisibility == DefaultBoolean.True)
                {
                    string pattern = string.IsNullOrEmpty(all[i].Src.Label.TextPattern) ? "{V}" : all[i].Src.Label.TextPattern;
                    using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far })
                        for (int k = 0; k < args.Count; k++)
                            g.DrawString(SeriesLabelBase.Format(pattern, args[k], val(i, args[k]), 0, all[i].Name), Font, Brushes.Black, line[k], sf);
                }
            }
            g.Restore(saved);
            g.DrawLine(Pens.Gray, P(0, 0), P(1, 0));
            g.DrawLine(Pens.Gray, P(0, 0), P(0, 1));
            for (int k = 0; k < args.Count; k++)
            {
                PointF at = P(U(k), 0);
                if (xy.AxisX.Tickmarks.Visible) g.DrawLine(Pens.Gray, at, rot ? new PointF(at.X - 3, at.Y) : new PointF(at.X, at.Y + 3));
                if (rot) DrawText(g, args[k], xy.AxisX.Label, new PointF(at.X - 4, at.Y), StringAlignment.Far, StringAlignment.Center);
                else DrawText(g, args[k], xy.AxisX.Label, new PointF(at.X, at.Y + 4), StringAlignment.Center, StringAlignment.Near);
            }
            for (int k = 0; k < ticks.Count; k++)
            {
                PointF at = P(0, V(ticks[k]));
                if (xy.AxisY.Tickmarks.Visible) g.DrawLine(Pens.Gray, at, rot ? new PointF(at.X, at.Y + 3) : new PointF(at.X - 3, at.Y));
                if (rot) DrawText(g, tickText[k], xy.AxisY.Label, new PointF(at.X, at.Y + 4), StringAlignment.Center, StringAlignment.Near);
                else DrawText(g, tickText[k], xy.AxisY.Label, new PointF(at.X - 4, at.Y), StringAlignment.Far, StringAlignment.Center);
            }
        }
    }
}
