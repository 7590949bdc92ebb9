/*
 * Implements a Reporting Services rendering extension that turns a report into an XML-serialized
 * DocumentEx of XAML pages, packed into a registered zip stream. Render lays the report out twice
 * with the same ModelWriter. MockWriteReport throws away the XAML output and only counts pages;
 * WriteReport then writes the real pages and passes that count to SetPage as the total. Thumbnails
 * are drawn from the model pages before the document is serialized and packed. Any exception on
 * this path is written to the same stream as an error document instead. RenderStream separately
 * serves one chart, gauge panel, map or image of the report, looked up by stream name.
 */
using GarteTo.ReportingServices.XamlRendering.XamlAdapters;

namespace GarteTo.ReportingServices.XamlRendering
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    using System.Collections;

    using System.Text;

    using System.Drawing.Imaging;
    using System.Reflection;
    using System.Drawing.Drawing2D;
    using Microsoft.ReportingServices.Interfaces;

    using Microsoft.ReportingServices.OnDemandReportRendering;

    using GarteTo.ReportingServices.Viewer.ExtensionLink;
    using GarteTo.ReportingServices.XamlRendering.Utilities;
    using GarteTo.ReportingServices.XamlRendering.ModelWriting;

    using GarteTo.ReportingServices.XamlRendering.ThumbnailModel;


    public class XamlRenderer : IRenderingExtension
    {
        /// <summary>
        /// The extension starts with the parts of the report server version it is installed for.
        /// </summary>
        static XamlRenderer()
        {
            // The static constructor runs once, before the first instance is created or any static
            // member is used, so this initialization precedes every Render call.
            new RenderingExtensionManager().Init();
        }

        public void GetRenderingResource(CreateAndRegisterStream createAndRegisterStreamCallback, NameValueCollection deviceInfo)
        {
        }

        /// <summary>
        /// Returns false in every case; all output goes into the stream created at the start.
        /// </summary>
        public bool Render(Report report, NameValueCollection reportServerParameters, NameValueCollection deviceInfo,
                           NameValueCollection clientCapabilities, ref Hashtable renderProperties,
                           CreateAndRegisterStream createAndRegisterStream)
        {
            // The stream is created outside the try block so the error path can write into the
            // same stream.
            var reportStream = createAndRegisterStream(report.Name, "zip", Encoding.UTF8, "application/zip", false, StreamOper.CreateAndRegister);

            try
            {
                // The document keeps the full page size in pixels, and the four margins are stored
                // separately, also converted with XamlWriter.ToPixels.
                var document = new DocumentEx(report.Name, (float)XamlWriter.ToPixels(report.Page.PageWidth), (float)XamlWriter.ToPixels(report.Page.PageHeight));
                {
                    document.DocumentInfo.MarginBottom = XamlWriter.ToPixels(report.Page.BottomMargin);
                    document.DocumentInfo.MarginTop = XamlWriter.ToPixels(report.Page.TopMargin);
                    document.DocumentInfo.MarginLeft = XamlWriter.ToPixels(report.Page.LeftMargin);
                    document.DocumentInfo.MarginRight = XamlWriter.ToPixels(report.Page.RightMargin);
                }
                var context = new Context(report);
                var writer = new XamlWriter(new DeviceInfo(deviceInfo), document, report.Instance.Language);
                var modelWriter = new ModelWriter(new TextBoxMesureTool(), new ImageMesureTool(writer.Document));

                // trial license
                bool isTrialLicense = Boolean.Parse(deviceInfo["IsTrialLicense"]);

                int totalPage = -1;
                // If the counting pass lays out 7 pages, the real pass calls SetPage(n, 7) for
                // each page n.
                totalPage = MockWriteReport(context, writer, modelWriter, report, 1, isTrialLicense);
                WriteReport(context, writer, modelWriter, report, totalPage, isTrialLicense);

                // Thumbnail i is drawn from modelWriter.Pages[i], so the model pages must line up
                // with the document pages; WriteReport resets the model writer before its pass for
                // this reason.
                DrawThumbnails(writer.Document, writer.DeviceInfo, modelWriter.Pages, document.Resources);

                SerializeDocument(reportStream, writer.Document);
            }
            catch (Exception ex)
            {
                WriteErrorDocument(report, reportStream, ex);
            }

            return false;
        }

        /// <summary>
        /// Does nothing unless the device info asks for thumbnails. Otherwise it draws each
        /// document page's thumbnail at ThumbnailSize from the model page with the same index,
        /// using the document resources for images.
        /// </summary>
        void DrawThumbnails(DocumentEx document, DeviceInfo deviceInfo, List<PageModel> thumbnailPages, SerializeableDictionary<string, ResourceEx> resources)
        {
            if (!deviceInfo.GenerateThumbnails)
            {
                return;
            }

            for (int i = 0; i < document.Pages.Count; i++)
            {
                document.Pages[i].Thumbnail = ThumbnailDrawingUtils.DrawPage(thumbnailPages[i],
                    deviceInfo.ThumbnailSize, resources);
            }
        }

        /// <summary>
        /// Serializes the whole DocumentEx to UTF-8 XML in memory and hands the bytes to
        /// PackagingUtility.PackBytes, which writes them into the target stream. CheckCharacters =
        /// false turns off the writer's check for characters outside the allowed XML range.
        /// </summary>
        static void SerializeDocument(Stream stream, DocumentEx document)
        {
            var xmlWriterSettings = new XmlWriterSettings { Encoding = Encoding.UTF8, CheckCharacters = false };
            using (var memoryStream = new MemoryStream())
            {
                // The XmlWriter is disposed before memoryStream is read, so all of its buffered
                // output is flushed into the memory stream first.
                using (var xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings))
                {
                    var serializer = new XmlSerializer(typeof(DocumentEx));
                    serializer.Serialize(xmlWriter, document);
                }

                memoryStream.Position = 0;
                PackagingUtility.PackBytes(stream, memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Builds a document of type Error whose page at index 0 holds the exception text
        /// (ex.ToString() as UTF-8 bytes) where XAML would normally go, then serializes it the same
        /// way as a normal document.
        /// </summary>
        void WriteErrorDocument(Report report, Stream stream, Exception ex)
        {
            var document = new DocumentEx(report.Name, (float)XamlWriter.ToPixels(report.Page.PageWidth),
                (float)XamlWriter.ToPixels(report.Page.PageHeight)) { DocumentType = DocumentExTypeEnum.Error };
            {
                document.Pages[0] = new PageInfoEx() { DocumentId = document.DocumentId, PageNumber = 0, XamlPage = Encoding.UTF8.GetBytes(ex.ToString()) };
            }
            // Writing restarts at the beginning of the stream, so the error package begins where
            // the failed output began; this requires a seekable stream.
            stream.Position = 0;
            SerializeDocument(stream, document);
        }

        /// <summary>
        /// SearchUtility finds the report item named by streamName. Charts and gauge panels are
        /// rendered to PNG, while Image items return their stored ImageData unchanged, which is
        /// still registered as image/png. If nothing matches, an empty stream is still registered
        /// under that name.
        /// </summary>
        public bool RenderStream(string streamName, Report report, NameValueCollection reportServerParameters, NameValueCollection deviceInfo,
            NameValueCollection clientCapabilities, ref Hashtable renderProperties, CreateAndRegisterStream createAndRegisterStream)
        {
            var document = new DocumentEx(report.Name, (float)XamlWriter.ToPixels(report.Page.PageWidth), (float)XamlWriter.ToPixels(report.Page.PageHeight));
            var writer = new XamlWriter(new DeviceInfo(deviceInfo), document, report.Instance.Language);

            Stream imageStream = null;
            byte[] imageBytes = null;

            SearchUtility searchUtility = new SearchUtility();
            ReportItem reportItem = searchUtility.FindElement(streamName, report);
            if (reportItem is Chart)
            {
                imageStream = ((reportItem as Chart).Instance as ChartInstance).GetImage(DynamicImageInstance.ImageType.PNG);
                imageBytes = XamlWriter.GetImageData(imageStream);
            }
            
            if (reportItem is GaugePanel)
            {
                imageStream = ((reportItem as GaugePanel).Instance as GaugePanelInstance).GetImage(DynamicImageInstance.ImageType.PNG);
                imageBytes = XamlWriter.GetImageData(imageStream);
            }
            
            // Image resolves to the report item type from OnDemandReportRendering, because
            // System.Drawing itself is not imported in this file.
            if (reportItem is Image)
            {
                imageBytes = ((reportItem as Image).Instance as ImageInstance).ImageData;
            }

            // Maps are recognized by their full type name, and reflection finds a GetImage
            // overload whose only parameter is an ImageType; the first such overload is invoked
            // with PNG. If no overload matches, imageStream stays null.
            if (reportItem != null && reportItem.GetType().FullName == "Microsoft.ReportingServices.OnDemandReportRendering.Map")
            {
                foreach (MethodInfo info in reportItem.Instance.GetType().GetMethods())
                {
                    if (info.Name == "GetImage" && info.GetParameters().Length == 1 &&
                        info.GetParameters()[0].ParameterType == typeof(DynamicImageInstance.ImageType))
                    {
                        imageStream = info.Invoke(reportItem.Instance, new object[] { DynamicImageInstance.ImageType.PNG }) as Stream;
                        break;
                    }
                }

                imageBytes = XamlWriter.GetImageData(imageStream);
            }

            var mimeType = "image/png";
            var stream = createAndRegisterStream(streamName, string.Empty, Encoding.UTF8, mimeType, false,
                StreamOper.CreateAndRegister);
            // When no item matched or it had no data, nothing is written and the registered stream
            // stays empty.
            if (imageBytes != null)
            {
                stream.Write(imageBytes, 0, imageBytes.Length);
            }
            return false;
        }

        #region IExtension Members

        /// <summary>
        /// The display name this extension reports to the report server.
        /// </summary>
        string IExtension.LocalizedName
        {
            get
            {
                return "Silverlight";
            }
        }

        void IExtension.SetConfiguration(string configuration)
        {
        }

        #endregion

        /// <summary>
        /// Resets the model writer and lays out pages until the adapter reports that nothing is
        /// left. For each page it starts a XAML page and opens a model page with the printable
        /// width and the page background color. It then sets the page number and total, writes the
        /// content, adds the trial message if needed, and closes the page.
        /// </summary>
        private void WriteReport(Context context, XamlWriter writer, ModelWriter modelWriter, 
            Report report, int totalPage, bool isTrialLicense)
        {
            writer.Document.DocumentMap.IsMock = false;
            var reportAdapter = new ReportAdapter(report);
            var positionInContainer = new CellInfo(0, 0);
            context = new Context(context, new PageInfo(0, ReportSize.FromMillimeters(0d), true), positionInContainer);

            int cnt = 0;
            modelWriter.Reset();
            while (reportAdapter.CanWrite(context))
            {
                cnt++;
                writer.WriteStartPage();
                // Width is the page width minus both side margins: a 210 mm page with 20 mm
                // margins gives 170 mm, while the height is the full page height.
                modelWriter.NewPage(ReportSize.FromMillimeters(report.Page.PageWidth.ToMillimeters() - report.Page.LeftMargin.ToMillimeters() - report.Page.RightMargin.ToMillimeters()),
                    report.Page.PageHeight, report.Page.Style.BackgroundColor.Value.ToString());

                // A negative totalPage makes the current page number stand in as the total; Render
                // passes the counting pass result, which is never negative.
                report.SetPage(cnt, totalPage < 0 ? cnt : totalPage);
                reportAdapter.Write(writer, modelWriter, context);

                // writing trial license message if necessary
                if (isTrialLicense)
                {
                    WriteTrialMessage(writer);
                }

                // Each iteration builds a new Context from the previous one with page index cnt,
                // and the next CanWrite call evaluates that new context.
                context = new Context(context, new PageInfo(cnt, ReportSize.FromMillimeters(0d), true), positionInContainer);
                // WriteEndPage takes a zero-based index, so page 1 is closed as 0.
                writer.WriteEndPage(cnt - 1);
            }
        }

        /// <summary>
        /// Counting pass. It marks the document map and the model writer as mock and writes through
        /// a XamlWriter copy whose XML goes to Stream.Null, returning the number of pages laid out.
        /// Pages get a Transparent background, and SetPage receives cnt as both page and total
        /// because the real total is not known yet. Mock mode is left and IsMock cleared before the
        /// count is returned.
        /// </summary>
        private int MockWriteReport(Context context, XamlWriter baseWriter, ModelWriter modelWriter, Report report,  
            int totalPage, bool isTrialLicense)
        {
            baseWriter.Document.DocumentMap.IsMock = true;
            modelWriter.EnterMockMode();

            var writer = new XamlWriter(baseWriter, true);
            writer.Writer = new XmlTextWriter(Stream.Null, Encoding.UTF8);

            var reportAdapter = new ReportAdapter(report);
            var positionInContainer = new CellInfo(0, 0);
            context = new Context(context, new PageInfo(0, ReportSize.FromMillimeters(0d), true), positionInContainer);

            int cnt = 0;
            while (reportAdapter.CanWrite(context))
            {
                cnt++;
                // Each page gets a new XmlTextWriter on Stream.Null, so every page's discarded
                // XAML starts from fresh writer state.
                writer.Writer = new XmlTextWriter(Stream.Null, Encoding.UTF8);
                modelWriter.NewPage(ReportSize.FromMillimeters(report.Page.PageWidth.ToMillimeters() - report.Page.LeftMargin.ToMillimeters() - report.Page.RightMargin.ToMillimeters()),
                    report.Page.PageHeight, "Transparent");

                report.SetPage(cnt, cnt);
                reportAdapter.Write(writer, modelWriter, context);

                // writing trial license message if necessary
                if (isTrialLicense)
                {
                    WriteTrialMessage(writer);
                }

                context = new Context(context, new PageInfo(cnt, ReportSize.FromMillimeters(0d), true), positionInContainer);
                writer.WriteEndPage(cnt - 1);
            }

            modelWriter.LeaveMockMode();
            baseWriter.Document.DocumentMap.IsMock = false;

            return cnt;
        }

        /// <summary>
        /// Writes a Canvas holding a horizontal StackPanel with two TextBlocks. The first shows
        /// DeviceInfo.TrialLicenseText in red at size 14 with a 70 left margin. The second shows an
        /// underlined blue "Buy now" whose local:ActionInfo.Value is DeviceInfo.BuyNowLink. Each
        /// WriteStartElement is matched by a WriteEndElement, innermost element first.
        /// </summary>
        private static void WriteTrialMessage(XamlWriter w)
        {
            w.WriteStartElement("Canvas");
            w.WriteStartElement("StackPanel");
            w.WriteAttributeString("Orientation", "Horizontal");
            w.WriteStartElement("TextBlock");
            w.WriteAttributeString("Foreground", "Red");
            w.WriteAttributeString("Margin", "70, 5,0,0");
            w.WriteAttributeString("FontSize", "14");
            w.WriteString(w.DeviceInfo.TrialLicenseText);
            w.WriteEndElement();
            w.WriteStartElement("TextBlock");
            w.WriteAttributeString("Foreground", "Blue");
            w.WriteAttributeString("Margin", "5, 5");
            w.WriteAttributeString("FontSize", "14");
            w.WriteAttributeString("TextDecorations", "Underline");
            w.WriteAttributeString("local:ActionInfo.Value", w.DeviceInfo.BuyNowLink);
            w.WriteString("Buy now");
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }
}
