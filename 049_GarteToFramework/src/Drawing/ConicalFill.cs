using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Represents a conical gradient: the colors of <see cref="MultiGradientFill.Colors"/> sweep
	/// around the center of the rectangle, starting at <see cref="MultiGradientFill.Angle"/>.
	/// </summary>
	public class ConicalFill : MultiGradientFill
	{
		/// <summary>
		/// The largest side of the texture the gradient is drawn into; the brush stretches it
		/// over the rectangle.
		/// </summary>
		private const int MaxTextureSize = 256;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConicalFill"/> class.
		/// </summary>
		public ConicalFill()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConicalFill"/> class with the start angle.
		/// </summary>
		public ConicalFill(double angle)
			: base(angle)
		{
		}

		/// <summary>
		/// Creates the brush for given rectangle.
		/// </summary>
		/// <param name="rect">The rectangle.</param>
		/// <returns>The <see cref="Brush"/> object, or null for an empty rectangle.</returns>
		public override Brush CreateBrush(VectorRectangle rect)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return null;
			Utilities.SortColorsByPortion(this.Colors);

			// Each texel takes the color of its angle around the center, counted clockwise from
			// Angle.
			int width = (int)Math.Max(1, Math.Min(MaxTextureSize, Math.Ceiling(rect.Width)));
			int height = (int)Math.Max(1, Math.Min(MaxTextureSize, Math.Ceiling(rect.Height)));
			double scaleX = rect.Width / width;
			double scaleY = rect.Height / height;
			Bitmap texture = new Bitmap(width, height);
			for (int x = 0; x < width; x++)
			{
				for (int y = 0; y < height; y++)
				{
					double dx = (x + 0.5) * scaleX - rect.Width / 2;
					double dy = (y + 0.5) * scaleY - rect.Height / 2;
					double degrees = Math.Atan2(dy, dx) * 180 / Math.PI - this.Angle;
					degrees = ((degrees % 360) + 360) % 360;
					texture.SetPixel(x, y, GetColorAt(degrees / 360));
				}
			}
			TextureBrush brush = new TextureBrush(texture, WrapMode.Clamp);
			brush.TranslateTransform((float)rect.X, (float)rect.Y);
			brush.ScaleTransform((float)scaleX, (float)scaleY);
			return brush;
		}

		/// <summary>
		/// Interpolates the color of the sorted gradient at the portion.
		/// </summary>
		private Color GetColorAt(double portion)
		{
			if (Colors.Count == 0)
				return Color.Transparent;
			if (portion <= Colors[0].Portion)
				return Colors[0].Color;
			for (int i = 1; i < Colors.Count; i++)
			{
				if (portion <= Colors[i].Portion)
				{
					GradientColor a = Colors[i - 1];
					GradientColor b = Colors[i];
					double t = b.Portion == a.Portion ? 0 : (portion - a.Portion) / (b.Portion - a.Portion);
					return Color.FromArgb(
						(int)(a.Color.A + (b.Color.A - a.Color.A) * t),
						(int)(a.Color.R + (b.Color.R - a.Color.R) * t),
						(int)(a.Color.G + (b.Color.G - a.Color.G) * t),
						(int)(a.Color.B + (b.Color.B - a.Color.B) * t));
				}
			}
			return Colors[Colors.Count - 1].Color;
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public override object Clone()
		{
			ConicalFill fill = new ConicalFill(this.Angle);
			foreach (GradientColor color in this.Colors)
				fill.Colors.Add(new GradientColor(color.Color, color.Portion));
			return fill;
		}
	}
}
