/*
 * Collects the report controls that a caller's predicate selects, calls the optional render
 * callback for each, and records each one in a list and in a table that maps it to a vertical
 * shift. A new shift is computed only when page bands are omitted and a page continues the
 * previous page of the same name. Call ClearSpan between runs.
 */
using System.Collections;
using System.Collections.Generic;
using GarteTo.Framework;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Wrappers;

namespace GarteTo.Reporting.Export.OpenXML
{
	/// <summary>
	/// Trace controls span in pages collection
	/// </summary>
	public class ExcelSpanTracer
	{
		/// <summary>
		/// Stored with each selected control; only the page-collection Trace sets it and nothing
		/// resets it, so it carries over to later pages.
		/// </summary>
		private double _shiftSpace = 0;
		private bool _withoutPageBand;
		private ExcelExportFilter.ShiftOnHeaderBand _shiftOnHeader;
		public ExcelExportFilter.ShiftOnHeaderBand ShiftOnHeader
		{
			get{ return _shiftOnHeader;}
			internal set{ _shiftOnHeader = value;}
		}
		private  ArrayList _controls = new ArrayList();
		private Hashtable _controlPgae = new Hashtable();
		public Hashtable ControlPage
		{
			get{ return _controlPgae;}
		}
		public ArrayList Controls
		{
			get { return _controls; }
		}

	    public bool WithoutPageBand
	    {
	        get { return _withoutPageBand; }
            set { _withoutPageBand = value; }
	    }


		/// <summary>
		/// Controls exceeding the limit
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
        [ExcludeDocumentation]
		public delegate bool SpanControlCallback(ReportControl control);
		public delegate void RenderSpanControlCallback(ReportControl control);
        public void Trace(PageCollection pages, SpanControlCallback callback, RenderSpanControlCallback renderControl)
		{
		    int index;
			foreach (Page page in pages)
			{
				index = pages.IndexOf(page);
				// For pages named A, A, B, the shift is set at the second A and kept through B.
				if (WithoutPageBand && pages.IndexOf(page) != 0 && page.Name == pages[index - 1].Name)
			        {
			            _shiftSpace = MarginTopPage(page); 
			        }
				Trace(page, callback, renderControl);
			}
		}

	    /// <summary>
	    /// Header size plus top margin, plus any ShiftOnHeader adjustment, when the document has
	    /// content parameters for this page's index; otherwise 0.
	    /// </summary>
	    private double MarginTopPage(Page page)
	    {
	        Dictionary<int, ContentParameters> pageContent = page.Document.PageContent;
            int pageIndex = page.Document.Pages.IndexOf(page);
	        double marginTopPage = 0;
            if (pageContent.ContainsKey(pageIndex))
            {
                marginTopPage = pageContent[pageIndex].HeaderSize + page.Margins.Top;
                if (ShiftOnHeader != null)
                    marginTopPage += ShiftOnHeader(pageContent[pageIndex], pageContent, pageIndex);
            }
	        return marginTopPage;
	    }



        public void Trace(Page page, SpanControlCallback callback, RenderSpanControlCallback renderControl)
		{
			foreach(ReportControl control in page.Controls)
			{
                if (callback != null && callback(control))
				{
                    if (renderControl != null)
                        renderControl(control);
                    // Hashtable.Add throws if the same control is traced twice without ClearSpan.
                    _controlPgae.Add(control, _shiftSpace);
                    _controls.Add(control);
				}
			}
		}
		/// <summary>
		/// The current shift is left unchanged.
		/// </summary>
		public void ClearSpan()
		{
			_controlPgae.Clear();
			_controls.Clear();
		}
	}
}
