/*
 * The viewer-side contract: styles for each display state and for pages, layout numbers such as
 * page gap, margin and wheel speed, the service address and the animation duration. It also has
 * methods that raise the viewer's events and fill its export, credential and parameter lists.
 * StartWaiting and StopWaiting let callers signal that a long operation starts and ends.
 */
namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    using System.Collections.Generic;
    using System.Windows;
    using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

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

        string ServiceUrl { get; }

        Duration AnimationDuration { get; }

        void RaiseHyperlinkClick(ReportHyperlinkEventArgs args);

        void RaiseDocumentLoaded(DocumentLoadedEventArgs args);

        void RaisePageLoaded(PageLoadedEventArgs args);

        void RaiseReportError(ReportErrorEventArgs args);

        void SetExportsList(List<ExportsEnum> exportsList);

        /// <summary>
        /// The bool argument tells the viewer whether to show the panel for these items.
        /// </summary>
        void SetCredentials(List<ReportDataSource> credentials, bool showPanel);

        void SetParameters(List<ReportParameter> parameters, bool showPanel);
        
        void StartWaiting();

        void StopWaiting();
    }
}
