using System;
using System.Collections;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Imaging;

using GarteTo.Instrumentation.Model;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Drawing;

using GarteTo.Framework;

using GarteTo.Charts.Web.Design;
using System.IO;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Utilities;

using WinForms = System.Windows.Forms;

using GarteTo.Writers.Flash;
using GarteTo.Writers.Svg;

namespace GarteTo.Charts.Web
{
	/// <summary>
	/// ASP.NET control that renders a chart as an image, SVG or Flash object. Rendering writes the
	/// HTML tag and caches the encoded bytes under a new GUID. That tag's URL points back to the
	/// same page with an image_guid query value. On that second request, Page_Init finds the cached
	/// bytes and replaces the whole response with them. In design mode the bytes go to a temporary
	/// file instead. The chart can be set directly, loaded from serialized ChartData, or filled
	/// with data through data binding.
	/// </summary>
	[LicenseProvider(typeof(ChartWebLicenseProvider))]
	[ToolboxData("<{0}:WebChartViewer runat=server></{0}:WebChartViewer>")]
	[System.Drawing.ToolboxBitmap(typeof(WebChartViewer))]
	[Designer(typeof(WebChartViewerDesigner))]
	[LicenseOption("Chart.Web")]
	public class WebChartViewer : DataBoundControl
	{
		[Serializable]
		private class ImageInfo
		{
			private byte[] buffer;
			private string contentType;

			public byte[] Buffer
			{
				get { return buffer; }
			}

			public string ContentType
			{
				get { return contentType; }
			}

			private ImageInfo()
			{
			}

			public ImageInfo(byte[] buffer, string contentType)
			{
				this.buffer = buffer;
				this.contentType = contentType;
			}
		}

		/// <summary>
		/// Static, so one license result is shared by every viewer instance and by derived viewers
		/// in the process.
		/// </summary>
		private static GarteToLicense license = null;
		private static object syncLicense = new object();

		private Chart chart;
		private PictureFormat pictureFormat;

		public WebChartViewer()
			: this(typeof(WebChartViewer))
		{
		}

		private byte jpegQuality = 75;

