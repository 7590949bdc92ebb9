/*
 * Filters a sequence of FrameworkElements by their MaskedTextBox placement and highlight flags,
 * keeping those that the mode words in the converter parameter allow; ConvertBack throws.
 */
namespace GarteTo.Controls
{
    using System;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Data;
    using System.Collections.Generic;
    using System.Linq;


    [ExcludeDocumentation]
    public class MaskedTextBoxItemsConverter : IValueConverter
    {

	    #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            var enumerable = value as IEnumerable<FrameworkElement>;
            var result = new List<FrameworkElement>();
            // The mode text is searched for the substrings Left, Right, Highlight and Permanently;
            // a null parameter throws here.
            string currentMode = parameter.ToString();

            if (enumerable != null)
            {
                // An element placed Left needs Left in the mode, one placed Right needs Right, a
                // highlighted one needs Highlight, and any other needs Permanently, with all
                // checks required. Example: mode LeftPermanently keeps non-highlighted elements
                // unless they are placed Right.
                result.AddRange(from a in (from element in (from item in enumerable select new { item = item, placement = MaskedTextBox.GetPlacement(item) })
                                           select new { element, isHighlight = MaskedTextBox.GetIsHighlight(element.item) } into a
                                           where (a.element.placement == TextBoxPlacement.Left && currentMode.Contains("Left")) || a.element.placement != TextBoxPlacement.Left
                                           where (a.element.placement == TextBoxPlacement.Right && currentMode.Contains("Right")) || a.element.placement != TextBoxPlacement.Right
                                           where (a.isHighlight && currentMode.Contains("Highlight")) || !a.isHighlight
                                           where (!a.isHighlight && currentMode.Contains("Permanently")) || a.isHighlight
                                           select a)
                                select a.element.item);
            }

            // A value that is not such a sequence yields an empty list, not null.
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }

	    #endregion
	}

}
