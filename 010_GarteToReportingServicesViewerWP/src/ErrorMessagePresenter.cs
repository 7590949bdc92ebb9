/*
 * Displays an error as a caption and a message text. Both are string dependency properties
 * registered without a default, so they are null until set. The theme style found through
 * DefaultStyleKey decides how they are drawn, and the class has no other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class ErrorMessagePresenter : Control
    {
        #region Свойства зависимостей
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(string), typeof(ErrorMessagePresenter), null);
        /// <summary>
        /// Заголовок ошибки
        /// </summary>
        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
        
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ErrorMessagePresenter), null);
        /// <summary>
        /// Текст сообщения об ошибке
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        #endregion Свойства зависимостей
        
        public ErrorMessagePresenter()
            : base()
        {
            // Links the control to its theme style, which provides the whole visual appearance.
            this.DefaultStyleKey = typeof(ErrorMessagePresenter);
        }
    }
}
