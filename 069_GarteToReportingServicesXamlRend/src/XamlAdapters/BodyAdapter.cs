/*
 * Adapts a report Body for XAML output. CanWrite and Write are passed to a
 * ReportItemCollectionAdapter built from the body's report items. The body's own height is
 * reported along with a zero width, no page break, and constant visibility.
 */
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.XamlRendering.ModelWriting;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	
	public class BodyAdapter : IXamlAdapter
	{
		public BodyAdapter(Body body)
		{
			Body = body;
			itemsAdapter = new ReportItemCollectionAdapter(body, body.ReportItemCollection);
		}

		public Body Body { get; private set; }

		public ReportSize Height
		{
			get { return Body.Height; }
		}

		public ReportSize Width
		{
			get { return ReportSize.FromMillimeters(0); }
		}

		public bool CanWrite(Context context)
		{
			return itemsAdapter.CanWrite(context);
		}

		public void Write(XamlWriter writer, ModelWriter modelWriter, Context context)
		{
			itemsAdapter.Write(writer, modelWriter, context);
		}

		public PageBreakLocation GetPageBreak()
		{
			return PageBreakLocation.None;
		}

		public bool IsVisible
		{
			get { return true; }
		}

		private ReportItemCollectionAdapter itemsAdapter;
	}
}
