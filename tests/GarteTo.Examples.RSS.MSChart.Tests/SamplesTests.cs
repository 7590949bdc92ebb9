using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using GarteTo.Examples.RSS.Core;
using GarteTo.Examples.RSS.Core.TreeStructure;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data;
using Xunit;

namespace GarteTo.Examples.RSS.MSChart.Tests
{
	/// <summary>
	/// The chart samples as the samples center uses them: the catalogue, each sample's data and
	/// the template its viewer renders. Mono's DataVisualization cannot hold chart areas or series,
	/// so the templates are checked against the data here rather than rendered.
	/// </summary>
	public class SamplesTests
	{
		private static List<Item> Catalogue()
		{
			List<Item> items = new List<Item>();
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

		[Fact]
		public void EverySampleTemplateBindsItsChartsToTheSampleData()
		{
			foreach (Item item in Catalogue())
			{
				using (System.Windows.Forms.Control sample = (System.Windows.Forms.Control)Activator.CreateInstance(item.ControlType))
				{
					IReportControl control = (IReportControl)sample;
					control.PrepareData();
					InlineReportSlot slot = (InlineReportSlot)control.GetReportSlot();
					DataNavigationManager data = new DataNavigationManager(slot.Manager.DataSources);
					XmlDocument template = new XmlDocument();
					template.LoadXml(slot.DocumentStream);

					XmlNodeList charts = template.SelectNodes("//Item[@type='GarteTo.Reporting.MSChart.MicrosoftChart']");
					Assert.NotEmpty(charts);
					foreach (XmlElement chart in charts)
					{
						DataView rows = (DataView)data.GetNavigator(chart.GetAttribute("DataSource")).GetList();
						Assert.NotEqual(0, rows.Count);
						foreach (XmlElement series in chart.SelectNodes("Series/Item"))
						{
							Assert.True(rows.Table.Columns.Contains(series.GetAttribute("XValueMember")), item.Title);
							foreach (string member in series.GetAttribute("YValueMembers").Split(','))
								Assert.True(rows.Table.Columns.Contains(member), item.Title + ": " + member);
						}
					}
				}
			}
		}
	}
}
