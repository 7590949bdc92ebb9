using System;
using System.Linq;
using GarteTo.ReportingServices.Viewer.WinRT.Communications.Helpers;
using GarteTo.ReportingServices.Viewer.WinRT.Model;
using GarteTo.ReportingServices.Viewer.WinRT.SSRS;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.ReportingServices.Viewer.WinRT.Internal
{
	/// <summary>
	/// Turns report server data into the viewer's types and back, and names the rendering
	/// extensions the viewer knows.
	/// </summary>
	internal static class ServiceDataHelper
	{
		/// <summary>
		/// Names of the report server's standard rendering extensions, upper-cased.
		/// </summary>
		private static readonly string[] StandardFormats = new[]
			{
				"PDF", "RTF", "HTML4.0", "HTML3.2", "HTML5", "XPS", "EXCEL", "WORD", "IMAGE", "CSV", "MHTML", "XML", "NULL",
				"EXCELOPENXML", "WORDOPENXML"
			};

		public static ExportsEnum ConvertToExportsEnum(Extension extension)
		{
			return ConvertToExportsEnum(extension.Name.ToUpper());
		}

		/// <summary>
		/// Maps an upper-cased extension name to the viewer's export; an extension the viewer does
		/// not know gives Null, which the viewer never offers.
		/// </summary>
		public static ExportsEnum ConvertToExportsEnum(string format)
		{
			switch (format)
			{
				case "PDF":
					return ExportsEnum.Pdf;
				case "RTF":
					return ExportsEnum.Rtf;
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
		/// True when format names one of the report server's standard rendering extensions, in
		/// any case; custom export filters are not standard.
		/// </summary>
		public static bool IsStandard(string format)
		{
			return StandardFormats.Contains(format.ToUpper());
		}

		public static ReportExecutionInfo GetExecutionInfo(ExecutionInfo executionInfo)
		{
			return executionInfo.ToModelType();
		}

		/// <summary>
		/// Null stays null.
		/// </summary>
		public static ParameterValue[] ConvertToParameterValue(ReportParameterValue[] values)
		{
			if (values == null)
			{
				return null;
			}
			return values.Select(p => new ParameterValue { Name = p.Name, Value = p.Value, Label = p.Label }).ToArray();
		}

		/// <summary>
		/// Makes the client's later calls work on the given execution.
		/// </summary>
		public static void SetMessageHeaders(ReportExecutionServiceSoapClient client, string executionID)
		{
			client.ExecutionHeaderValue = new ExecutionHeader { ExecutionID = executionID };
		}
	}
}
