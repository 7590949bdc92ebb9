/*
 * Templated control that shows a text message. Its look comes from the default style keyed by its
 * own type, and the message is exposed as a dependency property so it can be bound or styled.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class NoReportPresenter : Control
    {
        public NoReportPresenter()
        {
            // Points the template lookup at this type's default style.
            DefaultStyleKey = typeof(NoReportPresenter);
        }

        /// <summary>
        /// Defaults to an empty string rather than null when no value is set.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(NoReportPresenter), new PropertyMetadata(string.Empty));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
