/*
 * Holds the page list and source document for one report, and drops the loaded content of pages
 * outside a given index range to bound memory.
 */
using System;
using System.Collections.Generic;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using System.Windows.Controls;

namespace GarteTo.Reporting.WPF.Model
{
    public class Document
    {
        public Document(DOM.Document document)
        {
            Pages = new List<Page>();
            ReportDocument = document;
            Title = string.Empty;
        }

        public IList<Page> Pages { get; private set; }

        public DOM.Document ReportDocument { get; set; }
        public String Title { get; set; }

        internal void ClearUnusedPageContent(PageRange pageRange)
        {
            for (int i = 0; i < Pages.Count; i++)
            {
                // i is a zero-based index and both range ends are inclusive, so indices 2 to 9
                // keep pages 3 to 10.
                if (i > pageRange.PageTo || i < pageRange.PageFrom)
                {
                    // Pages not loaded are skipped.
                    if (Pages[i].IsLoaded)
                    {
                       Pages[i].ClearContent();
                    }
                }
            }
        }
    }
}
