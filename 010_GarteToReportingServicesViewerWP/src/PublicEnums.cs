/*
 * Public choices for the page layout model, the active mouse tool and the zoom mode.
 */
using System;
using System.Windows;
using System.Windows.Media.TextFormatting;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public enum PageModel
    {
        Single,
        Continued
    }

    public enum ActiveTool
    {
        Pan, DynamicZoom, ZoomToRegion, ZoomIn, ZoomOut
    }

    public enum ZoomMode
    {
        Scale, WholePage, PageWidth
    }
}
