using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;

using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
  /// <summary>
  /// Represents border line with specified style, width and color.
  /// </summary>
  [Editor(typeof(BorderLineEditor), typeof(UITypeEditor))]
  [TypeConverter(typeof(BorderLineConverter))]
  public struct BorderLine
  {
    #region Fields

    /// <summary>
    /// Width is in the units passed to CreatePen. 0 means a hairline of one unit.
    /// </summary>
    double width;

    /// <summary>
    /// The border line color.
    /// </summary>
    Color color;

    /// <summary>
    /// The border line style.
    /// </summary>
    LineStyle style;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes new instance with border line style, color and width.
    /// </summary>
    /// <param name="style">Border line style.</param>
    /// <param name="color">Border line color.</param>
    /// <param name="width">Border line width.</param>
    public BorderLine(LineStyle style, Color color, double width)
    {
      this.style = style;
      this.color = color;
      this.width = width;
    }

    #endregion

    #region Public Members

    /// <summary>
    /// Returns a hash code for the instance.
    /// </summary>
    /// <returns>A hash code for the instance.</returns>
    public override int GetHashCode()
    {
      // A constant hash stays consistent with value equality over mutable fields.
      return 0;
    }

    /// <summary>
    /// Compares whether two specified objects are equal.
    /// </summary>
    /// <param name="o">A specified object.</param>
    /// <returns>True if the objects are equal, otherwise false.</returns>
    public override bool Equals(object o)
    {
      if (o is BorderLine)
      {
        BorderLine line = (BorderLine)o;
        return line.Color == this.Color && line.Style == this.Style &&
          line.Width == this.Width;
      }
      return false;
    }

    /// <summary>
    /// Gets or sets the border line width. Must be positive.
    /// </summary>
    [LocalizableDescription("Framework.Desriptions", "BorderLine.Width",
      "Indicates the line width. The value must be positive only")]
    public double Width
    {
      get
      {
        return width;
      }
      set
      {
        width = value;
      }
    }

    /// <summary>
    /// Gets or sets the border line color.
    /// </summary>
    [LocalizableDescription("Framework.Desriptions", "BorderLine.Color", "Indicates the line color.")]
    public Color Color
    {
      get
      {
        return color;
      }
      set
      {
        color = value;
      }
    }

    /// <summary>
    /// Gets or sets the border line style.
    /// </summary>
    [Editor(typeof(LineStyleEditor), typeof(UITypeEditor))]
    [LocalizableDescription("Framework.Desriptions", "BorderLine.Style", "Determines the line style.")]
    public LineStyle Style
    {
      get
      {
        return style;
      }
      set
      {
        style = value;
      }
    }

    /// <summary>
    /// Creates <see cref="Pen"/> with border line parameter.
    /// </summary>
    /// <returns><see cref="Pen"/> object.</returns>
    public Pen CreatePen()
    {
      return CreatePen(Unit.Point);
    }

    /// <summary>
    /// Creates <see cref="Pen"/> with border line parameter using specified unit.
    /// </summary>
    /// <param name="unit">Unit of measurement that is used to draw a line width.</param>
    /// <returns><see cref="Pen"/> object.</returns>
    public Pen CreatePen(Unit unit)
    {
      // Callers must handle null: a None style creates no pen.
      if (this.style == LineStyle.None)
        return null;
      // Width 0 becomes 1 unit, so a visible style never produces a zero-width pen. For example,
      // width 0 with a unit K of 2 gives a pen 2 wide.
      Pen pen = width == 0 ? new Pen(color, (float)(1 * unit.K)) :
        new Pen(color, (float)(this.width * unit.K));
      SetPenLineStyle(this.style, pen);
      return pen;
    }
    
    /// <summary>
    /// Creates <see cref="Pen"/> with border line parameter using specified unit.
    /// </summary>
    /// <param name="maxWidth">Maximum line width in pixels.</param>
    /// <param name="unit">Unit of measurement that is used to draw a line width.</param>
    /// <returns><see cref="Pen"/> object.</returns>
    public Pen CreatePen(Unit unit, int maxWidth)
    {
      if (this.style == LineStyle.None)
        return null;
      
      // The cap applies to the width scaled by unit.K, as width 0 is scaled. For example,
      // width 5 with maxWidth 3 gives a pen 3 wide.
      Pen pen = width == 0 ? new Pen(color, (float)(1 * unit.K)) :
        new Pen(color, (float)(width * unit.K < maxWidth ? width * unit.K : maxWidth));

      SetPenLineStyle(this.style, pen);
      return pen;
    }

    private static void SetPenLineStyle(LineStyle newStyle, Pen currentPen)
    {
      // Styles not listed here, such as Solid, keep the pen's default solid dash style.
      switch (newStyle)
      {
        case LineStyle.Dot:
          currentPen.DashStyle = DashStyle.Dot;
          break;
        case LineStyle.Dash:
          currentPen.DashStyle = DashStyle.Dash;
          break;
        case LineStyle.DashDot:
          currentPen.DashStyle = DashStyle.DashDot;
          break;
        case LineStyle.DashDotDot:
          currentPen.DashStyle = DashStyle.DashDotDot;
          break;
      }
    }

    /// <summary>
    /// Returns the name of the type.
    /// </summary>
    /// <returns>The name of the type.</returns>
    public override string ToString()
    {
      return this.GetType().Name;
    }

    /// <summary>
    /// Indicates whether first border line equals to second one. 
    /// </summary>
    /// <param name="line1">First border line.</param>
    /// <param name="line2">Second border line.</param>
    /// <returns>True if the objects are equal, otherwise false.</returns>
    public static bool operator ==(BorderLine line1, BorderLine line2)
    {
      return line1.Style == line2.Style &&
             line1.Width == line2.Width &&
             line1.Color == line2.Color;
    }
    
    /// <summary>
    /// Indicates whether first border line not equals to second one. 
    /// </summary>
    /// <param name="line1">First border line.</param>
    /// <param name="line2">Second border line.</param>
    /// <returns>True if the objects are not equal, otherwise false.</returns>
    public static bool operator !=(BorderLine line1, BorderLine line2)
    {
      return line1.Style != line2.Style ||
              line1.Width != line2.Width ||
              line1.Color != line2.Color;
    }
    
    #endregion
  }
}
