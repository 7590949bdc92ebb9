/*
 * Provides visibility tests for an element inside a scrollable viewport element, comparing the
 * element's offsets with the viewport's scroll position and size. InViewport combines four private
 * tests, each true when the element lies wholly beyond one edge, and multiplies the element's
 * offsets by elementLocationScale. FullView does not scale.
 */
using System.Html;
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Client
{
	[Mixin("")]
	[IgnoreNamespace]
	public static class Viewport
	{
		/// <summary>
		/// Example: ClientHeight 500, ScrollTop 1000 and OffsetTop 50 give a screen bottom of 1550;
		/// an element at OffsetTop 800 with scale 2 sits at 1600, so this returns true.
		/// </summary>
		private static bool BelowTheBottom(Element element, Element viewport, double elementLocationScale)
		{
			int screenBottom = viewport.ClientHeight + viewport.ScrollTop + viewport.OffsetTop;
			return screenBottom <= element.OffsetTop * elementLocationScale;
		}

		/// <summary>
		/// The element's bottom is its scaled top plus ClientHeight, which is unscaled and excludes
		/// borders.
		/// </summary>
		private static bool AboveTheTop(Element element, Element viewport, double elementLocationScale)
		{
			int screenTop = viewport.ScrollTop + viewport.OffsetTop;
			return screenTop >= element.OffsetTop * elementLocationScale + element.ClientHeight;
		}

		private static bool RightOfScreen(Element element, Element viewport, double elementLocationScale)
		{
			int viewRight = viewport.ClientWidth + viewport.ScrollLeft + viewport.OffsetLeft;
			return viewRight <= element.OffsetLeft * elementLocationScale;
		}

		private static bool LeftOfScreen(Element element, Element viewport, double elementLocationScale)
		{
			int viewLeft = viewport.ScrollLeft + viewport.OffsetLeft;
			return viewLeft >= element.OffsetLeft * elementLocationScale + element.ClientWidth;
		}

		// The definition of being "In the viewport" is if any part of the element is in the visible viewport
		[PreserveCase]
		public static bool InViewport(Element element, Element viewport, double elementLocationScale)
		{
			return !BelowTheBottom(element, viewport, elementLocationScale) && !AboveTheTop(element, viewport, elementLocationScale) && !RightOfScreen(element, viewport, elementLocationScale) && !LeftOfScreen(element, viewport, elementLocationScale);
		}

		// The definition of full view - top border of element is visible and bottom border of element is visible
		[PreserveCase]
		public static bool FullView(Element element, Element viewport)
		{
			// Both positions are taken relative to the viewport's offset, so they can be compared
			// directly with its scroll values.
			int elTop = element.OffsetTop - viewport.OffsetTop;
			// Twice ClientTop adds the top border width for both top and bottom, which assumes
			// equal top and bottom borders.
			int elBottom = elTop + 2 * element.ClientTop + element.ClientHeight;
			int elLeft = element.OffsetLeft - viewport.OffsetLeft;
			int elRight = elLeft + 2 * element.ClientLeft + element.ClientWidth;

			int screenTop = viewport.ScrollTop;
			int screenBottom = viewport.ScrollTop + viewport.ClientHeight;
			int screenLeft = viewport.ScrollLeft;
			int screenRight = viewport.ScrollLeft + viewport.ClientWidth;

			return screenBottom >= elBottom && screenTop <= elTop && screenRight >= elRight && screenLeft <= elLeft;
		}
	}
}
