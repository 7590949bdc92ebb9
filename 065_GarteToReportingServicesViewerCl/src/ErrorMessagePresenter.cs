namespace GarteTo.ReportingServices.Viewer.Client
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Templated control; its look comes from the default style keyed by this type.
    /// </summary>
    public class ErrorMessagePresenter : Control
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorMessagePresenter"/> class.
        /// </summary>
        public ErrorMessagePresenter()
        {
            DefaultStyleKey = typeof(ErrorMessagePresenter);
        }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Defines the caption property.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(string), typeof(ErrorMessagePresenter), null);

        /// <summary>
        /// Registered without metadata, so the default is null and there is no change callback.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ErrorMessagePresenter), null);
    }
}
