using Windows.UI.Xaml;

namespace GarteTo.WinRT.Viewer.Utils
{
    /// <summary>
    /// The DataContextChangedHandler interface.
    /// </summary>
    /// <typeparam name="T">
    /// The T.
    /// </typeparam>
    public interface IDataContextChangedHandler<T> where T : FrameworkElement
    {
        /// <summary>
        /// Вызывается при нажатии на одну из кнопок в поведениях для просмотра отчета при обновлении свойства DataContext.
        /// </summary>
        /// <param name="sender">
        /// Объект вызывающий метод. Описание зависит от кнопки:
        /// <list type="table">
        /// <listheader>
        /// <term>Кнопка элемента уставления</term>
        /// <description>Объект вызывающий метод</description>
        /// </listheader>
        /// <item>
        /// <term>Кнопки просмотра</term>
        /// <description>System.Windows.Controls.ListView </description>
        /// </item>
        /// <item>
        /// <term>Кнопки печати</term>
        /// <description>System.Windows.Controls.Primitives.ButtonBase </description>
        /// </item>
        /// <item>
        /// <term>Кнопки для причства</term>
        /// <description>System.Windows.Controls.CheckBox</description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        void ProcessDataContextChanged(T sender, DependencyPropertyChangedEventArgs e);
    }
}
