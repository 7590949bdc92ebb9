using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// The base class of the shapes that outline an element.
	/// </summary>
	[TypeConverter(typeof(GenericTypeConverter))]
	public abstract class ShapeBase : Atom
	{
		/// <summary>
		/// Creates the outline of the shape fitted into the rectangle.
		/// </summary>
		/// <param name="rect">The bounding rectangle.</param>
		/// <returns>The path of the shape; the caller owns it.</returns>
		public abstract GraphicsPath CreatePath(RectangleF rect);

		/// <summary>
		/// Returns the name of the class.
		/// </summary>
		public override string ToString()
		{
			return this.GetType().Name;
		}
	}
}
