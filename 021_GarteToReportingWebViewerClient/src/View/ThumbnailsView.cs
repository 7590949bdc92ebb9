/*
 * Lists one numbered placeholder per page thumbnail in a scrolling viewport and loads the
 * thumbnail images lazily. SetContent creates the placeholders and binds click and scroll
 * handlers. A scroll schedules ScrollEventHandler after 250 ms, which loads images for visible
 * placeholders plus a cache of neighbours and empties placeholders further away. Clicks report the
 * 1-based position of the clicked item through ElementClickEvent, and SetSelected moves the
 * selected class and scrolls the chosen item into view.
 */
using System;
using System.Collections.Generic;
using System.Html;
using jQueryApi;

namespace GarteTo.Reporting.WebViewer.Client.View
{
	public class ThumbnailsView
	{
		private const string ThumbnailItemWrapperCssClass = "ssr_thumbnailItemWrapper";
		private const string ThumbnailImageCssClass = "ssr_thumbnailImage";
		private const string ThumbnailItemSelectedCssClass = "ssr_thumbnailItemSelected";

		private Element _viewportElement;
		/// <summary>
		/// Image URLs in page order; index i is shown for page i + 1.
		/// </summary>
		private List<string> _thumbnailsLinkCollection;
		private bool _scrolling = false;
		/// <summary>
		/// How many off-screen thumbnails stay loaded on each side of the visible range; at 0 or
		/// below, nothing is unloaded.
		/// </summary>
		private int _thumbnailCacheBeforeAndAfter = 3;

		public PageCallback ElementClickEvent;

		public ThumbnailsView(Element viewportElement)
		{
			this._viewportElement = viewportElement;
			// Clears the container so it starts without any earlier markup.
			jQuery.FromElement(_viewportElement).Empty();
		}

		public void SetContent(List<string> thumbnailLinks)
		{
			if (_viewportElement == null)
			{
				return;
			}

			jQuery.FromElement(_viewportElement).Empty();
			this._thumbnailsLinkCollection = thumbnailLinks;
			for (var i = 0; i < _thumbnailsLinkCollection.Count; i++)
			{
				var thumbnailItem = Document.CreateElement("div");
				thumbnailItem.ClassName = ThumbnailItemWrapperCssClass;
				var thumbnail = Document.CreateElement("div");
				thumbnail.ClassName = ThumbnailImageCssClass;
				thumbnailItem.AppendChild(thumbnail);

				var label = Document.CreateElement("div");
				var innerLabel = Document.CreateElement("span");
				// The label shows the 1-based page number; the image holder stays empty until a
				// scroll pass loads it.
				innerLabel.InnerHTML = (i + 1).ToString();
				label.AppendChild(innerLabel);
				thumbnailItem.AppendChild(label);

				_viewportElement.AppendChild(thumbnailItem);
				jQuery.FromElement(thumbnailItem).Click(OnClick);
				jQuery.FromElement(_viewportElement).Scroll(OnScroll);
				jQuery.FromElement(_viewportElement).Trigger("scroll");
			}
		}

		public void ClearContent()
		{
			if (_viewportElement == null)
			{
				return;
			}

			jQuery.FromElement(_viewportElement).Empty();
		}

		private void OnClick(jQueryEvent e)
		{
			if (ElementClickEvent != null)
			{
				// The page number is the clicked wrapper's position among all wrappers plus one,
				// so the third item reports 3.
				var pageNumber =
					jQuery.Select(string.Format(".{0}", ThumbnailItemWrapperCssClass), _viewportElement)
					.Index(e.CurrentTarget) + 1;
				ElementClickEvent(pageNumber);
			}
		}

