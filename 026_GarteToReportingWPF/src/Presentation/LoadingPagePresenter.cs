/*
 * Templated control that shows a loading message. LoadingText is copied into the template's
 * TextBlockElement when the template is applied and whenever the property changes afterwards.
 * Before a template exists, a change is only stored and is picked up in OnApplyTemplate. Applying
 * the template also moves the control to its Normal visual state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.ReportingServices.Viewer.WPF;

namespace GarteTo.Reporting.WPF.Presentation
{
    [TemplatePart(Name = TextBlockElementName, Type = typeof(TextBlock))]
    public class LoadingPagePresenter : Control
    {
        /// <summary>
        /// Defaults to an empty string. Every change is routed through OnLoadingTextChanged.
        /// </summary>
        public static DependencyProperty LoadingTextProperty
            = DependencyProperty.Register("LoadingText", typeof(string), typeof(LoadingPagePresenter),
            new PropertyMetadata("", OnLoadingTextChanged));

        private const string TextBlockElementName = "TextBlockElement";

        private TextBlock _textBlockElement;

        public LoadingPagePresenter()
        {
            DefaultStyleKey = typeof(LoadingPagePresenter);
        }

        public string LoadingText
        {
            get { return (string)GetValue(LoadingTextProperty); }
            set { SetValue(LoadingTextProperty, value); }
        }

        /// <summary>
        /// The callback is static, so it casts the sender back to the instance. It is registered
        /// only on this type's property.
        /// </summary>
        private static void OnLoadingTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pageLoadingPresenter = d as LoadingPagePresenter;
            var newValue = (string)e.NewValue;
            var oldValue = (string)e.OldValue;

            pageLoadingPresenter.OnLoadingTextChanged(oldValue, newValue);
        }

        private void OnLoadingTextChanged(string oldValue, string newValue)
        {
            // Skips the write when the template part is missing or the text is already equal.
            if (_textBlockElement != null && _textBlockElement.Text != newValue)
            {
                _textBlockElement.Text = newValue;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The part is optional: if the template has no TextBlock with this name, the field
            // stays null and later text updates are skipped.
            _textBlockElement = GetTemplateChild(TextBlockElementName) as TextBlock;

            if (_textBlockElement != null)
            {
                _textBlockElement.Text = LoadingText;
            }

            VisualStateHelper.GoToState(this, true, "Normal");
        }
    }
}
