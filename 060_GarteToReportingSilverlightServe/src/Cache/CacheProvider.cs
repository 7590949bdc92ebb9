/*
 * Null-object wrapper that passes every call to ReportCache when one is assigned. With no cache
 * assigned, adds do nothing and lookups return null, so callers behave as on a cache miss. The
 * constructor leaves ReportCache null, so caching stays off until one is set.
 */
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Silverlight.Server.Cache
{
    internal class CacheProvider : IReportCache
    {        
        public CacheProvider()
        {                        
            ReportCache = null;
        }
        
        internal IReportCache ReportCache
        {
            get; set;
        }

        public void AddDocumentToCache(string key, Document value, params object[] parameters)
        {
            if (ReportCache != null)
            {
                ReportCache.AddDocumentToCache(key, value, parameters);
            }
        }

        public object GetDocumentFromCache(string key)
        {
            if (ReportCache != null)
            {
                return ReportCache.GetDocumentFromCache(key);
            }
            return null;
        }

        public void AddPageToCache(string key, PageInfo value, params object[] parameters)
        {
            if (ReportCache != null)
            {
                ReportCache.AddPageToCache(key, value, parameters);
            }
        }

        public object GetPageFromCache(string key)
        {
            if (ReportCache != null)
            {
                return ReportCache.GetPageFromCache(key);
            }
            return null;
        }
    }
}
