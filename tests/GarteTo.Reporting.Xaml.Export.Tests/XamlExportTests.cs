using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Xaml.Export;
using Xunit;

namespace GarteTo.Reporting.Xaml.Export.Tests
{
	/// <summary>
	/// A template with a text box in a data band over a DataTable and a few shapes is rendered, and
	/// its pages are exported to XAML as the viewers' servers do; the markup is parsed back.
	/// </summary>
	public class XamlExportTests
	{
		/// <summary>
		/// Silverlight and WinRT pages are checked against this namespace, WPF pages against the
		/// next one.
		/// </summary>
		private const string Presentation = "http://schemas.microsoft.com/client/2007";
		private const string WpfPresentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

		/// <summary>
		/// The viewer's context: a control drawn as an image gets a URL, anything else none.
		/// </summary>
		private class Context : IXamlContext
		{
			private ExportType exportType;

			public Context(ExportType exportType)
			{
				this.exportType = exportType;
			}

			public string GetUrl(object resource)
			{
				// Tests look for "image/" plus the control name in ImageSource. Anything that is
				// not a control gets an empty URL.
				return resource is ReportControl ? "image/" + ((ReportControl)resource).Name : "";
			}

			public string GetDocumentID()
			{
				return "document1";
			}

			public string GetResourceID(object resourcebox)
			{
				// WinRT brushes carry this ID instead of a URL.
				return "resource/" + ((ReportControl)resourcebox).Name;
			}

			public ExportType ExportType
			{
				get { return exportType; }
			}

			public string RegisterAdditionalResource(Bitmap resource)
			{
				return "additional";
			}
		}

		/// <summary>
		/// Builds a template whose detail band repeats one text box per row of a rowCount-row
		/// table. It lets addControls put more controls on the page, then renders it.
		/// </summary>
		private static Document Render(int rowCount, Action<Page> addControls)
		{
			Document template = new Document();
			template.Name = "report";
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);

			DataBand band = new DataBand();
			band.Name = "rows";
			band.Size = new Vector(2000, 1000);
			band.DataSource = "Rows";
			Detail detail = new Detail();
			detail.Name = "detail";
			detail.Size = new Vector(2000, 100);
			TextBox text = new TextBox();
			text.Name = "name";
			text.Location = new Vector(150, 0);
			text.Size = new Vector(600, 90);
			text.Font = new FontDescriptor("Arial", 12);
			// The WPF test expects this marker on the control's metadata rectangle.
			text.Marker = "row";
			// Yields "Row 1", "Row 2", … which the tests look up by text.
			text.DataBindings.Add(new ReportDataBinding("Value", "\"Row \" + GetData(\"Rows.Id\")"));
			detail.Controls.Add(text);
			band.Controls.Add(detail);
			page.Controls.Add(band);
			if (addControls != null)
				addControls(page);

			DataTable rows = new DataTable("Rows");
			rows.Columns.Add("Id", typeof(int));
			for (int i = 1; i <= rowCount; i++)
				rows.Rows.Add(i);
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Rows", rows);
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "rows";
			manager.Reports.Add(slot);
			slot.SaveReport(template);
			return slot.RenderDocument();
		}

		private static Shape NewShape(string name, ShapeBase style, double x, double y, double width, double height)
		{
			Shape shape = new Shape();
			shape.Name = name;
			shape.ShapeStyle = style;
			shape.Location = new Vector(x, y);
			shape.Size = new Vector(width, height);
			return shape;
		}

		private static XmlDocument Parse(MemoryStream stream)
		{
			XmlDocument xaml = new XmlDocument();
			xaml.LoadXml(Encoding.UTF8.GetString(stream.ToArray()));
			return xaml;
		}

