using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.XamlRendering.Infrastructure.Analyzers;
using GarteTo.ReportingServices.XamlRendering.Styles;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// Writes a chart as the picture the server's chart engine draws.
	/// </summary>
	public class ChartAdapter : ImageAbstractAdapter
	{
		private Chart _chart;

		protected override void InitializeItems(int xDpi, int yDpi)
		{
			_chart = (Chart)ReportItem;
			// The resolution must be set before GetResourceObject asks for the image; Write calls
			// InitializeItems first.
			_chart.Instance.SetDpi(xDpi, yDpi);
		}

		protected override void WriteImageMapInformation(XamlWriter writer)
		{
		}

		protected override ResourceEx GetResourceObject()
		{
			using (var stream = _chart.Instance.GetImage(DynamicImageInstance.ImageType.PNG))
			{
				// The chart's UniqueName keeps resource IDs of different charts apart.
				return new ResourceEx(string.Format("{0}_{1}_{2}", "C", _chart.Instance.UniqueName, "1"), "image/png", XamlWriter.GetImageData(stream));
			}
		}

		protected override void WriteToolTip(XamlWriter writer)
		{
			WriteItemToolTip(writer);
		}

		protected override void WriteBorders(XamlWriter writer)
		{
			new BorderDefinition(_chart).WriteBorders(writer);
		}

		public override PageBreakLocation GetPageBreak()
		{
			// Casts ReportItem again because _chart is set only in InitializeItems, which may not
			// have run when the page break is asked for.
			return PageBreakAnalyzer.Analyze(((Chart)ReportItem).PageBreak);
		}
	}
}
