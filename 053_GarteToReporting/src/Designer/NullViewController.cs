using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// The view of a designer that holds no document: it paints nothing, finds nothing and has
	/// nothing to scroll; it only keeps the client size and the zoom it is given.
	/// </summary>
	internal class NullViewController : ViewController
	{
		/// <summary>
		/// Client size and zoom are the only state kept, so that a real controller created later
		/// can take them over.
		/// </summary>
		private Size clientSize;
		private Zoom zoom = new Zoom(ZoomMode.Scale, 1);

		public NullViewController()
			: base(null)
		{
		}

		public override Size ClientSize
		{
			get { return clientSize; }
			set { clientSize = value; }
		}

		public override int PageNumber
		{
			// Always page 0; assigned values are discarded.
			get { return 0; }
			set { }
		}

		public override Zoom Zoom
		{
			get { return zoom; }
			set { zoom = value; }
		}

		public override void Paint(Graphics g)
		{
		}

		public override VectorRectangle ObjectBounds2Screen(ReportControl control)
		{
			return VectorRectangle.Empty;
		}

		public override Vector PointToScreen(Vector point)
		{
			// Identity mapping: with no page there is no offset or scale to apply.
			return point;
		}

		public override ReportControl GetObjectAt(Point point)
		{
			return null;
		}

		public override bool HScrollBarActive { get { return false; } }
		public override double HScrollBarMaximum { get { return 0; } }
		public override double HScrollBarLarge { get { return 0; } }
		public override double HScrollBarSmall { get { return 0; } }
		public override double HScrollBarPosition { get { return 0; } set { } }
		public override bool VScrollBarActive { get { return false; } }
		public override double VScrollBarMaximum { get { return 0; } }
		public override double VScrollBarLarge { get { return 0; } }
		public override double VScrollBarSmall { get { return 0; } }
		public override double VScrollBarPosition { get { return 0; } set { } }

		public override void EnsureVisible(ReportControl control, bool alignTop)
		{
		}

		public override void ChangeZoom(Point center, double scale)
		{
			// The centre point is ignored because there is nothing to keep centred. This and the
			// Zoom setter are the only ways the zoom changes; ZoomIn, ZoomOut and ZoomWindow leave
			// it as it is.
			zoom = new Zoom(ZoomMode.Scale, scale);
		}

		public override void ZoomWindow(Rectangle rect)
		{
		}

		public override void ZoomIn(Point center)
		{
		}

		public override void ZoomOut(Point center)
		{
		}

		public override void PageDown()
		{
		}

		public override void PageUp()
		{
		}

		public override void PageHome()
		{
		}

		public override void PageEnd()
		{
		}

		public override void MouseWheel(bool upDownFlag)
		{
		}

		public override void PanView(double dx, double dy)
		{
		}

		public override ViewController Clone()
		{
			NullViewController controller = new NullViewController();
			// Size and zoom are copied so the clone reports the same view state as this instance.
			controller.clientSize = clientSize;
			controller.zoom = zoom;
			return controller;
		}

		public override bool IsVisible(ReportControl control)
		{
			return false;
		}
	}
}
