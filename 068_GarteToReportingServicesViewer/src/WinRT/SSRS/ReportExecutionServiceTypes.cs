using System;
using System.Xml.Serialization;

namespace GarteTo.ReportingServices.Viewer.WinRT.SSRS
{
	/// <summary>
	/// Execution header the report server hands out with a loaded report and expects back on
	/// every later call for that execution.
	/// </summary>
	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public class ExecutionHeader
	{
		/// <summary>
		/// Identifies the execution on the server; later calls send it back in the header.
		/// </summary>
		public string ExecutionID { get; set; }
	}

	/// <summary>
	/// A rendering (or other) extension installed on the report server.
	/// </summary>
	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public class Extension
	{
		public string Name { get; set; }
		public string LocalizedName { get; set; }
		public bool Visible { get; set; }
	}

	/// <summary>
	/// XmlInclude lets the serializer read and write ExecutionInfo2 where ExecutionInfo is
	/// declared.
	/// </summary>
	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	[XmlInclude(typeof(ExecutionInfo2))]
	public class ExecutionInfo
	{
		public bool HasSnapshot { get; set; }
		public bool NeedsProcessing { get; set; }
		public bool AllowQueryExecution { get; set; }
		public bool CredentialsRequired { get; set; }
		public bool ParametersRequired { get; set; }
		public DateTime ExpirationDateTime { get; set; }
		public DateTime ExecutionDateTime { get; set; }
		public int NumPages { get; set; }
		public ReportParameter[] Parameters { get; set; }
		public DataSourcePrompt[] DataSourcePrompts { get; set; }
		public bool HasDocumentMap { get; set; }
		public string ExecutionID { get; set; }
		public string ReportPath { get; set; }
		public string HistoryID { get; set; }
	}

	/// <summary>
	/// Adds no members here; only its own XML type distinguishes it from ExecutionInfo.
	/// </summary>
	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public class ExecutionInfo2 : ExecutionInfo
	{
	}

	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public class ReportParameter
	{
		public string Name { get; set; }
		public ParameterTypeEnum Type { get; set; }
		public bool Nullable { get; set; }
		public bool AllowBlank { get; set; }
		public bool MultiValue { get; set; }
		public bool QueryParameter { get; set; }
		public string Prompt { get; set; }
		public bool PromptUser { get; set; }

		/// <summary>
		/// Each dependency is a Dependency element inside the array element.
		/// </summary>
		[XmlArrayItem("Dependency")]
		public string[] Dependencies { get; set; }

		public bool ValidValuesQueryBased { get; set; }
		public ValidValue[] ValidValues { get; set; }
		public bool DefaultValuesQueryBased { get; set; }

		[XmlArrayItem("Value")]
		public string[] DefaultValues { get; set; }

		public ParameterStateEnum State { get; set; }
		public string ErrorMessage { get; set; }
	}

	/// <summary>
	/// The serializer writes enum members by name, so renaming one changes the value exchanged with
	/// the server.
	/// </summary>
	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public enum ParameterTypeEnum
	{
		Boolean,
		DateTime,
		Integer,
		Float,
		String
	}

	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public enum ParameterStateEnum
	{
		HasValidValue,
		MissingValidValue,
		HasOutstandingDependencies,
		DynamicValuesUnavailable
	}

	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public class ValidValue
	{
		public string Label { get; set; }
		public string Value { get; set; }
	}

	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public class DataSourcePrompt
	{
		public string Name { get; set; }
		public string DataSourceID { get; set; }
		public string Prompt { get; set; }
	}

	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public class DataSourceCredentials
	{
		public string DataSourceName { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
	}

	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public class ParameterValue
	{
		public string Name { get; set; }
		public string Value { get; set; }
		public string Label { get; set; }
	}

	/// <summary>
	/// None is the default, so a new SortRequest goes out with None unless Direction is set.
	/// </summary>
	[XmlType(Namespace = ReportExecutionServiceSoap.Namespace)]
	public enum SortDirectionEnum
	{
		None,
		Ascending,
		Descending
	}
}
