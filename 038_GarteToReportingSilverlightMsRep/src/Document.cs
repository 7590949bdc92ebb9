/*
 * Holds a report's pages with an id and a title, both starting as empty strings rather than null.
 * _PrintDocument hides Pages with its own PrintPage list, so which list a caller sees depends on
 * whether it holds the object as Document or as _PrintDocument.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows;
using GarteTo.Reporting.Silverlight.MsReporting.Client;
using GarteTo.Reporting.Silverlight.MsReporting.Client.Printing;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class Document
    {
        public Document()
        {
            Pages = new List<Page>();
            Id = string.Empty;
            Title = string.Empty;
        }

        public IList<Page> Pages { get; private set; }
        public string Id { get; set; }
        public string Title { get; set; }
    }

    public class _PrintDocument : Document
    {
        public _PrintDocument()
        {
            Pages = new List<PrintPage>();
            Id = string.Empty;
            Title = string.Empty;
        }

        /// <summary>
        /// Hides the base Pages; the base Page list still exists and is reached through a Document
        /// reference.
        /// </summary>
        public new IList<PrintPage> Pages { get; private set; }
    }
}
