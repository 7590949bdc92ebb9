/*
 * Maps a tool instance back to its ReportViewerTool value, the reverse of GetTool.
 */
using System;
using System.Windows.Controls;

namespace GarteTo.Reporting.WPF.Presentation.Tools
{
    internal static class ToolExtension
    {
        internal static ReportViewerTool GetReportViewerTool(this Tool tool)
        {
            // A missing tool and the disabled tool both count as None.
            if (tool == null || tool is DisabledTool)
                return ReportViewerTool.None;

            // The checks run in order and the first type match wins.
            if (tool is PanTool)
                return ReportViewerTool.Pan;

            if (tool is DynamicZoomTool)
                return ReportViewerTool.DynamicZoom;

            if (tool is ZoomInTool)
                return ReportViewerTool.ZoomIn;

            if (tool is ZoomOutTool)
                return ReportViewerTool.ZoomOut;

            if (tool is RegionZoomTool)
                return ReportViewerTool.ZoomToRegion;

            // Any tool type not listed here throws ArgumentException.
            throw new ArgumentException();
        }
    }
}