		private void OnScroll(jQueryEvent e)
		{
			if (!_scrolling)
			{
				_scrolling = true;
				Window.SetTimeout(ScrollEventHandler, 250);
			}
		}
		private void ScrollEventHandler()
		{
			if (_viewportElement == null)
			{
				this._scrolling = false;
				return;
			}

			var firstVisibleThumbnail = -1;
			var lastVisibleThumbnail = -1;
			var thumbnailItems = jQuery.Select(string.Format(".{0}", ThumbnailImageCssClass), _viewportElement);
			// With a non-negative cache size, the scan stops at the first hidden item after the
			// visible run and records the run's first and last indexes; with items 4 to 7 visible,
			// first is 4 and last is 7.
			if (_thumbnailCacheBeforeAndAfter >= 0)
			{
				for (var i = 0; i < thumbnailItems.Length; i++ )
				{
					var item = thumbnailItems.GetElement(i).ParentNode;
					if(Viewport.InViewport(item, _viewportElement, 1))
					{
						if(firstVisibleThumbnail == -1)
						{
							firstVisibleThumbnail = i;
						}
						ShowThumbnail(thumbnailItems.GetElement(i), i);
					}
					else
					{
						if (lastVisibleThumbnail == -1 && firstVisibleThumbnail != -1)
						{
							lastVisibleThumbnail = i - 1;
							break;
						}
					}
				}
			}
			else
			{
				// A negative cache size scans the whole list and only loads the visible items.
				for (var i = 0; i < thumbnailItems.Length; i++)
				{
					var item = thumbnailItems.GetElement(i).ParentNode;
					if (Viewport.InViewport(item, _viewportElement, 1))
					{
						ShowThumbnail(thumbnailItems.GetElement(i), i);
					}
				}
			}

			// When the visible run reaches the end of the list, lastVisibleThumbnail stays -1, so
			// only items above the run are trimmed.
			if (_thumbnailCacheBeforeAndAfter > 0)
			{
				//Прячем все что выше
				if (firstVisibleThumbnail != -1)
				{
					// Items more than the cache size above the first visible item are emptied, and
					// those within it are loaded; with first 4 and a cache of 3, item 0 is emptied
					// and items 1 to 3 are loaded.
					var firstVisibleCached = firstVisibleThumbnail - _thumbnailCacheBeforeAndAfter;
					if (firstVisibleCached < 0)
					{
						firstVisibleCached = 0;
					}

					for (var i = 0; i < firstVisibleCached; i++)
					{
						HideThumbnail(thumbnailItems.GetElement(i));
					}

					for (var i = firstVisibleCached; i < firstVisibleThumbnail; i++)
					{
						ShowThumbnail(thumbnailItems.GetElement(i), i);
					}
				}

				//Прячем все что ниже
				if (lastVisibleThumbnail != -1)
				{
					// Items from the last visible one up to lastVisibleCached minus one are
					// loaded, and everything from lastVisibleCached on is emptied; with last 7, a
					// cache of 3 and 20 items, items 7 to 9 are loaded and 10 to 19 emptied.
					var lastVisibleCached = lastVisibleThumbnail + _thumbnailCacheBeforeAndAfter;
					if (lastVisibleCached > _thumbnailsLinkCollection.Count - 1)
					{
						lastVisibleCached = _thumbnailsLinkCollection.Count - 1;
					}
					for (var i = lastVisibleThumbnail; i < lastVisibleCached; i++)
					{
						ShowThumbnail(thumbnailItems.GetElement(i), i);
					}
					for (var i = lastVisibleCached; i < _thumbnailsLinkCollection.Count; i++)
					{
						HideThumbnail(thumbnailItems.GetElement(i));
					}
				}
			}

			this._scrolling = false;
		}
		private void ShowThumbnail(Element imageHolder, int pageIndex)
		{
			// An image is created only when the holder has none, so repeated scroll passes do not
			// reload thumbnails that are already shown.
			if (jQuery.FromElement(imageHolder).Find("img").Length == 0)
			{
				jQuery.FromElement(imageHolder).Empty();
				var image = (ImageElement)Document.CreateElement("img");
				image.Src = _thumbnailsLinkCollection[pageIndex];
				imageHolder.AppendChild(image);
			}
		}

		private void HideThumbnail(Element imageHolder)
		{
			// Emptying removes the img element, and ShowThumbnail recreates it when the item comes
			// back into range.
			jQuery.FromElement(imageHolder).Empty();
		}

		public void SetSelected(int pageNumber)
		{
			if(_viewportElement == null)
			{
				return;
			}

			// Becomes the 0-based index of the previously selected item, and stays -1 when no item
			// was selected.
			var prevPageNumber = -1;
			var currentPageNumber = pageNumber - 1;
			var thumbnailWrappers = jQuery.Select(string.Format(".{0}", ThumbnailItemWrapperCssClass), _viewportElement);
			var jSelected = jQuery.Select(string.Format(".{0}", ThumbnailItemSelectedCssClass), _viewportElement);
			if (jSelected.Length != 0)
			{
				prevPageNumber = thumbnailWrappers.Index(jSelected.GetElement(0));
				jSelected.RemoveClass(ThumbnailItemSelectedCssClass);
			}

			var current = thumbnailWrappers.GetElement(currentPageNumber);
			if (!jQuery.FromElement(current).HasClass(ThumbnailItemSelectedCssClass))
			{
				jQuery.FromElement(current).AddClass(ThumbnailItemSelectedCssClass);
			}

			// The view scrolls only when the selection moved and Viewport.FullView reports false;
			// moving down aligns the item to the bottom edge, moving up to the top edge.
			if (prevPageNumber != -1 && prevPageNumber != currentPageNumber && !Viewport.FullView(current, _viewportElement))
			{
				if (prevPageNumber < currentPageNumber)
				{
					current.ScrollIntoView(false);
				}
				else
				{
					current.ScrollIntoView(true);
				}
			}
		}

		public void SetInvisibleThumbnailCacheSize(int invisibleCacheSize)
		{
			// Takes effect on the next scroll pass.
			this._thumbnailCacheBeforeAndAfter = invisibleCacheSize;
		}
	}
}
