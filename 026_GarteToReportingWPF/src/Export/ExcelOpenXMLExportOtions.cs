/*
 * Excel Open XML export settings: picture quality, image resolution, and page layout flags.
 */
namespace GarteTo.Reporting.WPF.Export
{
	public class ExcelOpenXMLExportOtions : ExportOptions
	{
		public int PictureQuality { get; set; }
		public int Resolution { get; set; }
		public bool ExportInOnePage { get; set; }
		public bool WithoutPageDelimiters { get; set; }
	}
}
