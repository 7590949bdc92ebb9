/*
 * Shows the message used when no report is loaded. Text defaults to an empty string, and the theme
 * style found through DefaultStyleKey draws it.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class NoReportPresenter : Control
    {
        #region Свойства зависимостей
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(NoReportPresenter), new PropertyMetadata(""));
        /// <summary>
        /// Текст о том, что нет загруженных отчетов
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        #endregion

        public NoReportPresenter()
            : base()
        {
            this.DefaultStyleKey = typeof(NoReportPresenter);
        }
    }
}
