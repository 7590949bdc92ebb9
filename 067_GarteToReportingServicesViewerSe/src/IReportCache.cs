/*
 * Contract for caching execution objects by execution ID and documents by string key, with
 * deletion by key.
 */
namespace GarteTo.ReportingServices.Viewer.Server
{
    public interface IReportCache
    {
        void AddExecutionToCache(string executionId, object executionCacheObject);

        object GetExecutionFromCache(string executionId);


        void AddDocumentToCache(string key, object value, params object[] parameters);

        object GetDocumentFromCache(string key);

        void DeleteFromCache(string key);
    }
}
