/*
 * A templated control with a Text dependency property that defaults to an empty string; its look
 * comes from the default style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class NoReportPresenter: Control
    {
        public static readonly DependencyProperty TextProperty = 
            DependencyProperty.Register("Text", typeof(string), typeof(NoReportPresenter), new PropertyMetadata(""));

        public NoReportPresenter()
        {
            DefaultStyleKey = typeof(NoReportPresenter);
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
