/*
 * Draws a rectangular report control onto an XPS canvas in three layers: an optional fill, then
 * content supplied by subclasses through the virtual RenderContent, and finally the border on top.
 * The fill is drawn as a rectangle with a None-style border line, and the border either as one
 * uniform rectangle or as up to four separate sides.
 */
using System.Drawing;
using System.Windows.Controls;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Xps.Adapters
{
	/// <summary>
	/// Each method casts the control to Box, so every control passed in has to be a Box or derive
	/// from it.
	/// </summary>
	public class BoxXpsAdapter : XpsAdapter
	{
		public BoxXpsAdapter(Options documentOptions) : base(documentOptions)
		{
		}

		/// <summary>
		/// Рисование текста компонента на странице
		/// </summary>
		/// <param name="canvas">Поверхность рисования</param>
		/// <param name="control">Компонент, который рисуется</param>
		public virtual void RenderContent(Canvas canvas, ReportControl control, MediaFill fills)
		{
		}

		public void DrawFill(Canvas canvas, ReportControl control, MediaFill fills)
		{
			Box box = (Box)control;
			// A None-style, zero-width border line is passed so that this call paints only the
			// fill; the border is left to DrawBorder.
			DrawingFunctions.DrawRectangle(new BorderLine(LineStyle.None, Color.Black, 0), box.Fill,
				canvas, new VectorRectangle(box.Location, box.Size), fills);
		}

		/// <summary>
		/// Отображение компонента
		/// </summary>
		/// <param name="canvas">Поверхность рисования</param>
		/// <param name="control">Компонент, который рисуется</param>
		public override void Render(Canvas canvas, ReportControl control, MediaFill fills)
		{
			if (((Box)control).Fill != null)
			{
				DrawFill(canvas, control, fills);
			}

			// The order matters: content is drawn over the fill, and the border is drawn last so
			// it stays visible above both.
			RenderContent(canvas, control, fills);
			DrawBorder(canvas, control);
		}

		/// <summary>
		/// Отображение рамки компонента
		/// </summary>
		/// <param name="canvas">Поверхность рисования</param>
		/// <param name="control">Компонент, который рисуется</param>
		private void DrawBorder(Canvas canvas, ReportControl control)
		{
			Box box = (Box)control;
			if (box.Border != null)
			{
				// When the sides differ, each side is drawn as its own line along the box edge,
				// and sides with style None are skipped.
				if (!box.Border.AllLinesSameStyle)
				{
					BorderLine borderline = box.Border.TopLine;
					if (borderline.Style != LineStyle.None)
						DrawingFunctions.DrawLine(box.Border.TopLine, canvas, box.Location.X, box.Location.Y,
							box.Location.X + box.Size.Width, box.Location.Y);

					borderline = box.Border.BottomLine;
					if (borderline.Style != LineStyle.None)
						DrawingFunctions.DrawLine(box.Border.BottomLine, canvas, box.Location.X,
							box.Location.Y + box.Size.Height, box.Location.X + box.Size.Width,
							box.Location.Y + box.Size.Height);

					borderline = box.Border.LeftLine;
					if (borderline.Style != LineStyle.None)
						DrawingFunctions.DrawLine(box.Border.LeftLine, canvas, box.Location.X, box.Location.Y,
							box.Location.X, box.Location.Y + box.Size.Height);

					borderline = box.Border.RightLine;
					if (borderline.Style != LineStyle.None)
						DrawingFunctions.DrawLine(box.Border.RightLine, canvas,
							box.Location.X + box.Size.Width, box.Location.Y, box.Location.X + box.Size.Width,
							box.Location.Y + box.Size.Height);
				}
				else if (box.Border.All.Style != LineStyle.None)
					DrawingFunctions.DrawRectangle(box.Border.All, null, canvas,
						new VectorRectangle(box.Location, box.Size), null);
			}
		}
	}
}
