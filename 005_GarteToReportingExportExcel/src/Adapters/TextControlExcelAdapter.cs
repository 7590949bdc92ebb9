/*
 * Writes a text control into an Excel cell range. The control's colours, font, alignment, border,
 * angle and margins become a CellStyle. The text from the subclass's GetText is written as a
 * number when it parses and as a string otherwise. A hyperlink and a tooltip are then added to the
 * same range when present. Subclasses only supply the text; Render owns the styling, the parsing
 * and the order of writes.
 */
using System;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Excel;
using System.Drawing;
using GarteTo.Framework.Text;
using System.Globalization;

namespace GarteTo.Reporting.Export.Excel.Adapters
{
	/// <summary>
	/// Base for the text adapters: Render does all the work and calls the abstract GetText once per
	/// control.
	/// </summary>
	public abstract class TextControlExcelAdapter: ExcelAdapter
	{
		/// <summary>
		/// Извлекает из контрола текст, который будет выводиться в Excel
		/// </summary>
		/// <param name="control">Контрол, из которого будет получен текст</param> 
		protected abstract string GetText(TextControl control);
		
        /// <summary>
        /// Вывод текстовго контрола  в  Excal 
        /// </summary>
        /// <param name="sheet">лист Excal</param>
        /// <param name="row">ряд</param>
        /// <param name="col">колонка</param>
        /// <param name="height">высота</param>
        /// <param name="width">ширина</param>
        /// <param name="control">текстовый контол, который будет выводиться. Наследник TextControl</param>
        public override void Render(ExcelSheet sheet, int row, int col,
           int height, int width, ReportControl control)
        {
            TextControl textControl = control as TextControl;
            // White background and black text are the defaults, kept when the control's fills are
            // null or empty.
            System.Drawing.Color back = System.Drawing.Color.White;
            System.Drawing.Color fore = System.Drawing.Color.Black;
            if (!Fill.IsNullOrEmpty(textControl.TextFill))
            {
                fore = textControl.TextFill.GetReplaceColor();
            }
            if (!Fill.IsNullOrEmpty(textControl.Fill))
            {
                back = textControl.Fill.GetReplaceColor();
            }
            Border border = null;
            if (textControl.Border != null)
                {
                    border =  textControl.Border;
                }
            else
                {
                    // An empty Border replaces a missing one, so CellStyle is given a border
                    // instance in both branches.
                    border = new Border();
                }

            CellStyle style = new CellStyle(textControl.Font, textControl.TextAlign, border,
                textControl.Angle,back, fore, textControl.Margins);
            string text = GetText(textControl);
            double number =0;
            IFormatProvider format;
            // Of the text controls only a TextBox carries a TextFormat.
            TextFormat textFormat = textControl is TextBox ? ((TextBox)textControl).TextFormat : null;
            // Custom number parsing applies only when the TextBox format opts out of culture
            // settings and its style is number, currency or percentage; every other case parses
            // with the current culture.
            if (((textFormat != null) && (!textFormat.UseCultureSettings)))
            {
                if (((textFormat.FormatStyle == TextFormatStyle.Number) || (textFormat.FormatStyle == TextFormatStyle.Currency) || (textFormat.FormatStyle == TextFormatStyle.Percentage)))
                {
                    NumberFormatInfo numFormat = new NumberFormatInfo();
                    numFormat.CurrencyNegativePattern = textFormat.CurrencyNegativePattern;
                    numFormat.CurrencyPositivePattern = textFormat.CurrencyPositivePattern;
                    numFormat.CurrencySymbol = textFormat.CurrencySymbol;
                    // One DecimalPlaces value and one DecimalSeparator value set all three number
                    // categories, so number, currency and percentage text all parse with the
                    // separator the format defines.
                    numFormat.CurrencyDecimalDigits = numFormat.NumberDecimalDigits = numFormat.PercentDecimalDigits = textFormat.DecimalPlaces;
                    numFormat.CurrencyDecimalSeparator = numFormat.NumberDecimalSeparator = numFormat.PercentDecimalSeparator = textFormat.DecimalSeparator;
                    numFormat.NumberNegativePattern = textFormat.NumberNegativePattern;
                    numFormat.PercentNegativePattern = textFormat.PercentNegativePattern;
                    numFormat.PercentPositivePattern = textFormat.PercentPositivePattern;
                    format = numFormat;
                }
                else
                {
                    format = CultureInfo.CurrentCulture;
                }
            }
            else
            {
                format = CultureInfo.CurrentCulture;
            }

            // NumberStyles.Any also accepts currency symbols, group separators, parentheses and
            // exponents. For example, with CurrencySymbol "$" the text "$1,234.50" becomes 1234.5
            // and is stored as a numeric cell. When parsing fails, the raw text is written
            // instead.
            if (double.TryParse(text, System.Globalization.NumberStyles.Any, format, out number))
            {
                sheet.WriteCell(row, col, height, width, number, style);
            }
            else
            {
                sheet.WriteCell(row, col, height, width, text, style);  
            }

            string validhyperlink;
            if ((control.Hyperlink!=null)&&(control.Hyperlink!=string.Empty))
            {
                ValidHyperLink(control.Hyperlink, out validhyperlink);
                
                sheet.WriteHyperlink(row,col,  height,  width,  validhyperlink);
            }

            // The tooltip is written to the same cell range, independently of whether a hyperlink
            // was written.
            if ((control.ToolTip != null) && (control.ToolTip != string.Empty))
            {
                sheet.WriteTooltip(row, col, height, width,control.ToolTip);
            }
        }

        /// <summary>
        /// Normalises the link through System.Uri. A parsable absolute address comes back as its
        /// AbsoluteUri, and the method returns true. Any exception from the constructor, such as
        /// one for a relative path, is swallowed, which leaves an empty string and returns false.
        /// </summary>
        private bool ValidHyperLink(string hyperlink, out string validhyperlink)
        {
            bool checktrue = false;
            validhyperlink = "";
            try 
            {
                Uri uriResult = new Uri(hyperlink);
                validhyperlink = uriResult.AbsoluteUri;
                checktrue = true;
            }
           
            catch
            {
                
            }
            return checktrue;
        }
       
	}
}
