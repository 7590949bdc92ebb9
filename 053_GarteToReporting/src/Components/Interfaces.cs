using System;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components
{
	/// <summary>
	/// Something a viewer shows: it renders a report and holds the rendered document.
	/// </summary>
	public interface IReportSource
	{
		/// <summary>Gets or sets the rendered document.</summary>
		GarteTo.Reporting.DOM.Document Document { get; set; }

		/// <summary>Renders the report; the document arrives with RenderCompleted.</summary>
		void Prepare();

		/// <summary>Occurs when the document has been rendered.</summary>
		event EventHandler RenderCompleted;

		/// <summary>Called when the document has been rendered.</summary>
		void OnRenderCompleted();

		/// <summary>Occurs when the rendering was canceled.</summary>
		event EventHandler RenderCanceled;

		/// <summary>Occurs when the rendering met an error.</summary>
		event EventHandler<RenderingErrorEventArgs> RenderingError;

		/// <summary>Called when the rendering was canceled.</summary>
		void OnRenderCanceled(EventArgs e);

		/// <summary>Called when the rendering met an error.</summary>
		void OnRenderingError(RenderingErrorEventArgs e);

		/// <summary>Called when a hyperlink of the document is clicked.</summary>
		void OnHyperlinkClick(HyperlinkEventArgs args);
	}

	/// <summary>
	/// A report source whose template the designer edits and saves back.
	/// </summary>
	public interface IEditableTemplateSource : IResolveSubReport
	{
		/// <summary>Gets the name of the report.</summary>
		string ReportName { get; }

		/// <summary>Loads the template.</summary>
		GarteTo.Reporting.DOM.Document LoadReport();

		/// <summary>Saves the template.</summary>
		void SaveReport(GarteTo.Reporting.DOM.Document document);

		/// <summary>Gets whether the template can be saved.</summary>
		bool SupportsSaving { get; }

		/// <summary>Called when a hyperlink of the document is clicked.</summary>
		void OnHyperlinkClick(HyperlinkEventArgs args);

		/// <summary>Called when the engine asks for a report parameter.</summary>
		void OnGetReportParameter(GetReportParameterEventArgs args);
	}

	/// <summary>
	/// Resolves a data source the report names and nothing else provides.
	/// </summary>
	public interface IResolveDataSource
	{
		/// <summary>Sets DataSource of the arguments to the data source named.</summary>
		void ResolveDataSource(ResolveDataSourceEventArgs args);
	}

	/// <summary>Handles an error of the rendering.</summary>
	public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

	/// <summary>Handles the progress of the rendering.</summary>
	public delegate void ShowProgressDelegate(string state, string subState);

	/// <summary>Handles a click on a hyperlink.</summary>
	public delegate void HyperlinkEventHandler(object sender, HyperlinkEventArgs e);

	/// <summary>Handles the request for the report's parameters.</summary>
	public delegate void GetReportParameterEventHandler(object sender, GetReportParameterEventArgs e);

	/// <summary>Handles the request for a sub-report's template.</summary>
	public delegate void ResolveSubReportEventHandler(object sender, ResolveSubReportEventArgs e);

	/// <summary>Handles the request for a sub-report's source.</summary>
	public delegate void ResolveSubReportSourceEventHandler(object sender, ResolveSubReportSourceEventArgs e);

	/// <summary>Handles the request for a data source.</summary>
	public delegate void ResolveDataSourceEventHandler(object sender, ResolveDataSourceEventArgs e);

	/// <summary>Handles the request for the names of the templates.</summary>
	public delegate void GetAvailableTemplateNamesEventHandler(object sender, GetAvailableTemplateNamesEventArgs e);
}
