using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.MSChart;
using GarteTo.Reporting.MSChart.ChartModel;
using GarteTo.Reporting.Rendering;
using Xunit;
using Charting = System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart.Tests
{
	/// <summary>
	/// The chart control in a rendered report, in a template saved and loaded through a report slot
	/// and in the designer's preview, drawn by the chart library's stand-in.
	/// </summary>
	public class MicrosoftChartTests
	{
		/// <summary>
		/// The chart's only palette colour, so the series' columns are the pixels of this colour.
		/// </summary>
		private static readonly Color ColumnColor = Color.FromArgb(20, 160, 60);

		/// <summary>
		/// Every chart sits at y 20 and is 600 by 300, so charts at x 50 and 1000 fit side by side
		/// in the 2000-wide header. The single palette colour lets ColumnHeights find the series'
		/// columns.
		/// </summary>
		private static MicrosoftChart NewChart(string name, string dataSource, double x)
		{
			MicrosoftChart chart = new MicrosoftChart();
			chart.Name = name;
			chart.DataSource = dataSource;
			chart.Location = new Vector(x, 20);
			chart.Size = new Vector(600, 300);
			chart.PaletteCustomColors = new Color[] { ColumnColor };
			chart.ChartAreas.Add(new GarteTo.Reporting.MSChart.ChartModel.ChartArea("Area1"));
			Series series = new Series("Values");
			series.ChartArea = "Area1";
			series.XValueMember = "Name";
			series.YValueMembers = "Value";
			chart.Series.Add(series);
			return chart;
		}

		private static Document Template(params MicrosoftChart[] charts)
		{
			Document template = new Document();
			template.Name = "report";
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);
			Header header = new Header();
			header.Name = "header";
			header.Size = new Vector(2000, 400);
			foreach (MicrosoftChart chart in charts)
				header.Controls.Add(chart);
			page.Controls.Add(header);
			return template;
		}

		private static ReportManager Manager()
		{
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			DataTable items = new DataTable("Items");
			items.Columns.Add("Name", typeof(string));
			items.Columns.Add("Value", typeof(double));
			items.Rows.Add("a", 1.0);
			items.Rows.Add("b", 2.0);
			manager.DataSources.Add("Items", items);
			return manager;
		}

		/// <summary>
		/// The data sources are set as the engine's objects so the chart's DataSource name can be
		/// resolved.
		/// </summary>
		private static Document Render(params MicrosoftChart[] charts)
		{
			ReportManager manager = Manager();
			RenderEngine engine = new RenderEngine(null, manager, manager);
			engine.Objects = manager.DataSources;
			return engine.RenderDocument(Template(charts));
		}

		/// <summary>
		/// The heights, in pixels, of the columns drawn in the column colour, from left to right.
		/// </summary>
		private static System.Collections.Generic.List<int> ColumnHeights(Image image)
		{
			// Copied into a bitmap so its pixels can be read with GetPixel.
			Bitmap bitmap = new Bitmap(image);
			System.Collections.Generic.List<int> heights = new System.Collections.Generic.List<int>();
			int last = 0;
			for (int x = 0; x < bitmap.Width; x++)
			{
				int height = 0;
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y).ToArgb() == ColumnColor.ToArgb())
						height++;
				// A run of pixel columns holding the colour counts as one chart column, whose
				// height is the highest count in the run. For example, counts 0, 5, 6, 0, 10 give
				// [6, 10]. Only exact colour matches count, so blended edge pixels are left out.
				if (height > 0 && last == 0)
					heights.Add(height);
				else if (height > 0)
					heights[heights.Count - 1] = Math.Max(heights[heights.Count - 1], height);
				last = height;
			}
			return heights;
		}

		[Fact]
		public void ChartRendersItsDataAsPictureOfItsSizeAtItsPlace()
		{
			Document document = Render(NewChart("bound", "Items", 50), NewChart("unbound", "", 1000));

			int pictures = 0;
			foreach (ReportControl control in document.Pages[0].Controls)
			{
				Picture picture = control as Picture;
				if (picture == null)
					continue;
				pictures++;
				bool bound = picture.Name == "bound";
				Assert.Equal(bound ? 50 : 1000, picture.Location.X, 3);
				Assert.Equal(new Vector(600, 300), picture.Size);
				// The image has the element's size in screen pixels, drawn at 300 dpi.
				int width = (int)(600 / Unit.Pixel.K), height = (int)(300 / Unit.Pixel.K);
				// For example, a width of 96 screen pixels becomes 300 image pixels, rounded to a
				// whole number.
				Assert.Equal(new Size(Convert.ToInt32(width * 300 / 96f), Convert.ToInt32(height * 300 / 96f)), picture.Image.Size);
				System.Collections.Generic.List<int> columns = ColumnHeights(picture.Image);
				if (!bound)
					Assert.Empty(columns);
				else
				{
					// "a" is 1 and "b" is 2: two columns, the second twice as high.
					Assert.Equal(2, columns.Count);
					// A range rather than exactly 2 allows for pixel rounding of both heights.
					Assert.InRange(columns[1] / (double)columns[0], 1.9, 2.1);
				}
			}
			// Both charts render as pictures, the unbound one as well, only without columns.
			Assert.Equal(2, pictures);
		}

		[Fact]
		public void TemplateWithChartSavesAndReloadsThroughReportSlot()
		{
			MicrosoftChart chart = NewChart("chart", "Items", 50);
			chart.BorderSkin.SkinStyle = Charting.BorderSkinStyle.Emboss;
			chart.Titles.Add(new Title("Sales"));
			InlineReportSlot saved = new InlineReportSlot();
			saved.SaveReport(Template(chart));

			InlineReportSlot slot = new InlineReportSlot();
			// The stream is handed to a fresh slot so the reload reads only what was serialized.
			slot.DocumentStream = saved.DocumentStream;
			ReportManager manager = Manager();
			manager.Reports.Add(slot);
			// Taken from the loaded template, not the rendered document, so the stored settings
			// themselves are checked.
			MicrosoftChart loaded = (MicrosoftChart)((Header)slot.LoadReport().Pages[0].Controls[0]).Controls[0];
			Document document = slot.RenderDocument();

			Assert.Equal(Charting.BorderSkinStyle.Emboss, loaded.BorderSkin.SkinStyle);
			Assert.Equal("Sales", loaded.Titles[0].Text);
			Assert.Equal("Area1", loaded.ChartAreas[0].Name);
			Assert.Equal("Value", loaded.Series[0].YValueMembers);
			Picture picture = (Picture)document.Pages[0].Controls[0];
			Assert.Equal(2, ColumnHeights(picture.Image).Count);
		}

		[Fact]
		public void DesignerPreviewDrawsACopyOfTheChartWithPreviewData()
		{
			// Without a document the chart is in design mode: a copy made through the chart
			// serializer is bound to random preview values and drawn at 96 dpi.
			MicrosoftChart chart = NewChart("chart", "Items", 0);
			using (Bitmap bitmap = new Bitmap(600, 300))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				chart.Paint(new PaintArguments(graphics, new VectorRectangle(0, 0, 600, 300)));
				Assert.NotEmpty(ColumnHeights(bitmap));
			}
			// The preview values go to the copy, so the chart's own series is left without points.
			Assert.Empty(chart.Series[0].Points);
		}

		[Fact]
		public void ChartBoundToUnknownDataSourceFailsTheRender()
		{
			// An unknown data source name throws rather than giving an empty chart.
			Assert.Throws<DataNavigationException>(() => Render(NewChart("chart", "Missing", 50)));
		}

		[Fact]
		public void NavigatorTheChartBindsToEnumeratesTheRecords()
		{
			// The chart accepts an enumerable data source only; the engine hands it a navigator.
			DataTable items = new DataTable("Items");
			items.Columns.Add("Value", typeof(double));
			items.Rows.Add(1.0);
			items.Rows.Add(2.0);
			ObjectPointerCollection sources = new ObjectPointerCollection();
			sources.Add("Items", items);

			System.Collections.IEnumerable data = new DataNavigationManager(sources).GetNavigator("Items");

			double sum = 0;
			// Records arrive as DataRowView, and the sum 1 + 2 shows each one is visited once.
			foreach (DataRowView row in data)
				sum += (double)row["Value"];
			Assert.Equal(3.0, sum);
		}

		[Fact]
		public void SeriesBindingSurvivesTheTemplateSerializer()
		{
			Series series = new Series("Sales");
			series.ChartType = Charting.SeriesChartType.Pie;
			series.ChartArea = "Area1";
			series.XValueMember = "Name";
			series.YValueMembers = "Value";

			StringWriter writer = new StringWriter();
			XSerializationManager.Write(series, writer);
			Series back = (Series)XSerializationManager.Read(new StringReader(writer.ToString()));

			Assert.NotSame(series, back);
			Assert.Equal("Sales", back.Name);
			Assert.Equal(Charting.SeriesChartType.Pie, back.ChartType);
			Assert.Equal("Area1", back.ChartArea);
			Assert.Equal("Name", back.XValueMember);
			Assert.Equal("Value", back.YValueMembers);
			// The empty point settings are the model's own type, so they were saved with it.
			Assert.IsType<GarteTo.Reporting.MSChart.ChartModel.DataPointCustomProperties>(back.EmptyPointStyle);
		}

		[Fact]
		public void CloneCopiesTitleWithoutSharingItsPosition()
		{
			Title title = new Title("Sales");
			title.Name = "title1";

			Title copy = (Title)title.Clone();

			Assert.NotSame(title, copy);
			Assert.Equal("Sales", copy.Text);
			Assert.Equal("title1", copy.Name);
			// The copy gets a position of its own, so moving one title leaves the other where it
			// is.
			Assert.IsType<GarteTo.Reporting.MSChart.ChartModel.ElementPosition>(copy.Position);
			Assert.NotSame(title.Position, copy.Position);
		}

		[Fact]
		public void SeriesCustomNumberIsStoredInvariantlyWhateverTheCulture()
		{
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// German culture writes 0.5 as "0,5", yet the stored text must still be "0.5". The
			// previous culture is restored in finally so later tests on this thread keep theirs.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				Series series = new Series("Values");
				series.CustomProperties.PointWidth = 0.5f;

				Assert.Equal("0.5", series["PointWidth"]);
				Assert.Equal(0.5f, series.CustomProperties.PointWidth);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void PaletteColorsConvertToTextAndBack()
		{
			TypeConverter converter = TypeDescriptor.GetProperties(typeof(MicrosoftChart))["PaletteCustomColors"].Converter;

			// A known colour is written by name and any other as "r, g, b", with entries joined by
			// "; ".
			string text = converter.ConvertToInvariantString(new Color[] { Color.Red, Color.FromArgb(1, 2, 3) });
			Color[] colors = (Color[])converter.ConvertFromInvariantString(text);

			Assert.Equal("Red; 1, 2, 3", text);
			Assert.Equal(new Color[] { Color.Red, Color.FromArgb(1, 2, 3) }, colors);
			// Empty text gives an empty array, not null.
			Assert.Empty((Color[])converter.ConvertFromInvariantString(""));
		}
	}
}
