/*
 * Carries an error's caption and text as dependency properties for the template found through its
 * own type's style key; it has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class ErrorMessagePresenter: Control
    {
        public ErrorMessagePresenter()
        {
            this.DefaultStyleKey = typeof(ErrorMessagePresenter);
        }
        /// <summary>
        /// Registered with no metadata, as is Text, so each reads null rather than an empty string
        /// until assigned.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(ErrorMessagePresenter), null);
        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ErrorMessagePresenter), null);
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
