using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using GarteTo.Reporting.DOM;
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
