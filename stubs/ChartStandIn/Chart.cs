// Stand-in for System.Windows.Forms.DataVisualization.Charting, which Mono ships only as a shell
// (Chart.BeginInit throws NotImplementedException). It holds only the members that Graph uses and
// hands the drawing on to ZedGraph.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Imitates the charting control's object model on top of ZedGraph. Setting a drawn property,
    /// or adding, removing or clearing elements, invalidates the owning Chart. OnPaint then builds
    /// a new ZedGraph pane from the first chart area, the enabled series, the titles and the first
    /// legend. SaveImage and PrintingManager draw through an off-screen bitmap, and mouse moves use
    /// the last painted pane to find the nearest point for a tool tip.
    /// </summary>
    public enum SeriesChartType { Line, FastLine }
    public enum AxisType { Primary, Secondary }
    public enum AxisName { X, Y, X2, Y2 }
    public enum AxisEnabled { Auto, True, False }
    public enum Docking { Top, Right, Bottom, Left }
    public enum LegendTableStyle { Auto, Wide, Tall }
    public enum TextOrientation { Auto, Horizontal, Rotated90, Rotated270, Stacked }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum BreakLineStyle { None, Straight, Wave, Ragged }
    public enum StartFromZero { Auto, Yes, No }
    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum ChartColorPalette { None, Bright, Grayscale, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate, Fire, SeaGreen, BrightPastel }
    public enum ChartImageFormat { Jpeg, Png, Bmp, Tiff, Gif, EmfPlus, Emf, EmfDual }

    /// <summary>
    /// Any part of a chart. A change to a drawn property repaints the chart that holds it.
    /// </summary>
    public abstract class ChartElement
    {
        internal ChartElement Parent;
        internal Chart Owner;
        internal Chart Root { get { return Owner ?? Parent?.Root; } }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Root?.Invalidate();
        }
    }

    public abstract class ChartNamedElement : ChartElement
    {
        string name;
        public string Name { get { return name; } set { Set(ref name, value); } }
    }

    /// <summary>
    /// A collection addressed by index or name. An element added without a name gets the prefix
    /// and the first free number, as "ChartArea1" or "Series2".
    /// </summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        readonly string prefix;
        internal Chart Owner;

        internal ChartNamedElementCollection(string prefix)
        {
            this.prefix = prefix;
        }

        public T this[string name]
        {
            get
            {
                T item = FindByName(name);
                if (item == null)
                    throw new ArgumentException("No element named '" + name + "' in the collection.");
                return item;
            }
        }

        public T FindByName(string name)
        {
            return this.FirstOrDefault(x => x.Name == name);
        }

        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = 1;
                while (FindByName(prefix + n) != null)
                    n++;
                item.Name = prefix + n;
            }
            else if (FindByName(item.Name) != null)
                throw new ArgumentException("An element named '" + item.Name + "' is already in the collection.");
            item.Owner = Owner;
            base.InsertItem(index, item);
            Owner?.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Owner?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Owner?.Invalidate();
        }
    }

    public class ElementPosition
    {
        public ElementPosition(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    /// <summary>
    /// Declared for Graph's list of alarm bands; nothing draws one.
    /// </summary>
    public class StripLine : ChartElement
    {
    }

    public class Grid : ChartElement
    {
        int lineWidth = 1;
        ChartDashStyle lineDashStyle = ChartDashStyle.Solid;
        public int LineWidth { get { return lineWidth; } set { Set(ref lineWidth, value); } }
        public ChartDashStyle LineDashStyle { get { return lineDashStyle; } set { Set(ref lineDashStyle, value); } }
    }

    public class LabelStyle : ChartElement
    {
        string format = "";
        public string Format { get { return format; } set { Set(ref format, value); } }
    }

    public class AxisScaleView : ChartElement
    {
        public bool Zoomable { get; set; }
        public DateTimeIntervalType SmallScrollMinSizeType { get; set; }
        public DateTimeIntervalType SmallScrollSizeType { get; set; }

        /// <summary>
        /// The stand-in never zooms, so the whole range is always in view.
        /// </summary>
        public void ZoomReset(int numberOfViews)
        {
            Root?.Invalidate();
        }
    }

    public class AxisScaleBreakStyle : ChartElement
    {
        public bool Enabled { get; set; }
        public BreakLineStyle BreakLineStyle { get; set; }
        public int LineWidth { get; set; }
        public Color LineColor { get; set; }
        public double CollapsibleSpaceThreshold { get; set; }
        /// <summary>
        /// These scale break settings, like IsStartedFromZero, are stored but never drawn. The
        /// library draws a break when Enabled is set.
        /// </summary>
        public StartFromZero StartFromZero { get; set; }
    }

    public class Axis : ChartElement
    {
        string title = "";
        Font titleFont = new Font("Microsoft Sans Serif", 8);
        double minimum = double.NaN;
        double maximum = double.NaN;
        AxisEnabled enabled = AxisEnabled.Auto;

        internal Axis(ChartArea area, AxisName name)
        {
            Parent = area;
            AxisName = name;
            MajorGrid = new Grid { Parent = this };
            LabelStyle = new LabelStyle { Parent = this };
            ScaleView = new AxisScaleView { Parent = this };
            ScaleBreakStyle = new AxisScaleBreakStyle { Parent = this };
        }

        public AxisName AxisName { get; private set; }
        public Grid MajorGrid { get; private set; }
        public LabelStyle LabelStyle { get; private set; }
        public AxisScaleView ScaleView { get; private set; }
        public AxisScaleBreakStyle ScaleBreakStyle { get; private set; }
        public string Title { get { return title; } set { Set(ref title, value); } }
        public Font TitleFont { get { return titleFont; } set { Set(ref titleFont, value); } }
        /// <summary>
        /// NaN, the default, scales the axis to the data.
        /// </summary>
        public double Minimum { get { return minimum; } set { Set(ref minimum, value); } }
        public double Maximum { get { return maximum; } set { Set(ref maximum, value); } }
        public bool IsStartedFromZero { get; set; } = true;
        public TextOrientation TextOrientation { get; set; }
        public AxisEnabled Enabled { get { return enabled; } set { Set(ref enabled, value); } }
    }

    public class Cursor : ChartElement
    {
        public bool AutoScroll { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public double Interval { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, AxisName.X);
            AxisY = new Axis(this, AxisName.Y);
            AxisY2 = new Axis(this, AxisName.Y2);
            CursorX = new Cursor { Parent = this };
            CursorY = new Cursor { Parent = this };
        }

        public ChartArea(string name) : this()
        {
            Name = name;
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public Cursor CursorX { get; private set; }
        public Cursor CursorY { get; private set; }
        public int BorderWidth { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public ElementPosition InnerPlotPosition { get; set; }

        /// <summary>
        /// Axes left at NaN are scaled to the data each time the chart is drawn, so this only
        /// repaints.
        /// </summary>
        public void RecalculateAxesScale()
        {
            Root?.Invalidate();
        }
    }

    public class Legend : ChartNamedElement
    {
        bool enabled = true;
        Docking docking = Docking.Right;
        StringAlignment alignment = StringAlignment.Near;
        string insideChartArea = "";

        public Legend()
        {
        }

        public Legend(string name)
        {
            Name = name;
        }

        public bool Enabled { get { return enabled; } set { Set(ref enabled, value); } }
        public Docking Docking { get { return docking; } set { Set(ref docking, value); } }
        public StringAlignment Alignment { get { return alignment; } set { Set(ref alignment, value); } }
        /// <summary>
        /// The name of the chart area the legend is drawn in; empty docks it outside the plot.
        /// </summary>
        public string InsideChartArea { get { return insideChartArea; } set { Set(ref insideChartArea, value ?? ""); } }
        public bool IsDockedInsideChartArea { get; set; } = true;
        public LegendTableStyle TableStyle { get; set; }
        public bool IsTextAutoFit { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
    }

    public class Title : ChartNamedElement
    {
        string text = "";

        public Title()
        {
        }

        public Title(string text)
        {
            Text = text;
        }

        public Title(string text, Docking docking, Font font, Color color)
        {
            Text = text;
            Docking = docking;
            Font = font;
            ForeColor = color;
        }

        public string Text { get { return text; } set { Set(ref text, value); } }
        public Docking Docking { get; set; } = Docking.Top;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8);
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class DataPointCustomProperties : ChartElement
    {
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; }
        public Color Color { get; set; }
        public int MarkerSize { get; set; } = 5;
        public MarkerStyle MarkerStyle { get; set; }
        public Color MarkerColor { get; set; }
    }

    public class DataPoint : DataPointCustomProperties
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Series Series;

        /// <summary>
        /// One point per pair of values; DateTime x values are stored as OLE automation dates.
        /// </summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            // Only the first y enumerable is read, so each point keeps one y value. The library
            // gives each point one y value for each enumerable passed.
            IEnumerator y = yValues[0].GetEnumerator();
            foreach (object x in xValue)
            {
                if (!y.MoveNext())
                    break;
                double xv = x is DateTime ? ((DateTime)x).ToOADate() : Convert.ToDouble(x);
                Add(new DataPoint(xv, Convert.ToDouble(y.Current)));
            }
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            item.Parent = Series;
            base.InsertItem(index, item);
            Series?.Root?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Series?.Root?.Invalidate();
        }
    }

    public class Series : ChartNamedElement
    {
        bool enabled = true;
        Color color = Color.Empty;
        int borderWidth = 1;
        SeriesChartType chartType = SeriesChartType.Line;
        AxisType yAxisType = AxisType.Primary;
        readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();

        public Series()
        {
            Points = new DataPointCollection { Series = this };
            EmptyPointStyle = new DataPointCustomProperties { Parent = this };
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public DataPointCollection Points { get; private set; }
        public DataPointCustomProperties EmptyPointStyle { get; private set; }
        public bool Enabled { get { return enabled; } set { Set(ref enabled, value); } }
        public Color Color { get { return color; } set { Set(ref color, value); } }
        public int BorderWidth { get { return borderWidth; } set { Set(ref borderWidth, value); } }
        public SeriesChartType ChartType { get { return chartType; } set { Set(ref chartType, value); } }
        public AxisType YAxisType { get { return yAxisType; } set { Set(ref yAxisType, value); } }
        public string Legend { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        /// <summary>
        /// Shown when the pointer rests on a point: #VALX{format} gives its time, #VALY its value.
        /// </summary>
        public string ToolTip { get; set; } = "";

        public string this[string name]
        {
            get { return customProperties.TryGetValue(name, out string value) ? value : null; }
            set { customProperties[name] = value; }
        }
    }

    public class ViewEventArgs : EventArgs
    {
        public ViewEventArgs(Axis axis)
        {
            Axis = axis;
        }

        public Axis Axis { get; private set; }
    }

    public class ScrollBarEventArgs : EventArgs
    {
        public ScrollBarEventArgs(Axis axis)
        {
            Axis = axis;
        }

        public Axis Axis { get; private set; }
    }

    /// <summary>
    /// Prints the chart on its own page, or into a rectangle of another document's page.
    /// </summary>
    public class PrintingManager
    {
        readonly Chart chart;
        PrintDocument printDocument;

        internal PrintingManager(Chart chart)
        {
            this.chart = chart;
        }

        public PrintDocument PrintDocument
        {
            get
            {
                if (printDocument == null)
                {
                    printDocument = new PrintDocument();
                    printDocument.PrintPage += (s, e) => PrintPaint(e.Graphics, e.MarginBounds);
                }
                return printDocument;
            }
            set { printDocument = value; }
        }

        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
            {
                PrintDialog dialog = new PrintDialog();
                dialog.Document = PrintDocument;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
            }
            PrintDocument.Print();
        }

        public void PrintPreview()
        {
            PrintPreviewDialog dialog = new PrintPreviewDialog();
            dialog.Document = PrintDocument;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Draws the chart into an image of the position's size, as SaveImage does, and places that
        /// image there: a layout worked out on a printer's Graphics does not fit its rectangle.
        /// </summary>
        public void PrintPaint(Graphics graphics, Rectangle position)
        {
            using (Bitmap bmp = chart.ToBitmap(position.Size))
                graphics.DrawImage(bmp, position);
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        readonly ToolTip toolTip = new ToolTip();
        GraphPane lastPane;
        string lastTip;

        public Chart()
        {
            ChartAreas = new ChartNamedElementCollection<ChartArea>("ChartArea") { Owner = this };
            Series = new ChartNamedElementCollection<Series>("Series") { Owner = this };
            Legends = new ChartNamedElementCollection<Legend>("Legend") { Owner = this };
            Titles = new ChartNamedElementCollection<Title>("Title") { Owner = this };
            Printing = new PrintingManager(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; private set; }
        public ChartNamedElementCollection<Series> Series { get; private set; }
        public ChartNamedElementCollection<Legend> Legends { get; private set; }
        public ChartNamedElementCollection<Title> Titles { get; private set; }
        public ChartColorPalette Palette { get; set; }
        public PrintingManager Printing { get; private set; }

        /// <summary>
        /// Nothing here raises these two events, since the chart never zooms or scrolls. The
        /// library raises them when the user changes an axis view or clicks its scroll bar.
        /// </summary>
        public event EventHandler<ViewEventArgs> AxisViewChanged;
        public event EventHandler<ScrollBarEventArgs> AxisScrollBarClicked;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected virtual void OnAxisViewChanged(ViewEventArgs e)
        {
            AxisViewChanged?.Invoke(this, e);
        }

        protected virtual void OnAxisScrollBarClicked(ScrollBarEventArgs e)
        {
            AxisScrollBarClicked?.Invoke(this, e);
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bmp = ToBitmap(Size))
                bmp.Save(imageFileName, ToImageFormat(format));
        }

        public void SaveImage(Stream imageStream, ImageFormat format)
        {
            using (Bitmap bmp = ToBitmap(Size))
                bmp.Save(imageStream, format);
        }

        static ImageFormat ToImageFormat(ChartImageFormat format)
        {
            switch (format)
            {
                case ChartImageFormat.Jpeg: return ImageFormat.Jpeg;
                case ChartImageFormat.Png: return ImageFormat.Png;
                case ChartImageFormat.Tiff: return ImageFormat.Tiff;
                case ChartImageFormat.Gif: return ImageFormat.Gif;
                case ChartImageFormat.Bmp: return ImageFormat.Bmp;
                default: return ImageFormat.Emf;
            }
        }

        internal Bitmap ToBitmap(Size size)
        {
            Bitmap bmp = new Bitmap(Math.Max(size.Width, 1), Math.Max(size.Height, 1));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(BackColor);
                Draw(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
            return bmp;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lastPane = Draw(e.Graphics, ClientRectangle);
        }

        /// <summary>
        /// Shows the tool tip of the series point nearest the pointer, where that series has one.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            string tip = null;
            if (lastPane != null && lastPane.FindNearestPoint(e.Location, out CurveItem curve, out int index))
            {
                Series series = curve.Tag as Series;
                if (series != null && !string.IsNullOrEmpty(series.ToolTip))
                    tip = FormatToolTip(series.ToolTip, series.Points[index]);
            }
            if (tip != lastTip)
            {
                lastTip = tip;
                if (tip == null)
                    toolTip.Hide(this);
                else
                    toolTip.Show(tip, this, e.X + 12, e.Y + 12);
            }
        }

        static string FormatToolTip(string format, DataPoint point)
        {
            // Only the first #VALX is replaced, and #VALY takes no {format}: "#VALY{N2}" on a
            // value of 3.5 shows "3.5{N2}". The library expands every keyword and formats both.
            string text = format.Replace("#VALY", point.YValues[0].ToString());
            int start = text.IndexOf("#VALX");
            if (start >= 0)
            {
                string dateFormat = "G";
                int end = start + 5;
                if (end < text.Length && text[end] == '{')
                {
                    int close = text.IndexOf('}', end);
                    dateFormat = text.Substring(end + 1, close - end - 1);
                    end = close + 1;
                }
                text = text.Substring(0, start) + DateTime.FromOADate(point.XValue).ToString(dateFormat) + text.Substring(end);
            }
            return text;
        }

        /// <summary>
        /// Draws the first chart area with its enabled series, titles and legend into bounds.
        /// </summary>
        internal GraphPane Draw(Graphics g, Rectangle bounds)
        {
            GraphPane pane = new GraphPane(bounds, "", "", "");
            pane.Border.IsVisible = false;
            // Every title not docked at the bottom joins one top title in the first such title's
            // font, so Left and Right docking land on top. The library places each title on the
            // side it is docked to.
            List<Title> top = Titles.Where(t => t.Docking != Docking.Bottom).ToList();
            pane.Title.IsVisible = top.Count > 0;
            if (top.Count > 0)
            {
                pane.Title.Text = string.Join("\n", top.Select(t => t.Text));
                pane.Title.FontSpec = ToFontSpec(top[0].Font, top[0].ForeColor);
            }
            foreach (Title title in Titles.Where(t => t.Docking == Docking.Bottom))
            {
                TextObj text = new TextObj(title.Text, 0.5, 1.0, CoordType.PaneFraction, AlignH.Center, AlignV.Bottom);
                text.FontSpec = ToFontSpec(title.Font, title.ForeColor);
                pane.GraphObjList.Add(text);
                pane.Margin.Bottom += title.Font.Size * 3;
            }

            if (ChartAreas.Count > 0)
            {
                // Only the first area's axes are read. The library draws every chart area in the
                // collection.
                ChartArea area = ChartAreas[0];
                pane.XAxis.Type = ZedGraph.AxisType.Date;
                if (!string.IsNullOrEmpty(area.AxisX.LabelStyle.Format))
                    pane.XAxis.Scale.Format = area.AxisX.LabelStyle.Format;
                pane.XAxis.Scale.FontSpec.Angle = 90;
                SetAxis(pane.XAxis, area.AxisX);
                SetAxis(pane.YAxis, area.AxisY);
                SetAxis(pane.Y2Axis, area.AxisY2);
                pane.Y2Axis.IsVisible = area.AxisY2.Enabled == AxisEnabled.True
                    || Series.Any(s => s.Enabled && s.YAxisType == AxisType.Secondary);
                pane.Y2Axis.Title.FontSpec.Angle = area.AxisY2.TextOrientation == TextOrientation.Rotated270 ? 180 : 0;
            }

            foreach (Series series in Series.Where(s => s.Enabled))
            {
                double[] x = series.Points.Select(p => p.XValue).ToArray();
                double[] y = series.Points.Select(p => p.YValues[0]).ToArray();
                // Palette is never read, so a series with no color is drawn blue. The library
                // takes such a series' color from the palette.
                LineItem curve = pane.AddCurve(series.Name, x, y, series.Color.IsEmpty ? Color.Blue : series.Color, SymbolType.None);
                curve.Tag = series;
                curve.Line.Width = series.BorderWidth;
                curve.IsY2Axis = series.YAxisType == AxisType.Secondary;
                curve.Label.IsVisible = series.IsVisibleInLegend;
                // The first marked point sets one symbol for the whole curve, and every style but
                // Circle becomes a diamond. The library draws a marker only on the points that set
                // one, each in its own style.
                DataPoint marked = series.Points.FirstOrDefault(p => p.MarkerStyle != MarkerStyle.None);
                if (marked != null)
                {
                    curve.Symbol.Type = marked.MarkerStyle == MarkerStyle.Circle ? SymbolType.Circle : SymbolType.Diamond;
                    curve.Symbol.Size = marked.MarkerSize;
                    curve.Symbol.Fill = new Fill(curve.Color);
                }
            }

            Legend legend = Legends.Count > 0 ? Legends[0] : null;
            pane.Legend.IsVisible = legend != null && legend.Enabled;
            if (legend != null)
            {
                bool inside = legend.InsideChartArea != "";
                // Left docking falls through to the right side here, unlike the library, which
                // docks the legend on the left.
                if (legend.Docking == Docking.Bottom)
                    pane.Legend.Position = inside ? LegendPos.InsideBotLeft : LegendPos.Bottom;
                else if (legend.Docking == Docking.Top)
                    pane.Legend.Position = inside ? LegendPos.InsideTopLeft : LegendPos.Top;
                else
                    pane.Legend.Position = inside ? LegendPos.InsideTopRight : LegendPos.Right;
            }

            pane.AxisChange(g);
            pane.Draw(g);
            return pane;
        }

        static void SetAxis(ZedGraph.Axis target, Axis source)
        {
            target.Title.Text = source.Title;
            target.Title.IsVisible = !string.IsNullOrEmpty(source.Title);
            target.Title.FontSpec = ToFontSpec(source.TitleFont, Color.Black);
            target.Title.FontSpec.Border.IsVisible = false;
            target.MajorGrid.IsVisible = source.MajorGrid.LineWidth > 0;
            target.MajorGrid.PenWidth = source.MajorGrid.LineWidth;
            target.MajorGrid.Color = Color.Gray;
            target.MajorGrid.DashOn = source.MajorGrid.LineDashStyle == ChartDashStyle.Solid ? 0 : 1;
            if (!double.IsNaN(source.Minimum))
                target.Scale.Min = source.Minimum;
            if (!double.IsNaN(source.Maximum))
                target.Scale.Max = source.Maximum;
        }

        static FontSpec ToFontSpec(Font font, Color color)
        {
            FontSpec spec = new FontSpec(font.FontFamily.Name, font.Size, color, font.Bold, font.Italic, font.Underline);
            spec.Border.IsVisible = false;
            spec.Fill.IsVisible = false;
            return spec;
        }
    }
}
