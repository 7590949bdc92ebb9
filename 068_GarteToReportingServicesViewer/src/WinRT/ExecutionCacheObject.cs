/*
 * Holds data for one report execution: the constructor fills ExecutionID, DocumentName and
 * HistoryID, while DocumentId and RenderCulture stay null until assigned.
 */
namespace GarteTo.ReportingServices.Viewer.WinRT
{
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
