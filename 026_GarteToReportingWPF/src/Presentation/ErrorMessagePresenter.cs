/*
 * WPF control with no built-in look that shows an error caption and text. Its appearance comes
 * from the theme style keyed by its type, which can bind to the Caption and Text dependency
 * properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.WPF.Presentation
{
    public class ErrorMessagePresenter : Control
    {
        /// <summary>
        /// Both properties are registered with null metadata, so they default to null and have no
        /// change callback.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(string), typeof(ErrorMessagePresenter), null);
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ErrorMessagePresenter), null);

        public ErrorMessagePresenter()
        {
            this.DefaultStyleKey = typeof(ErrorMessagePresenter);
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
