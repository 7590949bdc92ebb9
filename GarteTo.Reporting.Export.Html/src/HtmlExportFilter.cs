using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Web;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Html.Adapters;

namespace GarteTo.Reporting.Export.Html
{
	/// <summary>
	/// Exports report pages to HTML: each page a positioned block, each control a positioned table
	/// written by the adapter registered for its type.
	/// </summary>
	public class HtmlExportFilter : ExportFilter
	{
		private const string HtmlMimeType = "text/html";
		private static Hashtable AdaptersTypes = new Hashtable();

		/// <summary>
		/// Registers the factory and the built-in adapters once per process.
		/// </summary>
		static HtmlExportFilter()
		{
			ExportFilters.Add(HtmlExportFilterFactory.Factory);
			lock (AdaptersTypes)
			{
				RegisterAdapter(typeof(ReportControl), typeof(BoxHtmlAdapter));
				RegisterAdapter(typeof(TextControl), typeof(TextControlHtmlAdapter));
				RegisterAdapter(typeof(Picture), typeof(ImageHtmlAdapter));
				RegisterAdapter(typeof(Shape), typeof(ImageHtmlAdapter));
				RegisterAdapter(typeof(BarCode), typeof(ImageHtmlAdapter));
				RegisterAdapter(typeof(RichText), typeof(ImageHtmlAdapter));
			}
		}

		public HtmlExportFilter()
		{
		}

		public HtmlExportFilter(IContainer container)
		{
			container.Add(this);
		}

		public override string MimeType
		{
			get { return HtmlMimeType; }
		}

		public override ExportFilterFactory GetFactory()
		{
			return HtmlExportFilterFactory.Factory;
		}

		private Accuracy accuracy = Accuracy.High;

		/// <summary>
		/// Gets or sets the precision of positions and sizes.
		/// </summary>
		[DefaultValue(Accuracy.High), Category("Filter Options")]
		public Accuracy Accuracy
		{
			get { return accuracy; }
			set { accuracy = value; }
		}

		private ExportMode exportMode = ExportMode.OneBigHtmlFile;

		/// <summary>
		/// Gets or sets how the result is laid out.
		/// </summary>
		[DefaultValue(ExportMode.OneBigHtmlFile), Category("Filter Options")]
		public ExportMode ExportMode
		{
			get { return exportMode; }
			set { exportMode = value; }
		}

		private bool useCSS3Transforms;

		/// <summary>
		/// Gets or sets whether rotated text is written with a CSS3 transform.
		/// </summary>
		[DefaultValue(false), Category("Filter Options")]
		public bool UseCSS3Transforms
		{
			get { return useCSS3Transforms; }
			set { useCSS3Transforms = value; }
		}

		private bool addSearchTags;

		/// <summary>
		/// Gets or sets whether each control is followed by a hidden box carrying the control's unique
		/// name (data-uid), so that a viewer can mark what a search finds.
		/// </summary>
		[DefaultValue(false), Category("Filter Options")]
		public bool AddSearchTags
		{
			get { return addSearchTags; }
			set { addSearchTags = value; }
		}

		private int imagesResolution = 96;

		/// <summary>
		/// Gets or sets the resolution of the images drawn for controls.
		/// </summary>
		[DefaultValue(96), Category("Filter Options")]
		public int ImagesResolution
		{
			get { return imagesResolution; }
			set { imagesResolution = value; }
		}

		/// <summary>
		/// Registers the adapter type that writes controls of the type; a second registration replaces the first.
		/// </summary>
		public static void RegisterAdapter(Type controlType, Type adapterType)
		{
			lock (AdaptersTypes)
			{
				AdaptersTypes.Remove(controlType);
				AdaptersTypes.Add(controlType, adapterType);
			}
		}

		/// <summary>
		/// Creates the adapter of the most derived registered type of the control type, or null.
		/// </summary>
		public BoxHtmlAdapter FindAdapter(Type type)
		{
			lock (AdaptersTypes)
			{
				while (type != null && type != typeof(object))
				{
					Type adapterType = (Type)AdaptersTypes[type];
					if (adapterType != null)
						return (BoxHtmlAdapter)Activator.CreateInstance(adapterType);
					type = type.BaseType;
				}
			}
			return null;
		}

		/// <summary>
		/// Writes the document (the pages of <see cref="ExportFilter.PagesRange"/>) as one HTML file.
		/// </summary>
		public void Export(Document document, IHtmlContext context)
		{
			WriteDocumentStart(context, HttpUtility.HtmlEncode(string.IsNullOrEmpty(document.Title) ? document.Name : document.Title));
			foreach (Page page in SelectPages(document.Pages))
			{
				RenderPage(context, page);
			}
			WriteDocumentEnd(context);
			context.Writer.Flush();
		}

		/// <summary>
		/// Writes one page as a positioned block holding its controls.
		/// </summary>
		public void RenderPage(IHtmlContext context, Page page)
		{
			context.Writer.WriteBeginTag("div");
			context.Writer.WriteAttribute("class", "page");
			context.Writer.WriteAttribute("style", "position:relative;overflow:hidden;background-color:white;margin-bottom:10px;width:" +
				context.FormatUnits(page.Size.Width) + ";height:" + context.FormatUnits(page.Size.Height));
			context.Writer.Write('>');
			context.IncIndent();
			context.WriteLine();
			RenderControls(context, page.Controls);
			context.DecIndent();
			context.Writer.WriteEndTag("div");
			context.WriteLine();
			context.Writer.Flush();
		}

		private void RenderControls(IHtmlContext context, ReportControlCollection controls)
		{
			foreach (ReportControl control in controls)
			{
				if (!control.Visible)
					continue;
				BoxHtmlAdapter adapter = FindAdapter(control.GetType());
				if (adapter != null)
					adapter.Render(control, context);
				IContainerControl container = control as IContainerControl;
				if (container != null && container.Controls.Count > 0)
					RenderControls(context, container.Controls);
			}
		}

		protected override void ExportDocument(Document document, Stream stream)
		{
			Export(document, new HtmlContext(stream, this));
		}

		private static void WriteDocumentStart(IHtmlContext context, string title)
		{
			context.Writer.Write("<!DOCTYPE html>");
			context.WriteLine();
			context.Writer.Write("<html><head><meta charset=\"utf-8\"/><title>" + title + "</title></head>");
			context.WriteLine();
			context.Writer.Write("<body style=\"background-color:#e0e0e0\">");
			context.WriteLine();
		}

		private static void WriteDocumentEnd(IHtmlContext context)
		{
			context.Writer.Write("</body></html>");
			context.WriteLine();
		}
	}
}
