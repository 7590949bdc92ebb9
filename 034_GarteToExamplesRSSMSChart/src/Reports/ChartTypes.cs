/*
 * Shows a chart report in a docked viewer fed by the inline report slot, which the report manager
 * binds to the DataSet under the name Data. PrepareData fills that DataSet's seven tables with
 * sample rows through DataSourceFiller.
 */
#region Using directives

using System;
using System.Windows.Forms;
using GarteTo.Examples.RSS.Core;
using GarteTo.Examples.RSS.Core.TreeStructure;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Examples.RSS.MSChart;
#endregion 

namespace GarteTo.Examples.RSS.MSChart.Reports
{
    [UseTreeImage(TreeImages.Reports)]
    public partial class ChartTypes : UserControl, IReportControl
    {

        public ChartTypes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the same slot that the viewer displays and the report manager holds.
        /// </summary>
        public ReportSlot GetReportSlot()
        {
            return inlineReportSlot1;
        }

        /// <summary>
        /// Appends rows on every call without clearing, so repeat calls duplicate the data.
        /// </summary>
        public void PrepareData()
        {
            DataSourceFiller.FillLinearData(this.linearData);
            DataSourceFiller.FillBarData(this.barData);
            // One generator is shared by the finance and radar tables.
            Random rand = new Random();
            DataSourceFiller.FillFinanceData(this.financeDate, rand);
            DataSourceFiller.FillRadarData(this.radarData, rand);
            DataSourceFiller.FillPolarData(this.polarData);
            DataSourceFiller.FillTreeLBData(this.treeLBData);
            // The FastLineData table is not in ChartCombination's DataSet, and its filler seeds
            // its own generator.
            DataSourceFiller.FillFastLineData(this.fastLineData);
        }
    }
}
