/*
 * Writes report pages as XAML Canvas markup by handing each control to an adapter chosen by its
 * runtime type. The static constructor registers the filter factory and maps control types to
 * adapter types; FindAdapterType walks a control's base types to the nearest mapping, and
 * GetAdapter hands out one adapter instance per adapter type, created lazily for this filter.
 * Export puts every selected page under a Grid root, while the public ExportPage makes a single
 * page the root Canvas. Both go through the private ExportPage, which sizes and clips the page,
 * rebuilds the bookmark anchors, exports the controls and then the PageText overlay. GetImage
 * renders one control to PNG bytes.
 */
using System.Globalization;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using System;
using System.IO;
using GarteTo.Reporting.Xaml.Export;
using System.Drawing.Imaging;

namespace GarteTo.Reporting.Xaml.Export
{
    public sealed class XamlExportFilter : ExportFilter
    {
		private const string BuyNowLink = @"http://www.vendor.example/PriceList.aspx?lang=en&utm_source=software&utm_medium=trial&utm_campaign=.NETModelKitSuiteInstallation";
		/// <summary>
		/// GetImage scales against this resolution, so dpi 192 doubles the drawing.
		/// </summary>
		public const double RenderedImageDpi = 96d;
        private ExportType _exportType;

		/// <summary>
		/// The value is passed to CreateXamlDocument on each export, so changing it affects later
		/// exports.
		/// </summary>
		public ExportType ExportType
		{
			get { return _exportType; }
			set { _exportType = value;}
		}

		public XamlExportFilter(ExportType exportType)
		{
			_exportType = exportType;
		}

	    /// <summary>
	    /// Without an argument the filter targets Silverlight.
	    /// </summary>
	    public XamlExportFilter()
	    {
		    _exportType = ExportType.Silverlight;
	    }

        public override ExportFilterFactory GetFactory()
        {
            return XamlExportFilterFactory.Factory;
        }

        /// <summary>
        /// Maps control type to adapter type; it is shared by all filters and is only ever added to
        /// or overwritten, never emptied.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<Type, Type> adapters = new System.Collections.Generic.Dictionary<Type, Type>();

        #region Registration

        /// <summary>
        /// Runs before the class is first used, so the built-in mappings exist before any lookup; a
        /// later RegisterAdapter call for the same control type replaces them.
        /// </summary>
        static XamlExportFilter()
        {
            ExportFilters.Add(XamlExportFilterFactory.Factory);

            RegisterAdapter(typeof(TextBox), typeof(TextBoxXamlExAdapter));
            RegisterAdapter(typeof(Shape), typeof(ShapeXamlAdapter));
			RegisterAdapter(typeof(ReportControl), typeof(ReportControlXamlAdapter));
			RegisterAdapter(typeof(Box), typeof(BoxXamlAdapter));
			RegisterAdapter(typeof(AdvancedText), typeof(AdvancedTextXamlAdapter));
			RegisterAdapter(typeof(RichText), typeof(RichTextXamlAdapter));
        }

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Browsable(false)]
		[GarteTo.Framework.ExcludeDocumentation]
		public string PageText { get; set; }

        /// <summary>
        /// Registering a control type that already has an entry replaces its adapter type.
        /// </summary>
        public static void RegisterAdapter(Type controlType, Type adapterType)
        {
            lock (adapters)
            {
                if (adapters.ContainsKey(controlType))
                {
                    adapters[controlType] = adapterType;
                }
                else
                {
                    adapters.Add(controlType, adapterType);
                }
            }
        }

        /// <summary>
        /// Returns the mapping of the most derived registered type: a control derived from TextBox
        /// with no entry of its own gets TextBox's adapter, and one derived only from ReportControl
        /// gets ReportControlXamlAdapter. A type with no registered ancestor reaches object and
        /// throws Exception.
        /// </summary>
        public static Type FindAdapterType(Type type)
        {
            while (type != typeof(object))
            {
                if (adapters.ContainsKey(type))
                {
                    return adapters[type];
                }
                type = type.BaseType;
            }
            throw new Exception();
        }

        #endregion Registration

        #region Adapting

        /// <summary>
        /// Holds one instance per adapter type, keyed by adapter type rather than control type.
        /// </summary>
        private System.Collections.Generic.Dictionary<Type, XamlAdapter> createdAdapters;

        /// <summary>
        /// Instances are created from the registrations present at this filter's first GetAdapter
        /// call, so registration has to happen before that call; adapter types added later get no
        /// instance here.
        /// </summary>
        private void CreateAdapters()
        {
            createdAdapters = new System.Collections.Generic.Dictionary<Type, XamlAdapter>();
            foreach (Type type in adapters.Values)
            {
                XamlAdapter adapter = (XamlAdapter)Activator.CreateInstance(type);
                adapter.AttachExportFilter(this);
                createdAdapters.Add(type, adapter);
            }
        }

