/*
 * Holds one report request: view model, report name and ID, plus, through the second constructor,
 * parameters and a channel binding. Setters are private, so values are fixed after construction.
 * The three-argument constructor leaves Parameters and Binding null.
 */
using System.Collections.Generic;
using System.ServiceModel.Channels;
using GarteTo.Reporting.Silverlight.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.Client
{
	class ReportState
	{
		public ViewModel ViewModel
		{
			get; private set;
		}

		public string ReportName
		{
			get; private set;
		}

		public string ReportID
		{
			get; private set;
		}

		public Dictionary<string, object> Parameters
		{
			get; private set;
		}

		/// <summary>
		/// This is the System.ServiceModel.Channels.Binding type, not a data binding.
		/// </summary>
		public Binding Binding
		{
			get; private set;
		}

		public ReportState(ViewModel viewModel, string reportName, string reportID)
		{
			ViewModel = viewModel;
			ReportName = reportName;
			ReportID = reportID;
		}

		public ReportState(ViewModel viewModel, string reportName, string reportID, Dictionary<string, object> parameters, Binding binding)
			: this(viewModel, reportName, reportID)
		{
			Parameters = parameters;
			Binding = binding;
		}
	}
}
