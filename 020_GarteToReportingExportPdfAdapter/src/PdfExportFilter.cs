using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Attribute;
using GarteTo.Reporting.Export.Pdf.Adapters;
using GarteTo.Writers.Pdf;

namespace GarteTo.Reporting.Export.Pdf
{
	/// <summary>
	/// Exports the pages of a rendered document to PDF: each page becomes a PDF page of its size,
	/// each visible control is drawn by the adapter registered for its type.
	/// </summary>
	[ToolboxBitmap(typeof(PdfExportFilter))]
	public class PdfExportFilter : ExportFilter
	{
		private const string PdfMimeType = "application/pdf";
		private static Hashtable AdaptersTypes = new Hashtable();

		/// <summary>
		/// Registers the factory and the built-in adapters once per process.
		/// </summary>
		static PdfExportFilter()
		{
			ExportFilters.Add(PdfExportFilterFactory.Factory);
			RegisterAdapter(typeof(ReportControl), typeof(ReportControlPdfAdapter));
			RegisterAdapter(typeof(Box), typeof(BoxPdfAdapter));
			RegisterAdapter(typeof(GarteTo.Reporting.DOM.TextBox), typeof(TextBoxPdfAdapter));
			RegisterAdapter(typeof(AdvancedText), typeof(AdvancedTextPdfAdapter));
			RegisterAdapter(typeof(Picture), typeof(PicturePdfAdapter));
			RegisterAdapter(typeof(Shape), typeof(ShapePdfAdapter));
			RegisterAdapter(typeof(RichText), typeof(RichTextPdfAdapter));
			// Boxes that paint their own content go as pictures, as the HTML export takes them.
			RegisterAdapter(typeof(BarCode), typeof(ReportControlPdfAdapter));
			RegisterAdapter(typeof(WinFormsControl), typeof(ReportControlPdfAdapter));
		}

		public PdfExportFilter() {}

		public PdfExportFilter(IContainer container)
		{
			container.Add(this);
		}

		public override string MimeType
		{
			get { return PdfMimeType; }
		}

		public override ExportFilterFactory GetFactory()
		{
			return PdfExportFilterFactory.Factory;
		}

		private bool embedFonts = true;
		private bool embedPrivateCharacters = true;
		private bool compress;
		private bool keepOriginalImageResolutionAndQuality = true;
		private int imageQuality = 75;
		private int imageResolution = 96;
		private bool reuseImage = true;
		private bool addPrintingScript;
		private SecurityLevel securityLevel = SecurityLevel.None;
		private string userPassword = string.Empty;
		private string changePermissionsPassword = string.Empty;
		private bool allowPrinting;
		private bool allowChangingDocument;
		private bool allowCopyingContent;
		private bool allowCommenting;

		/// <summary>
		/// Gets or sets whether the fonts are embedded as subsets.
		/// </summary>
		[DefaultValue(true), ExportOption("EmbedFonts"), Category("Filter Options")]
		public bool EmbedFonts
		{
			get { return embedFonts; }
			set { embedFonts = value; }
		}

		/// <summary>
		/// Gets or sets whether characters of the private use area get their glyphs in the subsets.
		/// </summary>
		[DefaultValue(true), ExportOption("EmbedPrivateCharacters"), Category("Filter Options")]
		public bool EmbedPrivateCharacters
		{
			get { return embedPrivateCharacters; }
			set { embedPrivateCharacters = value; }
		}

		/// <summary>
		/// Gets or sets whether the streams of the document are compressed.
		/// </summary>
		[DefaultValue(false), ExportOption("Compress"), Category("Filter Options")]
		public bool Compress
		{
			get { return compress; }
			set { compress = value; }
		}

		/// <summary>
		/// Gets or sets whether images keep their own size and resolution.
		/// </summary>
		[DefaultValue(true), ExportOption("KeepOriginalImageResolutionAndQuality"), Category("Filter Options")]
		public bool KeepOriginalImageResolutionAndQuality
		{
			get { return keepOriginalImageResolutionAndQuality; }
			set { keepOriginalImageResolutionAndQuality = value; }
		}

		/// <summary>
		/// Gets or sets the JPEG quality of the images, from 1 to 100.
		/// </summary>
		[DefaultValue(75), ExportOption("ImageQuality"), Category("Filter Options")]
		public int ImageQuality
		{
			get { return imageQuality; }
			set { imageQuality = value; }
		}

		/// <summary>
		/// Gets or sets the resolution, in pixels per inch, the images are resampled to.
		/// </summary>
		[DefaultValue(96), ExportOption("ImageResolution"), Category("Filter Options")]
		public int ImageResolution
		{
			get { return imageResolution; }
			set { imageResolution = value; }
		}

		/// <summary>
		/// Gets or sets whether an image drawn again with the same pixels is written once.
		/// </summary>
		[DefaultValue(true), ExportOption(Options.ImageReusing), Category("Filter Options")]
		public bool ReuseImage
		{
			get { return reuseImage; }
			set { reuseImage = value; }
		}

		/// <summary>
		/// Gets or sets whether the document opens the print dialog when it is opened.
		/// </summary>
		[DefaultValue(false), Category("Filter Options")]
		public bool AddPrintingScript
		{
			get { return addPrintingScript; }
			set { addPrintingScript = value; }
		}

