using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Serialization;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using Microsoft.ReportingServices.OnDemandReportRendering;
using Xunit;
using Action = Microsoft.ReportingServices.OnDemandReportRendering.Action;
using Image = System.Drawing.Image;
using Rectangle = Microsoft.ReportingServices.OnDemandReportRendering.Rectangle;

namespace GarteTo.ReportingServices.XamlRendering.Tests
{
	/// <summary>
	/// The extension as the report server calls it: a processed report in, the zipped document out.
	/// </summary>
	public class XamlRendererTests
	{
		/// <summary>
		/// Every item is 3 inches wide.
		/// </summary>
		private static T Place<T>(T item, string top, string height) where T : ReportItem
		{
			item.Top = new ReportSize(top);
			item.Height = new ReportSize(height);
			item.Width = new ReportSize("3in");
			return item;
		}

		private static TextBox Text(string name, string top, string text)
		{
			TextBox textBox = Place(new TextBox(name), top, "0.3in");
			Paragraph paragraph = new Paragraph();
			paragraph.TextRuns.Add(new TextRun());
			paragraph.TextRuns[0].Instance.Value = text;
			textBox.Paragraphs.Add(paragraph);
			return textBox;
		}

		/// <summary>
		/// A title, a gauge whose image map has a drill-through area, a map, and notes that start page 2.
		/// </summary>
		private static Report SalesReport()
		{
			Report report = new Report("Sales");
			// One-inch margins put the body canvas at 96, 96 in the page.
			report.Page.TopMargin = report.Page.BottomMargin = report.Page.LeftMargin = report.Page.RightMargin = new ReportSize("1in");
			report.Body.ReportItemCollection.Add(Text("Title", "0in", "Sales 2024"));
			GaugePanel gauge = Place(new GaugePanel("Gauge"), "0.5in", "2in");
			ActionInfoWithDynamicImageMap area = new ActionInfoWithDynamicImageMap();
			area.Actions.Add(new Action { DrillthroughID = "d1" });
			// Area points are percentages of the item: on the 3 x 2 in gauge, which is 288 x 192,
			// a value of 50 gives 144 across and 96 down.
			area.ImageMapAreaInstances.Add(new ImageMapAreaInstance(ImageMapArea.ImageMapAreaShape.Polygon, new float[] { 0, 0, 50, 0, 50, 50 }, "North"));
			gauge.Instance.ImageMaps.Add(area);
			report.Body.ReportItemCollection.Add(gauge);
			report.Body.ReportItemCollection.Add(Place(new Map("Map"), "2.6in", "1in"));
			Rectangle notes = Place(new Rectangle("Notes"), "4in", "1in");
			// An enabled break at the start pushes the notes onto the second page.
			notes.PageBreak = new PageBreak { BreakLocation = PageBreakLocation.Start, Disabled = new ReportBoolProperty(false) };
			notes.ReportItemCollection.Add(Text("Regional", "0in", "Regional notes"));
			report.Body.ReportItemCollection.Add(notes);
			return report;
		}

		private static NameValueCollection DeviceInfo()
		{
			// Sets the trial marks and 85 x 110 thumbnails; the buy link travels Base64-encoded
			// and is written decoded into the page.
			return new NameValueCollection
			{
				{ "IsTrialLicense", "True" },
				{ "TrialLicenseText", "Unregistered viewer" },
				{ "BuyNowLink", Convert.ToBase64String(Encoding.UTF8.GetBytes("http://shop/buy")) },
				{ "ExecutionID", "e1" },
				{ "WCFServiceUrl", "http://svc" },
				{ "GenerateThumbnails", "true" },
				{ "ThumbnailWidth", "85" },
				{ "ThumbnailHeight", "110" }
			};
		}

		private static DocumentEx Render(Report report, NameValueCollection deviceInfo)
		{
			MemoryStream result = new MemoryStream();
			Hashtable properties = new Hashtable();
			// Render returns false; every stream it asks for is this one buffer, which ends up
			// holding the gzipped serialized document.
			Assert.False(new XamlRenderer().Render(report, new NameValueCollection(), deviceInfo, new NameValueCollection(), ref properties,
				(name, extension, encoding, mimeType, willSeek, operation) => result));
			using (GZipStream zip = new GZipStream(new MemoryStream(result.ToArray()), CompressionMode.Decompress))
			{
				return (DocumentEx)new XmlSerializer(typeof(DocumentEx)).Deserialize(zip);
			}
		}

