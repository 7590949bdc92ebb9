/*
 * A sample control that shows one report in a viewer docked to fill it. The viewer's source is the
 * inline report slot, and the report manager offers that report the data set under the name
 * "Data". The data set holds six tables, and PrepareData fills all of them.
 */
using System;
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
    public partial class ChartTypes3D : UserControl, IReportControl
    {
        public ChartTypes3D()
        {
            // Creates the tables, slot and manager that GetReportSlot and PrepareData use, so it
            // must run first.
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
            DataSourceFiller.FillLinearData(linearData);
            DataSourceFiller.FillBarData(barData);

            // One Random is given to both the finance and the radar fillers, so they draw from one
            // sequence; the other fillers take none.
            Random random = new Random();
            DataSourceFiller.FillFinanceData(financeDate, random);
            DataSourceFiller.FillRadarData(radarData, random);
            DataSourceFiller.FillPolarData(polarData);
            DataSourceFiller.FillTreeLBData(treeLBData);
        }
    }
}
