/*
 * A templated placeholder control with a Text dependency property that defaults to an empty
 * string, styled through the style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class NoReportPresenter : Control
    {
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(NoReportPresenter), new PropertyMetadata(""));
        public NoReportPresenter()
        {
            DefaultStyleKey = typeof(NoReportPresenter);
        }
    }
}
