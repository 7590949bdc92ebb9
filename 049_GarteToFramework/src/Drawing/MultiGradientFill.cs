using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Imaging;

using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Serialization.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
  /// <summary>
  /// Represents a linear gradient fill made of several colors.
  /// </summary>
  public class MultiGradientFill : Fill
  {
    private double angle;
    private GradientColorCollection colors =
      new GradientColorCollection();

    /// <summary>
    /// Initializes a new instance of the <see cref="GarteTo.Framework.Drawing.MultiGradientFill"/> class.
    /// </summary>
    public MultiGradientFill()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GarteTo.Framework.Drawing.MultiGradientFill"/> class
    /// with the specified gradient angle.
    /// </summary>
    public MultiGradientFill(double angle)
    {
      this.angle = angle;
    }

    /// <summary>
    /// Gets or sets the colors collection for this gradient fill.
    /// </summary>
    /// <value>The colors.</value>
    [XSerializable]
    [LocalizableDescription("Framework.Desriptions", "MultiGradientFill.Colors", "The color collection for given fill.")]
    public GradientColorCollection Colors
    {
      get
      {
        return colors;
      }
    }

    /// <summary>
    /// Gets the gradient angle. The angle is a floating-point number that defines
    /// the orientation of the gradient and its default value is 0.0 (left-to-right).
    /// </summary>
    /// <value>The angle.</value>
    [LocalizableDescription("Framework.Desriptions", "MultiGradientFill.Angle", "Indicates the gradient angle of the fill.")]
    [XSerializable]
    public double Angle
    {
      get
      {
        return this.angle;
      }
      set
      {
        CheckMutable();
        angle = value;
      }
    }

    /// <summary>
    /// Creates the brush for given rectangle.
    /// </summary>
    /// <param name="rect">The rectangle.</param>
    /// <returns>The <see cref="Brush"/> object.</returns>
    public override System.Drawing.Brush CreateBrush(VectorRectangle rect)
    {
      // An empty or inverted rectangle gives no brush, so callers must handle null.
      if (rect.Width <= 0 || rect.Height <= 0)
        return null;

      LinearGradientBrush lgb =
        new LinearGradientBrush((RectangleF)rect, Color.Black, Color.White, (float)this.angle);
      // Tile-flip stops the gradient repeating with a sharp seam outside the rectangle.
      lgb.WrapMode = WrapMode.TileFlipXY;
      // Two more slots than colours hold the fixed transparent stops at positions 0 and 1. For
      // example, 2 colours at portions 0.3 and 0.7 give stops 0, 0.3, 0.7 and 1.
      ColorBlend cb = new ColorBlend(Colors.Count + 2);
      // ColorBlend positions must ascend, so the shared collection is sorted first. This reorders
      // the fill's own Colors.
      Utilities.SortColorsByPortion(this.Colors);
      cb.Positions[0] = 0;
      cb.Colors[0] = Color.Transparent;
      for (int i = 0; i < Colors.Count; i++)
      {
        cb.Positions[i + 1] = (float)Colors[i].Portion;
        cb.Colors[i + 1] = Colors[i].Color;
      }
      cb.Positions[Colors.Count + 1] = 1;
      cb.Colors[Colors.Count + 1] = Color.Transparent;
      lgb.InterpolationColors = cb;
      return lgb;
    }

    /// <summary>
    /// Gets the replace color for this gradient fill.
    /// </summary>
    /// <returns>The color of the base fill.</returns>
    public override Color GetReplaceColor()
    {
      // Averages each ARGB channel without weighting by portion. For example, red (255,0,0) and
      // blue (0,0,255), both opaque, give (255,127,0,127).
      double sumAlpha = 0;
      double sumRed = 0;
      double sumGreen = 0;
      double sumBlue = 0;
      foreach (GradientColor color in this.Colors)
      {
        sumAlpha += color.Color.A;
        sumRed += color.Color.R;
        sumGreen += color.Color.G;
        sumBlue += color.Color.B;
      }
      if (this.Colors.Count > 0)
      {
        sumAlpha /= this.Colors.Count;
        sumRed /= this.Colors.Count;
        sumGreen /= this.Colors.Count;
        sumBlue /= this.Colors.Count;
        return Color.FromArgb((int)sumAlpha, (int)sumRed, (int)sumGreen, (int)sumBlue);
      }
      return Color.Gray;
    }

    #region Atom implementation

    /// <summary>
    /// Creates a new object that is a copy of the current instance of MultiGradientFill.
    /// </summary>
    /// <returns>A new object that is a copy of this instance of MultiGradientFill.</returns>
    public override object Clone()
    {
      MultiGradientFill fill = new MultiGradientFill(this.Angle);
      foreach (GradientColor color in this.Colors)
        fill.Colors.Add(new GradientColor(color.Color, color.Portion));
      return fill;
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with the current object.</param>
    /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
    public override bool Equals(object obj)
    {
      if (obj == null || this.GetType() != obj.GetType())
        return false;
      MultiGradientFill gradientFill = (MultiGradientFill)obj;
      if (gradientFill.angle != angle ||
        gradientFill.colors.Count != colors.Count)
        return false;
      for (int i = 0; i < gradientFill.colors.Count; i++)
      {
        Color color1 = (Color)gradientFill.colors[i].Color;
        // Colours are compared by ARGB value and in order, so the same colours in a different
        // order are not equal.
        if (color1.ToArgb() != colors[i].Color.ToArgb() ||
          gradientFill.colors[i].Portion != colors[i].Portion)
          return false;
      }
      return true;
    }

    public override int GetHashCode()
    {
      // Equals is overridden but the hash is the base one, so equal fills may hash differently.
      return base.GetHashCode();
    }

    #endregion
  }
}
