/*
 * Describes a view drawn on two canvases: a content layer for pages and an adorners layer above
 * it. The view also exposes its ViewManager and the client size it has to fill, and it can be told
 * to redraw or to react when the active tool changes.
 */
using System.Windows;
using System.Windows.Controls;
using GarteTo.Reporting.WPF.Managing;

namespace GarteTo.Reporting.WPF.Model
{
    internal interface IView
    {
        Canvas ContentLayer { get; }
        Canvas AdornersLayer { get; }
        ViewManager ViewManager { get; }

        void UpdateView();
        void OnToolChanged();

        Size ClientSize { get; }
    }
}
