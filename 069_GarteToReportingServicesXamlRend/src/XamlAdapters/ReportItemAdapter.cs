using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.XamlRendering.ModelWriting;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// Writes one report item of a container. Positions are pixels: in the container for the XAML, on the
	/// page model for the thumbnails.
	/// </summary>
	public abstract class ReportItemAdapter : IXamlAdapter
	{
		/// <summary>
		/// The item; the container sets it after the factory made the adapter.
		/// </summary>
		public ReportItem ReportItem { get; set; }

		public virtual bool CanWrite(Context context)
		{
			return true;
		}

		public virtual bool IsVisible
		{
			get { return !ReportItem.Instance.Hidden; }
		}

		public abstract void Write(XamlWriter writer, ModelWriter modelWriter, Context context);

		public virtual PageBreakLocation GetPageBreak()
		{
			return PageBreakLocation.None;
		}

		public ReportSize Height
		{
			get { return ReportItem.Height; }
		}

		public ReportSize Width
		{
			get { return ReportItem.Width; }
		}

		protected double GetLeft(Context context)
		{
			return XamlWriter.ToPixels(ReportItem.Left);
		}

		/// <summary>
		/// The top on the current page of the container.
		/// </summary>
		protected double GetTop(Context context)
		{
			return XamlWriter.ToPixels(ReportItem.Top) - XamlWriter.ToPixels(context.PageInfo.Offset);
		}

		protected void WritePosition(XamlWriter writer, Context context)
		{
			writer.WriteAttributeString("Canvas.Left", writer.ConvertToString(GetLeft(context)));
			writer.WriteAttributeString("Canvas.Top", writer.ConvertToString(GetTop(context)));
			writer.WriteAttributeString("Width", writer.ConvertToString(XamlWriter.ToPixels(Width)));
		}

		/// <summary>
		/// What the viewers navigate to, written on the panel right inside the item's element (they size the
		/// target by its parent): for an item of the document map the id its node names, for a bookmarked item
		/// the bookmark, whose page the document keeps under the upper-cased bookmark.
		/// </summary>
		protected void WriteTargets(XamlWriter writer, Context context)
		{
			if (!string.IsNullOrEmpty(ReportItem.Instance.DocumentMapLabel))
			{
				writer.WriteAttributeString("local:ActionInfo.Id", ReportItem.Instance.UniqueName);
			}
			if (!string.IsNullOrEmpty(ReportItem.Instance.Bookmark))
			{
				writer.WriteAttributeString("local:ActionInfo.Bookmark", ReportItem.Instance.Bookmark);
				writer.Document.BookmarkDictionary[ReportItem.Instance.Bookmark.ToUpper()] = context.PageInfo.PageIndex;
			}
		}

		/// <summary>
		/// The tool tip: a constant of the definition, or the value processing gave an expression.
		/// </summary>
		protected void WriteItemToolTip(XamlWriter writer)
		{
			string toolTip = ReportItem.ToolTip.IsExpression ? ReportItem.Instance.ToolTip : ReportItem.ToolTip.Value;
			if (!string.IsNullOrEmpty(toolTip))
			{
				writer.WriteAttributeString("ToolTipService.ToolTip", toolTip);
			}
		}
	}
}
