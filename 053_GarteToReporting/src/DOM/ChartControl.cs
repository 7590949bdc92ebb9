using System.ComponentModel;
using System.Drawing;
using GarteTo.Charts;
using GarteTo.Framework.Serialization;
using GarteTo.Instrumentation.Renderers.Gdi;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A box that shows a chart stretched over its content.
	/// </summary>
	public class ChartControl : Box
	{
		private Chart chart = new Chart();

		/// <summary>
		/// Gets or sets the chart shown.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		public Chart Chart
		{
			get { return chart; }
			set { chart = value; }
		}

		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			((ChartControl)production).chart = chart;
		}

		protected override void PaintContent(PaintArguments args, RectangleF rect)
		{
			if (chart != null)
				GdiRenderer.Paint(chart, args.Graphics, GetContentRectangle(rect));
		}
	}
}