		/// <summary>
		/// Derived viewers pass their own type, so validation reads that type's license attributes.
		/// License failures are swallowed; the control still works but renders as a trial.
		/// </summary>
		internal WebChartViewer(Type type)
		{
			new FlashWriter(null);
			new SvgWriter(null);

			try
			{
				ValidateLicense(type);
			}
			catch (LicenseException) {}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Chart Chart
		{
			get 
			{
				// Created on demand, so Chart never returns null, even after ChartData is cleared.
				if (chart == null)
					chart = new Chart();

				return chart; 
			}
			set 
			{
				if (chart != value)
					chart = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		[ExcludeDocumentation]
		public string ChartData
		{
			// Serialized chart text is encoded before it is stored in page markup; an empty result
			// is left as it is.
			get
			{
				string res = SerializeChart();

				if (res.Length > 0)
					res = EncodingUtilities.EncodeString(res);

				return res;
			}
			set
			{
				// Null or empty input drops the chart, and the next Chart read creates a blank
				// one.
				if (value == null || value == string.Empty)
				{
					chart = null;
					return;
				}

				// A leading '{' marks encoded text; other input is read as raw serialized text.
				if (value[0] == '{')
					value = EncodingUtilities.DecodeString(value);

				chart = (Chart)XSerializationManager.Read(new StringReader(value));
			}
		}
		
		[ExcludeDocumentation]
		public string SerializeChart()
		{
			if (Chart != null)
			{
				StringWriter stringWriter = new StringWriter();
				XSerializationManager.Write(Chart, stringWriter);

				return stringWriter.GetStringBuilder().ToString();
			}
			else
				return string.Empty;
		}

		[Category("Instrument")]
		[DefaultValue(PictureFormat.Jpeg)]
		public PictureFormat PictureFormat
		{
			get { return pictureFormat; }
			set { pictureFormat = value; }
		}

		[Category("Instrument")]
		[DefaultValue((byte)75)]
		public byte JpegQuality
		{
			get { return jpegQuality; }
			set { jpegQuality = value; }
		}

		/// <summary>
		/// Double-checked lock on the shared license. The caller that performs the first validation
		/// skips the provider check below. Every other caller, and every later instance, runs
		/// GarteToLicenseProvider.ValidateLicense on the stored result. A LicenseException leaves
		/// license null, which IsTrialLicence treats as trial.
		/// </summary>
		private void ValidateLicense(System.Type type)
		{
			bool licenseAlreadySet = true;
			bool flag;

			if (license == null) 
			{
				object tmployee = null;
				flag = false;

				try
				{
					System.Threading.Monitor.Enter(tmployee = syncLicense, ref flag);
					if (license == null) 
					{
						try 
						{
							licenseAlreadySet = false;
							license = (GarteToLicense)LicenseManager.Validate(type, this);
						} 
						catch (LicenseException) { }
					}
				}
				finally
				{
					if (flag) System.Threading.Monitor.Exit(tmployee);
				}
				
			}

			if (licenseAlreadySet)
				GarteToLicenseProvider.ValidateLicense(license, typeof(WebChartViewer));
		}

		[Browsable(false)]
		[ExcludeDocumentation]
		internal bool IsTrialLicence
		{
			get
			{
				// Trial when validation failed (null), when the license is marked trial, or when
				// it has expired for this viewer type.
				return ((license == null) || license.IsTrial || license.IsExpire(typeof(WebChartViewer)));
			}
		}

		[DefaultValue("")]
		[Browsable(false)]
		[ExcludeDocumentation]
		public string StringRegKey
		{
			// Reads always give an empty string and writes are discarded, so the property exists
			// only to be named in change notifications.
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		WinForms.Timer timer;

		/// <summary>
		/// Design-time only. An invalid key is checked to update the shared license, and a
		/// one-second timer then defers the change notification.
		/// </summary>
		private void SetRegKey(string newRegKey)
		{
			if (DesignMode)
			{
				if (!LicensingUtilities.ValidRegKey(license, newRegKey))
				{
					license = LicensingUtilities.CheckRegKey(license, newRegKey);

					timer = new WinForms.Timer();
					timer.Interval = 1000;
					timer.Tick += new EventHandler(timer_Tick);
					timer.Enabled = true;
				}
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// Disabled first so the notification fires once per started timer.
			timer.Enabled = false;

			if (Site != null && Site.DesignMode)
			{
				IComponentChangeService cs = (IComponentChangeService)Site.GetService(typeof(IComponentChangeService));
				if (cs != null)
				{
					// Old and new values are the same empty string; the call only marks the
					// component as modified.
					cs.OnComponentChanged(this,
						TypeDescriptor.GetProperties(this)["StringRegKey"],
						StringRegKey, StringRegKey);
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// The image-serving hook is wired only at run time, because design mode has no request
			// to answer.
			if (!DesignMode)
			{
				Page.Init += new EventHandler(Page_Init);
			}
		}

		private void Page_Init(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				// A request carrying image_guid is the browser fetching an image rendered earlier.
				// If the cache entry is gone, nothing happens and the page renders normally.
				string guid = Page.Request.QueryString["image_guid"];
				if (guid != null)
				{
					object cachedData = Page.Cache.Get(guid);

					if (cachedData != null)
						OutputAsImage((ImageInfo)cachedData);
				}
			}
		}

		private void OutputAsImage(ImageInfo imageInfo)
		{
			// Clears any page output and headers so the response holds only the image bytes.
			// Response.End then stops the rest of the page lifecycle.
			Page.Response.Buffer = true;
			Page.Response.ClearContent();
			Page.Response.ClearHeaders();

			Page.Response.ContentType = imageInfo.ContentType;
			Page.Response.BinaryWrite(imageInfo.Buffer);
			Page.Response.End();
		}

		protected override void PerformDataBinding(System.Collections.IEnumerable data)
		{
			// Bound data replaces the chart's data context on each binding pass.
			Chart.DataContext = new AspDataContext(data);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			string filePath = "";

			// fix chart size
			double width = Width.IsEmpty || Width.Value <= 0 ?
				Chart.Size.Width :
				GarteTo.Framework.Drawing.Unit.Convert(Width.Value, GarteTo.Framework.Drawing.Unit.Pixel, GarteTo.Framework.Drawing.Unit.InternalUnit);
			// Same rule as width: an empty or non-positive control size keeps the chart's own
			// size; otherwise the pixel value is converted to internal units.
			double height = Height.IsEmpty || Height.Value <= 0 ?
				Chart.Size.Height :
				GarteTo.Framework.Drawing.Unit.Convert(Height.Value, GarteTo.Framework.Drawing.Unit.Pixel, GarteTo.Framework.Drawing.Unit.InternalUnit);
			Chart.Size = new Vector(width, height);

			// Recalculated after resizing so layout matches the new size before the image is
			// drawn.
			Chart.Recalculate();

			if (DesignMode)
			{
				filePath = Path.GetTempFileName();
				ImageInfo info;

				// The designer surface can only show raster images here, so PNG, SVG and Flash
				// preview as JPEG at quality 75.
				if ((pictureFormat == PictureFormat.Bmp) ||
					(pictureFormat == PictureFormat.Gif) ||
					(pictureFormat == PictureFormat.Jpeg))
					info = WriteHtmlImage(writer, PictureFormat, JpegQuality, filePath, IsTrialLicence);
				else
					info = WriteHtmlImage(writer, PictureFormat.Jpeg, 75, filePath, IsTrialLicence);

				// The tag already points at this temporary path; the bytes are written there
				// afterwards so the design surface can load them.
				using (FileStream stream = new FileStream(filePath, FileMode.Create))
				{
					stream.Write(info.Buffer, 0, info.Buffer.Length);
				}
			}
			else
			{
				Guid guid = Guid.NewGuid();
				// URL is this page's path with its query string dropped, plus the GUID. Page_Init
				// answers that request from the cache.
				filePath = Page.Request.Url.GetLeftPart(UriPartial.Path) + "?image_guid=" + guid.ToString();
				ImageInfo info = WriteHtmlImage(writer, PictureFormat, JpegQuality, filePath, IsTrialLicence);
				// Inserted with no expiry arguments, so the entry's lifetime is left to the
				// cache's own defaults and memory pressure.
				Page.Cache.Insert(guid.ToString(), info);
			}
		}

		private void WriteImageTag(HtmlTextWriter writer, string imageUrl)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Src, imageUrl);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}

		private void WriteSvgImage(HtmlTextWriter writer, string imageUrl)
		{
			writer.WriteLine(string.Format("<object codebase='http://www.adobe.com/svg/viewer/install/' data='{0}'", imageUrl));
			writer.Write(" width='100%' height='100%' type='image/svg+xml'>");
			writer.WriteLine("</object>");
		}

		private void WriteFlashImage(HtmlTextWriter writer, string imageUrl)
		{
			writer.WriteLine("<object classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000'");
			writer.Write(" codebase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,0,0' width='100%' height='100%'>");
			writer.WriteLine(string.Format("<param name='movie' value='{0}' />", imageUrl));
			writer.WriteLine("</object>");
		}

		/// <summary>
		/// Renders the chart to a bitmap at 96 DPI, adds the trial caption if needed, and encodes
		/// it in the requested format while writing the matching HTML tag. Returns the bytes and
		/// MIME type. SVG and Flash output is produced directly from the chart rather than from the
		/// bitmap, so the caption appears only in raster formats.
		/// </summary>
		private ImageInfo WriteHtmlImage(HtmlTextWriter writer, PictureFormat format, int quality, string url, bool isTrial)
		{
			// Before save produce trialing.
			System.Drawing.Image image = Chart.CreateImage(96);

			if (isTrial)
			{
				using (Graphics g = Graphics.FromImage(image))
				{
					using (StringFormat sf = new StringFormat())
					{
						sf.Alignment = StringAlignment.Center;
						sf.LineAlignment = StringAlignment.Center;

						using (SolidBrush sb = new SolidBrush(Color.FromArgb(128, Color.Magenta)))
						{
							// Half-transparent magenta caption drawn centred on the image.
							g.DrawString("Trial", new Font("Arial", 25), sb, image.Width / 2, image.Height / 2, sf);
						}
					}
				}
			}

			ImageInfo info;
			using (MemoryStream outputStream = new MemoryStream())
			{
				string mime = "";
				switch (format)
				{
					case PictureFormat.Bmp:
						image.Save(outputStream, ImageFormat.Bmp);
						mime = "image/bmp";
						WriteImageTag(writer, url);
						break;
					case PictureFormat.Gif:
						image.Save(outputStream, ImageFormat.Gif);
						mime = "image/gif";
						WriteImageTag(writer, url);
						break;
					case PictureFormat.Png:
						image.Save(outputStream, ImageFormat.Png);
						mime = "image/png";
						WriteImageTag(writer, url);
						break;
					case PictureFormat.Jpeg:
						// JPEG is saved through the codec found by MIME type so the quality
						// setting can be passed as an encoder parameter.
						ImageCodecInfo info_ = GetEncoderInfo("image/jpeg");
						EncoderParameter eqp = new EncoderParameter(Encoder.Quality, quality);
						EncoderParameters ep = new EncoderParameters(1);
						ep.Param[0] = eqp;
						image.Save(outputStream, info_, ep);
						mime = "image/jpeg";
						WriteImageTag(writer, url);
						break;
					case PictureFormat.Svg:
						chart.SaveAsImage(outputStream, PictureFormat.Svg);
						mime = "image/svg+xml";
						WriteSvgImage(writer, url);
						break;
					case PictureFormat.Flash:
						chart.SaveAsImage(outputStream, PictureFormat.Flash);
						mime = "application/x-shockwave-flash";
						WriteFlashImage(writer, url);
						break;
					default:
						// Any other format value throws instead of producing an empty image.
						throw ExceptionBuilder.NotImplementedFor(format.ToString());
				}
				info = new ImageInfo(outputStream.ToArray(), mime);
			}

			return info;
		}

		/// <summary>
		/// Linear search over the installed encoders; returns null when no encoder has that MIME
		/// type.
		/// </summary>
		ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			int j;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for (j = 0; j < encoders.Length; ++j)
			{
				if (encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}
	}
}
