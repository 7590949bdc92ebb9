// Stand-in for DevExpress.XtraReports.UI.XtraReport (DevExpress XtraReports, not served by any
// registry). It holds the data source and refuses every step that would load or render a layout.
using System;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
	/// <summary>
	/// Stands in for the XtraReports report; no layout is loaded and nothing is rendered.
	/// </summary>
	public class XtraReport
	{
		private object dataSource;
		private PrintingSystem printingSystem = new PrintingSystem();

		/// <summary>
		/// The data the report would bind to.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; }
		}

		/// <summary>
		/// The printing system that would hold the rendered document.
		/// </summary>
		public PrintingSystem PrintingSystem
		{
			get { return printingSystem; }
		}

		/// <summary>
		/// Refuses: .repx layouts need the XtraReports engine.
		/// </summary>
		public void LoadLayout(string fileName)
		{
			throw new NotSupportedException("XtraReports is not available: the layout " + fileName + " cannot be loaded by this stand-in; use the GarteTo engine (gentype 1).");
		}

		/// <summary>
		/// Refuses: rendering needs the XtraReports engine.
		/// </summary>
		public void CreateDocument()
		{
			throw new NotSupportedException("XtraReports is not available: this stand-in does not render reports.");
		}

		/// <summary>
		/// Refuses: exporting needs the XtraReports engine.
		/// </summary>
		public void ExportToPdf(string path)
		{
			throw new NotSupportedException("XtraReports is not available: this stand-in does not export " + path + ".");
		}
	}
}
