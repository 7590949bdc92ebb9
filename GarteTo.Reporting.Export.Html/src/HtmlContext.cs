using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web.UI;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Html
{
	/// <summary>
	/// Writes HTML to a stream, a file or a text writer, in pixels, with images embedded as data URLs.
	/// </summary>
	public class HtmlContext : IHtmlContext
	{
		/// <summary>
		/// Pixels (96 per inch) per report unit (300 per inch).
		/// </summary>
		public const double StandardScale = 96.0 / 300.0;

		private HtmlTextWriter writer;
		private HtmlExportFilter filter;
		private VectorRectangle currentControlBounds;

		/// <summary>
		/// Creates a context that writes UTF-8 to the stream.
		/// </summary>
		public HtmlContext(Stream stream, HtmlExportFilter filter)
			: this(new StreamWriter(stream, new UTF8Encoding(false)), filter)
		{
		}

		/// <summary>
		/// Creates a context that writes UTF-8 to the file.
		/// </summary>
		public HtmlContext(string fileName, HtmlExportFilter filter)
			: this(new StreamWriter(fileName, false, new UTF8Encoding(false)), filter)
		{
		}

		/// <summary>
		/// Creates a context that writes to the text writer.
		/// </summary>
		public HtmlContext(TextWriter writer, HtmlExportFilter filter)
		{
			this.writer = new HtmlTextWriter(writer);
			this.filter = filter;
		}

		/// <summary>
		/// Returns the image as a PNG data URL.
		/// </summary>
		public string AddImage(Bitmap bitmap)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				bitmap.Save(stream, ImageFormat.Png);
				return "data:image/png;base64," + Convert.ToBase64String(stream.ToArray());
			}
		}

		public void DecIndent()
		{
			writer.Indent--;
		}

		public HtmlExportFilter Filter
		{
			get { return filter; }
		}

		/// <summary>
		/// Scales the value and rounds it to the filter's accuracy.
		/// </summary>
		public string FormatUnits(double value)
		{
			int decimals = filter.Accuracy == Accuracy.Low ? 0 : (filter.Accuracy == Accuracy.Mid ? 1 : 2);
			return Math.Round(ScaleValue(value), decimals).ToString(CultureInfo.InvariantCulture) + Units;
		}

		public string GetBookmark(ReportControl control)
		{
			return string.IsNullOrEmpty(control.Bookmark) ? string.Empty : control.Bookmark;
		}

		public string GetHyperlink(ReportControl control)
		{
			return string.IsNullOrEmpty(control.Hyperlink) ? string.Empty : control.Hyperlink;
		}

		public void IncIndent()
		{
			writer.Indent++;
		}

		public double Scale
		{
			get { return StandardScale; }
		}

		public double ScaleValue(double value)
		{
			return value * Scale;
		}

		public bool SupportImages
		{
			get { return true; }
		}

		public string Units
		{
			get { return "px"; }
		}

		public void WriteLine()
		{
			writer.WriteLine();
		}

		public HtmlTextWriter Writer
		{
			get { return writer; }
		}

		public VectorRectangle CurrentControlBounds
		{
			get { return currentControlBounds; }
			set { currentControlBounds = value; }
		}

		/// <summary>
		/// This context has no helpers: the adapters write their defaults.
		/// </summary>
		public T GetRenderHelper<T>()
		{
			return default(T);
		}
	}
}
