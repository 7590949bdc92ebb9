/*
 * Holds a set of boolean viewer options grouped into history, export formats, zoom, search and
 * page navigation, credentials, parameters and print panels, custom cursors, and toolbar buttons.
 * The constructor turns each of them on except OpenXMLExcelExportBrowsing and
 * OpenXMLWordExportBrowsing, which keep the default false. The options are plain auto-properties,
 * not dependency properties, so although the class derives from DependencyObject, changing one
 * raises no change notification and cannot be a binding target. A consumer has to read the values
 * again after setting them.
 */
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class ViewOptions : DependencyObject
    {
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

            CustomCursorsUsing = true;

            RefreshButtonBrowsing = true;
            WholePageZoomButtonBrowsing = true;
            PageWidthZoomButtonBrowsing = true;
            PanToolButtonBrowsing = true;
        }

        public bool HistoryNavigatorBrowsing { get; set; }

        public bool PDFExportBrowsing { get; set; }
        public bool ExcelExportBrowsing { get; set; }
        /// <summary>
        /// Not set in the constructor, so it stays false unless the caller turns it on; the same
        /// holds for OpenXMLWordExportBrowsing.
        /// </summary>
        public bool OpenXMLExcelExportBrowsing { get; set; }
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
        public bool OpenXMLWordExportBrowsing { get; set; }

        public bool CredentialsElementBrowsing { get; set; }
        public bool ParametersElementBrowsing { get; set; }
        public bool PrintElementBrowsing { get; set; }

        public bool CustomCursorsUsing { get; set; }

        public bool RefreshButtonBrowsing { get; set; }
        public bool WholePageZoomButtonBrowsing { get; set; }
        public bool PageWidthZoomButtonBrowsing { get; set; }
        public bool PanToolButtonBrowsing { get; set; }


    }
}
