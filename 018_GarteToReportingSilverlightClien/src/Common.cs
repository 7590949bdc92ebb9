/*
 * Shared enums and interfaces for the report viewer client: tool, document-state, export-format,
 * page-model and zoom-mode choices, a mouse-wheel callback, and contracts for a viewer and a view.
 * Nothing here holds state or runs logic; implementers supply all behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GarteTo.Reporting.Silverlight.Client {
	public enum ActiveTool {
		Pan,
		DynamicZoom,
		ZoomToRegion,
		ZoomIn,
		ZoomOut		
	}

	enum DocumentState {
		Init,
		Rendering,
		Loading,
		Loaded,
		Search,
		Disposed,
		Error
	}

	public enum ExportFormat {
		Pdf,
		Xps,
		Excel,
		Xlsx,
		Html,
		Rtf,
		Csv
	}

	interface IMouseWheelListener {
		void OnMouseWheel(MouseWheelEventArgs e);
	}

	

	/// <summary>
	/// A viewer implementation supplies the styles, page spacing, wheel speed, service address and
	/// animation time, and raises its hyperlink, load and error events through these four methods.
	/// </summary>
	interface IReportViewer {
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
	}


	public interface IView {
		Canvas ContentLayer { get; }
		Canvas AdornersLayer { get; }
		ViewManager ViewManager { get; }

		void UpdateView();
		Size ClientSize { get; }
	}

	public enum PageModel {
		Single,
		Continued
	}

	public enum ZoomMode {
		Scale,
		WholePage,
		PageWidth,
	}

}
