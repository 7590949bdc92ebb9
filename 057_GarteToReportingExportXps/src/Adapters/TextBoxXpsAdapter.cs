/*
 * Draws a report text box as a borderless, transparent WPF TextBox on the canvas. The box is sized
 * to the control minus its margins, with width and height swapped for angles other than 0 and 180,
 * and turned about its centre by a render transform. Text, flow direction, alignment, foreground
 * brush and font are copied across, and the foreground must be set before the font styling, which
 * reuses it. GetLocation then offsets the position by angle before it is converted to pixels.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Xps;
using FontFamily = System.Windows.Media.FontFamily;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using TextBox = System.Windows.Controls.TextBox;
using W = System.Windows;
namespace GarteTo.Reporting.Export.Xps.Adapters
{
	/// <summary>
	/// ќтрисовывает текстовое поле
	/// </summary>
	public class TextBoxXpsAdapter : BoxXpsAdapter
	{
		public TextBoxXpsAdapter(Options documentOptions) : base (documentOptions)
		{
		}

		/// <summary>
		/// ќтрисовывает конкретный контрол дл€ печати.
		/// </summary>
        /// <param name="canvas">ѕанель, на которой отрисовывают контрол.</param>
		/// <param name="control"> оторому отрисовывают.</param>
		/// <param name="fills">јдаптер заполнений.</param>
		public override void RenderContent(Canvas canvas, ReportControl control, MediaFill fills)
		{
			var textBoxControl = control as DOM.TextBox;

			var textBox = new TextBox();
			textBox.Width = Unit.Convert(control.Size.Width, Unit.InternalUnit, Unit.Pixel);
			textBox.Height = Unit.Convert(control.Size.Height, Unit.InternalUnit, Unit.Pixel);

			// The rotation centre is taken from the full control size set just above, not from the
			// content size assigned afterwards.
			RotateText(textBox, textBoxControl.Angle);

            // Margins are subtracted in internal units and clamped at zero before conversion, so
            // oversized margins give an empty box rather than a negative size.
            VectorRectangle ContentRectangle = new VectorRectangle();
            ContentRectangle.Width = Unit.Convert(Math.Max(0, control.Size.Width - textBoxControl.Margins.Left - textBoxControl.Margins.Right), Unit.InternalUnit, Unit.Pixel);
            ContentRectangle.Height = Unit.Convert(Math.Max(0, control.Size.Height - textBoxControl.Margins.Top - textBoxControl.Margins.Bottom), Unit.InternalUnit, Unit.Pixel);

			// Any angle other than 0 or 180 swaps the dimensions, so a 90° box is laid out with
			// the content height as its width.
			if (textBoxControl.Angle == 0 ||
				textBoxControl.Angle == 180)
			{
				textBox.Width = ContentRectangle.Width;
				textBox.Height = ContentRectangle.Height;
			}
			else
			{
				textBox.Height = ContentRectangle.Width;
				textBox.Width = ContentRectangle.Height;
			}

			textBox.Text = textBoxControl.Text;

			if (textBoxControl.RightToLeft)
			{
				textBox.FlowDirection = System.Windows.FlowDirection.RightToLeft;
			}

			SetAlign(textBoxControl.TextAlign, textBox);
			SetTextColor(textBox, textBoxControl.TextFill, ContentRectangle, fills);
			// Must follow SetTextColor, because the decorations reuse the foreground brush set
			// there.
			SetTextStyle(textBox, textBoxControl.Font, textBox.Foreground);

			var location = GetLocation(textBoxControl.Angle, textBoxControl.Location, textBoxControl.Size, textBoxControl.Margins);

			Canvas.SetTop(textBox, Unit.Convert(location.Y, Unit.InternalUnit, Unit.Pixel));
			Canvas.SetLeft(textBox, Unit.Convert(location.X, Unit.InternalUnit, Unit.Pixel));

			canvas.Children.Add(textBox);
			
		}

		/// <summary>
		/// Works in internal units, and only 0, 90, 180 and 270 change the result; any other angle
		/// returns the bare control location. For example, at 90° with size 200×100, right margin
		/// 10 and top margin 5, X gains 50 − 10 = 40 and Y gains 50 + 5 = 55.
		/// </summary>
		private static Vector GetLocation(int angle, Vector controlLocation, Vector size, Margins margins)
		{
			var result = new Vector();
			result.X = controlLocation.X;
			result.Y = controlLocation.Y;
			if (angle == 0)
			{
				result.X += margins.Left;
				result.Y += margins.Top;
			}
			if (angle == 90)
			{
				result.X += (size.Width / 2 - size.Height / 2) - margins.Right;
				result.Y += (size.Width / 2 - size.Height / 2) + margins.Top;
			}
			if (angle == 270)
			{
				result.X -= (size.Width / 2 - size.Height / 2) - margins.Left;
				result.Y -= (size.Width / 2 - size.Height / 2) + margins.Bottom;
			}
			if (angle == 180)
			{
				result.X -= margins.Right;
				result.Y -= margins.Bottom;
			}
			return result;
		}

		/// <summary>
		/// Black is the default when no text fill is set. Otherwise the fill's adapter builds a
		/// brush against the content rectangle measured in pixels.
		/// </summary>
		private static void SetTextColor(TextBox textbox, Fill textFill, VectorRectangle ContentRectangle, MediaFill fills) 
        {
			var foreground = Brushes.Black as Brush;
			if (textFill != null)
			{
				foreground = fills.GetFillAdapter(textFill).CreateBrush(textFill, ContentRectangle);
			}
			textbox.Foreground = foreground;
		}

		private static void RotateText(TextBox textbox, int angle)
        {
			var rotation = new System.Windows.Media.RotateTransform(angle);

			rotation.CenterX = textbox.Width/2;
			rotation.CenterY = textbox.Height/2;

			textbox.RenderTransform = rotation;
		}

		/// <summary>
		/// Underline and strikethrough share the text's brush with a one-unit pen scaled by the
		/// font's recommended thickness. Italic and bold are only turned on, never off, and the
		/// size is converted from points to pixels. Clearing the border and background leaves only
		/// the text visible.
		/// </summary>
		private static void SetTextStyle(TextBox textbox, FontDescriptor fontDescriptor, Brush brush)
		{
			var tdc = new W.TextDecorationCollection();
			if (fontDescriptor.Underline == FontStyleMode.On)
			{
				var decoration = new W.TextDecoration();
				decoration.Location = W.TextDecorationLocation.Underline;
				decoration.Pen = new System.Windows.Media.Pen(brush, 1);
				decoration.PenThicknessUnit = W.TextDecorationUnit.FontRecommended;
				tdc.Add(decoration);
			}
			if (fontDescriptor.Strikeout == FontStyleMode.On)
			{
				var decoration = new W.TextDecoration();
				decoration.Location = W.TextDecorationLocation.Strikethrough;
				decoration.Pen = new System.Windows.Media.Pen(brush, 1);
				decoration.PenThicknessUnit = W.TextDecorationUnit.FontRecommended;
				tdc.Add(decoration);
			}

			textbox.TextDecorations = tdc;
			if (fontDescriptor.Italic == FontStyleMode.On)
			{
				textbox.FontStyle = System.Windows.FontStyles.Italic;
			}
			if (fontDescriptor.Bold == FontStyleMode.On)
			{
				textbox.FontWeight = System.Windows.FontWeights.Bold;
			}

			textbox.TextWrapping = W.TextWrapping.Wrap;

			textbox.FontSize = Unit.Convert(fontDescriptor.Size, Unit.Point, Unit.Pixel);
			textbox.FontFamily = new FontFamily(fontDescriptor.FamilyName);

			textbox.BorderBrush = null;
            textbox.Background = null;
			textbox.BorderThickness = new W.Thickness(0,0,0,0);
		}

		/// <summary>
		/// Maps each of the nine ContentAlignment values to a horizontal and a vertical content
		/// alignment. Any other value leaves the TextBox defaults.
		/// </summary>
		private static void SetAlign(System.Drawing.ContentAlignment contentAlignment, TextBox textbox)
		{
			switch (contentAlignment)
			{
				case System.Drawing.ContentAlignment.BottomCenter:
					textbox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
					textbox.VerticalContentAlignment = System.Windows.VerticalAlignment.Bottom;
					break;
				case System.Drawing.ContentAlignment.BottomLeft:
					textbox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
					textbox.VerticalContentAlignment = System.Windows.VerticalAlignment.Bottom;
					break;
				case System.Drawing.ContentAlignment.BottomRight:
					textbox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
					textbox.VerticalContentAlignment = System.Windows.VerticalAlignment.Bottom;
					break;
				case System.Drawing.ContentAlignment.MiddleCenter:
					textbox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
					textbox.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
					break;
				case System.Drawing.ContentAlignment.MiddleLeft:
					textbox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
					textbox.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
					break;
				case System.Drawing.ContentAlignment.MiddleRight:
					textbox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
					textbox.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
					break;
				case System.Drawing.ContentAlignment.TopCenter:
					textbox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
					textbox.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
					break;
				case System.Drawing.ContentAlignment.TopLeft:
					textbox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
					textbox.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
					break;
				case System.Drawing.ContentAlignment.TopRight:
					textbox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
					textbox.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
					break;
			}
		}
	}
}
