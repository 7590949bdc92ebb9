/*
 * Internal contracts shared by the viewer's parts. These are the document lifecycle states, the
 * interface a viewer implements to hand out styles, spacing, wheel speed, debug mode and animation
 * timing and to accept events and panel data from its parts, and a mouse-wheel hook.
 */
using System.Windows;
using System.Windows.Input;
using GarteTo.ReportingServices.Viewer.WPF.Utils;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    internal enum DocumentState
    {
        Init
        , ParameterDefining
        , Rendering
        , Loading
        , Loaded
        , Search
        , Disposed
        , Error
    }

    /// <summary>
    /// Parts read their styles and layout values from here instead of holding their own, so a
    /// restyle on the viewer reaches every state presenter and page presenter.
    /// </summary>
    internal interface IReportViewer
    {
        Style InitializingStateStyle { get; }
        Style LoadingStateStyle { get; }
        Style RenderingStateStyle { get; }
        Style LoadingPageStyle { get; }
        Style NoReportStyle { get; }
        Style ErrorPresenterStyle { get; }
        Style PagePresenterStyle { get; }
        Style SelectStyle { get; }
        double PageGap { get; }
        double PageMargin { get; }
        double MouseWheelSpeed { get; }
        DebugModeEnum DebugMode { get; }
        Duration AnimationDuration { get; }

        /// <summary>
        /// These take ready-made event args, so the part that detects the event builds the data and
        /// the viewer raises it.
        /// </summary>
        void RaiseHyperlinkClick(ReportHyperlinkEventArgs args);
        void RaiseDocumentLoaded(DocumentLoadedEventArgs args);
        void RaisePageLoaded(PageLoadedEventArgs args);
        void RaiseReportError(ReportErrorEventArgs args);

        void SetExportsList(System.Collections.Generic.List<GarteTo.ReportingServices.Viewer.Core.ExportsEnum> exportsList);
        void SetCredentials(System.Collections.Generic.List<GarteTo.ReportingServices.Viewer.Core.ReportDataSource> credentials, bool showPanel);
        void SetParameters(System.Collections.Generic.List<GarteTo.ReportingServices.Viewer.Core.ReportParameter> parameters, bool showPanel);
        void HandleCustomHyperlinkClick(GarteTo.ReportingServices.Viewer.Core.DrillThroughInfo executionInfo);
        void StartWaiting();
        void StopWaiting();
    }

    /// <summary>
    /// Receives the raw WPF wheel event args, so an implementer can read the delta and mark the
    /// event handled.
    /// </summary>
    internal interface IMouseWheelListener
    {
        void OnMouseWheel(MouseWheelEventArgs e);
    }
}
