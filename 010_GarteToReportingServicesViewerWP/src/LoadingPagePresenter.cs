/*
 * Shows a loading message in a TextBlock template part. LoadingText is copied into that TextBlock
 * on two paths: the property-changed callback updates it once the template is applied, and
 * OnApplyTemplate copies the current value to cover changes made before the part existed. When the
 * template is applied, the control also asks VisualStateHelper for the Normal state.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    [TemplatePart(Name = TextBlockElementName, Type = typeof(TextBlock))]
    public class LoadingPagePresenter : Control
    {
        #region Строковые константы
        private const string TextBlockElementName = "TextBlockElement";
        #endregion
       
        public LoadingPagePresenter()
            : base()
        {
            this.DefaultStyleKey = typeof(LoadingPagePresenter);
        }

        #region Поля
        private TextBlock _textBlockElement;
        #endregion

        #region Свойства зависимостей
        /// <summary>
        /// Defaults to an empty string, so the TextBlock receives "" rather than null when the
        /// property is never set.
        /// </summary>
        public static readonly DependencyProperty LoadingTextProperty =
    DependencyProperty.Register("LoadingText", typeof(string), typeof(LoadingPagePresenter),
    new PropertyMetadata("", OnLoadingTextChanged));
        /// <summary>
        /// Текст для отображения во время загрузки
        /// </summary>
        public string LoadingText
        {
            get { return (string)GetValue(LoadingTextProperty); }
            set { SetValue(LoadingTextProperty, value); }
        }
        #endregion Свойства зависимостей

        #region Обработчики событий зависимостей
        /// <summary>
        /// This static callback is registered only for this class's property, so d is a
        /// LoadingPagePresenter here.
        /// </summary>
        private static void OnLoadingTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LoadingPagePresenter control = d as LoadingPagePresenter;
            string newValue = (string)e.NewValue;
            string oldValue = (string)e.OldValue;
            control.OnLoadingTextChanged(oldValue, newValue);
        }

        private void OnLoadingTextChanged(string oldValue, string newValue)
        {
            // Does nothing before the template supplies the TextBlock, and skips the assignment
            // when the text is already equal.
            if (_textBlockElement != null && _textBlockElement.Text != newValue)
            {
                _textBlockElement.Text = newValue;
            }
        }
        #endregion
        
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
