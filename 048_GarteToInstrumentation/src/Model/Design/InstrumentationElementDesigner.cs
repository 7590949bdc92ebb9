using System.Drawing;
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Model;
using GarteTo.Framework.Model.Viewing;

namespace GarteTo.Instrumentation.Model.Design
{
	/// <summary>
	/// The designer of an instrument or of one of its elements: it draws the element's frame over
	/// the view, with grips when the element is selected.
	/// </summary>
	[ExcludeDocumentation]
	public class InstrumentationElementDesigner
	{
		private const double GripSize = 5;
		private IElement element;

		public InstrumentationElementDesigner(IElement element)
		{
			this.element = element;
		}

		/// <summary>
		/// Gets the element designed.
		/// </summary>
		public IElement Element
		{
			get { return element; }
		}

		/// <summary>
		/// Draws the frame of the element as the view shows it; the tools paint in document units,
		/// the view's pixels times DocumentDPI / ScreenDPI.
		/// </summary>
		public void Paint(PaintArguments args, View view, bool selected)
		{
			double k = view.DocumentDPI / view.ScreenDPI;
			VectorRectangle bounds = view.GetElementBounds(element);
			args.Stream.DrawRectangle(new SimpleStroke(LineStyle.Dot, selected ? Color.Blue : Color.DarkGray, 1), bounds * k);
			if (!selected)
				return;
			foreach (Vector grip in new Vector[] { bounds.TopLeft, bounds.TopCenter, bounds.TopRight, bounds.RightCenter,
				bounds.BottomRight, bounds.BottomCenter, bounds.BottomLeft, bounds.LeftCenter })
			{
				VectorRectangle rectangle = new VectorRectangle(grip.X - GripSize / 2, grip.Y - GripSize / 2, GripSize, GripSize) * k;
				args.Stream.FillRectangle(Color.White, rectangle);
				args.Stream.DrawRectangle(Color.Blue, rectangle);
			}
		}
	}
}
