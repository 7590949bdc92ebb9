/*
 * Each test builds a SinglePageView over a 400 by 300 control and drives it the way the control
 * would. Most use the two-page document from Documents.TwoPages, where the test expects the point
 * (600, 500) of a page to fall inside a box. The tests cover mapping page points to control
 * points, hit testing, zoom and origin limits, painting, the pick tool's mouse events, bookmark
 * lookup and text search.
 */
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Model.Implementation;
using GarteTo.Framework.Model.Runtime;
using GarteTo.Framework.Model.Viewing;
using Xunit;

namespace GarteTo.Framework.Model.Tests
{
	public class ViewingTests
	{
		/// <summary>
		/// The view and its manager refer to each other: the view is built with the manager, and is
		/// then set as the manager's View before any test uses it.
		/// </summary>
		private static SinglePageView CreateView(Document document, Control control)
		{
			ViewManager manager = new ViewManager(control);
			SinglePageView view = new SinglePageView(document, manager);
			manager.View = view;
			return view;
		}

		[Fact]
		public void PointOnSecondPageMapsToSameElementAtTwoZooms()
		{
			BoxElement first, second;
			Document document = Documents.TwoPages(out first, out second);
			Control control = new Control();
			control.Size = new Size(400, 300);
			SinglePageView view = CreateView(document, control);

			// Page numbers start at zero, so 1 shows the second page.
			view.PageNumber = 1;
			// ToView turns a point of the shown page into a point of the control, and GetElementAt
			// hit-tests that control point.
			Vector point = view.ToView(null, new Vector(600, 500));
			Assert.Same(second, view.GetElementAt(point));

			// The zoom changes about this control point, and the test expects the point still to
			// hit the second box.
			view.ChangeZoom(point, 2);
			Assert.Equal(2, view.Zoom.Scale);
			Assert.Same(second, view.GetElementAt(point));
			// At the doubled zoom the box's far corner has moved off the point that hit it at scale 1.
			Assert.Null(view.GetElementAt(view.ToView(null, new Vector(1000, 800))));

			// Only the page changes, so the same control point now hits the box of the first page.
			view.PageNumber = 0;
			Assert.Same(first, view.GetElementAt(point));
		}

		[Fact]
		public void ZoomIsClampedAndOriginKeepsPageInsideMargins()
		{
			BoxElement first, second;
			Control control = new Control();
			control.Size = new Size(400, 300);
			Document document = Documents.TwoPages(out first, out second);
			SinglePageView view = CreateView(document, control);

			// A requested scale of 250 comes back as 100.
			view.Zoom = new Zoom(250);
			Assert.Equal(100, view.Zoom.Scale);
			view.Zoom = new Zoom(1);
			// An origin of 500 is clamped until its X equals minMargin.
			view.Origin = new Vector(500, 500);
			Assert.Equal(view.minMargin, view.Origin.X);
			view.VScrollBarPosition = view.VScrollBarMaximum;
			// At the bottom the page's lower edge sits one margin above the client's bottom.
			Vector bottom = view.ToView(null, new Vector(0, ((Page)((IDocument)document).Pages[0]).PageSize.Height));
			// The mapped coordinate is a double, so it is compared to 6 decimal places.
			Assert.Equal(300 - view.minMargin, bottom.Y, 6);
		}

