using System.Drawing;
using System.Web.UI;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Html
{
	/// <summary>
	/// The place an HTML export writes to: the writer, the scale of report units to HTML units,
	/// images, bookmarks and hyperlinks.
	/// </summary>
	public interface IHtmlContext
	{
		/// <summary>
		/// Stores an image and returns the source to write in its img tag.
		/// </summary>
		string AddImage(Bitmap bitmap);

		/// <summary>
		/// Decreases the indent of the writer.
		/// </summary>
		void DecIndent();

		/// <summary>
		/// Gets the filter that exports.
		/// </summary>
		HtmlExportFilter Filter { get; }

		/// <summary>
		/// Scales a value in report units and writes it with the units of the context.
		/// </summary>
		string FormatUnits(double value);

		/// <summary>
		/// Gets the anchor name of the control's bookmark, or an empty string.
		/// </summary>
		string GetBookmark(ReportControl control);

		/// <summary>
		/// Gets the hyperlink of the control, or an empty string.
		/// </summary>
		string GetHyperlink(ReportControl control);

		/// <summary>
		/// Increases the indent of the writer.
		/// </summary>
		void IncIndent();

		/// <summary>
		/// Gets the scale from report units to HTML units.
		/// </summary>
		double Scale { get; }

		/// <summary>
		/// Scales a value in report units.
		/// </summary>
		double ScaleValue(double value);

		/// <summary>
		/// Gets whether the context writes images.
		/// </summary>
		bool SupportImages { get; }

		/// <summary>
		/// Gets the HTML units.
		/// </summary>
		string Units { get; }

		/// <summary>
		/// Ends the line.
		/// </summary>
		void WriteLine();

		/// <summary>
		/// Gets the writer.
		/// </summary>
		HtmlTextWriter Writer { get; }

		/// <summary>
		/// Gets or sets the bounds of the control being written.
		/// </summary>
		VectorRectangle CurrentControlBounds { get; set; }

		/// <summary>
		/// Gets a helper that writes a part of a control, or null to use the default.
		/// </summary>
		T GetRenderHelper<T>();
	}
}
