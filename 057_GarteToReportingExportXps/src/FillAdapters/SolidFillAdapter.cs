/*
 * Turns a solid fill into a WPF solid colour brush of the same colour. The content rectangle plays
 * no part, because a solid brush needs no geometry.
 */
namespace GarteTo.Reporting.Export.Xps.FillAdapters
{
	using System.Windows;
	using System.Windows.Media;

	using Framework.Drawing;

	public class SolidFillAdapter : FillAdapter
	{
		public SolidFillAdapter(Options documentOptions)
			: base(documentOptions)
		{
		}

		public override System.Windows.Media.Brush CreateBrush(Fill fill, VectorRectangle contentRectangle)
		{
			SolidFill solidFill = fill as SolidFill;
			return new SolidColorBrush(solidFill.Color.ColorToColor());
		}
	}
}
