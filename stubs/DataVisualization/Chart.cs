// Stand-in for System.Windows.Forms.DataVisualization.Charting, whose Mono build is empty stubs.
// It holds only what the program's event details dialog uses: a Chart control with chart areas,
// legends and line series, axes with titles, colours and strip lines. It draws through ZedGraph:
// the first chart area's axes, each series as a line (secondary series on the right-hand axis),
// and each strip line as a band at its offset on the X axis.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }

    public enum AxisType { Primary, Secondary }

    public interface INamed_Element
    {
        string Name { get; set; }
    }

    /// <summary>A list whose items can also be reached by their name.</summary>
    public class Named_Collection<T> : Collection<T> where T : class, INamed_Element
    {
        /// <summary>
        /// A name that matches no item gives null in this stub, unlike the library's named chart
        /// collections, which throw an ArgumentException.
        /// </summary>
        public T this[string Name] => this.FirstOrDefault(Item => Item.Name == Name);
    }

    public class ChartAreaCollection : Named_Collection<ChartArea> { }

    public class LegendCollection : Named_Collection<Legend> { }

    public class SeriesCollection : Named_Collection<Series> { }

    public class StripLinesCollection : Collection<StripLine> { }

    public class LabelStyle
    {
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.Gray;
    }

    public class StripLine
    {
        public double IntervalOffset { get; set; }
        public double StripWidth { get; set; }
        public Color BackColor { get; set; }
        public string Text { get; set; } = "";
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public Color TitleForeColor { get; set; } = Color.Black;
        public Color LineColor { get; set; } = Color.Black;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public StripLinesCollection StripLines { get; } = new StripLinesCollection();
    }

    public class ChartArea : INamed_Element
    {
        public ChartArea() { }
        public ChartArea(string Name) { this.Name = Name; }

        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
    }

    public class Legend : INamed_Element
    {
        public Legend() { }
        public Legend(string Name) { this.Name = Name; }

        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public void AddXY(double X, double Y) => Add(new DataPoint { XValue = X, YValues = new[] { Y } });
    }

    public class Series : INamed_Element
    {
        public Series() { }
        public Series(string Name) { this.Name = Name; }

        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Color Color { get; set; } = Color.Blue;
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public AxisType YAxisType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();

        public void BeginInit() { }

        public void EndInit() => Invalidate();

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (ChartAreas.Count == 0 || ClientSize.Width < 10 || ClientSize.Height < 10)
                return;

            // Only the first chart area is drawn, together with every series that names no area or
            // names this one; the library draws every chart area.
            GraphPane Pane = Build_Pane(ChartAreas[0]);
            Pane.AxisChange(e.Graphics);
            Pane.Draw(e.Graphics);
        }

        private GraphPane Build_Pane(ChartArea Area)
        {
            GraphPane Pane = new GraphPane(new RectangleF(0, 0, ClientSize.Width, ClientSize.Height), "", Area.AxisX.Title, Area.AxisY.Title);
            Pane.Title.IsVisible = false;
            Pane.Border.IsVisible = false;
            Pane.Fill = new Fill(BackColor);
            Pane.Chart.Fill = new Fill(Area.BackColor);
            Pane.Y2Axis.Title.Text = Area.AxisY2.Title;

            Style_Axis(Pane.XAxis, Area.AxisX);
            Style_Axis(Pane.YAxis, Area.AxisY);
            Style_Axis(Pane.Y2Axis, Area.AxisY2);

            foreach (Series S in Series.Where(S => S.ChartArea == null || S.ChartArea == Area.Name))
            {
                PointPairList Points = new PointPairList();
                foreach (DataPoint P in S.Points)
                    Points.Add(P.XValue, P.YValues[0]);
                LineItem Curve = Pane.AddCurve(S.Name, Points, S.Color, SymbolType.None);
                Curve.Line.Width = S.BorderWidth;
                Curve.IsY2Axis = S.YAxisType == AxisType.Secondary;
                Curve.Label.IsVisible = S.Legend != null && Legends[S.Legend] != null;
                if (Curve.IsY2Axis)
                    Pane.Y2Axis.IsVisible = true;
            }

            foreach (StripLine Strip in Area.AxisX.StripLines)
            {
                // Each band is centred on IntervalOffset, so an offset of 5 with a width of 2
                // covers 4 to 6. The library starts a strip at its offset and runs it the full
                // width, which would cover 5 to 7.
                BoxObj Band = new BoxObj(Strip.IntervalOffset - Strip.StripWidth / 2, 0, Strip.StripWidth, 1, Strip.BackColor, Strip.BackColor);
                Band.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                Band.ZOrder = ZOrder.E_BehindCurves;
                Pane.GraphObjList.Add(Band);

                TextObj Label = new TextObj(Strip.Text, Strip.IntervalOffset, 0, CoordType.XScaleYChartFraction, AlignH.Center, AlignV.Top);
                Label.FontSpec.FontColor = Strip.ForeColor;
                Label.FontSpec.Border.IsVisible = false;
                Label.FontSpec.Fill.IsVisible = false;
                Pane.GraphObjList.Add(Label);
            }

            // Only the first legend's colours are used, and they apply to all series; the library
            // can style each legend separately.
            Legend First_Legend = Legends.FirstOrDefault();
            Pane.Legend.IsVisible = First_Legend != null;
            if (First_Legend != null)
            {
                Pane.Legend.Fill = new Fill(First_Legend.BackColor);
                Pane.Legend.FontSpec.FontColor = First_Legend.ForeColor;
                Pane.Legend.FontSpec.Fill.IsVisible = false;
            }
            return Pane;
        }

        private static void Style_Axis(ZedGraph.Axis Target, Axis Source)
        {
            Target.Title.FontSpec.FontColor = Source.TitleForeColor;
            Target.Color = Source.LineColor;
            Target.Scale.FontSpec.FontColor = Source.LabelStyle.ForeColor;
            Target.MajorGrid.IsVisible = true;
            Target.MajorGrid.Color = Source.MajorGrid.LineColor;
        }
    }
}
