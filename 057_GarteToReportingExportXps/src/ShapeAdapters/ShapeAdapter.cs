/*
 * Base for the shape drawers. Each subclass draws onto a canvas using brushes from the given fill
 * registry, and keeps the options it was constructed with.
 */
namespace GarteTo.Reporting.Export.Xps.ShapeAdapters
{
	using GarteTo.Framework.Drawing;
	using GarteTo.Reporting.DOM;
	using GarteTo.Framework;
	using System.Windows.Controls;
	using GarteTo.Reporting.Export.Xps.FillAdapters;
	using System.Drawing.Drawing2D;

	public abstract class ShapeAdapter
	{
		public abstract void DrawShape(Canvas canvas, Shape source, MediaFill fills);

		private Options documentOptions = null;

		public Options DocumentOptions
		{
			get { return documentOptions; }
		}

		/// <summary>
		/// The shape registry creates subclasses through a constructor with exactly this one
		/// parameter.
		/// </summary>
		public ShapeAdapter(Options documentOptions)
		{
			this.documentOptions = documentOptions;
		}
	}
}
