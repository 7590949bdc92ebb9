using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Serialization;

namespace GarteTo.Framework.Drawing
{
  /// <summary>
  /// Determines border of the report elements.
  /// </summary>
  [Editor(typeof(BorderEditor), typeof(UITypeEditor))]
  public class Border : Atom
  {
    #region Fields

    /// <summary>
    /// Top border line.
    /// </summary>
    private BorderLine topLine = new BorderLine(LineStyle.None, Color.Black, 0);
    /// <summary>
    /// Bottom border line.
    /// </summary>
    private BorderLine bottomLine = new BorderLine(LineStyle.None, Color.Black, 0);
    /// <summary>
    /// Left border line.
    /// </summary>
    private BorderLine leftLine = new BorderLine(LineStyle.None, Color.Black, 0);
    /// <summary>
    /// Right border line.
    /// </summary>
    private BorderLine rightLine = new BorderLine(LineStyle.None, Color.Black, 0);

    #endregion

    #region Constructors
    
    /// <summary>
    /// Initializes new instance of the class.
    /// </summary>
    public Border()
    {
    }

    /// <summary>
    /// Initializes new instance of the class wirh specified parameters.
    /// </summary>
    /// <param name="line">Border line.</param>
    public Border(BorderLine line)
    {
      this.topLine = line;
      this.bottomLine = line;
      this.leftLine = line;
      this.rightLine = line;
    }
    
