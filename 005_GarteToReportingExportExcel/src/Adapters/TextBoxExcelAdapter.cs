using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Excel.Adapters
{
	/// <summary>
	/// Вывод текстового контрола TextBox в Excel
	/// </summary>
	public class TextBoxExcelAdapter : TextControlExcelAdapter
	{
		#region Overrides

		/// <summary>
		/// Uses the raw Text of the TextBox, which may then be parsed as a number.
		/// </summary>
		protected override string GetText(TextControl control)
		{
			return (control as TextBox).Text;
		}
		#endregion
	}
}
