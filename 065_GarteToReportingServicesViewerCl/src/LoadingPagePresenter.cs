/*
 * Shows a loading message through a templated TextBlock part whose text follows the LoadingText
 * dependency property. A change to LoadingText is pushed into the TextBlock once the template has
 * been applied. OnApplyTemplate copies the current value in, so text set before the template
 * existed is not lost.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Представляет Control который отображает страницу с сообщением о загрузке.
    /// </summary>
    [TemplatePart(Name = TextBlockElementName, Type = typeof(TextBlock))]
    public class LoadingPagePresenter : Control
    {
#pragma warning disable 169
        private const string TextBlockElementName = "TextBlockElement";

        private TextBlock _textBlockElement;

        /// <summary>
        /// Registered with an empty-string default, so the TextBlock gets null text only if a
        /// caller sets null explicitly.
        /// </summary>
        public static readonly DependencyProperty LoadingTextProperty =
            DependencyProperty.Register(
                "LoadingText",
                typeof(string),
                typeof(LoadingPagePresenter),
                new PropertyMetadata("", OnLoadingTextChanged));

        public LoadingPagePresenter()
        {
            DefaultStyleKey = typeof(LoadingPagePresenter);
        }

        public string LoadingText
        {
            get
            {
                return (string)GetValue(LoadingTextProperty);
            }
            set
            {
                SetValue(LoadingTextProperty, value);
            }
        }

        private static void OnLoadingTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LoadingPagePresenter sender = d as LoadingPagePresenter;
            String newValue = (String)e.NewValue;
            String oldValue = (String)e.OldValue;
            sender.OnLoadingTextChanged(oldValue, newValue);
        }

        private void OnLoadingTextChanged(string oldValue, string newValue)
        {
            // Before the template is applied the field is null and the change is skipped. The
            // equality check avoids rewriting identical text.
            if (_textBlockElement != null && _textBlockElement.Text != newValue)
            {
                _textBlockElement.Text = newValue;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            //Находим шаблон
            _textBlockElement = GetTemplateChild(TextBlockElementName) as TextBlock;
            if (_textBlockElement != null)
            {
                _textBlockElement.Text = LoadingText;
            }
            // Each time a template is applied, the control is put into its "Normal" visual state.
            VisualStateHelper.GoToState(this, true, "Normal");
        }
    }
}
