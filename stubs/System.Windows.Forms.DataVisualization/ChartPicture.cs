// Stand-in for the chart picture of System.Windows.Forms.DataVisualization (the part of the chart
// that draws it): binds the series to the chart's data source and draws the chart plainly through
// ZedGraph (GDI+), one pane per chart area: columns, bars (stacked where the type says), lines,
// areas, pies, price bars, with axes, labels, titles, legend, background, border line and border
// skin. 3D areas are drawn flat; annotations and images are not drawn.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>
	/// Draws a chart.
	/// </summary>
	internal class ChartPicture
	{
		private static readonly Color[] brightPastel = new Color[] {
			Color.FromArgb(79, 129, 189), Color.FromArgb(242, 150, 70), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162),
			Color.FromArgb(75, 172, 198), Color.FromArgb(192, 80, 77), Color.FromArgb(247, 204, 70), Color.FromArgb(120, 120, 120) };
		private static readonly Color[] bright = new Color[] {
			Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Teal, Color.Gold, Color.Magenta };
		private static readonly Color[] grayscale = new Color[] {
			Color.FromArgb(40, 40, 40), Color.FromArgb(90, 90, 90), Color.FromArgb(140, 140, 140), Color.FromArgb(190, 190, 190) };
		private static readonly Color[] pastel = new Color[] {
			Color.LightSkyBlue, Color.LightSalmon, Color.PaleGreen, Color.Plum, Color.Khaki, Color.LightPink, Color.PaleTurquoise, Color.Wheat };

		private Chart chart;

		internal ChartPicture(Chart chart)
		{
			this.chart = chart;
		}

		/// <summary>
		/// Binds the series to the data source and draws the chart into a bitmap of the control's
		/// size in pixels at the given resolution; text, lines and margins grow with the picture, so
		/// the chart looks as it does at 96 dpi.
		/// </summary>
		public Bitmap GetImage(float resolution)
		{
			DataBind();
			Bitmap image = new Bitmap(Math.Max(1, chart.Width), Math.Max(1, chart.Height));
			image.SetResolution(resolution, resolution);
			using (Graphics g = Graphics.FromImage(image))
				Paint(g, new RectangleF(0, 0, image.Width, image.Height), resolution / 96f);
			return image;
		}

		/// <summary>
		/// Replaces the points of the series that name Y value members with the data source's rows.
		/// </summary>
		private void DataBind()
		{
			object source = chart.DataSource;
			if (source == null)
				return;
			IListSource listSource = source as IListSource;
			IEnumerable rows = listSource != null ? listSource.GetList() : source as IEnumerable;
			if (rows == null)
				throw new ArgumentException("The chart's data source must be enumerable or a list source.");
			foreach (Series series in chart.Series)
				series.DataBind(rows);
		}

		/// <summary>
		/// Draws the chart into the bounds, in pixels; scale is the ratio of the resolution to 96 dpi.
		/// </summary>
		private void Paint(Graphics g, RectangleF bounds, float scale)
		{
			g.SmoothingMode = (chart.AntiAliasing & AntiAliasingStyles.Graphics) != 0 ? SmoothingMode.AntiAlias : SmoothingMode.None;
			if ((chart.AntiAliasing & AntiAliasingStyles.Text) == 0)
				g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
			else
				g.TextRenderingHint = chart.TextAntiAliasingQuality == TextAntiAliasingQuality.Normal ? TextRenderingHint.AntiAlias : TextRenderingHint.AntiAliasGridFit;

			// The border skin: the page colour outside a frame that holds the chart.
			BorderSkin skin = chart.BorderSkin;
			if (skin.SkinStyle != BorderSkinStyle.None)
			{
				using (Brush page = new SolidBrush(skin.PageColor))
					g.FillRectangle(page, bounds);
				bounds.Inflate(-4 * scale, -4 * scale);
				using (Brush frame = new SolidBrush(skin.BackColor))
					g.FillRectangle(frame, bounds);
				if (skin.BorderWidth > 0 && skin.BorderDashStyle != ChartDashStyle.NotSet)
					using (Pen pen = NewPen(skin.BorderColor, skin.BorderWidth * scale, skin.BorderDashStyle))
						g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
				bounds.Inflate(-8 * scale, -8 * scale);
			}
			using (Brush back = new SolidBrush(chart.BackColor))
				g.FillRectangle(back, bounds);
			if (chart.BorderlineWidth > 0 && chart.BorderlineDashStyle != ChartDashStyle.NotSet)
				using (Pen pen = NewPen(chart.BorderlineColor, chart.BorderlineWidth * scale, chart.BorderlineDashStyle))
					g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);

			MasterPane master = new MasterPane(string.Empty, bounds);
			master.Fill.IsVisible = false;
			master.Border.IsVisible = false;
			master.Legend.IsVisible = false;
			master.IsPenWidthScaled = true;
			List<string> titles = new List<string>();
			foreach (Title title in chart.Titles)
				if (!string.IsNullOrEmpty(title.Text))
					titles.Add(title.Text);
			// Unlike the real chart, which lays out and styles each title on its own, all titles
			// are joined into one and take the first title's colour and font family.
			master.Title.Text = string.Join("\n", titles.ToArray());
			master.Title.IsVisible = titles.Count > 0;
			if (chart.Titles.Count > 0)
			{
				master.Title.FontSpec.FontColor = chart.Titles[0].ForeColor;
				if (chart.Titles[0].Font != null)
					master.Title.FontSpec.Family = chart.Titles[0].Font.FontFamily.Name;
			}

			Color[] colors = chart.PaletteCustomColors.Length > 0 ? chart.PaletteCustomColors : PaletteColors(chart.Palette);
			foreach (ChartArea area in chart.ChartAreas)
			{
				List<Series> areaSeries = new List<Series>();
				foreach (Series series in chart.Series)
				{
					bool known = series.ChartArea.Length > 0 && chart.ChartAreas.FindByName(series.ChartArea) != null;
					if (known ? series.ChartArea == area.Name : area == chart.ChartAreas[0])
						areaSeries.Add(series);
				}
				master.PaneList.Add(NewPane(areaSeries, colors));
			}
			if (master.PaneList.Count > 0)
				master.SetLayout(g, PaneLayout.SingleColumn);
			foreach (GraphPane pane in master.PaneList)
				pane.AxisChange(g);
			master.Draw(g);
		}

		private static Pen NewPen(Color color, float width, ChartDashStyle dash)
		{
			Pen pen = new Pen(color, width);
			switch (dash)
			{
				case ChartDashStyle.Dash: pen.DashStyle = DashStyle.Dash; break;
				case ChartDashStyle.DashDot: pen.DashStyle = DashStyle.DashDot; break;
				case ChartDashStyle.DashDotDot: pen.DashStyle = DashStyle.DashDotDot; break;
				case ChartDashStyle.Dot: pen.DashStyle = DashStyle.Dot; break;
			}
			return pen;
		}

		private static Color[] PaletteColors(ChartColorPalette palette)
		{
			switch (palette)
			{
				case ChartColorPalette.Bright: return bright;
				case ChartColorPalette.Grayscale: return grayscale;
				case ChartColorPalette.Pastel: return pastel;
				// Palettes other than these three, such as Berry or Fire, fall back to this one;
				// the real chart gives each of them its own colours.
				default: return brightPastel;
			}
		}

		/// <summary>
		/// A pane drawing a chart area's series. Series whose points all have X value 0 are placed
		/// by index, and their axis labels name the categories.
		/// </summary>
		private GraphPane NewPane(List<Series> areaSeries, Color[] colors)
		{
			GraphPane pane = new GraphPane();
			pane.Title.IsVisible = false;
			pane.IsPenWidthScaled = true;
			pane.Fill.IsVisible = false;
			pane.Border.IsVisible = false;
			pane.Chart.Fill.IsVisible = false;
			// Axis titles stay hidden and grids stay grey whatever the chart area's axes set,
			// unlike the real chart.
			pane.XAxis.Title.IsVisible = false;
			pane.YAxis.Title.IsVisible = false;
			pane.XAxis.MajorGrid.IsVisible = true;
			pane.YAxis.MajorGrid.IsVisible = true;
			pane.XAxis.MajorGrid.Color = Color.Gray;
			pane.YAxis.MajorGrid.Color = Color.Gray;
			pane.Legend.Position = LegendPos.Right;
			pane.Legend.IsVisible = chart.Legends.Count > 0;

			bool horizontal = false, pieOnly = areaSeries.Count > 0, dates = false;
			string[] labels = null;
			foreach (Series series in areaSeries)
			{
				SeriesChartType type = series.ChartType;
				if (type == SeriesChartType.Bar || type == SeriesChartType.StackedBar || type == SeriesChartType.StackedBar100 || type == SeriesChartType.RangeBar)
					horizontal = true;
				if (type == SeriesChartType.StackedBar || type == SeriesChartType.StackedColumn)
					pane.BarSettings.Type = BarType.Stack;
				if (type == SeriesChartType.StackedBar100 || type == SeriesChartType.StackedColumn100)
					pane.BarSettings.Type = BarType.PercentStack;
				pieOnly &= IsPie(type);
				dates |= series.XValuesAreDates;
				if (labels == null && IsIndexed(series) && series.Points.Count > 0 && series.Points[0].AxisLabel.Length > 0)
				{
					labels = new string[series.Points.Count];
					for (int i = 0; i < labels.Length; i++)
						labels[i] = series.Points[i].AxisLabel;
				}
			}
			ZedGraph.Axis categories = horizontal ? (ZedGraph.Axis)pane.YAxis : pane.XAxis;
			if (horizontal)
				pane.BarSettings.Base = BarBase.Y;
			if (labels != null)
			{
				categories.Type = AxisType.Text;
				categories.Scale.TextLabels = labels;
			}
			else if (dates)
				categories.Type = AxisType.Date;
			if (pieOnly)
			{
				pane.XAxis.IsVisible = false;
				pane.YAxis.IsVisible = false;
			}

			foreach (Series series in areaSeries)
				AddCurves(pane, series, colors, chart.Series.IndexOf(series), horizontal);
			return pane;
		}

		private static bool IsPie(SeriesChartType type)
		{
			return type == SeriesChartType.Pie || type == SeriesChartType.Doughnut || type == SeriesChartType.Funnel || type == SeriesChartType.Pyramid;
		}

		private static bool IsIndexed(Series series)
		{
			foreach (DataPoint point in series.Points)
				if (point.XValue != 0)
					return false;
			return true;
		}

		private void AddCurves(GraphPane pane, Series series, Color[] colors, int index, bool horizontal)
		{
			int count = series.Points.Count;
			bool indexed = IsIndexed(series);
			double[] x = new double[count], y = new double[count];
			for (int i = 0; i < count; i++)
			{
				DataPoint point = series.Points[i];
				x[i] = indexed ? i + 1 : series.XValuesAreDates ? (double)new XDate(DateTime.FromOADate(point.XValue)) : point.XValue;
				// Only the first Y value is read, so all bubbles have one size and range types
				// lose their second bound, unlike the real chart.
				y[i] = point.YValues.Length > 0 ? point.YValues[0] : 0;
			}
			Color color = colors[index % colors.Length];
			bool listed = chart.Legends.Count > 0 && (series.Legend.Length == 0 || chart.Legends.FindByName(series.Legend) != null);
			CurveItem curve;
			switch (series.ChartType)
			{
				case SeriesChartType.Pie:
				case SeriesChartType.Doughnut:
				case SeriesChartType.Funnel:
				case SeriesChartType.Pyramid:
					for (int i = 0; i < count; i++)
					{
						string label = series.Points[i].AxisLabel.Length > 0 ? series.Points[i].AxisLabel : x[i].ToString();
						PieItem slice = pane.AddPieSlice(y[i], colors[i % colors.Length], 0, label);
						slice.LabelType = PieLabelType.Name_Value;
						slice.Fill = new Fill(colors[i % colors.Length]);
						slice.Label.IsVisible = listed;
					}
					return;
				case SeriesChartType.Column:
				case SeriesChartType.StackedColumn:
				case SeriesChartType.StackedColumn100:
				case SeriesChartType.RangeColumn:
				case SeriesChartType.Bar:
				case SeriesChartType.StackedBar:
				case SeriesChartType.StackedBar100:
				case SeriesChartType.RangeBar:
					BarItem bar = horizontal ? pane.AddBar(series.Name, y, x, color) : pane.AddBar(series.Name, x, y, color);
					bar.Bar.Fill = new Fill(color);
					curve = bar;
					break;
				case SeriesChartType.Stock:
				case SeriesChartType.Candlestick:
					StockPointList prices = new StockPointList();
					for (int i = 0; i < count; i++)
					{
						double[] values = series.Points[i].YValues;
						if (values.Length >= 4)
							prices.Add(x[i], values[0], values[1], values[2], values[3], 0);
					}
					if (series.ChartType == SeriesChartType.Candlestick)
					{
						// Falling candles are filled, rising ones hollow.
						JapaneseCandleStickItem candles = pane.AddJapaneseCandleStick(series.Name, prices);
						candles.Stick.Color = color;
						candles.Stick.FallingFill = new Fill(color);
						candles.Stick.RisingFill = new Fill(Color.White);
						curve = candles;
					}
					else
						curve = pane.AddOHLCBar(series.Name, prices, color);
					break;
				case SeriesChartType.Bubble:
					LineItem points = pane.AddCurve(series.Name, x, y, color, SymbolType.Circle);
					points.Line.IsVisible = false;
					points.Symbol.Fill = new Fill(color);
					curve = points;
					break;
				default:
					LineItem line = pane.AddCurve(series.Name, x, y, color, SymbolType.None);
					line.Line.Width = 2;
					line.Line.IsSmooth = series.ChartType == SeriesChartType.Spline || series.ChartType == SeriesChartType.SplineArea || series.ChartType == SeriesChartType.SplineRange;
					if (series.ChartType == SeriesChartType.StepLine)
						line.Line.StepType = StepType.ForwardStep;
					if (series.ChartType == SeriesChartType.Area || series.ChartType == SeriesChartType.SplineArea || series.ChartType == SeriesChartType.StackedArea
						|| series.ChartType == SeriesChartType.StackedArea100 || series.ChartType == SeriesChartType.Range || series.ChartType == SeriesChartType.SplineRange)
						line.Line.Fill = new Fill(Color.FromArgb(160, color));
					curve = line;
					break;
			}
			curve.Label.IsVisible = listed;
		}
	}
}