        public XamlAdapter GetAdapter(ReportControl control)
        {
            if (createdAdapters == null)
            {
                CreateAdapters();
            }
			// A Box marked ExportAsPictureInXaml uses Box's adapter, whatever its own type maps
			// to.
			if (control is Box && ((Box)control).ExportAsPictureInXaml)
				return createdAdapters[FindAdapterType(typeof(Box))];

			Type adapterType = FindAdapterType(control.GetType());
            return createdAdapters[adapterType];
        }
        #endregion Adapting

        public void Export(Document document, Stream stream, IXamlContext xamlContext)
        {
            // Each page chosen by SelectPages becomes a Canvas child of a single Grid root.
            XmlDocument xamlDocument = XamlBuilder.CreateXamlDocument("Grid", _exportType);
            foreach (Page page in SelectPages(document.Pages))
            {
                XmlElement pageElement = XamlBuilder.CreateChildElement(xamlDocument.DocumentElement, "Canvas");
                ExportPage(pageElement, page, xamlContext, false);
            }
            XamlBuilder.SaveXamlDocument(xamlDocument, stream);
        }

        public void ExportPage(Page page, Stream stream, IXamlContext context)
        {
            // Here the page Canvas is the document root.
            XmlDocument xamlDocument = XamlBuilder.CreateXamlDocument("Canvas",_exportType);
            ExportPage(xamlDocument.DocumentElement, page, context, true);
            XamlBuilder.SaveXamlDocument(xamlDocument, stream);
        }

