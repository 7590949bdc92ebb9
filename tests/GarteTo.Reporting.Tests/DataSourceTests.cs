using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Krug;
using GarteTo.Reporting.Krug.Data;
using GarteTo.Reporting.Ralvatix;
using Xunit;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// The data sources of a template or a report manager, read by the render engine: the MySQL
	/// source against the MariaDB database that App.config names (.ci/run sets it up), the SCADA
	/// sources against the stand-in of the plant's data server.
	/// </summary>
	public class DataSourceTests
	{
		/// <summary>
		/// If App.config has no MySqlReports entry, this initializer throws, and every test of the
		/// class then fails.
		/// </summary>
		private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["MySqlReports"].ConnectionString;

		/// <summary>
		/// Creates the table report_items with two rows.
		/// </summary>
		private static void CreateItems()
		{
			using (DbConnection connection = new MySQLDataSource().CreateConnection())
			{
				connection.ConnectionString = ConnectionString;
				connection.Open();
				DbCommand command = connection.CreateCommand();
				// The table is dropped and created again, so each test starts from the same two
				// rows whatever earlier runs left behind.
				command.CommandText = "DROP TABLE IF EXISTS report_items; CREATE TABLE report_items (name VARCHAR(40), qty INT); " +
					"INSERT INTO report_items VALUES (?p0, ?p1), (?p2, ?p3)";
				object[] items = { "Bolt", 5, "Nut", 7 };
				for (int i = 0; i < items.Length; i++)
				{
					DbParameter parameter = command.CreateParameter();
					// The names p0 to p3 must match the ?p0 to ?p3 placeholders. The items array
					// holds name then qty for each row.
					parameter.ParameterName = "p" + i;
					parameter.Value = items[i];
					command.Parameters.Add(parameter);
				}
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// A template listing the items of a MySQL source whose query takes the parameter minQty.
		/// </summary>
		internal static InlineReportSlot ItemsReport(ReportManager manager, string connectionString)
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			MySQLDataSource source = new MySQLDataSource();
			source.Name = "Items";
			source.ConnectionString = connectionString;
			// With minQty at 1 both rows pass the filter, because their quantities are 5 and 7.
			source.SqlText = "SELECT name, qty FROM report_items WHERE qty > ?minQty ORDER BY name";
			Parameter minQty = new Parameter();
			minQty.Name = "minQty";
			minQty.Value = 1;
			source.Parameters.Add(minQty);
			template.DataSources.Add(source);
			DataBand band = RenderTests.NewBand<DataBand>("items", 0, 200);
			band.DataSource = "Items";
			Detail detail = RenderTests.NewBand<Detail>("detail", 0, 60);
			detail.Controls.Add(RenderTests.NewTextBox("name", 0, 600, 60, "GetData(\"Items.name\")"));
			detail.Controls.Add(RenderTests.NewTextBox("qty", 700, 300, 60, "GetData(\"Items.qty\")"));
			band.Controls.Add(detail);
			page.Controls.Add(band);
			return RenderTests.NewSlot(manager, "items", template);
		}

		[Fact]
		public void MySqlSourceWithParameterRendersTheRowsOfItsQuery()
		{
			CreateItems();
			InlineReportSlot slot = ItemsReport(new ReportManager(), ConnectionString);
			Document document = slot.RenderDocument();
			// Texts come row by row, the name then the quantity, in the ORDER BY name order.
			Assert.Equal(new List<string> { "Bolt", "5", "Nut", "7" }, RenderTests.Texts(document.Pages[0]));
		}

		[Fact]
		public void MySqlSourceWithWrongPasswordEndsTheRenderingWithTheServersRefusal()
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = ConnectionString;
			// Only the password changes; every other setting stays as App.config gives it.
			builder["Password"] = "wrong";
			InlineReportSlot slot = ItemsReport(new ReportManager(), builder.ConnectionString);
			// The exception type is not checked, only the server's message.
			Exception error = Assert.ThrowsAny<Exception>(() => slot.RenderDocument());
			Assert.Contains("Access denied", error.Message);
		}

		[Fact]
		public void PrepareHandlerOfAManagersSourceSetsTheParameterOfTheQuery()
		{
			CreateItems();
			ReportManager manager = new ReportManager();
			InlineReportSlot slot = ItemsReport(manager, ConnectionString);
			// The manager's source of the same name is found before the template's.
			Document template = slot.LoadReport();
			MySQLDataSource source = (MySQLDataSource)template.DataSources["Items"];
			// Raising minQty to 6 drops Bolt, whose quantity is 5, and keeps Nut, whose quantity
			// is 7.
			source.Prepare += delegate(object sender, ParametrizedDatasourcePrepareEventArgs e) { e.Parameters["minQty"].Value = 6; };
			manager.DataSources.Add("Items", source);
			Assert.Equal(new List<string> { "Nut", "7" }, RenderTests.Texts(slot.RenderDocument().Pages[0]));
		}

		private static DataBand ListBand(string source, double y, params string[] fields)
		{
			DataBand band = RenderTests.NewBand<DataBand>(source, y, 100);
			band.DataSource = source;
			Detail detail = RenderTests.NewBand<Detail>(source + "Detail", 0, 50);
			for (int i = 0; i < fields.Length; i++)
				detail.Controls.Add(RenderTests.NewTextBox(source + i, i * 700, 650, 50, "GetData(\"" + source + "." + fields[i] + "\")"));
			band.Controls.Add(detail);
			return band;
		}

		[Fact]
		public void DefaultInlineSlotRendersItsFivePlantTablesFromTheServer()
		{
			// The program that renders the reports sets RenderingData; the designer reads only the
			// structure of the tables.
			RalvatixGlobal.RenderingData = true;
			try
			{
				InlineReportSlot slot = DefaultInlineSlot.GetSlot();
				Page page;
				Document template = RenderTests.NewTemplate(out page);
				// The value column of each table, in the same order as the manager's sources.
				string[] values = { "Значение", "Значение", "Состояние", "Состояние", "Значение" };
				for (int i = 0; i < 5; i++)
					page.Controls.Add(ListBand(((DocumentDataSource)slot.Manager.DataSources[i]).Name, i * 100, "Тег", values[i]));
				// The slot renders the template saved into it.
				slot.SaveReport(template);
				List<string> texts = RenderTests.Texts(slot.RenderDocument().Pages[0]);
				// The two date entries are taken from the render itself and checked separately
				// below.
				Assert.Equal(new List<string> { "TI101", "412.5", "PI102", "3.8", "FI103", "56.2", "TV101", "42", "FV103", "18.5",
					"HS201", "1", "HS202", "0", "LS203", "0", "XV301", "1", "XV302", "0",
					"RV_DATE1", texts[21], "RV_TIME1", "8", "RV_DATE2", texts[21], "RV_TIME2", "20", "RV_PLAN", "120" }, texts);
				// The date is yesterday as yyMMdd with leading zeros removed.
				Assert.Equal(DateTime.Today.AddDays(-1).ToString("yyMMdd").TrimStart('0'), texts[21]);
			}
			finally
			{
				// RenderingData is static, so it is reset even when an assertion fails; otherwise
				// other tests would see render mode.
				RalvatixGlobal.RenderingData = false;
			}
		}

		[Fact]
		public void KrugTrendTableOverTheLinkedShiftTimesRendersTheArchiveOfItsPens()
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			KrugTrendTableDataSource trend = new KrugTrendTableDataSource();
			trend.Name = "trend";
			trend.PenIds = new uint[] { 1, 3 };
			trend.FromDateRecordId = 1;
			trend.FromTimeRecordId = 2;
			trend.ToDateRecordId = 3;
			trend.ToTimeRecordId = 4;
			template.DataSources.Add(trend);
			page.Controls.Add(ListBand("trend", 0, "Time", "Самописец_1_Перо_1_Значение", "Самописец_2_Перо_1_Качество"));
			KrugGlobal.RenderingData = true;
			try
			{
				InlineReportSlot slot = RenderTests.NewSlot(new ReportManager(), "trend", template);
				Document document = slot.RenderDocument();
				List<string> texts = new List<string>();
				foreach (Page rendered in document.Pages)
					texts.AddRange(RenderTests.Texts(rendered));
				// A sample every ten minutes from 08:00 to 20:00 of the shift's day (times in UTC).
				DateTime from = DateTime.Today.AddDays(-1).AddHours(8).ToUniversalTime();
				// 73 rows, because twelve hours at six samples an hour is 72 intervals and both
				// ends are included, times 3 columns.
				Assert.Equal(73 * 3, texts.Count);
				Assert.Equal(from.ToString(), texts[0]);
				// Index 72 × 3 is the first cell of the last row, twelve hours after the first
				// sample.
				Assert.Equal(from.AddHours(12).ToString(), texts[72 * 3]);
				// The third column of the first row.
				Assert.Equal("192", texts[2]);
			}
			finally
			{
				KrugGlobal.RenderingData = false;
			}
		}

		[Fact]
		public void ASourceSetUnderADottedNameIsCopiedForTheRender()
		{
			ObjectPointerCollection sources = new ObjectPointerCollection();
			System.Data.DataTable sales = PivotTableTests.Sales();
			sources["Sales.2024"] = sales;

			// The clone holds the same DataTable instance, and the dotted name is reached in
			// brackets as a single name.
			Assert.Same(sales, sources.Clone()["[Sales.2024]"]);
		}

		[Fact]
		public void TheTextOfAnEmptyXmlElementIsEmpty()
		{
			System.Xml.XmlDocument notes = new System.Xml.XmlDocument();
			notes.LoadXml("<notes><note></note></notes>");
			ObjectPointerCollection sources = new ObjectPointerCollection();
			sources.Add("Notes", notes);

			// An empty element gives an empty string, not null.
			Assert.Equal("", new DataNavigationManager(sources).GetValue("Notes.notes.note.GetText()"));
		}

		[Fact]
		public void KrugTrendTableFirstAskedForInTheDesignerGivesTheArchiveOfThePensChosenLater()
		{
			KrugTrendTableDataSource trend = new KrugTrendTableDataSource();
			// The designer asks a new source, with no pens chosen yet, for its fields.
			trend.GetDataNavigator();
			trend.PenIds = new uint[] { 1, 3 };
			trend.FromDateRecordId = 1;
			trend.FromTimeRecordId = 2;
			trend.ToDateRecordId = 3;
			trend.ToTimeRecordId = 4;
			KrugGlobal.RenderingData = true;
			try
			{
				// A sample every ten minutes of the shift.
				Assert.Equal(73, ((DataTableDataNavigator)trend.GetDataNavigator()).DataView.Count);
			}
			finally
			{
				KrugGlobal.RenderingData = false;
			}
		}
	}
}
