using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Export
{
    /// <summary>
    /// Inner spacing of an exported element; values are in internal units until ConvertToPoints is
    /// called.
    /// </summary>
    public class ElementPadding
    {
        public int Top { get; set; }
        public int Left { get; set; }
        public int Bottom { get; set; }
        public int Right { get; set; }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", Left, Top, Right, Bottom);
        }

        public string ToHorizontalPaddingString()
        {
            // Only Left and Right appear; Top and Bottom are passed but unused by the format.
            return string.Format("{0}, 0, {2}, 0", Left, Top, Right, Bottom);
        }

        /// <summary>
        /// Converts the values to points, rounding up, e.g. 2.2 becomes 3.
        /// </summary>
        public ElementPadding ConvertToPoints()
        {
            return new ElementPadding
            {
                Left = System.Convert.ToInt32(System.Math.Ceiling(Unit.Convert(Left, Unit.InternalUnit, Unit.Point))),
                Top = System.Convert.ToInt32(System.Math.Ceiling(Unit.Convert(Top, Unit.InternalUnit, Unit.Point))),
                Right = System.Convert.ToInt32(System.Math.Ceiling(Unit.Convert(Right, Unit.InternalUnit, Unit.Point))),
                Bottom = System.Convert.ToInt32(System.Math.Ceiling(Unit.Convert(Bottom, Unit.InternalUnit, Unit.Point)))
            };
        }
    }
}
