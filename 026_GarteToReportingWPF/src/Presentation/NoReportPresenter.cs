/*
 * Control with no built-in look that carries a single Text dependency property, defaulting to an
 * empty string, for its type-keyed default style to display.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.WPF.Presentation
{
    public class NoReportPresenter : Control
    {
        public NoReportPresenter()
        {
            DefaultStyleKey = typeof(NoReportPresenter);
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(NoReportPresenter), new PropertyMetadata(""));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
