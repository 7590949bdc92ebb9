using System.Drawing;

using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Csv.Adapters
{
    /// <summary>
    /// Преобразует компонент в строку, со значением пустая строка
    /// </summary>
    public class CsvAdapter
    {
        public virtual string GetText(ReportControl control)
        {
            return string.Empty;
        }

        public virtual ContentAlignment GetAlignment(ReportControl control)
        {
            // Only TextControl instances have an alignment; any other control makes the cast yield
            // null and this line throws.
            return (control as TextControl).TextAlign;
        }
    }

    /// <summary>
    /// Преобразует AdvancedText в строку, заменяя переводы строк пробелами
    /// </summary>
    public class AdvancedTextCsvAdapter: CsvAdapter
    {
        public override string GetText(ReportControl control)
        {
            AdvancedText advancedTextBox = (AdvancedText) control;
            // Line breaks become spaces so one control stays within a single CSV cell.
            return advancedTextBox.GetFormattedText().ToString().Replace("\r\n", " ");
        }
    }

    /// <summary>
    /// Преобразует TextBox в строку (свойство TextBox.Text).
    /// </summary>
    public class TextBoxCsvAdapter: CsvAdapter
    {
        public override string GetText(ReportControl control)
        {
            // A control that is not a TextBox makes the cast yield null and this line throws.
            return (control as TextBox).Text;
        }
    }
}
