/*
 * Cache contract that stores documents and pages under string keys with extra parameters; getters
 * return object, so callers must cast.
 */
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Silverlight.Server.Cache
{
    public interface IReportCache
    {
        void AddDocumentToCache(
            string key,
            Document value,
            params object[] parameters);

        object GetDocumentFromCache(string key);

        void AddPageToCache(string key, PageInfo value, params object[] parameters);

        object GetPageFromCache(string key);
    }
}
