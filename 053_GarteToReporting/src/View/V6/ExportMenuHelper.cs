/*
 * Maps an export format key to a localized menu description and to a drop-down icon. Both methods
 * switch on the same fifteen exact keys. An unknown key gives back the key itself as text and null
 * as the icon. Adding a format therefore needs a case in both switches, or it will show its raw
 * key with no image.
 */
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Properties;
using System.Drawing;

namespace GarteTo.Reporting.View.V6
{
	internal static class ExportMenuHelper
	{
		/// <summary>
		/// Each localized lookup passes the same section name, the format itself as the key, and an
		/// English description as the last argument.
		/// </summary>
		public static string GetFormatDescription(string format)
		{
			// String switch matching is ordinal and case-sensitive, so "pdf" or "PDF" misses the
			// "Pdf" case and falls through to the default branch.
			switch (format)
			{
				case "Excel": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "Excel", "Microsoft Excel");
				case "Csv": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "Csv", "Comma-Separated Values");
				case "Excel(Xml)": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "Excel(Xml)", "Microsoft Excel XML");
				case "HTML": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "HTML", "HyperText Markup Language");
				case "Xps": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "Xps", "XML Paper Specification");
				case "Rtf": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "Rtf", "Rich Text Format");
				case "Pdf": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "Pdf", "Portable Document Format");
				case "Xlsx": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "Xlsx", "Excel Open XML");
				case "Txt": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "Txt", "Plain Text");
				// The image formats pass their own short name as the English text, so they read
				// the same in the menu as their key.
				case "BMP": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "BMP", "BMP");
				case "JPG": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "JPG", "JPG");
				case "TIFF": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "TIFF", "TIFF");
				case "GIF": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "GIF", "GIF");
				case "PNG": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "PNG", "PNG");
				case "EMF": return Language.CurrentLanguage.GetString("Reporting.View.V6.ExportFormatDescription", "EMF", "EMF");
				// Unknown keys, and a null format, land here; null comes back unchanged as the
				// description.
				default: return format;
			}
		}

		/// <summary>
		/// Returns the bitmap from the Resources class that matches the key, using the same key set
		/// as GetFormatDescription.
		/// </summary>
		public static Bitmap GetIcon(string format)
		{
			switch (format)
			{
				case "Excel": return Resources.ExcelExportForDropDown;
				case "Csv": return Resources.CsvExportForDropDown;
				case "Excel(Xml)": return Resources.ExcelXmlExportForDropDown;
				case "HTML": return Resources.HTMLExportForDropDown;
				case "Xps": return Resources.XpsExportForDropDown;
				case "Rtf": return Resources.RtfExportForDropDown;
				case "Pdf": return Resources.PdfExportForDropDown;
				case "Xlsx": return Resources.XlsxExportForDropDown;
				case "BMP": return Resources.BMPExportForDropDown;
				case "JPG": return Resources.JPGExportForDropDown;
				case "TIFF": return Resources.TIFFExportForDropDown;
				case "GIF": return Resources.GIFExportForDropDown;
				case "PNG": return Resources.PNGExportForDropDown;
				case "EMF": return Resources.EmfExportForDropDown;
				case "Txt": return Resources.TxtExportForDropDown;
				// Callers must cope with a null image for any key not listed above.
				default: return null;
			}
		}
	}
}
