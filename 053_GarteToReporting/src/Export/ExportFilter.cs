using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Graph;
using GarteTo.Reporting.Windows.Forms;

namespace GarteTo.Reporting.Export
{
	/// <summary>
	/// The base of the export filters: exports the pages of a rendered document, all of them
	/// or those of <see cref="PagesRange"/>, to a stream or a file.
	/// </summary>
	[ToolboxItem(true)]
	public abstract class ExportFilter : Component
	{
		private static ArrayList exportFilters = new ArrayList();
		private string pagesRange = string.Empty;
		private bool openAfter;

		/// <summary>
		/// Registers the factories of the filters of this library; a filter of another assembly
		/// adds its factory in its own static constructor.
		/// </summary>
		static ExportFilter()
		{
			exportFilters.Add(BitmapExportFilterFactory.Factory);
			exportFilters.Add(PngExportFilterFactory.Factory);
			exportFilters.Add(JpgExportFilterFactory.Factory);
			exportFilters.Add(TiffExportFilterFactory.Factory);
		}

		/// <summary>
		/// Gets the factories of the known export formats.
		/// </summary>
		public static ArrayList ExportFilters
		{
			get { return exportFilters; }
		}

		/// <summary>
		/// Gets or sets the pages to export, e.g. "1,3,5-7"; empty for all pages.
		/// </summary>
		/// <exception cref="FormatException">The range is not page numbers and ranges.</exception>
		[DefaultValue("")]
		public string PagesRange
		{
			get { return pagesRange; }
			set
			{
				string range = value == null ? string.Empty : value;
				ParsePagesRange(range, 0);
				pagesRange = range;
			}
		}

		/// <summary>
		/// Gets or sets whether the exported file is opened after the export.
		/// </summary>
		[DefaultValue(false)]
		public bool OpenAfter
		{
			get { return openAfter; }
			set { openAfter = value; }
		}

		/// <summary>
		/// Gets the MIME type of the exported document.
		/// </summary>
		[Browsable(false)]
		public abstract string MimeType { get; }

		/// <summary>
		/// Gets the factory of the filter's format.
		/// </summary>
		public abstract ExportFilterFactory GetFactory();

		/// <summary>
		/// Gets the file extension of the filter's format, without the dot.
		/// </summary>
		public string GetFilterFileExtension()
		{
			return GetFactory().GetFilterFileExtension();
		}

		/// <summary>
		/// Tells whether the filter exports to a stream and to a file.
		/// </summary>
		protected virtual ExportFilterDescriptor GetExportFilterDescriptor()
		{
			return new ExportFilterDescriptor(true, true);
		}

		/// <summary>
		/// Exports the document to the stream.
		/// </summary>
		public void Export(Document document, Stream stream)
		{
			if (document == null)
				throw new ArgumentNullException("document");
			if (!GetExportFilterDescriptor().SupportsExportToStream)
				throw new NotSupportedException();
			ExportDocument(document, stream);
		}

		/// <summary>
		/// Exports the document to the file and opens it if <see cref="OpenAfter"/> is set.
		/// </summary>
		public void Export(Document document, string fileName)
		{
			if (document == null)
				throw new ArgumentNullException("document");
			if (!GetExportFilterDescriptor().SupportsExportToFile)
				throw new NotSupportedException();
			ExportDocument(document, fileName);
			if (openAfter)
				Process.Start(fileName);
		}

		/// <summary>
		/// Writes the document to the stream.
		/// </summary>
		protected abstract void ExportDocument(Document document, Stream stream);

		/// <summary>
		/// Writes the document to the file.
		/// </summary>
		protected virtual void ExportDocument(Document document, string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
				ExportDocument(document, stream);
		}

		/// <summary>
		/// Shows the filter's options; the base asks for the page range and the open-after flag.
		/// </summary>
		public virtual DialogResult ShowDialog()
		{
			using (IDefaultOptionDialog dialog = ReportingFormFactory.Factory.CreateDefaultOptionDialog(this))
				return dialog.ShowDialog();
		}

		/// <summary>
		/// Gets the pages of <see cref="PagesRange"/> in document order; pages past the end are
		/// left out.
		/// </summary>
		protected PageCollection SelectPages(PageCollection pages)
		{
			if (pagesRange.Trim().Length == 0)
				return pages;
			bool[] selected = ParsePagesRange(pagesRange, pages.Count);
			PageCollection result = new PageCollection();
			for (int i = 0; i < pages.Count; i++)
				if (selected[i])
					result.Add(pages[i]);
			return result;
		}

		/// <summary>
		/// Reads a range of numbers from 1, single ones and ranges separated by commas
		/// ("1,3,5-7"; "7-5" is the same as "5-7"), into flags of the first pages.
		/// </summary>
		private static bool[] ParsePagesRange(string range, int pageCount)
		{
			bool[] selected = new bool[pageCount];
			foreach (string part in range.Split(',', ';'))
			{
				string item = part.Trim();
				if (item.Length == 0)
					continue;
				int dash = item.IndexOf('-');
				int from = int.Parse(dash < 0 ? item : item.Substring(0, dash).Trim());
				int to = dash < 0 ? from : int.Parse(item.Substring(dash + 1).Trim());
				if (from > to)
				{
					int temp = from;
					from = to;
					to = temp;
				}
				if (from < 1)
					throw new FormatException(range);
				for (int i = from; i <= to && i <= pageCount; i++)
					selected[i - 1] = true;
			}
			return selected;
		}
	}
}