    /// <summary>
    /// Initializes new instance of the class wirh specified parameters.
    /// </summary>
    /// <param name="topLine">Top border line.</param>
    /// <param name="bottomLine">Bottom border line.</param>
    /// <param name="leftLine">Left border line.</param>
    /// <param name="rightLine">Right border line.</param>
    public Border(BorderLine topLine, BorderLine bottomLine, BorderLine leftLine, BorderLine rightLine)
    {
      this.topLine = topLine;
      this.bottomLine = bottomLine;
      this.leftLine = leftLine;
      this.rightLine = rightLine;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the top border line.
    /// </summary>
    [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
    [XSerializable]
    public BorderLine TopLine
    {
      get
      {
        return this.topLine;
      }
      set
      {
        CheckMutable();
        this.topLine = value;
      }
    }

    [ExcludeDocumentation]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeTopLine()
    {
      // Each line is serialized on its own only when the four lines differ. When they match, only
      // All is written; see ShouldSerializeAll.
      return this.topLine.Style != LineStyle.None && !this.AllLinesSameStyle;
    }

    [ExcludeDocumentation]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ResetTopLine()
    {
      // Goes through the property setter, so CheckMutable still guards the reset.
      this.TopLine = new BorderLine(LineStyle.None, Color.Black, 0);
    }

    /// <summary>
    /// Gets or sets the bottom border line.
    /// </summary>
    [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
    [XSerializable]
    public BorderLine BottomLine
    {
      get
      {
        return this.bottomLine;
      }
      set
      {
        CheckMutable();
        this.bottomLine = value;
      }
    }

    [ExcludeDocumentation]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeBottomLine()
    {
      return this.bottomLine.Style != LineStyle.None && !this.AllLinesSameStyle;
    }

    [ExcludeDocumentation]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReseBottomLine()
    {
      this.BottomLine = new BorderLine(LineStyle.None, Color.Black, 0);
    }

    /// <summary>
    /// Gets or sets the left border line.
    /// </summary>
    [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
    [XSerializable]
    public BorderLine LeftLine
    {
      get
      {
        return this.leftLine;
      }
      set
      {
        CheckMutable();
        this.leftLine = value;
      }
    }

    [ExcludeDocumentation]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeLeftLine()
    {
      return this.leftLine.Style != LineStyle.None && !this.AllLinesSameStyle;
    }

    [ExcludeDocumentation]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReseLeftLine()
    {
      this.LeftLine = new BorderLine(LineStyle.None, Color.Black, 0);
    }

    /// <summary>
    /// Gets or sets the right border line.
    /// </summary>
    [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
    [XSerializable]
    public BorderLine RightLine
    {
      get
      {
        return this.rightLine;
      }
      set
      {
        CheckMutable();
        this.rightLine = value;
      }
    }

    [ExcludeDocumentation]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeRightLine()
    {
      return this.rightLine.Style != LineStyle.None && !this.AllLinesSameStyle;
    }

    [ExcludeDocumentation]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ResetRightLine()
    {
      this.RightLine = new BorderLine(LineStyle.None, Color.Black, 0);
    }

    /// <summary>
    /// Gets or sets the common border line.
    /// </summary>
    [XSerializable]
    [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
    public BorderLine All
    {
      get
      {
        return this.topLine;
      }
      set
      {
        CheckMutable();
        // All sets all four lines at once but reads back only the top line, so its getter has
        // meaning only when AllLinesSameStyle is true.
        this.topLine = value;
        this.bottomLine = value;
        this.leftLine = value;
        this.rightLine = value;
      }
    }

    [ExcludeDocumentation]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeAll()
    {
      // Serializes one common line in place of four equal per-side lines, so this must stay the
      // exact complement of the per-side ShouldSerialize methods.
      return this.topLine.Style != LineStyle.None && this.AllLinesSameStyle;
    }

    [ExcludeDocumentation]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ResetAll()
    {
      this.All = new BorderLine(LineStyle.None, Color.Black, 0);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Draws border of the specified size.
    /// </summary>
    /// <param name="g"><see cref="Graphics"/> canvas.</param>
    /// <param name="rect">Border of the region.</param>
    /// <param name="createPenUnit">Unit of measurement that is used to draw a line width.</param>
    public void DrawBorder(Graphics g, RectangleF rect, Unit createPenUnit)
    {
      // A border with every style None draws nothing and creates no pens.
      if (this.IsEmpty)
        return;

      if (!this.AllLinesSameStyle)
      {
        // Each horizontal line is extended past the left and right edges by the side widths, and
        // each vertical line past the top and bottom, so the corners overlap instead of leaving
        // gaps. k is a fixed scale factor of 1.
        double widthLeft = 0, widthRight = 0, widthTop = 0, widthBottom = 0, k = 1;

        if (this.topLine.Style != LineStyle.None)
          widthTop = this.topLine.Width * k;

        if (this.bottomLine.Style != LineStyle.None)
          widthBottom = this.bottomLine.Width * k;

        if (this.leftLine.Style != LineStyle.None)
          widthLeft = this.leftLine.Width * k;

        if (this.rightLine.Style != LineStyle.None)
          widthRight = this.rightLine.Width * k;

        if (this.topLine.Style != LineStyle.None)
        {
          // Unlike the other three sides, the top line is drawn even when its width is 0;
          // CreatePen then uses a width of one unit.
          using (Pen pen = this.topLine.CreatePen(createPenUnit))
            g.DrawLine(pen, (float)(rect.Left - widthLeft), rect.Top,
              (float)(rect.Right + widthRight), rect.Top);
        }

        if (this.bottomLine.Style != LineStyle.None && this.BottomLine.Width != 0)
        {
          using (Pen pen = this.bottomLine.CreatePen(createPenUnit))
            g.DrawLine(pen, (float)(rect.Left - widthLeft), rect.Bottom, (float)(rect.Right +
              widthRight), rect.Bottom);
        }

        if ((this.leftLine.Style != LineStyle.None) && this.leftLine.Width != 0)
        {
          using (Pen pen = this.leftLine.CreatePen(createPenUnit))
            g.DrawLine(pen, rect.Left, (float)(rect.Top - widthTop),
              rect.Left, (float)(rect.Bottom + widthBottom));
        }

        if ((this.rightLine.Style != LineStyle.None) && (this.rightLine.Width != 0))
        {
          using (Pen pen = this.rightLine.CreatePen(createPenUnit))
            g.DrawLine(pen, rect.Right, (float)(rect.Top - widthTop),
              rect.Right, (float)(rect.Bottom + widthBottom));
        }
      }
      else if (this.topLine.Style != LineStyle.None && this.topLine.Width != 0)
      {
        // Reached only when all four lines are equal, so the right line's pen is the same as the
        // top line's.
        using (Pen pen = this.rightLine.CreatePen(createPenUnit))
          g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
      }
    }

    /// <summary>
    /// Draws border of the specified size.
    /// </summary>
    /// <param name="g"><see cref="Graphics"/> canvas.</param>
    /// <param name="rect">Border of the region.</param>
    public void DrawBorder(Graphics g, RectangleF rect)
    {
      // Line widths are taken as points by default.
      DrawBorder(g, rect, Unit.Point);
    }

    #endregion
    
    #region Overriden Public Methods
    
    /// <summary>
    /// Returns the name of the class.
    /// </summary>
    /// <returns>The name of the class.</returns>
    public override string ToString()
    {
      return this.GetType().Name;
    }

    #endregion
    
    #region State Properties
    
    public bool IsEmpty
    {
      get
      {
        // Empty means all four styles are None, whatever the widths and colours.
        return this.topLine.Style == LineStyle.None &&
          this.bottomLine.Style == LineStyle.None &&
          this.leftLine.Style == LineStyle.None &&
          (this.rightLine.Style == LineStyle.None);
      }
    }
    
    public bool AllLinesSameStyle
    {
      get
      {
        // Uses BorderLine's == operator, which compares style, width and colour, so lines with the
        // same style but different colours count as not the same.
        return (this.topLine == this.bottomLine) &&
          (this.topLine == this.leftLine) &&
          this.topLine == this.rightLine;
      }
    }
    
    #endregion
    
    #region Atom implementation

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new object that is a copy of the current
    /// <see cref="GarteTo.Framework.Drawing.Border"/> object.</returns>
    public override object Clone()
    {
      return new Border(this.TopLine, this.BottomLine, this.LeftLine, this.RightLine);
    }

    /// <summary>
    /// Returns a hash code for the instance.
    /// </summary>
    /// <returns>A hash code for the instance.</returns>
    public override int GetHashCode()
    {
      // A constant hash code keeps equal borders hashing equally even though the lines can change.
      // Every border falls in the same hash bucket.
      return 0;
    }

    /// <summary>
    /// Compares whether two specified objects are equal.
    /// </summary>
    /// <param name="obj">A specified object.</param>
    /// <returns>True if the objects are equal, otherwise false.</returns>
    public override bool Equals(object obj)
    {
      if (obj is Border)
      {
        Border border = obj as Border;
        // Equality is by value over all four lines, matching Clone, which copies the four lines.
        return (border.BottomLine.Equals(this.BottomLine) &&
                border.TopLine.Equals(this.TopLine) &&
                border.LeftLine.Equals(this.LeftLine) &&
                border.RightLine.Equals(this.RightLine));
      }
      return false;
    }
    #endregion
  }
}
