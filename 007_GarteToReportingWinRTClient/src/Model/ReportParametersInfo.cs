using System;
using System.Collections.Generic;
using System.Linq;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.Reporting.WinRT.Client.Model
{
	/// <summary>
	/// Parameters of a report as the service describes them, with the outcome of their validation.
	/// </summary>
	public class ReportParametersInfo
	{
		public ReportParametersInfo()
		{
			Parameters = new List<ReportParameter>();
		}

		public List<ReportParameter> Parameters { get; private set; }

		public bool AllParametersValidatedSuccessfully { get; set; }

		/// <summary>
		/// Returns the first parameter with the given name, or null.
		/// </summary>
		public ReportParameter GetParameterByName(string name)
		{
			return Parameters.FirstOrDefault(x => x.Name == name);
		}

		/// <summary>
		/// Clears the invalid marks and messages left by an earlier validation.
		/// </summary>
		public void ResetInvalidMark()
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
		public void MergeWithValues(IList<ReportParameterValue> values)
		{
			foreach (ReportParameter parameter in Parameters)
			{
				parameter.LoadValueIfAvailable(values);
			}
		}

		/// <summary>
		/// Shows the request's values, written as text, as the parameters' values.
		/// </summary>
		public void MergeWithValues(Dictionary<string, object> values)
		{
			MergeWithValues(values.Select(x => new ReportParameterValue()
			{
				Name = x.Key,
				Value = Convert.ToString(x.Value)
			}).ToList());
		}

		/// <summary>
		/// Marks the named parameters invalid with their messages.
		/// </summary>
		public void ApplyValidationErrors(Dictionary<string, string> validationErrors)
		{
			foreach (KeyValuePair<string, string> error in validationErrors)
			{
				ReportParameter parameter = GetParameterByName(error.Key);
				if (parameter != null)
				{
					parameter.IsInvalid = true;
					parameter.ValidationErrorMessage = error.Value;
				}
			}
		}
	}
}
