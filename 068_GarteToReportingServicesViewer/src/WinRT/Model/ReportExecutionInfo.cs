using System;
using System.Collections.Generic;
using System.Linq;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.ReportingServices.Viewer.WinRT.Model
{
	/// <summary>
	/// One report execution on the report server: its identity, parameters, data source prompts
	/// and what it still needs before it can be rendered.
	/// </summary>
	public class ReportExecutionInfo
	{
		public string ExecutionID { get; set; }
		public string ReportName { get; set; }
		public string HistoryID { get; set; }
		public DateTime ExecutionDateTime { get; set; }
		public DateTime ExpirationDateTime { get; set; }
		public bool NeedProcessing { get; set; }
		public bool CredentialsRequired { get; set; }
		public bool ParametersRequired { get; set; }
		public ReportParameter[] Parameters { get; set; }
		public ReportDataSource[] DataSourcePrompts { get; set; }

		/// <summary>
		/// Clears the invalid marks and messages left by an earlier validation.
		/// </summary>
		public void ResetInvalidMarkParameters()
		{
			foreach (ReportParameter parameter in Parameters)
			{
				parameter.IsInvalid = false;
				parameter.ValidationErrorMessage = null;
			}
		}

		/// <summary>
		/// Shows the entered values as the parameters' values.
		/// </summary>
		public void MergeParametersWithValues(IList<ReportParameterValue> values)
		{
			foreach (ReportParameter parameter in Parameters)
			{
				parameter.LoadValueIfAvailable(values);
			}
		}

		/// <summary>
		/// Marks the named parameters invalid with their messages.
		/// </summary>
		public void ApplyParametersValidationErrors(Dictionary<string, string> validationErrors)
		{
			foreach (KeyValuePair<string, string> error in validationErrors)
			{
				ReportParameter parameter = Parameters.FirstOrDefault(x => x.Name == error.Key);
				if (parameter != null)
				{
					parameter.IsInvalid = true;
					parameter.ValidationErrorMessage = error.Value;
				}
			}
		}
	}
}
