/*
 * Shows a loading message in a TextBlock taken from its template. The text lives in the
 * LoadingText dependency property. Its change callback pushes new values into the TextBlock once
 * the template has supplied it, and OnApplyTemplate copies the current value in. Text set before
 * or after the template is applied therefore appears either way. Applying the template also moves
 * the control to its Normal visual state.
 */
using System.Windows;
using System.Windows.Controls;
using GarteTo.ReportingServices.Viewer.WPF;

namespace GarteTo.Reporting.Silverlight.Client
{
    [TemplatePart(Name = TextBlockElementName, Type = typeof(TextBlock))]
    public class LoadingPagePresenter : Control
    {
        private const string TextBlockElementName = "TextBlockElement";

        private TextBlock _textBlockElement;

        /// <summary>
        /// Defaults to an empty string; every change goes through OnLoadingTextChanged.
        /// </summary>
        public static readonly DependencyProperty LoadingTextProperty =
            DependencyProperty.Register("LoadingText", typeof (string), typeof (LoadingPagePresenter),
                                        new PropertyMetadata("", OnLoadingTextChanged));

        public LoadingPagePresenter()
        {
            DefaultStyleKey = typeof (LoadingPagePresenter);
        }

        public string LoadingText
        {
            get { return (string) GetValue(LoadingTextProperty); }
            set { SetValue(LoadingTextProperty, value); }
        }

        private static void OnLoadingTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered on this type, so d is a LoadingPagePresenter or a
            // subclass and the cast succeeds.
            var control = d as LoadingPagePresenter;
            var newValue = (string) e.NewValue;
            var oldValue = (string) e.OldValue;
            control.OnLoadingTextChanged(oldValue, newValue);
        }

        private void OnLoadingTextChanged(string oldValue, string newValue)
        {
            // Does nothing before the template is applied, because OnApplyTemplate fills that gap.
            // It also skips the assignment when the TextBlock already shows the value.
            if (_textBlockElement != null && _textBlockElement.Text != newValue)
            {
                _textBlockElement.Text = newValue;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _textBlockElement = GetTemplateChild(TextBlockElementName) as TextBlock;
            if (_textBlockElement != null)
            {
                _textBlockElement.Text = LoadingText;
            }
            VisualStateHelper.GoToState(this, true, "Normal");
        }
    }
}
