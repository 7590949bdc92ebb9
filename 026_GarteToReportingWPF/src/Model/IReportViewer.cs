/*
 * Gives internal components what they need from the viewer control. The styles cover the loading,
 * rendering, no-report, error, page and selection states. The numbers set page spacing, margins,
 * wheel scroll speed and animation length. The Raise methods let those components fire the
 * viewer's public events, and CancelRendering, checked against CanCancelRendering, stops a render
 * that is running.
 */
using System.Windows;

namespace GarteTo.Reporting.WPF.Model
{
    internal interface IReportViewer
    {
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
        Duration AnimationDuration { get; }

        void RaiseHyperlinkClick(ReportHyperlinkEventArgs args);
        void RaiseElementClick(ReportElementMouseEventArgs args);
        void RaiseElementHover(ReportElementMouseEventArgs args);
        void RaiseDocumentLoaded(DocumentLoadedEventArgs args);
        void RaisePageLoaded(PageLoadedEventArgs args);
        void RaiseReportError(ReportErrorEventArgs args);

        bool CanCancelRendering { get; }
        void CancelRendering();
    }
}
