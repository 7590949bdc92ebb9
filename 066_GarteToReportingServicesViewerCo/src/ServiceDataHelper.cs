using System.Linq;
using MSES;

namespace GarteTo.ReportingServices.Viewer.Core
{
	/// <summary>
	/// Turns the report server's data into the viewer's contracts and back.
	/// </summary>
	public static class ServiceDataHelper
	{
		/// <summary>
		/// Maps a rendering extension to the viewer's export; one the viewer does not know gives Null.
		/// </summary>
		public static ExportsEnum ConvertToExportsEnum(Extension extension)
		{
			// Matching ignores case: "pdf" and "PDF" give the same value. A null Name throws
			// before any case is tried.
			switch (extension.Name.ToUpper())
			{
				case "PDF":
					return ExportsEnum.Pdf;
				case "RTF":
					return ExportsEnum.Rtf;
				// All three HTML extensions fold into one Html value, so the enum alone cannot
				// tell which one the server offered. Use ConvertExportsToString when the server's
				// own name is needed.
				case "HTML4.0":
				case "HTML3.2":
				case "HTML5":
					return ExportsEnum.Html;
				case "XPS":
					return ExportsEnum.Xps;
				case "EXCEL":
					return ExportsEnum.Excel;
				case "WORD":
					return ExportsEnum.Word;
				case "IMAGE":
					return ExportsEnum.Image;
				case "CSV":
					return ExportsEnum.Csv;
				case "MHTML":
					return ExportsEnum.Mhtml;
				case "XML":
					return ExportsEnum.Xml;
				case "EXCELOPENXML":
					return ExportsEnum.OpenXMLExcel;
				case "WORDOPENXML":
					return ExportsEnum.OpenXMLWord;
				default:
					return ExportsEnum.Null;
			}
		}

		/// <summary>
		/// The extension's name as the report server knows it.
		/// </summary>
		public static string ConvertExportsToString(Extension extension)
		{
			return extension.Name;
		}

		/// <summary>
		/// The server's ReportPath is stored as ReportName; null arrays stay null.
		/// </summary>
		public static ReportExecutionInfo GetExecutionInfo(ExecutionInfo executionInfo)
		{
			return new ReportExecutionInfo
			{
				CredentialsRequired = executionInfo.CredentialsRequired,
				DataSourcePrompts = executionInfo.DataSourcePrompts == null ? null : executionInfo.DataSourcePrompts.Select(p => new ReportDataSource { DataSourceID = p.DataSourceID, Name = p.Name, Prompt = p.Prompt }).ToArray(),
				ExecutionDateTime = executionInfo.ExecutionDateTime,
				ExecutionID = executionInfo.ExecutionID,
				ExpirationDateTime = executionInfo.ExpirationDateTime,
				HistoryID = executionInfo.HistoryID,
				NeedProcessing = executionInfo.NeedsProcessing,
				Parameters = executionInfo.Parameters == null ? null : executionInfo.Parameters.Select(p => ConvertToReportParameter(p)).ToArray(),
				ParametersRequired = executionInfo.ParametersRequired,
				ReportName = executionInfo.ReportPath
			};
		}

		public static DataSourceCredentials[] ConvertToDataSourceCredentials(ReportDataSourceCredential[] credentials)
		{
			// A null array gives null, not an empty array. An empty array gives an empty array.
			if (credentials == null)
			{
				return null;
			}
			return credentials.Select(p => new DataSourceCredentials { DataSourceName = p.DataSourceName, UserName = p.UserName, Password = p.Password }).ToArray();
		}

		public static ParameterValue[] ConvertToParameterValue(ReportParameterValue[] values)
		{
			if (values == null)
			{
				return null;
			}
			return values.Select(p => new ParameterValue { Name = p.Name, Value = p.Value, Label = p.Label }).ToArray();
		}

		private static ReportParameter ConvertToReportParameter(MSES.ReportParameter parameter)
		{
			return new ReportParameter
			{
				AllowBlank = parameter.AllowBlank,
				DefaultValues = parameter.DefaultValues,
				Dependencies = parameter.Dependencies,
				MultiValue = parameter.MultiValue,
				Name = parameter.Name,
				Nullable = parameter.Nullable,
				Prompt = parameter.Prompt,
				PromptUser = parameter.PromptUser,
				State = (ParameterStateEnum)System.Enum.Parse(typeof(ParameterStateEnum), parameter.State.ToString()),
				Type = (ParameterTypeEnum)System.Enum.Parse(typeof(ParameterTypeEnum), parameter.Type.ToString()),
				ValidValues = parameter.ValidValues == null ? null : parameter.ValidValues.Select(v => new ValidValue { Label = v.Label, Value = v.Value }).ToArray(),
				Visibility = true
			};
		}
	}
}
