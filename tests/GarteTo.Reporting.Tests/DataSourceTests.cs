using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM;
using Xunit;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// The SQL data sources of a template, read by the render engine: the MySQL source against the
	/// MariaDB database that App.config names (.ci/run sets it up).
	/// </summary>
	public class DataSourceTests
	{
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
				command.CommandText = "DROP TABLE IF EXISTS report_items; CREATE TABLE report_items (name VARCHAR(40), qty INT); " +
					"INSERT INTO report_items VALUES ('Bolt', 5), ('Nut', 7)";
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
			Assert.Equal(new List<string> { "Bolt", "5", "Nut", "7" }, RenderTests.Texts(document.Pages[0]));
		}

		[Fact]
		public void MySqlSourceWithWrongPasswordEndsTheRenderingWithTheServersRefusal()
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = ConnectionString;
			builder["Password"] = "wrong";
			InlineReportSlot slot = ItemsReport(new ReportManager(), builder.ConnectionString);
			Exception error = Assert.ThrowsAny<Exception>(() => slot.RenderDocument());
			Assert.Contains("Access denied", error.Message);
		}
	}
}
