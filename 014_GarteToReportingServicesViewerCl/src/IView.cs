/*
 * Defines a view surface: content and adorner canvases, its client size, its ViewManager, an
 * UpdateView call and page-buffer settings.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public interface IView
    {
        Canvas ContentLayer { get; }
        Canvas AdornersLayer { get; }
        ViewManager ViewManager { get; }
        void UpdateView();

        Size ClientSize { get; }

        bool UsePageBuffer { get; set; }
        int PageBufferLengthAfter { get; set; }
        int PageBufferLengthBefore { get; set; }
    }
}
