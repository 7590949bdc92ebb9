using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Model;
using GarteTo.Framework.Model.Implementation;

namespace GarteTo.Framework.Model.Tests
{
	/// <summary>
	/// A library user's element: a filled box that answers hit tests and records mouse events.
	/// </summary>
	internal class BoxElement : Element, IActiveElement
	{
		public VectorRectangle Box;
		public Color Color = Color.Red;
		public ArrayList Events = new ArrayList();

		/// <summary>
		/// Both boxes in these tests use the same page coordinates, so only the page being shown
		/// decides which box a hit test finds.
		/// </summary>
		public BoxElement(double x, double y, double width, double height)
		{
			Box = new VectorRectangle(x, y, width, height);
		}

		public override VectorRectangle GetBoundedBox()
		{
			return Box;
		}

		public override IElement GetElementAt(Vector point)
		{
			// Returns null outside the box, so callers treat the point as hitting nothing.
			return Box.Contains(point) ? this : null;
		}

		public override void Paint(PaintArguments args)
		{
			args.Stream.FillRectangle(Color, Box);
		}

		public void DoMouseDown(MouseArguments args) { Events.Add("Down"); }
		public void DoMouseUp(MouseArguments args) { Events.Add("Up"); }
		public void DoMouseMove(MouseArguments args) { Events.Add("Move"); }
		public void DoMouseEnter(MouseArguments args) { Events.Add("Enter"); }
		public void DoMouseLeave(MouseArguments args) { Events.Add("Leave"); }
	}

	internal static class Documents
	{
		/// <summary>
		/// A document of two A4 pages, each holding one box at the same place on its page.
		/// </summary>
		public static Document TwoPages(out BoxElement first, out BoxElement second)
		{
			Document document = new Document();
			// The pages are reached through IDocument and are added in order, so page1 is index 0
			// and page2 is index 1.
			IList pages = ((IDocument)document).Pages;
			Page page1 = new Page(document);
			Page page2 = new Page(document);
			pages.Add(page1);
			pages.Add(page2);
			first = new BoxElement(300, 300, 600, 400);
			second = new BoxElement(300, 300, 600, 400);
			second.Color = Color.Blue;
			page1.Elements.Add(first);
			page2.Elements.Add(second);
			return document;
		}

		public static MouseArguments Mouse(Vector point, MouseButtons button)
		{
			// Builds arguments at a point already in view coordinates; the trailing arguments are
			// the same for every event in these tests.
			return new MouseArguments(point.X, point.Y, button, 1, 0, false, false, false);
		}
	}
}
