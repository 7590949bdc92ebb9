using System;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.View
{
	/// <summary>
	/// Shows all pages of the document one under another; the page number is the page at the
	/// top of the client area.
	/// </summary>
	internal class ContinuedPageViewController : SinglePageViewController
	{
		/// <summary>
		/// Gap between pages, in page units (1/300 inch).
		/// </summary>
		private const double PageGap = 60;

		/// <summary>
		/// The page gone to last.
		/// </summary>
		private int shownPage;

		public ContinuedPageViewController(Document document)
			: base(document)
		{
		}

		protected override int FirstPage
		{
			get { return 0; }
		}

		protected override int LastPage
		{
			get { return Document.Pages.Count - 1; }
		}

		protected override double PageTop(int index)
		{
			double top = 0;
			for (int i = 0; i < index && i < Document.Pages.Count; i++)
				top += Document.Pages[i].Size.Height + PageGap;
			return top;
		}

		protected override int PageAt(double y)
		{
			double top = 0;
			for (int i = 0; i < Document.Pages.Count; i++)
			{
				top += Document.Pages[i].Size.Height + PageGap;
				if (y < top)
					return i;
			}
			return Document.Pages.Count - 1;
		}

		protected override Vector VisibleAreaSize
		{
			get
			{
				int count = Document.Pages.Count;
				if (count == 0)
					return new Vector(0, 0);
				return new Vector(MaxPageSize.Width, PageTop(count - 1) + Document.Pages[count - 1].Size.Height);
			}
		}

		protected override Vector MaxPageSize
		{
			get
			{
				Vector size = new Vector(0, 0);
				foreach (Page page in Document.Pages)
				{
					size.X = Math.Max(size.X, page.Size.Width);
					size.Y = Math.Max(size.Y, page.Size.Height);
				}
				return size;
			}
		}

		/// <summary>
		/// Gets the page at the top of the client area; setting it scrolls to that page.
		/// </summary>
		public override int PageNumber
		{
			get
			{
				if (Document.Pages.Count == 0)
					return 0;
				// The page gone to stays current while it is in sight, also when the view cannot
				// scroll its top up to the margin (the last pages).
				if (shownPage < Document.Pages.Count)
				{
					VectorRectangle bounds = ObjectBounds2Screen(Document.Pages[shownPage]);
					if (bounds.Top < ClientSize.Height && bounds.Bottom > 0 && bounds.Top >= 0)
						return shownPage;
				}
				return PageAt(ScreenToPage(new Vector(0, MinMargin + 1)).Y);
			}
			set
			{
				int count = Document.Pages.Count;
				if (value >= count)
					value = count - 1;
				if (value < 0)
					value = 0;
				if (count > 0 && PageNumber != value)
				{
					shownPage = value;
					PageHomeOf(value);
				}
			}
		}

		public override void EnsureVisible(ReportControl control, bool alignTop)
		{
			MakeVisible(control, alignTop);
		}

		public override void PageHome()
		{
			PageHomeOf(PageNumber);
		}

		public override void PageDown()
		{
			PageNumber = PageNumber + 1;
		}

		public override void PageUp()
		{
			PageNumber = PageNumber - 1;
		}

		public override void PageEnd()
		{
			PageNumber = Document.Pages.Count - 1;
		}

		public override ViewController Clone()
		{
			ContinuedPageViewController controller = new ContinuedPageViewController(Document);
			controller.Sync(this);
			return controller;
		}
	}
}
