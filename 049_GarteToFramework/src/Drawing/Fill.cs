using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using System.Drawing.Imaging;

using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Serialization.Drawing;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
  /// <summary>
  /// Determines a type of the element fill.
  /// </summary>
  [TypeConverter(typeof(FillTypeConverter))]
  [Editor(typeof(FillEditor), typeof(UITypeEditor))]
  public abstract class Fill : Atom
  {
    /// <summary>
    /// A static list shared across the whole application.
    /// </summary>
    internal static ArrayList PatternTypes = new ArrayList();
    private static Fill empty = new EmptyFill();

    /// <summary>
    /// Gets an empty fill.
    /// </summary>
    public static Fill Empty
    {
      get
      {
        return empty;
      }
    }

    /// <summary>
    /// Determines if the given fill is presented as null or Empty Fill object.
    /// </summary>
    /// <param name="fill">The tested fill.</param>
    /// <returns>True if the fill is Null or empty, false in other case.</returns>
    public static bool IsNullOrEmpty(Fill fill)
    {
      // Checks the exact type, so a class derived from EmptyFill does not count as empty.
      return fill == null || fill.GetType() == typeof(EmptyFill);
    }

    /// <summary>
    /// A helper class that encapsulates generic methods for derived fill classes.
    /// </summary>
    protected class Utilities
    {
      private Utilities()
      {
      }

      /// <summary>
      /// Sorts an array of colors for the MultiGradient fill brush.
      /// </summary>
      /// <param name="colors">An array of colors, which makes the gradient.</param>
      public static void SortColorsByPortion(GradientColorCollection colors)
      {
        // A bubble sort by Portion that stops early after a pass with no swaps. It is stable, so
        // colours with equal portions keep their order. It sorts the collection in place.
        for (int i = 1; i < colors.Count; i++)
        {
          bool b = true;
          for (int j = colors.Count - 1; j >= i; j--)
            if (colors[j].Portion < colors[j - 1].Portion)
            {
              GradientColor color = colors[j];
              colors[j] = colors[j - 1];
              colors[j - 1] = color;
              b = false;
            }
          if (b)
            break;
        }
      }

      /// <summary>
      /// Determines an relative point of the gradient center.
      /// </summary>
      /// <param name="rect">The element rectangle.</param>
      /// <param name="delta">The relative gradient center.
      /// 0 - center, 1 - most end of the gradient.</param>
      /// <param name="angle">The gradient angle.</param>
      /// <returns>The relative point of the gradient center.</returns>
      public static Vector GetCenterPoint(VectorRectangle rect, double delta, double angle)
      {
        double dl = rect.Size.Length;
        // Half the diagonal scaled by delta. For example, a 30×40 rectangle has a diagonal of 50,
        // so delta 1 puts the point 25 from the centre, at the corner distance.
        double medianL = dl / 2 * delta;
        Vector v = Vector.FromPolar(medianL, Vector.ToRadians(angle));
        return rect.Center + v;
      }

      /// <summary>
      /// Determines the top-left angle of the destination rectangle for the Center Gradient.
      /// </summary>
      /// <param name="rect">The element rectangle.</param>
      /// <param name="delta">The relative gradient center.
      /// 0 - center, 1 - most end of the gradient.</param>
      /// <param name="angle">The gradient angle.</param>
      /// <returns>The reletive position of the gradient.</returns>
      public static VectorRectangle GetFillRectangle(VectorRectangle rect,
        double delta, double angle)
      {
        Vector beginPoint = GetCenterPoint(rect, delta, angle);

        double distanceFromTopLeft = (rect.TopLeft - beginPoint).Length;
        double distanceFromTopRight = (rect.TopRight - beginPoint).Length;
        double distanceFromBottomRight = (rect.BottomRight - beginPoint).Length;
        double distanceFromBottomLeft = (rect.BottomLeft - beginPoint).Length;

        // A square centred on the gradient centre whose half-side is the distance to the farthest
        // corner. It therefore covers the whole rectangle wherever the centre lies.
        double maxDistance = Math.Max(Math.Max(distanceFromTopLeft,
          distanceFromTopRight), Math.Max(distanceFromBottomRight, distanceFromBottomLeft));

        Vector size = new Vector(maxDistance * 2, maxDistance * 2);
        return new VectorRectangle(beginPoint - size / 2, size);
      }
    }

    /// <summary>
    /// When overriden in the derived class,
    /// creates the brush that paints the specified region.
    /// </summary>
    /// <param name="rect">Rectangular area of the bounded region.</param>
    /// <returns>The object <see cref="Brush"/>.</returns>
    public abstract Brush CreateBrush(VectorRectangle rect);

    /// <summary>
    /// When overriden in the derived class,
    /// returns the replacement color, which can be used in other instances.
    /// </summary>
    /// <returns>The replacement <see cref="Color"/>.</returns>
    public abstract Color GetReplaceColor();

    /// <summary>
    /// Returns the name of the class.
    /// </summary>
    /// <returns>The name of the class.</returns>
    public override string ToString()
    {
      return this.GetType().Name;
    }

    /// <summary>
    /// Retrieves the instance hash code.
    /// </summary>
    /// <returns>The instance hash code.</returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
