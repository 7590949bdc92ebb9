/*
 * Captures what identifies a report request: the report name, a history ID, the parameter list and
 * a WCF channel Binding. The constructor fills the first three and leaves Binding null, so it must
 * be assigned separately. Each value is stored as given; nothing is validated or copied.
 */
using System.Collections.Generic;
using System.ServiceModel.Channels;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class ReportState
    {
        #region string ReportName { get; set; }

        public string ReportName
        {
            get;
            set;
        }

        #endregion

        #region public string HistoryID { get; set; }

        public string HistoryID
        {
            get;
            set;
        }

        #endregion

        #region public List<Parameter> Parameters { get; set; }

        public List<Parameter> Parameters
        {
            get;
            set;
        }

        #endregion

        #region public Binding Binding { get; set; }

        /// <summary>
        /// A System.ServiceModel.Channels binding; the constructor does not set it.
        /// </summary>
        public Binding Binding
        {
            get;
            set;
        }

        #endregion
        
        #region constructor

        /// <summary>
        /// Stores the list reference as given, so changes made later to that list are seen through
        /// Parameters.
        /// </summary>
        public ReportState(string reportName, string historyID, List<Parameter> parameters)
        {
            this.ReportName = reportName;
            this.HistoryID = historyID;
            this.Parameters = parameters;
        }

        #endregion
    }
}
