using System.Collections.Generic;
using System.Linq;
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.XamlRendering.ModelWriting;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// Writes the visible items of a body or rectangle. A container that can break spreads its items over
	/// pages from the top down: an item starts a new page when it does not fit below the page's start, when
	/// its page break is at its start, or when the item before it breaks after itself.
	/// </summary>
	public class ReportItemCollectionAdapter
	{
		private readonly ReportElement _container;
		private readonly List<ReportItemAdapter> _adapters;
		private List<List<ReportItemAdapter>> _pages;
		private List<double> _pageTops;

		public ReportItemCollectionAdapter(ReportElement container, ReportItemCollection items)
		{
			_container = container;
			List<ReportItemAdapter> adapters = new List<ReportItemAdapter>();
			foreach (ReportItem item in items)
			{
				ReportItemAdapter adapter = CreateAdapter(item);
				adapter.ReportItem = item;
				if (adapter.IsVisible)
				{
					adapters.Add(adapter);
				}
			}
			_adapters = adapters.OrderBy(p => p.ReportItem.Top.ToMillimeters()).ToList();
		}

		private static ReportItemAdapter CreateAdapter(ReportItem item)
		{
			if (item is TextBox)
			{
				return new TextBoxAdapter();
			}
			if (item is Rectangle)
			{
				return new RectangleAdapter();
			}
			if (item is Line)
			{
				return new LineAdapter();
			}
			if (item is Image)
			{
				return new ImageAdapter();
			}
			if (item is Chart)
			{
				return new ChartAdapter();
			}
			if (item is GaugePanel)
			{
				return new GaugeAdapter();
			}
			return RenderingExtensionManager.AdapterFactory.CreateReportItemAdapter(item);
		}

		private void Layout(Context context)
		{
			if (_pages != null)
			{
				return;
			}
			Page page = context.Report.Page;
			double pageHeight = context.PageInfo.CanBreak
				? XamlWriter.ToPixels(page.PageHeight) - XamlWriter.ToPixels(page.TopMargin) - XamlWriter.ToPixels(page.BottomMargin)
				: double.MaxValue;
			_pages = new List<List<ReportItemAdapter>> { new List<ReportItemAdapter>() };
			_pageTops = new List<double> { 0 };
			bool breakAfter = false;
			foreach (ReportItemAdapter adapter in _adapters)
			{
				double top = XamlWriter.ToPixels(adapter.ReportItem.Top);
				PageBreakLocation pageBreak = adapter.GetPageBreak();
				bool breakBefore = breakAfter || pageBreak == PageBreakLocation.Start || pageBreak == PageBreakLocation.StartAndEnd;
				if (_pages[_pages.Count - 1].Count > 0 && (breakBefore || top + XamlWriter.ToPixels(adapter.Height) > _pageTops[_pageTops.Count - 1] + pageHeight))
				{
					_pages.Add(new List<ReportItemAdapter>());
					_pageTops.Add(top);
				}
				_pages[_pages.Count - 1].Add(adapter);
				breakAfter = pageBreak == PageBreakLocation.End || pageBreak == PageBreakLocation.StartAndEnd;
			}
		}

		/// <summary>
		/// Whether the container has items for the context's page (a container always has a first page).
		/// </summary>
		public bool CanWrite(Context context)
		{
			Layout(context);
			return context.PageInfo.PageIndex < _pages.Count;
		}

		/// <summary>
		/// Writes the items of the context's page; a container that can not break writes all of them. An item
		/// with a document-map label becomes a node of the map on that page, under the node of its container;
		/// the nodes of a rectangle's items go under the rectangle's.
		/// </summary>
		public void Write(XamlWriter writer, ModelWriter modelWriter, Context context)
		{
			Layout(context);
			int index = context.PageInfo.CanBreak ? context.PageInfo.PageIndex : 0;
			Context itemContext = new Context(context,
				new PageInfo(context.PageInfo.PageIndex, ReportSize.FromMillimeters(_pageTops[index] / 96 * 25.4), context.PageInfo.CanBreak),
				context.PositionInContainer);
			DocumentMapEx documentMap = writer.Document.DocumentMap;
			foreach (ReportItemAdapter adapter in _pages[index])
			{
				string label = adapter.ReportItem.Instance.DocumentMapLabel;
				bool isContainer = adapter is RectangleAdapter;
				if (!string.IsNullOrEmpty(label) && isContainer)
				{
					documentMap.AddChildSetCurrent(label, adapter.ReportItem.Instance.UniqueName, context.PageInfo.PageIndex);
				}
				else if (!string.IsNullOrEmpty(label))
				{
					documentMap.AddChild(label, adapter.ReportItem.Instance.UniqueName, context.PageInfo.PageIndex);
				}
				adapter.Write(writer, modelWriter, itemContext);
				if (!string.IsNullOrEmpty(label) && isContainer)
				{
					documentMap.UpLevel();
				}
			}
		}
	}
}
