using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Excel.Adapters
{
	/// <summary>
	/// Вывод расширенного текстового контрола AdvancedText в Excel
	/// </summary>
	public class AdvancedTextExcelAdapter : TextControlExcelAdapter
	{
		/// <summary>
		/// Takes the formatted text, so the formatting of the AdvancedText decides the value.
		/// </summary>
		protected override string GetText(TextControl control)
		{
			return ((AdvancedText)control).GetFormattedText().ToString();
		}
	}
}
