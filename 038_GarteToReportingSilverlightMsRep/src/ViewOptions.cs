/*
 * Holds on/off switches for viewer elements, one flag per export format, navigator and panel
 * element. The flags are plain properties on a DependencyObject, not registered dependency
 * properties, so they raise no change notification.
 */
using System.Windows;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class ViewOptions : DependencyObject
    {
        /// <summary>
        /// All 18 flags start true, so a fresh instance enables every element and callers only need
        /// to clear the ones they want turned off.
        /// </summary>
        public ViewOptions()
        {
            HistoryNavigatorBrowsing = true;
            PDFExportBrowsing = true;
            ExcelExportBrowsing = true;
            RTFExportBrowsing = true;
            HtmlExportBrowsing = true;
            XPSExportBrowsing = true;
            ZoomElementsBrowsing = true;
            SearchElementsBrowsing = true;
            PageNavigatorBrowsing = true;
            PageModelNavigatorBrowsing = true;
            XMLExportBrowsing = true;
            CSVExportBrowsing = true;
            TIFFExportBrowsing = true;
            MHTMLExportBrowsing = true;
            WordExportBrowsing = true;
            CredentialsElementBrowsing = true;
            ParametersElementBrowsing = true;
            PrintElementBrowsing = true;
        }

        public bool HistoryNavigatorBrowsing { get; set; }

        public bool PDFExportBrowsing { get; set; }

        public bool ExcelExportBrowsing { get; set; }

        public bool RTFExportBrowsing { get; set; }

        public bool HtmlExportBrowsing { get; set; }

        public bool XPSExportBrowsing { get; set; }

        public bool ZoomElementsBrowsing { get; set; }

        public bool SearchElementsBrowsing { get; set; }

        public bool PageNavigatorBrowsing { get; set; }

        public bool PageModelNavigatorBrowsing { get; set; }

        public bool XMLExportBrowsing { get; set; }

        public bool CSVExportBrowsing { get; set; }

        public bool TIFFExportBrowsing { get; set; }

        public bool MHTMLExportBrowsing { get; set; }

        public bool WordExportBrowsing { get; set; }

        public bool CredentialsElementBrowsing { get; set; }

        public bool ParametersElementBrowsing { get; set; }

        public bool PrintElementBrowsing { get; set; }
    }
}
