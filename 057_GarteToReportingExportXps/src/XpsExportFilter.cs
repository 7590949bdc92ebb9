using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Attribute;
using GarteTo.Reporting.Export.Xps.Adapters;
using Page = GarteTo.Reporting.DOM.Page;

namespace GarteTo.Reporting.Export.Xps
{
	/// <summary>
	/// Exports the pages of a rendered document to an XPS document: each page's controls are drawn
	/// by their adapters onto a WPF canvas of a fixed page, and the fixed document is written into
	/// the package by the XPS document writer.
	/// </summary>
	public class XpsExportFilter : ExportFilter, IXpsExportSettings
	{
		private const string XpsMimeType = "application/vnd.ms-xpsdocument";
		private static Hashtable AdaptersTypes = new Hashtable();
		private Options options = new Options();

		/// <summary>
		/// Registers the factory and the built-in adapters once per process; a later
		/// RegisterAdapter call for the same control type replaces its adapter type.
		/// </summary>
		static XpsExportFilter()
		{
			ExportFilters.Add(XpsExportFilterFactory.Factory);
			lock (AdaptersTypes)
			{
				RegisterAdapter(typeof(ReportControl), typeof(ReportControlXpsAdapter));
				RegisterAdapter(typeof(Box), typeof(BoxXpsAdapter));
				RegisterAdapter(typeof(DOM.TextBox), typeof(TextBoxXpsAdapter));
				RegisterAdapter(typeof(AdvancedText), typeof(AdvancedTextXpsAdapter));
				RegisterAdapter(typeof(Picture), typeof(PictureXpsAdapter));
				RegisterAdapter(typeof(Shape), typeof(ShapeXpsAdapter));
			}
		}

		public override string MimeType
		{
			get { return XpsMimeType; }
		}

		public override ExportFilterFactory GetFactory()
		{
			return XpsExportFilterFactory.Factory;
		}

		/// <summary>
		/// Gets or sets the resolution of the images, used when KeepOriginalImageResolution is false.
		/// </summary>
		[DefaultValue(96), ExportOption(GarteTo.Reporting.Export.Options.ImageResolution), Category("Filter Options")]
		public int ImageResolution
		{
			get { return options.ImageResolution; }
			set { options.ImageResolution = value; }
		}

		/// <summary>
		/// Gets or sets whether fills with no XPS brush become their replacement colour.
		/// </summary>
		[DefaultValue(false), ExportOption(GarteTo.Reporting.Export.Options.ReplaceFill), Category("Filter Options")]
		public bool ReplaceFill
		{
			get { return options.ReplaceFill; }
			set { options.ReplaceFill = value; }
		}

		/// <summary>
		/// Gets or sets whether images keep their own resolution.
		/// </summary>
		[DefaultValue(true), ExportOption(GarteTo.Reporting.Export.Options.KeepOriginalImageResolutionAndQuality), Category("Filter Options")]
		public bool KeepOriginalImageResolution
		{
			get { return options.KeepOriginalImageResolution; }
			set { options.KeepOriginalImageResolution = value; }
		}

		/// <summary>
		/// Gets or sets the compression of the package's parts.
		/// </summary>
		[DefaultValue(CompressionOption.Normal), ExportOption(GarteTo.Reporting.Export.Options.CompressOption), Category("Filter Options")]
		public CompressionOption DocumentCompressionOption
		{
			get { return options.DocumentCompressionOption; }
			set { options.DocumentCompressionOption = value; }
		}

		/// <summary>
		/// Takes the compression of the reporting options; both enumerations number their values alike.
		/// </summary>
		public void CompressionOptionConverter(CompressionOptions compressionOptions)
		{
			options.DocumentCompressionOption = (CompressionOption)(int)compressionOptions;
		}

		/// <summary>
		/// Remove before Add, so registering a control type a second time replaces its adapter type.
		/// </summary>
		public static void RegisterAdapter(Type controlType, Type adapterType)
		{
			AdaptersTypes.Remove(controlType);
			AdaptersTypes.Add(controlType, adapterType);
		}

		/// <summary>
		/// Walks up the base types, so the most derived registered type wins; returns null if no
		/// type matches.
		/// </summary>
		public static Type FindAdapterType(Type type)
		{
			while (type != typeof(object))
			{
				if (AdaptersTypes.ContainsKey(type))
					return (Type)AdaptersTypes[type];
				type = type.BaseType;
			}
			return null;
		}

		/// <summary>
		/// The package is read back while it is written, so the file is opened for reading too.
		/// </summary>
		protected override void ExportDocument(Document document, string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
				ExportDocument(document, stream);
		}

		/// <summary>
		/// WPF elements are made on a single-threaded apartment thread, so a call from another
		/// thread (a web service's) exports on a thread of its own.
		/// </summary>
		protected override void ExportDocument(Document document, Stream stream)
		{
			if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
			{
				WriteDocument(document, stream);
				return;
			}
			Exception error = null;
			Thread thread = new Thread(delegate()
			{
				try
				{
					WriteDocument(document, stream);
				}
				catch (Exception exception)
				{
					error = exception;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
				throw error;
		}

		private void WriteDocument(Document document, Stream stream)
		{
			MediaFill fills = new MediaFill(options);
			Hashtable adapters = new Hashtable();
			FixedDocument fixedDocument = new FixedDocument();
			foreach (Page page in SelectPages(document.Pages))
			{
				double width = Unit.Convert(page.Size.Width, Unit.InternalUnit, Unit.Pixel);
				double height = Unit.Convert(page.Size.Height, Unit.InternalUnit, Unit.Pixel);
				FixedPage fixedPage = new FixedPage();
				fixedPage.Width = width;
				fixedPage.Height = height;
				Canvas canvas = new Canvas();
				canvas.Width = width;
				canvas.Height = height;
				foreach (ReportControl control in page.Controls)
				{
					Type adapterType = FindAdapterType(control.GetType());
					if (adapterType == null)
						continue;
					XpsAdapter adapter = (XpsAdapter)adapters[adapterType];
					if (adapter == null)
					{
						// Every adapter takes the filter's options in its constructor.
						adapter = (XpsAdapter)Activator.CreateInstance(adapterType, options);
						adapters.Add(adapterType, adapter);
					}
					adapter.Render(canvas, control, fills);
				}
				fixedPage.Children.Add(canvas);
				fixedPage.Measure(new System.Windows.Size(width, height));
				fixedPage.Arrange(new System.Windows.Rect(0, 0, width, height));
				fixedPage.UpdateLayout();
				PageContent pageContent = new PageContent();
				((IAddChild)pageContent).AddChild(fixedPage);
				fixedDocument.Pages.Add(pageContent);
			}
			using (Package package = Package.Open(stream, FileMode.Create, FileAccess.ReadWrite))
			using (XpsDocument xpsDocument = new XpsDocument(package, options.DocumentCompressionOption))
			{
				XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(xpsDocument);
				writer.Write(fixedDocument);
			}
		}
	}
}
