/*
 * Describes what internal parts can ask of the report viewer: styles for each display state, gap,
 * margin and wheel settings, the service address and debug mode, and callbacks that raise its
 * events, fill its export, credential and parameter lists, and start or stop waiting.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using GarteTo.ReportingServices.Viewer.Client.Utils;
using System.ServiceModel;

namespace GarteTo.ReportingServices.Viewer.Client
{
	internal interface IReportViewer
	{
		/// <summary>
		/// Style applied to the Progress indicator shown while a document initializes, as
		/// DocumentInitializerModel uses it.
		/// </summary>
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

		System.Windows.Duration AnimationDuration { get; }

		void RaiseHyperlinkClick(ReportHyperlinkEventArgs args);
		void RaiseDocumentLoaded(DocumentLoadedEventArgs args);
		void RaisePageLoaded(PageLoadedEventArgs args);
		void RaiseReportError(ReportErrorEventArgs args);
		void SetExportsList(List<ExportsEnum> exportsList);
		void SetCredentials(List<ReportDataSource> credentials, bool showPanel);
		void SetParameters(List<ReportParameter> parameters, bool showPanel);
		void HandleCustomHyperlinkClick(DrillThroughInfo executionInfo);
		void StartWaiting();
		void StopWaiting();
	}
}
