using System;
using System.Drawing;
using GarteTo.Framework.Text;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Utilities
{
	/// <summary>
	/// Provides text measuring and color helper methods
	/// </summary>
	public sealed class GraphicsUtilites
	{
		private GraphicsUtilites()
		{
		}
		
		/// <summary>
		/// Returns width and height of a text 
		/// </summary>
		/// <param name="g">Required graphics object</param>
		/// <param name="text">Test to be measured</param>
		/// <param name="font">Font to be used in measurement</param>
		/// <returns>Size of a text with specified font</returns>
		public static Vector MeasureText(Graphics g, string text, Font font)
		{
			// A null text returns Vector.Empty without creating a builder; an empty string is
			// still measured.
			if (text == null)
			{
				return Vector.Empty;
			}
			GDIPlusFormattedTextBuilder builder = new GDIPlusFormattedTextBuilder(g);
			
			TextMetric s = builder.GetTextMetric(text, new GarteTo.Framework.Text.TextStyle(new FontDescriptor(font)));
			return new Vector(s.Width, s.Height);
		}
		
		/// <summary>
		/// Returns width and height of a text 
		/// </summary>
		/// <param name="text">Test to be measured</param>
		/// <param name="font">Font to be used in measurement</param>
		/// <returns>Size of a text with specified font</returns>
		public static Vector MeasureText(string text, Font font)
		{
			// A graphics context for the screen, so text can be measured without a control; it is
			// disposed once measuring ends.
			using (Graphics graph = Graphics.FromHwnd(IntPtr.Zero)) 
			{
                // Document units are 1/300 inch, so this overload returns a different scale than
                // the overload that takes a caller's Graphics in pixels.
                graph.PageUnit = GraphicsUnit.Document;
				return MeasureText(graph, text, font);
			}
		}
		
		/// <summary>
		/// Returns color with intensities of each components multiplied by scale
		/// </summary>
		/// <param name="sourceColor">Source color</param>
		/// <param name="scale">Scale for all components of a color</param>
		/// <returns>Scaled color</returns>
		public static Color ScaleColor(Color sourceColor, double scale)
		{
			// The int cast truncates toward zero, e.g. 100 * 0.55 gives 55. Only the upper bound
			// is clamped: 200 * 1.5 = 300 becomes 255. Color.FromArgb throws for negative
			// components, so scale must not be negative.
			int R = (int)(sourceColor.R * scale);
			int G = (int)(sourceColor.G * scale);
			int B = (int)(sourceColor.B * scale);
			if (R > 255)
			{
				R = 255;
			}
			if (G > 255)
			{
				G = 255;
			}
			if (B > 255)
			{
				B = 255;
			}
			// The three-argument FromArgb makes the color opaque, so the source alpha is dropped.
			return Color.FromArgb(R, G, B);
		}

		/// <summary>
		/// Returns color that placed between startColor and endColor on the gradient line, using position argument.
		/// </summary>
		/// <param name="startColor">Start of the gradient line.</param>
		/// <param name="endColor">End of the gradient line.</param>
		/// <param name="position">Item between 0.0 to 1.0 that define position on the gradient line between startColor and endColor.</param>
		/// <returns></returns>
		[ExcludeDocumentation]
		public static Color GradientColor(Color startColor, Color endColor, double position)
		{
			// Position 0 gives startColor and 1 gives endColor. For example, R from 0 to 200 at
			// 0.25 gives 50. Positions outside 0..1 extrapolate, and only values above 255 are
			// clamped.
			int A = (int)(startColor.A * (1.0 - position) + endColor.A * position);
			int R = (int)(startColor.R * (1.0 - position) + endColor.R * position);
			int G = (int)(startColor.G * (1.0 - position) + endColor.G * position);
			int B = (int)(startColor.B * (1.0 - position) + endColor.B * position);

			if (A > 255)
			{
				A = 255;
			}
			if (R > 255)
			{
				R = 255;
			}
			if (G > 255)
			{
				G = 255;
			}
			if (B > 255)
			{
				B = 255;
			}
			return Color.FromArgb(A, R, G, B);
		}
		
		/// <summary>
		/// Returns new color that has color components equal middle of color1 and color2 components
		/// </summary>
		/// <param name="color1">Firt color</param>
		/// <param name="color2">Second color</param>
		/// <returns>Color whitch has color components equal middle of color1 and color2 components</returns>
		public static Color MiddleColor(Color color1, Color color2)
		{
			// Integer division truncates, e.g. 255 and 0 give 127. Alpha is not averaged and the
			// result is opaque.
			int R = ( color1.R+color2.R)/2;
			int G = (color1.G + color2.G)/2;
			int B = (color1.B + color2.B)/2;
			if (R > 255)
			{
				R = 255;
			}
			if (G > 255)
			{
				G = 255;
			}
			if (B > 255)
			{
				B = 255;
			}
			return Color.FromArgb(R, G, B);
		}


		/// <summary>
		/// Creates color from a hex string
		/// </summary>
		/// <param name="hexColorString">Hexadecimal string that represent color. Alpha channel is not used</param>
		/// <returns>Converted color</returns>
		public static Color GetColorFromHexString(string hexColorString)
		{
			// Expects at least six hex digits as RRGGBB with no leading '#', e.g. "FF8000" gives
			// 255,128,0. A shorter string throws ArgumentOutOfRangeException and non-hex digits
			// throw FormatException.
			return Color.FromArgb(
				Convert.ToInt32(hexColorString.Substring(0, 2), 16),
				Convert.ToInt32(hexColorString.Substring(2, 2), 16),
				Convert.ToInt32(hexColorString.Substring(4, 2), 16));
		}
	}
}
