/*
 * Snapshot used as a history entry, pairing a view model with the report document and parameters
 * it belonged to. ViewManager compares ReportName with the current document to decide whether the
 * entry can be applied.
 */
using System.Collections.Generic;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.WPF.Model
{
	internal class ReportState
	{
        public ViewModel ViewModel { get; private set; }
        public GarteTo.Reporting.DOM.Document ReportName { get; private set; }
        public Dictionary<string, object> Parameters { get; private set;}

        /// <summary>
        /// With this constructor Parameters stays null.
        /// </summary>
        public ReportState(ViewModel viewModel, GarteTo.Reporting.DOM.Document reportDocument)
		{
            this.ViewModel = viewModel;
            this.ReportName = reportDocument;
        }

        public ReportState(ViewModel viewModel, GarteTo.Reporting.DOM.Document reportDocument, Dictionary<string, object> parameters)
            : this(viewModel, reportDocument)
        {
            this.Parameters = parameters;
        }
	}
}
