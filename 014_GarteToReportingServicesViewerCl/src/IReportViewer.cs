/*
 * Defines what the viewer control offers its internal parts. It exposes the styles they apply,
 * page gap and margin, wheel speed, service address, debug mode and animation duration. It also
 * exposes the calls they use to raise viewer events, hand over export, credential and parameter
 * lists, handle custom hyperlinks and start or stop a waiting state.
 */
using System.Collections.Generic;
using System.Windows;
using GarteTo.ReportingServices.Viewer.Client.Utils;
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using GarteTo.ReportingServices.Viewer.Client.Model;

namespace GarteTo.ReportingServices.Viewer.Client
{
    interface IReportViewer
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
        DebugModeEnum DebugMode { get; }
        Duration AnimationDuration { get; }
        

        /// <summary>
        /// Each Raise method takes ready-made event arguments, and the implementer decides how they
        /// are published.
        /// </summary>
        void RaiseHyperlinkClick(ReportHyperlinkEventArgs args);
        void RaiseDocumentLoaded(DocumentLoadedEventArgs args);
        void RaisePageLoaded (PageLoadedEventArgs args);
        void RaiseReportError(ReportErrorEventArgs args);

        void SetExportsList(List<ExportsEnum> exportsList);
        /// <summary>
        /// The showPanel flag travels with each list, so the caller chooses whether the matching
        /// panel is shown along with the new data.
        /// </summary>
        void SetCredentials(List<ReportDataSource> credentials, bool showPanel);
        void SetParameters(List<StoredReportParameter> parameters, bool showPanel);
        void HandleCustomHyperlinkClick(DrillThroughInfo executionInfo);

        void StartWaiting();
        void StopWaiting();
    }
}
