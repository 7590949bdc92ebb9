/*
 * Builds the MS Chart part of the samples tree: one root folder with an empty name that holds four
 * items. Each item pairs a localized title and description with the control type the item opens
 * and two HTML file names, one ending in _code and one ending in _desc. The items appear in array
 * order: Simple, Chart Types, 3D Chart Types, and Chart Type Combination.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GarteTo.Examples.RSS.Core;
using GarteTo.Examples.RSS.Core.TreeStructure;
using GarteTo.Framework.Localization;

namespace GarteTo.Examples.RSS.MSChart
{
    /// <summary>
    /// Has no fields, so each call builds its result from scratch.
    /// </summary>
    public class SamplesCenterAdditionManager : ISamplesCenterAdditionManager
    {
        #region ISamplesCenterAdditionManager Members

        public Folder GetTreeStructure()
        {
            // Only the child items carry titles; the root's name is empty.
            Folder mainFolder = new Folder("");

            // Each text is looked up with the section "Reporting.SamplesCenter" and a key, with
            // English text passed alongside. The language is read at each call, so the texts
            // follow the language that is current when this method runs.
            mainFolder.Children.AddRange(new TreeNode[] {
				new Item(Language.CurrentLanguage.GetString("Reporting.SamplesCenter",
														    "MSChartsSimple",
															"Simple"),
														Language.CurrentLanguage.GetString("Reporting.SamplesCenter",
															"MSChartsSimpleDescription",
                                                             "This sample demonstartes simple chart that can be created in SharpShooter Reports using MS Charts control."),
														typeof(Reports.Simple),
														"MCSimple_code.html", "MCSimple_desc.html"),
				new Item(Language.CurrentLanguage.GetString("Reporting.SamplesCenter",
															"MSChartsChartTypes",
															"Chart Types"),
														Language.CurrentLanguage.GetString("Reporting.SamplesCenter",
															"MSChartsChartTypesDescription",
															"This sample demonstartes types of charts supported by MS Chart control."),
														typeof(Reports.ChartTypes),
														"MCChartTypes_code.html", "MCChartTypes_desc.html"),
                new Item(Language.CurrentLanguage.GetString("Reporting.SamplesCenter",
															"MSCharts3DChartTypes",
															"3D Chart Types"),
														Language.CurrentLanguage.GetString("Reporting.SamplesCenter",
															"MSChartsChartTypes3DDescription",
															"This samples demonstartes types of charts that support 3D view."),
														typeof(Reports.ChartTypes3D),
														"MCChartTypes3D_code.html", "MCChartTypes3D_desc.html"),
				new Item(Language.CurrentLanguage.GetString("Reporting.SamplesCenter",															
															"MSChartsChartTypeCombination",
															"Chart Type Combination"),
														Language.CurrentLanguage.GetString("Reporting.SamplesCenter",
															"MSChartsChartTypeCombinationDescription",
															"This sample shows how to use multiple chart types in one chart."),
														typeof(Reports.ChartCombination),
														"MCChartCombination_code.html", "MCChartCombination_desc.html"),
			});

            // A new folder is returned on every call, so callers never share or change one tree.
            return mainFolder;
        }

        #endregion
    }
}
