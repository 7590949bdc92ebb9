// Stand-in for DevExpress.XtraPrinting.PrintingSystem (DevExpress XtraPrinting, not served by any
// registry). It holds no document and refuses to save one.
using System;
using System.IO;

namespace DevExpress.XtraPrinting
{
	/// <summary>
	/// Stands in for the XtraPrinting printing system; saving a document is refused.
	/// </summary>
	public class PrintingSystem
	{
		/// <summary>
		/// Refuses: there is no rendered XtraReports document to save.
		/// </summary>
		public void SaveDocument(Stream stream)
		{
			throw new NotSupportedException("XtraReports is not available: this stand-in holds no document to save.");
		}
	}
}