		private static string Page(DocumentEx document, int index)
		{
			return Encoding.UTF8.GetString(document.Pages[index].XamlPage);
		}

		[Fact]
		public void ReportIsWrittenAsXamlPagesWithThumbnailsAndImageResources()
		{
			DocumentEx document = Render(SalesReport(), DeviceInfo());

			Assert.Equal(DocumentExTypeEnum.Report, document.DocumentType);
			Assert.Equal(2, document.Pages.Count);
			string first = Page(document, 0);
			Assert.StartsWith("<Canvas Width=\"816\" Height=\"1056\"><Canvas Canvas.Left=\"96\" Canvas.Top=\"96\">", first);
			Assert.Contains(">Sales 2024</Run>", first);
			Assert.DoesNotContain("Regional notes", first);
			// The gauge's picture is a resource the viewers load from the service; its image map area drills through.
			Assert.True(document.IsResourceExist("G_Gauge_1"));
			// The address is built from WCFServiceUrl, the execution id and the resource id, with
			// the ampersands escaped.
			Assert.Contains("Source=\"http://svc/rest/GetImageStream?id=e1&amp;resourceId=G_Gauge_1&amp;guid=", first);
			Assert.Contains("local:ActionInfo.Value=\"report:d1\" ToolTipService.ToolTip=\"North\" Data=\"M0,0 L144,0 L144,96  z\"", first);
			// Maps are written by the adapter of the R2 assembly.
			Assert.True(document.IsResourceExist("M_Map_1"));
			Assert.Contains(">Unregistered viewer</TextBlock>", first);
			Assert.Contains("local:ActionInfo.Value=\"http://shop/buy\">Buy now</TextBlock>", first);

			// The notes start the second page, at its top.
			string second = Page(document, 1);
			// Although the notes sit 4 inches down, on their own page they are placed at the top
			// of the body.
			Assert.Contains("<Canvas Canvas.Left=\"96\" Canvas.Top=\"96\"><Border Canvas.Left=\"0\" Canvas.Top=\"0\"", second);
			Assert.Contains(">Regional notes</Run>", second);
			using (Image thumbnail = Image.FromStream(new MemoryStream(document.Pages[1].Thumbnail)))
			{
				Assert.Equal(new Size(85, 110), thumbnail.Size);
			}
		}

		[Fact]
		public void AFailureWhileRenderingGivesTheErrorDocument()
		{
			NameValueCollection deviceInfo = DeviceInfo();
			// Without IsTrialLicense the render fails with ArgumentNullException; instead of
			// throwing, the renderer answers with an error document whose first page names the
			// exception.
			deviceInfo.Remove("IsTrialLicense");
			DocumentEx document = Render(SalesReport(), deviceInfo);

			Assert.Equal(DocumentExTypeEnum.Error, document.DocumentType);
			Assert.Contains("ArgumentNullException", Page(document, 0));
		}

		[Fact]
		public void StreamOfAnItemIsItsPicture()
		{
			MemoryStream result = new MemoryStream();
			Hashtable properties = new Hashtable();
			new XamlRenderer().RenderStream("Gauge", SalesReport(), new NameValueCollection(), DeviceInfo(), new NameValueCollection(), ref properties,
				(name, extension, encoding, mimeType, willSeek, operation) => result);

			using (Image picture = Image.FromStream(new MemoryStream(result.ToArray())))
			{
				// 3 x 2 in at 96 per inch is 288 x 192 pixels.
				Assert.Equal(new Size(288, 192), picture.Size);
			}
		}

		[Fact]
		public void StreamOfAMissingItemIsRegisteredEmpty()
		{
			MemoryStream result = null;
			Hashtable properties = new Hashtable();
			new XamlRenderer().RenderStream("Missing", SalesReport(), new NameValueCollection(), DeviceInfo(), new NameValueCollection(), ref properties,
				(name, extension, encoding, mimeType, willSeek, operation) => result = new MemoryStream());

			Assert.Equal(0, result.Length);
		}
	}
}
