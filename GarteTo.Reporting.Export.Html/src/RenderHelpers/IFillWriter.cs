using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Html.RenderHelpers
{
	/// <summary>
	/// Writes the fill of a box as attributes of the cell that holds it.
	/// </summary>
	public interface IFillWriter
	{
		/// <summary>
		/// Writes the fill attributes of the box to the context's open tag.
		/// </summary>
		void WriteFillStyle(Box box, IHtmlContext context);
	}
}