		private static XmlDocument ExportPage(XamlExportFilter filter, Page page)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				filter.ExportPage(page, stream, new Context(filter.ExportType));
				return Parse(stream);
			}
		}

		private static XmlNamespaceManager Namespaces(XmlDocument xaml, string presentation, ExportType exportType)
		{
			XmlNamespaceManager namespaces = new XmlNamespaceManager(xaml.NameTable);
			namespaces.AddNamespace("p", presentation);
			// "e" comes from the root's own xmlns:extenders declaration, so one lookup works for
			// every export type.
			namespaces.AddNamespace("e", xaml.DocumentElement.GetAttribute("xmlns:extenders"));
			return namespaces;
		}

		/// <summary>
		/// Formats a value the way the exporter writes it: two decimals, invariant culture. For
		/// example, 300 units become "96.00".
		/// </summary>
		private static string Pixels(double internalUnits)
		{
			return Unit.Convert(internalUnits, Unit.InternalUnit, Unit.Pixel).ToString("F02", CultureInfo.InvariantCulture);
		}

		private static List<string> Texts(XmlDocument xaml, XmlNamespaceManager namespaces)
		{
			List<string> texts = new List<string>();
			foreach (XmlElement text in xaml.SelectNodes("//e:TextBlockEx", namespaces))
				texts.Add(text.GetAttribute("Text"));
			return texts;
		}

		/// <summary>
		/// Searches only the page's top-level controls and returns null when nothing matches.
		/// </summary>
		private static TextBox FindText(Page page, string text)
		{
			foreach (ReportControl control in page.Controls)
				if (control is TextBox && ((TextBox)control).Text == text)
					return (TextBox)control;
			return null;
		}

		[Fact]
		public void RenderedPageExportsTextBoxesAndShapesAtTheirPlaces()
		{
			Document document = Render(3, page =>
			{
				page.Controls.Add(NewShape("ellipse", new EllipseShape(), 300, 1200, 600, 300));
				AdvancedText advanced = new AdvancedText();
				advanced.Name = "advanced";
				advanced.Text = "<b>Total</b> 42";
				advanced.Location = new Vector(300, 1600);
				advanced.Size = new Vector(900, 150);
				advanced.TextAlign = ContentAlignment.TopCenter;
				page.Controls.Add(advanced);
			});
			XamlExportFilter filter = (XamlExportFilter)XamlExportFilterFactory.Factory.CreateFilter();
			XmlDocument xaml = ExportPage(filter, document.Pages[0]);
			XmlNamespaceManager namespaces = Namespaces(xaml, Presentation, ExportType.Silverlight);

			Assert.Contains(XamlExportFilterFactory.Factory, ExportFilter.ExportFilters.ToArray());
			Assert.Equal("Canvas", xaml.DocumentElement.LocalName);
			Assert.Equal(Pixels(document.Pages[0].Size.Width), xaml.DocumentElement.GetAttribute("Width"));
			// Exported texts begin with "{}", the XAML escape that keeps a leading brace from
			// being read as a markup extension.
			Assert.Equal(new[] { "{}Row 1", "{}Row 2", "{}Row 3" }, Texts(xaml, namespaces).ToArray());

			TextBox row2 = FindText(document.Pages[0], "Row 2");
			XmlElement panel = (XmlElement)xaml.SelectSingleNode("//e:AlignmentPanel[e:TextBlockEx/@Text='{}Row 2']", namespaces);
			Assert.Equal(Pixels(row2.Location.X), panel.GetAttribute("Canvas.Left"));
			Assert.Equal(Pixels(row2.Location.Y), panel.GetAttribute("Canvas.Top"));
			Assert.Equal(Pixels(row2.Size.Width), panel.GetAttribute("Width"));
			Assert.Equal("Arial", ((XmlElement)panel.FirstChild).GetAttribute("FontFamily"));

			XmlElement ellipse = (XmlElement)xaml.SelectSingleNode("//p:Ellipse", namespaces);
			// 300, 1200, 600 and 300 units become 96, 384, 192 and 96 pixels.
			Assert.Equal("96.00", ellipse.GetAttribute("Canvas.Left"));
			Assert.Equal("384.00", ellipse.GetAttribute("Canvas.Top"));
			Assert.Equal("192.00", ellipse.GetAttribute("Width"));
			Assert.Equal("96.00", ellipse.GetAttribute("Height"));

			// The advanced text becomes a Grid directly under the page Canvas: 1600 units give a
			// top of 512, and 900 give a width of 288.
			XmlElement grid = (XmlElement)xaml.SelectSingleNode("/p:Canvas/p:Grid", namespaces);
			Assert.Equal("512.00", grid.GetAttribute("Canvas.Top"));
			Assert.Equal("288.00", grid.GetAttribute("Width"));
			XmlElement textBlock = (XmlElement)grid.SelectSingleNode("p:StackPanel/p:TextBlock", namespaces);
			// TopCenter alignment comes out as centred text, and the <b> part comes out as a bold
			// Run.
			Assert.Equal("Center", textBlock.GetAttribute("TextAlignment"));
			XmlElement bold = (XmlElement)textBlock.SelectSingleNode("p:Run[@FontWeight='Bold']", namespaces);
			Assert.Equal("{}Total", bold.GetAttribute("Text"));
		}

		[Fact]
		public void DocumentExportsOneCanvasPerSelectedPage()
		{
			Document document = Render(80, null);
			// Guards that a second page exists before page 2 is selected.
			Assert.True(document.Pages.Count > 1);
			XamlExportFilter filter = new XamlExportFilter();
			// Page numbers here start at 1, so only Pages[1] is exported.
			filter.PagesRange = "2";
			XmlDocument xaml;
			using (MemoryStream stream = new MemoryStream())
			{
				filter.Export(document, stream, new Context(ExportType.Silverlight));
				xaml = Parse(stream);
			}
			XmlNamespaceManager namespaces = Namespaces(xaml, Presentation, ExportType.Silverlight);

			// A whole-document export wraps the selected pages in a Grid with one Canvas per page.
			Assert.Equal("Grid", xaml.DocumentElement.LocalName);
			Assert.Equal(1, xaml.SelectNodes("/p:Grid/p:Canvas", namespaces).Count);
			List<string> texts = Texts(xaml, namespaces);
			Assert.Equal("{}" + ((TextBox)FindFirstText(document.Pages[1])).Text, texts[0]);
			// Row 1 is on the first page, which was not selected.
			Assert.DoesNotContain("{}Row 1", texts);
		}

		private static ReportControl FindFirstText(Page page)
		{
			foreach (ReportControl control in page.Controls)
				if (control is TextBox)
					return control;
			return null;
		}

		[Fact]
		public void LineDirectionChoosesTheDiagonal()
		{
			LineShape slash = new LineShape();
			slash.LineKind = LineDirection.Slash;
			LineShape backSlash = new LineShape();
			backSlash.LineKind = LineDirection.BackSlash;
			Document document = Render(1, page =>
			{
				page.Controls.Add(NewShape("slash", slash, 300, 1200, 600, 300));
				page.Controls.Add(NewShape("backslash", backSlash, 300, 1600, 600, 300));
			});
			XmlDocument xaml = ExportPage(new XamlExportFilter(), document.Pages[0]);
			XmlNodeList lines = xaml.SelectNodes("//p:Line", Namespaces(xaml, Presentation, ExportType.Silverlight));

			Assert.Equal(2, lines.Count);
			XmlElement first = (XmlElement)lines[0];
			XmlElement second = (XmlElement)lines[1];
			// A slash rises from left to right, so Y1 > Y2; a backslash falls, so Y1 < Y2. This
			// relies on the lines coming out in the order they were added.
			Assert.True(double.Parse(first.GetAttribute("Y1"), CultureInfo.InvariantCulture) > double.Parse(first.GetAttribute("Y2"), CultureInfo.InvariantCulture));
			Assert.True(double.Parse(second.GetAttribute("Y1"), CultureInfo.InvariantCulture) < double.Parse(second.GetAttribute("Y2"), CultureInfo.InvariantCulture));
		}

		[Fact]
		public void ThickLineStartsAndEndsHalfAStrokeInsideItsCanvas()
		{
			Shape line = NewShape("line", new LineShape(), 300, 1200, 600, 300);
			line.Line = new BorderLine(LineStyle.Solid, Color.Black, 4);
			Document document = Render(1, page => page.Controls.Add(line));
			XmlDocument xaml = ExportPage(new XamlExportFilter(), document.Pages[0]);
			XmlElement element = (XmlElement)xaml.SelectSingleNode("//p:Line", Namespaces(xaml, Presentation, ExportType.Silverlight));

			// 192 pixels of line plus a stroke of 4 make 196. The ends sit half a stroke in, at 2
			// and 194, so the caps are not clipped.
			Assert.Equal("196.00", element.GetAttribute("Width"));
			Assert.Equal("2.00", element.GetAttribute("X1"));
			Assert.Equal("194.00", element.GetAttribute("X2"));
		}

		[Fact]
		public void WpfPagesCarryEachControlsNameAndMarker()
		{
			Document document = Render(1, null);
			XamlExportFilter filter = new XamlExportFilter(ExportType.Wpf);
			XmlDocument xaml = ExportPage(filter, document.Pages[0]);
			XmlNamespaceManager namespaces = Namespaces(xaml, WpfPresentation, ExportType.Wpf);
			TextBox row1 = FindText(document.Pages[0], "Row 1");

			Assert.Equal("clr-namespace:GarteTo.Reporting.WPF.Extenders;assembly=GarteTo.Reporting.WPF", namespaces.LookupNamespace("e"));
			// In WPF each control gets a transparent rectangle at its place that carries its
			// marker and unique name.
			XmlElement meta = (XmlElement)xaml.SelectSingleNode("//p:Rectangle[@e:ReportMetaData.Marker]", namespaces);
			Assert.Equal("row", meta.GetAttribute("ReportMetaData.Marker", namespaces.LookupNamespace("e")));
			Assert.Equal(row1.UniqueName, meta.GetAttribute("ReportMetaData.ElementName", namespaces.LookupNamespace("e")));
			Assert.Equal(Pixels(row1.Location.Y), meta.GetAttribute("Canvas.Top"));
			Assert.Equal("Transparent", meta.GetAttribute("Fill"));
		}

		[Fact]
		public void PicturesAreImageBrushesAndBookmarkLinksPointAtTheirTarget()
		{
			Document document = Render(2, page =>
			{
				Picture picture = new Picture();
				picture.Name = "logo";
				picture.Location = new Vector(1200, 1200);
				picture.Size = new Vector(300, 300);
				page.Controls.Add(picture);
				Box target = new Box();
				target.Name = "target";
				target.Bookmark = "#target";
				target.Location = new Vector(300, 1500);
				target.Size = new Vector(300, 150);
				page.Controls.Add(target);
				Box link = new Box();
				link.Name = "link";
				link.Hyperlink = "#target";
				link.Location = new Vector(900, 1500);
				link.Size = new Vector(300, 150);
				page.Controls.Add(link);
			});

			XmlDocument xaml = ExportPage(new XamlExportFilter(), document.Pages[0]);
			XmlNamespaceManager namespaces = Namespaces(xaml, Presentation, ExportType.Silverlight);
			XmlElement brush = (XmlElement)xaml.SelectSingleNode("//p:Rectangle/p:Rectangle.Fill/p:ImageBrush", namespaces);
			Assert.Equal("image/logo", brush.GetAttribute("ImageSource"));
			XmlElement linked = (XmlElement)xaml.SelectSingleNode("//p:Rectangle[@Tag]", namespaces);
			// The link's Tag holds the target's page index, 0, then its rectangle in pixels: 300,
			// 1500, 300 and 150 units become 96, 480, 96 and 48.
			Assert.Equal("#0,96,480,96,48", linked.GetAttribute("Tag"));

			// WinRT pages refer to images by resource ID and leave ImageSource empty.
			XmlDocument winRT = ExportPage(new XamlExportFilter(ExportType.WinRT), document.Pages[0]);
			namespaces = Namespaces(winRT, Presentation, ExportType.WinRT);
			brush = (XmlElement)winRT.SelectSingleNode("//p:ImageBrush", namespaces);
			Assert.Equal("resource/logo", brush.GetAttribute("ReportImageInfo.ResourceID", "using:GarteTo.WinRT.Viewer.Extenders"));
			Assert.Equal("", brush.GetAttribute("ImageSource"));
		}

		[Fact]
		public void AdapterTypesAreFoundThroughTheNearestRegisteredBaseType()
		{
			Assert.Equal(typeof(TextBoxXamlExAdapter), XamlExportFilter.FindAdapterType(typeof(TextBox)));
			// Picture and BarCode have no adapter of their own and fall back to the one for their
			// registered base type. A type with none throws.
			Assert.Equal(typeof(BoxXamlAdapter), XamlExportFilter.FindAdapterType(typeof(Picture)));
			Assert.Equal(typeof(BoxXamlAdapter), XamlExportFilter.FindAdapterType(typeof(BarCode)));
			Assert.Equal(typeof(ShapeXamlAdapter), XamlExportFilter.FindAdapterType(typeof(Shape)));
			Assert.ThrowsAny<Exception>(() => XamlExportFilter.FindAdapterType(typeof(string)));
		}

		[Fact]
		public void ControlDrawnAsAnImageIsPaintedInsideTheBitmap()
		{
			Page page = new Page();
			BarCode code = new BarCode();
			code.Location = new Vector(400, 900);
			code.Size = new Vector(600, 600);
			code.CodeType = BarCodeType.QRCode;
			code.Code = "GT";
			page.Controls.Add(code);

			// The image the viewers' servers hand out for a bar code, at 96 dpi: 600 units are 192 pixels.
			using (Bitmap bitmap = new Bitmap(new MemoryStream(new XamlExportFilter().GetImage(code, 96))))
			{
				// 600 units at 96 dpi are 192 pixels.
				Assert.Equal(192, bitmap.Width);
				int dark = 0;
				for (int x = 0; x < bitmap.Width; x++)
					for (int y = 0; y < bitmap.Height; y++)
						if (bitmap.GetPixel(x, y).A > 128 && bitmap.GetPixel(x, y).R < 128)
							dark++;
				// On failure, the message shows the count.
				Assert.True(dark > bitmap.Width * bitmap.Height / 5, dark.ToString());
			}
		}

		[Fact]
		public void UnlicensedPagesCarryTheNoticeAboveTheControls()
		{
			Document document = Render(1, null);
			XamlExportFilter filter = new XamlExportFilter();
			filter.PageText = "Unregistered version";
			XmlDocument xaml = ExportPage(filter, document.Pages[0]);
			XmlNamespaceManager namespaces = Namespaces(xaml, Presentation, ExportType.Silverlight);

			List<string> texts = Texts(xaml, namespaces);
			// The notice texts come after the page's controls, so they are drawn above them.
			Assert.Equal(new[] { "{}Row 1", "{}Buy now", "{}Unregistered version" }, texts.ToArray());
			XmlElement buy = (XmlElement)xaml.SelectSingleNode("//e:TextBlockEx[@Text='{}Buy now']", namespaces);
			Assert.StartsWith("http://", buy.GetAttribute("Tag"));
		}
	}
}
