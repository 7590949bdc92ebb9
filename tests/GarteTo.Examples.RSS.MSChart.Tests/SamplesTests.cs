using System;
using System.Collections.Generic;
using System.Data;
using GarteTo.Examples.RSS.Core;
using GarteTo.Examples.RSS.Core.TreeStructure;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.MSChart;
using GarteTo.Reporting.Rendering;
using Xunit;

namespace GarteTo.Examples.RSS.MSChart.Tests
{
	/// <summary>
	/// The chart samples as the samples center uses them: the catalogue, each sample's data and
	/// the template its viewer renders, with its charts bound to that data.
	/// </summary>
	public class SamplesTests
	{
		private static List<Item> Catalogue()
		{
			List<Item> items = new List<Item>();
			// Every top-level node must be an Item, or the cast throws.
			foreach (TreeNode node in new SamplesCenterAdditionManager().GetTreeStructure().Children)
				items.Add((Item)node);
			return items;
		}

		[Fact]
		public void CatalogueNamesTheFourSampleControls()
		{
			List<Item> items = Catalogue();

			Assert.Equal(new Type[] { typeof(Reports.Simple), typeof(Reports.ChartTypes), typeof(Reports.ChartTypes3D), typeof(Reports.ChartCombination) },
				items.ConvertAll(delegate(Item item) { return item.ControlType; }).ToArray());
			Assert.Equal("MCSimple_code.html", items[0].CodePage);
			Assert.Equal("MCChartCombination_desc.html", items[3].DescriptionPage);
		}

		[Fact]
		public void ChartTypesSampleFillsItsTables()
		{
			using (Reports.ChartTypes sample = new Reports.ChartTypes())
			{
				IReportControl control = sample;
				control.PrepareData();
				// Each sample publishes its DataSet under the name "Data".
				DataSet data = (DataSet)control.GetReportSlot().Manager.DataSources["Data"];

				Assert.Equal(21, data.Tables["LinearData"].Rows.Count);
				Assert.Equal(5, data.Tables["BarData"].Rows.Count);
				Assert.Equal(16, data.Tables["FinanceDate"].Rows.Count);
				Assert.Equal(9, data.Tables["RadarData"].Rows.Count);
				Assert.Equal(14, data.Tables["TreeLBData"].Rows.Count);
				Assert.Equal(1000, data.Tables["FastLineData"].Rows.Count);
				// The filler writes "low"; the column is "Low".
				foreach (DataRow row in data.Tables["FinanceDate"].Rows)
					Assert.InRange((double)row["Low"], 0, (double)row["Open"]);
			}
		}

		/// <summary>
		/// Searches nested containers too, so charts inside panels or bands are found.
		/// </summary>
		private static void FindCharts(ContainerControl container, List<MicrosoftChart> charts)
		{
			foreach (ReportControl control in container.Controls)
			{
				if (control is MicrosoftChart)
					charts.Add((MicrosoftChart)control);
				else if (control is ContainerControl)
					FindCharts((ContainerControl)control, charts);
			}
		}

		[Fact]
		public void EverySampleRendersItsChartsFromTheSampleData()
		{
			foreach (Item item in Catalogue())
			{
				using (System.Windows.Forms.Control sample = (System.Windows.Forms.Control)Activator.CreateInstance(item.ControlType))
				{
					IReportControl control = (IReportControl)sample;
					control.PrepareData();
					ReportSlot slot = control.GetReportSlot();
					Document template = slot.LoadReport();
					RenderEngine engine = new RenderEngine(null, slot.Manager, slot.Manager);
					engine.Objects = slot.Manager.DataSources;
					Document document = engine.RenderDocument(template);

					List<MicrosoftChart> charts = new List<MicrosoftChart>();
					// Charts are taken from the template, whose chart objects the rendering has
					// bound; the rendered document holds only pictures.
					foreach (Page page in template.Pages)
						FindCharts(page, charts);
					Assert.NotEmpty(charts);
					// A fresh navigation manager over the same sources counts the rows each chart
					// should show.
					DataNavigationManager data = new DataNavigationManager(slot.Manager.DataSources);
					foreach (MicrosoftChart chart in charts)
					{
						// Drawing the chart bound each series to its data source: a point for each row.
						int rows = data.GetNavigator(chart.DataSource).GetList().Count;
						Assert.NotEqual(0, rows);
						foreach (System.Windows.Forms.DataVisualization.Charting.Series series in chart.Series)
							Assert.True(rows == series.Points.Count, item.Title + ": " + chart.Name + " " + series.Name);
					}
					int pictures = 0;
					// Only the first page is counted, so each sample must render every chart as a
					// picture on page one.
					foreach (ReportControl picture in document.Pages[0].Controls)
						if (picture is Picture && ((Picture)picture).Image != null)
							pictures++;
					Assert.Equal(charts.Count, pictures);
				}
			}
		}
	}
}
