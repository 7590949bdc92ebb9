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
	/// The chart control in a rendered report and its chart model in templates. Mono's
	/// DataVisualization is a skeleton (its Chart holds no border skin, titles or legends, and its
	/// named collections throw on Add), so a whole chart is neither saved nor drawn here: rendering
	/// takes the control's own fallback, painting the chart control into the image.
	/// </summary>
	public class MicrosoftChartTests
	{
		private static MicrosoftChart NewChart(string name, string dataSource, double x)
		{
			MicrosoftChart chart = new MicrosoftChart();
			chart.Name = name;
			chart.DataSource = dataSource;
			chart.Location = new Vector(x, 20);
			chart.Size = new Vector(600, 300);
			return chart;
		}

		private static Document Render(params MicrosoftChart[] charts)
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

			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			DataTable items = new DataTable("Items");
			items.Columns.Add("Name", typeof(string));
			items.Columns.Add("Value", typeof(double));
			items.Rows.Add("a", 1.0);
			items.Rows.Add("b", 2.0);
			manager.DataSources.Add("Items", items);
			RenderEngine engine = new RenderEngine(null, manager, manager);
			engine.Objects = manager.DataSources;
			return engine.RenderDocument(template);
		}

		[Fact]
		public void ChartRendersAsPictureOfItsSizeAtItsPlace()
		{
			Document document = Render(NewChart("bound", "Items", 50), NewChart("unbound", "", 1000));

			int pictures = 0;
			foreach (ReportControl control in document.Pages[0].Controls)
			{
				Picture picture = control as Picture;
				if (picture == null)
					continue;
				pictures++;
				Assert.Equal(picture.Name == "bound" ? 50 : 1000, picture.Location.X, 3);
				Assert.Equal(new Vector(600, 300), picture.Size);
				// The image has the element's size in screen pixels.
				Assert.Equal(new Size((int)(600 / Unit.Pixel.K), (int)(300 / Unit.Pixel.K)), picture.Image.Size);
			}
			Assert.Equal(2, pictures);
		}

		[Fact]
		public void ChartBoundToUnknownDataSourceFailsTheRender()
		{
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
			Assert.IsType<GarteTo.Reporting.MSChart.ChartModel.ElementPosition>(copy.Position);
			Assert.NotSame(title.Position, copy.Position);
		}

		[Fact]
		public void PaletteColorsConvertToTextAndBack()
		{
			TypeConverter converter = TypeDescriptor.GetProperties(typeof(MicrosoftChart))["PaletteCustomColors"].Converter;

			string text = converter.ConvertToInvariantString(new Color[] { Color.Red, Color.FromArgb(1, 2, 3) });
			Color[] colors = (Color[])converter.ConvertFromInvariantString(text);

			Assert.Equal("Red; 1, 2, 3", text);
			Assert.Equal(new Color[] { Color.Red, Color.FromArgb(1, 2, 3) }, colors);
			Assert.Empty((Color[])converter.ConvertFromInvariantString(""));
		}
	}
}
