/*
 * Holds on/off switches for the viewer's elements: history, each export format, zoom, search, page
 * and page-model navigation, printing and silent printing, the navigate panel, page and bookmark
 * navigation, and refresh. The constructor turns every switch on except ExcelExportBrowsing and
 * SilentPrintElementBrowsing.
 */
using System.Windows;

namespace GarteTo.Reporting.Silverlight.Client {
	public class ViewOptions :DependencyObject{
		public ViewOptions() {
			HistoryNavigatorBrowsing=true;
			PDFExportBrowsing=true;
			ExcelExportBrowsing=false;
			XlsxExportBrowsing=true;
			RTFExportBrowsing=true;
			HtmlExportBrowsing=true;
			CsvExportBrowsing=true;
			XPSExportBrowsing=true;
			ZoomElementsBrowsing=true;
			SearchElementsBrowsing=true;
			PageNavigatorBrowsing=true;
			PageModelNavigatorBrowsing=true;
			PrintElementBrowsing=true;
			SilentPrintElementBrowsing=false;
			NavigatePanelBrowsing=true;
			PagesNavigationElementBrowsing=true;
			BookmarkNavigationElementBrowsing = true;
			RefreshButtonBrowsing=true;
		}

		/// <summary>
		/// These are plain auto-properties, not dependency properties, so changing one after
		/// construction raises no notification.
		/// </summary>
		public bool HistoryNavigatorBrowsing { get; set; }
		public bool PDFExportBrowsing { get; set; }
		public bool ExcelExportBrowsing { get; set; }
		public bool XlsxExportBrowsing { get; set; }
		public bool RTFExportBrowsing { get; set; }
		public bool HtmlExportBrowsing { get; set; }
		public bool CsvExportBrowsing { get; set; }
		public bool XPSExportBrowsing { get; set; }
		public bool ZoomElementsBrowsing { get; set; }
		public bool SearchElementsBrowsing { get; set; }
		public bool PageNavigatorBrowsing { get; set; }
		public bool PageModelNavigatorBrowsing { get; set; }
		public bool PrintElementBrowsing { get; set; }
		public bool SilentPrintElementBrowsing { get; set; }
		public bool NavigatePanelBrowsing { get; set; }
		public bool PagesNavigationElementBrowsing { get; set; }
		public bool BookmarkNavigationElementBrowsing { get; set; }
		public bool RefreshButtonBrowsing { get; set; }
		
	}
}