        /// <summary>
        /// Writing to a file name is not supported.
        /// </summary>
        protected override void ExportDocument(Document document, string fileName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the MIME type of XAML markup.
        /// </summary>
        public override string MimeType
        {
            get { return "application/xaml+xml"; }
        }

        /// <summary>
        /// A page's markup needs an <see cref="IXamlContext"/>, so only Export and ExportPage with a
        /// context write XAML.
        /// </summary>
        protected override void ExportDocument(Document document, Stream stream)
        {
            throw new NotSupportedException();
        }

        private void ExportPage(XmlElement pageElement, Page page, IXamlContext context, bool writeNamespaces)
        {
            pageElement.SetAttribute("Width", XamlBuilder.ConvertInternalUnitToPixel(page.Size.Width));
            pageElement.SetAttribute("Height", XamlBuilder.ConvertInternalUnitToPixel(page.Size.Height));

            // The clip rectangle "0 0 width height" in pixels cuts off anything drawn past the
            // page edges.
            var sbRect = new System.Text.StringBuilder();
            sbRect.Append("0");
            sbRect.Append(" ");
            sbRect.Append("0");
            sbRect.Append(" ");
            sbRect.Append(XamlBuilder.ConvertInternalUnitToPixel(page.Size.Width));
            sbRect.Append(" ");
            sbRect.Append(XamlBuilder.ConvertInternalUnitToPixel(page.Size.Height));

            XmlElement clipElement = XamlBuilder.CreateChildElement(pageElement, string.Format("{0}.{1}", "Canvas", "Clip"));
            XmlElement rectElement = XamlBuilder.CreateChildElement(clipElement, "RectangleGeometry");
            rectElement.SetAttribute("Rect", sbRect.ToString());

            // Anchors are rebuilt from the whole document for each page, before its controls
            // export, so links on this page can resolve bookmarks on any page.
            CreateAnchors(page.Document.Pages);
            // Controls are written in collection order, and later Canvas children draw over
            // earlier ones; the page text comes last so it lies on top.
            foreach (ReportControl control in page.Controls)
            {
                XamlAdapter adapter = GetAdapter(control);
                adapter.ExportReportControl(pageElement, control, context);
            }
            ExportPageText(pageElement, context, page);
        }

        /// <summary>
        /// Does nothing unless PageText is set. Otherwise it adds two 140 × 10 mm boxes at the
        /// page's top-left: the PageText in half-transparent red, aligned left, and a hyperlinked
        /// label in half-transparent blue, underlined and aligned right.
        /// </summary>
        private void ExportPageText(XmlElement pageElement, IXamlContext context, Page page)
        {
            if (!string.IsNullOrEmpty(PageText))
            {
                TextBox textBox1 = new TextBox();
                textBox1.Location = new Vector(0, 0);
                textBox1.Text = PageText;
                textBox1.Size = new Vector(Unit.ToInternalUnit(140, Unit.Millimeter), Unit.ToInternalUnit(10, Unit.Millimeter));
                textBox1.TextFill = new SolidFill(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Red));
                textBox1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                textBox1.Font = new FontDescriptor("Arial", 12);
                TextBox trialText = textBox1;

                TextBox textBox2 = new TextBox();
                textBox2.Location = new Vector(0, 0);
                textBox2.Text = "Buy now";
                textBox2.Hyperlink = BuyNowLink;
                textBox2.TextFill = new SolidFill(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Blue));
                textBox2.Size = new Vector(Unit.ToInternalUnit(140, Unit.Millimeter), Unit.ToInternalUnit(10, Unit.Millimeter));
                textBox2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                textBox2.Font = new FontDescriptor("Arial", 12);
                TextBox trialBuy = textBox2;

                trialBuy.Font.Underline = GarteTo.Framework.Drawing.FontStyleMode.On;

                trialText.Parent = page;
                trialBuy.Parent = page;

                // The link box is exported before the page text, so the page text draws over it
                // where the two meet.
                XamlAdapter adapter = GetAdapter(trialBuy);
                adapter.ExportReportControl(pageElement, trialBuy, context);
                adapter = GetAdapter(trialText);
                adapter.ExportReportControl(pageElement, trialText, context);
            }
        }

        /// <summary>
        /// Связывает все контрол с якорями.
        /// </summary>
        /// <param name="pages">Документ.</param>
        private void CreateAnchors(PageCollection pages)
        {
            // Maps each bookmark to a place string; scanning pages and controls in order, the
            // first control carrying a given bookmark wins.
            anchors = new System.Collections.Generic.Dictionary<string, string>();

            for (int i = 0; i < pages.Count; i++)
            {
                Page page = pages[i];
                foreach (ReportControl contrl in page.Controls)
                {
                    if (!string.IsNullOrEmpty(contrl.Bookmark) && !anchors.ContainsKey(contrl.Bookmark))
                        anchors.Add(contrl.Bookmark, GetPlace(i, contrl));
                }
            }
        }

        /// <summary>
        /// Builds "#page,x,y,width,height" from pixel values in invariant culture, with a
        /// zero-based page index; a control on the first page at pixel (96, 48) sized 200 × 30
        /// gives "#0,96,48,200,30".
        /// </summary>
        private static string GetPlace(int i, ReportControl rc)
        {
            var loc = rc.Location.ConvertUnits(Unit.InternalUnit, Unit.Pixel);
            var size = rc.Size.ConvertUnits(Unit.InternalUnit, Unit.Pixel);
           
            return String.Format(
            CultureInfo.InvariantCulture, "#{0},{1},{2},{3},{4}", i, loc.X, loc.Y, size.Width, size.Height);
        }

        /// <summary>
        /// Returns the place string for a bookmark, or null when none matches; anchors exists only
        /// after a page export has run CreateAnchors.
        /// </summary>
        public string GetAnchorControl(string link)
        {
            if (anchors.ContainsKey(link))
                return anchors[link];
            return null;
        }


        private System.Collections.Generic.Dictionary<string, string> anchors;

		/// <summary>
		/// Exports control to image.
		/// </summary>
		/// <param name="control">Control.</param>
		/// <param name="dpi">Resolution in points per inch.</param>
		/// <returns>Image byte array.</returns>
        public byte[] GetImage(ReportControl control, int dpi)
        {
            System.Drawing.Image image = null;
			// Document units are 1/300 inch, and the bitmap is size / 300 × dpi pixels, so a
			// control 600 units wide at dpi 192 gives 384 pixels. On a 96 dpi bitmap those 600
			// units would cover 192 pixels, and scaling by dpi / 96 = 2 brings them to the same
			// 384.
			double scale = dpi/RenderedImageDpi;
            double imgWidth = (control.Size.Width / 300.0 * dpi);
            double imgHeight = (control.Size.Height / 300.0 * dpi);


#region Bitmap
            System.Drawing.Bitmap bitmap;
            System.Drawing.Graphics graphics;

			// The int casts truncate fractional pixel sizes.
			bitmap = new System.Drawing.Bitmap((int)imgWidth, (int)imgHeight);
            graphics = System.Drawing.Graphics.FromImage(bitmap);
            try
            {
                graphics.PageUnit = System.Drawing.GraphicsUnit.Document;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                graphics.ScaleTransform((float)scale, (float)scale);

                // The control paints at its place on the page; the offset brings it to the bitmap's origin.
                control.Paint(new PaintArguments(graphics, control.Bounds) { Offset = -control.VisualBounds.Location });

            }
            finally
            {
                if (graphics != null)
                    graphics.Dispose();
            }
#endregion

            // The Graphics is already disposed at this point; the bitmap is disposed by the using
            // block after it is saved as PNG.
            image = bitmap;
            if (image != null)
            {
                using (image)
                using (MemoryStream memory = new MemoryStream())
                {
                    image.Save(memory, ImageFormat.Png);
                    return memory.ToArray();
                }
            }
            return null;
        }
    }
}