		/// <summary>
		/// Gets or sets how the document is encrypted; the permissions and passwords below apply
		/// only when it is.
		/// </summary>
		[DefaultValue(SecurityLevel.None), ExportOption(Options.SecurityLevel), Category("Security")]
		public SecurityLevel SecurityLevel
		{
			get { return securityLevel; }
			set { securityLevel = value; }
		}

		/// <summary>
		/// Gets or sets the password that opens the encrypted document; empty opens it without one.
		/// </summary>
		[DefaultValue(""), ExportOption(Options.Password), Category("Security")]
		public string UserPassword
		{
			get { return userPassword; }
			set { userPassword = value; }
		}

		/// <summary>
		/// Gets or sets the password that opens the encrypted document with all permissions;
		/// empty gives a random one.
		/// </summary>
		[DefaultValue(""), ExportOption(Options.PasswordForChange), Category("Security")]
		public string ChangePermissionsPassword
		{
			get { return changePermissionsPassword; }
			set { changePermissionsPassword = value; }
		}

		/// <summary>
		/// Gets or sets whether the encrypted document may be printed.
		/// </summary>
		[DefaultValue(false), ExportOption(Options.PermissionPrint), Category("Security")]
		public bool AllowPrinting
		{
			get { return allowPrinting; }
			set { allowPrinting = value; }
		}

		/// <summary>
		/// Gets or sets whether annotations and form fields may be added to the encrypted document
		/// or filled in.
		/// </summary>
		[DefaultValue(false), ExportOption(Options.PermissionRemark), Category("Security")]
		public bool AllowCommenting
		{
			get { return allowCommenting; }
			set { allowCommenting = value; }
		}

		/// <summary>
		/// Gets or sets whether the encrypted document may be changed.
		/// </summary>
		[DefaultValue(false), ExportOption(Options.PermissionChange), Category("Security")]
		public bool AllowChangingDocument
		{
			get { return allowChangingDocument; }
			set { allowChangingDocument = value; }
		}

		/// <summary>
		/// Gets or sets whether text and images may be copied from the encrypted document.
		/// </summary>
		[DefaultValue(false), ExportOption(Options.PermissionCopyContent), Category("Security")]
		public bool AllowCopyingContent
		{
			get { return allowCopyingContent; }
			set { allowCopyingContent = value; }
		}

		/// <summary>
		/// Makes the TrueType fonts of the folder, and of its subfolders when asked, the ones
		/// embedded for their family and style, before the installed fonts.
		/// </summary>
		public static void AddCustomFontFolder(string path, bool includeSubfolders)
		{
			PdfWriter.AddCustomFontFolder(path, includeSubfolders);
		}

		/// <summary>
		/// Registering a control type a second time replaces its adapter type. An adapter type
		/// needs a public constructor taking the control.
		/// </summary>
		public static void RegisterAdapter(Type controlType, Type adapterType)
		{
			AdaptersTypes[controlType] = adapterType;
		}

		/// <summary>
		/// Creates the adapter of the most derived registered type of the control; null when none
		/// is registered.
		/// </summary>
		public static PdfAdapter FindAdapter(ReportControl control)
		{
			Type type = control.GetType();
			while (type != null && type != typeof(object))
			{
				if (AdaptersTypes.ContainsKey(type))
					return (PdfAdapter)Activator.CreateInstance((Type)AdaptersTypes[type], new object[] {control});
				type = type.BaseType;
			}
			return null;
		}

		protected override void ExportDocument(Document document, Stream stream)
		{
			PdfWriter writer = new PdfWriter(string.IsNullOrEmpty(document.Title) ? document.Name : document.Title);
			// The report's coordinates are in 1/300 inch.
			writer.Resolution = 300;
			writer.EmbeddedFonts = embedFonts;
			writer.EmbedPrivateCharacters = embedPrivateCharacters;
			writer.Compress = compress;
			writer.KeepOriginalImageResolutionAndQuality = keepOriginalImageResolutionAndQuality;
			writer.ImageQuality = imageQuality;
			writer.ImageResolution = imageResolution;
			writer.ReuseImage = reuseImage;
			writer.AddPrintingScript = addPrintingScript;
			writer.EncryptionKeyLength = securityLevel == SecurityLevel.Bit128 ? 128 : securityLevel == SecurityLevel.Bit40 ? 40 : 0;
			writer.UserPassword = userPassword;
			writer.OwnerPassword = changePermissionsPassword;
			writer.AllowPrinting = allowPrinting;
			writer.AllowCommenting = allowCommenting;
			writer.AllowChangingDocument = allowChangingDocument;
			writer.AllowCopyingContent = allowCopyingContent;
			foreach (Page page in SelectPages(document.Pages))
			{
				writer.NewPage(new SizeF((float)page.Size.Width, (float)page.Size.Height));
				RenderControls(writer, page);
			}
			writer.Save(stream);
		}

		/// <summary>
		/// Draws the visible controls in page order; a container with controls is drawn through
		/// its controls.
		/// </summary>
		private void RenderControls(PdfWriter writer, IContainerControl container)
		{
			foreach (ReportControl control in container.Controls)
			{
				if (!control.Visible)
					continue;
				if (control is IContainerControl && ((IContainerControl)control).Controls.Count > 0)
				{
					RenderControls(writer, (IContainerControl)control);
					continue;
				}
				using (PdfAdapter adapter = FindAdapter(control))
				{
					if (adapter != null)
						adapter.Render(writer);
				}
			}
		}
	}
}