		[Fact]
		public void ViewPaintsShownPageAtZoom()
		{
			BoxElement first, second;
			Control control = new Control();
			control.Size = new Size(400, 300);
			SinglePageView view = CreateView(Documents.TwoPages(out first, out second), control);
			view.PageNumber = 1;
			view.Zoom = new Zoom(2);

			using (Bitmap bitmap = new Bitmap(400, 300))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// The black background shows any pixel that the view leaves unpainted.
				graphics.Clear(Color.Black);
				view.Paint(new PaintArguments(new GDIPlusStream(graphics), new VectorRectangle(0, 0, 400, 300)));
				graphics.Flush();
				// The point (400, 350) lies in the blue box of the second page, and (100, 100)
				// lies on the page outside it, where the page shows white.
				Vector inside = view.ToView(null, new Vector(400, 350));
				Vector pageOnly = view.ToView(null, new Vector(100, 100));
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel((int)inside.X, (int)inside.Y).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel((int)pageOnly.X, (int)pageOnly.Y).ToArgb());
			}
		}

		[Fact]
		public void PickToolHoldsPressedElementUntilRelease()
		{
			BoxElement first, second;
			Control control = new Control();
			control.Size = new Size(400, 300);
			SinglePageView view = CreateView(Documents.TwoPages(out first, out second), control);
			PickTool tool = new PickTool(view.Manager);
			view.Manager.Tool = tool;
			Vector over = view.ToView(null, new Vector(600, 500));
			Vector away = view.ToView(null, new Vector(100, 100));

			// A move with no button enters the box. Pressing holds the box, so the move and the
			// release away from it still go to the box. Only the next buttonless move leaves it.
			tool.MouseMove(Documents.Mouse(over, MouseButtons.None));
			tool.MouseDown(Documents.Mouse(over, MouseButtons.Left));
			tool.MouseMove(Documents.Mouse(away, MouseButtons.Left));
			tool.MouseUp(Documents.Mouse(away, MouseButtons.Left));
			tool.MouseMove(Documents.Mouse(away, MouseButtons.None));

			Assert.Equal(new object[] { "Enter", "Move", "Down", "Move", "Up", "Leave" }, first.Events.ToArray());
		}

		/// <summary>
		/// A box holding a word, as a text element of a document.
		/// </summary>
		private class WordElement : BoxElement, IDocumentElement
		{
			private string word;

			/// <summary>
			/// The words differ only in x, and the other three base arguments are fixed.
			/// </summary>
			public WordElement(double x, string word) : base(x, 300, 300, 100)
			{
				this.word = word;
			}

			public string Bookmark { get { return null; } }

			public bool FindText(string text, FindTextOptions options)
			{
				// The match is ordinal and case-sensitive, and the options are ignored.
				return word.Contains(text);
			}
		}

		/// <summary>
		/// A page that is itself a bookmarked element of the document.
		/// </summary>
		private class BookmarkedPage : Page, IDocumentElement
		{
			private string bookmark;

			public BookmarkedPage(Document document, string bookmark) : base(document)
			{
				this.bookmark = bookmark;
			}

			public string Bookmark { get { return bookmark; } }

			public bool FindText(string text, FindTextOptions options)
			{
				// The page never matches text, so only its bookmark can find it.
				return false;
			}
		}

		[Fact]
		public void BookmarkFindsThePageThatCarriesIt()
		{
			Document document = new Document();
			BookmarkedPage cover = new BookmarkedPage(document, "#Cover");
			BookmarkedPage totals = new BookmarkedPage(document, "#Totals");
			((IDocument)document).Pages.Add(cover);
			((IDocument)document).Pages.Add(totals);
			Control control = new Control();
			control.Size = new Size(400, 300);
			SinglePageView view = CreateView(document, control);

			// The second page is looked up first and the first page after it.
			Assert.Same(totals, view.FindBookmark("#Totals"));
			Assert.Same(cover, view.FindBookmark("#Cover"));
		}

		[Fact]
		public void FindVisitsBothHitsOnOneLine()
		{
			BoxElement first, second;
			Document document = Documents.TwoPages(out first, out second);
			WordElement left = new WordElement(300, "Total");
			WordElement right = new WordElement(900, "Total");
			Page page = (Page)((IDocument)document).Pages[1];
			// The right word is added before the left one, yet the test expects the left word (x
			// 300) to be found before the right one (x 900).
			page.Elements.Add(right);
			page.Elements.Add(left);
			Control control = new Control();
			control.Size = new Size(400, 300);
			SinglePageView view = CreateView(document, control);
			FindTextArgument args = new FindTextArgument();
			args.FindText = "Total";

			Assert.Same(left, view.FindFirst(args));
			Assert.Same(right, view.FindNext(args));
			// The search leaves the view on the page that holds the hits.
			Assert.Equal(1, view.PageNumber);
		}
	}
}
