/*
 * A minimal sample control with one report, named "Simple", shown in a docked viewer. Its only
 * data source is the SimpleData table, offered to the report as "data", with a string Name column
 * and a double Value column. PrepareData appends four fixed rows to that table.
 */
using System.Windows.Forms;
using GarteTo.Examples.RSS.Core;
using GarteTo.Examples.RSS.Core.TreeStructure;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.MSChart;
using GarteTo.Reporting.View;
using GarteTo.Examples.RSS.Core.Viewer;

namespace GarteTo.Examples.RSS.MSChart.Reports
{
    [UseTreeImage(TreeImages.Chart)]	
    public partial class Simple : UserControl, IReportControl
    {
        public Simple()
        {
            // Creates simpleData and its columns, so it must run before PrepareData.
            InitializeComponent();
        }

        public ReportSlot GetReportSlot()
        {
            return inlineReportSlot1;
        }

        /// <summary>
        /// Fill the datasources of report with data.
        /// </summary>
        public void PrepareData()
        {
            // Add data rows
            System.Data.DataRow row = simpleData.NewRow();
            // NewRow makes a row with the table's columns that is not yet in the table; it joins
            // only at Rows.Add, so each row is filled before it is added.
            row["Name"] = "Piter";
            row["Value"] = 23.9;
            simpleData.Rows.Add(row);

            // Rows are appended without clearing the table, so a second call leaves eight rows,
            // each name twice.
            row = simpleData.NewRow();
            row["Name"] = "Nancy";
            row["Value"] = 75.2;
            simpleData.Rows.Add(row);

            row = simpleData.NewRow();
            row["Name"] = "Alex";
            row["Value"] = 10.3;
            simpleData.Rows.Add(row);

            row = simpleData.NewRow();
            row["Name"] = "George";
            row["Value"] = 54.1;
            simpleData.Rows.Add(row);
        }
    }
}
