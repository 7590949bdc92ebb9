using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.Viewer.ExtensionLink;

namespace GarteTo.ReportingServices.XamlRendering
{
	/// <summary>
	/// Writes the pages of the document as XAML fragments: the viewers put a page's elements into a Grid that
	/// declares the "local" prefix of their extenders, so the elements carry no namespaces.
	/// </summary>
	public class XamlWriter
	{
		private readonly bool _isMock;
		private MemoryStream _page;

		public XamlWriter(DeviceInfo deviceInfo, DocumentEx document, string language)
		{
			DeviceInfo = deviceInfo;
			Document = document;
			Language = language;
		}

		/// <summary>
		/// A writer on the same document and device info; a mock one stores no pages.
		/// </summary>
		public XamlWriter(XamlWriter baseWriter, bool isMock)
			: this(baseWriter.DeviceInfo, baseWriter.Document, baseWriter.Language)
		{
			_isMock = isMock;
		}

		public DeviceInfo DeviceInfo { get; private set; }

		public DocumentEx Document { get; private set; }

		/// <summary>
		/// The report's language, which the page's elements format their text in.
		/// </summary>
		public string Language { get; private set; }

		/// <summary>
		/// Where the elements of the current page go.
		/// </summary>
		public XmlWriter Writer { get; set; }

		/// <summary>
		/// Pixels at 96 dpi, the unit of XAML.
		/// </summary>
		public static double ToPixels(ReportSize size)
		{
			return size.ToMillimeters() / 25.4 * 96;
		}

		public string ConvertToString(double value)
		{
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The bytes of an image stream; null when there is none.
		/// </summary>
		public static byte[] GetImageData(Stream stream)
		{
			if (stream == null)
			{
				return null;
			}
			MemoryStream result = new MemoryStream();
			stream.Position = 0;
			stream.CopyTo(result);
			return result.ToArray();
		}

		public void WriteStartPage()
		{
			_page = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(_page, new UTF8Encoding(false));
			writer.Namespaces = false;
			Writer = writer;
		}

		/// <summary>
		/// Stores the written page in the document under its zero-based index.
		/// </summary>
		public void WriteEndPage(int pageIndex)
		{
			Writer.Flush();
			if (_isMock)
			{
				return;
			}
			Document.Pages[pageIndex] = new PageInfoEx { DocumentId = Document.DocumentId, PageNumber = pageIndex, XamlPage = _page.ToArray() };
		}

		public void WriteStartElement(string name)
		{
			Writer.WriteStartElement(name);
		}

		public void WriteAttributeString(string name, string value)
		{
			Writer.WriteAttributeString(name, value);
		}

		public void WriteString(string text)
		{
			Writer.WriteString(text);
		}

		public void WriteEndElement()
		{
			Writer.WriteEndElement();
		}
	}
}
