using System.Windows;
using System.Windows.Controls;
using GarteTo.ReportingServices.Viewer.WPF.Extenders;
using GarteTo.ReportingServices.Viewer.WPF.Utils;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Интерфейс наблюдателя за моделью
    /// </summary>
    public interface IView
    {
        Canvas ContentLayer { get; }
        Canvas AdornersLayer { get; }
        ViewManager ViewManager { get; }
        void UpdateView();
       
        /// <summary>
        /// Gets size of client zone with scrollbars
        /// </summary>
        Size ClientSize { get; }
       
        /// <summary>
        /// The buffer lengths give how many pages are kept before and after the current one when
        /// the page buffer is on.
        /// </summary>
        bool UsePageBuffer { get; set; }
        int PageBufferLengthAfter { get; set; }
        int PageBufferLengthBefore { get; set; }
    }
}
