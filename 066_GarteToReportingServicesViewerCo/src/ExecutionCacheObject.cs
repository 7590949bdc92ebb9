/*
 * Serializable record tying a report execution id to its document name and history id. The
 * constructor sets those three, while DocumentId and RenderCulture stay null until assigned.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [Serializable]
    public class ExecutionCacheObject
    {
        public ExecutionCacheObject(string executionId, string documentName, string historyID)
        {
            ExecutionID = executionId;
            DocumentName = documentName;
            HistoryID = historyID;
        }

        public string ExecutionID { get; set; }
        public string DocumentName { get; set; }
        public string HistoryID { get; set; }
        public string DocumentId { get; set; }
        public string RenderCulture { get; set; }
    }
}
