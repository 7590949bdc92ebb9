/*
 * Holds the common values of a report request: execution, report and history ids, languages,
 * culture, credentials, parameters and DPI, plus array views of the two collections.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.ObjectModel;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF.Communications
{
	public class RequestCommonInfo
	{
        public string ExecutionID { get; set; }
        public string ReportName { get; set; }
        public string HistoryID { get; set; }
        public string UserLanguage { get; set; }
        public ObservableCollection<ReportDataSourceCredential> Credentials { get; set; }
        public ReportDataSourceCredential[] CredentialsArray 
        {
            // Builds a new array from the collection on each read, so edits to the array do not
            // change Credentials. Returns null when no collection is set.
            get { return Credentials != null ? Credentials.ToArray() : null; }
        }
        public ObservableCollection<ReportParameterValue> Parameters { get; set; }
        public ReportParameterValue[] ParametersArray
        {
            get { return Parameters != null ? Parameters.ToArray() : null; }
        }
        public string ParametersLanguage { get; set; }
        public string Culture { get; set; }
        /// <summary>
        /// Defaults to 0 until set.
        /// </summary>
        public int XDpi
        {
            get;
            set;
        }

        public int YDpi
        {
            get;
            set;
        }
	}
}
