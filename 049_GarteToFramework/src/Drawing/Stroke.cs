using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Determines how lines are drawn.
	/// </summary>
	[TypeConverter(typeof(GenericTypeConverter))]
	[Editor(typeof(StrokeEditor), typeof(UITypeEditor))]
	public abstract class Stroke : Atom
	{
		/// <summary>
		/// Gets or sets the line width of the stroke.
		/// </summary>
		public abstract double Width { get; set; }

		/// <summary>
		/// When overriden in the derived class, creates the pen that draws the stroke.
		/// </summary>
		/// <returns>The <see cref="Pen"/>, or null when the stroke draws nothing.</returns>
		public abstract Pen CreatePen();

		/// <summary>
		/// Returns the name of the class.
		/// </summary>
		public override string ToString()
		{
			return this.GetType().Name;
		}
	}
}
