using System;
using System.Web;
using System.Web.Caching;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WebViewer.Model;
using GarteTo.Reporting.WebViewer.Server.Cache;

namespace GarteTo.Reporting.WebViewer.Server.Cache
{
    /// <summary>
    /// Represents cache of report documents and pages, based on ASP.NET cache
    /// </summary>
    public class AspNetCache : IReportCache
    {
        /// <summary>
        /// Adds document to cache
        /// </summary>
        /// <param name="key">Document ID</param>
        /// <param name="value">Document object</param>
        /// <param name="parameters">Optional parameters. They are not used here.</param>
        public virtual void AddDocumentToCache(string key, Document value, params object[] parameters)
        {
            // Sliding expiration of one hour; the absolute expiration is MaxValue so only
            // inactivity evicts. Cache.Add leaves an existing entry under the same key in place
            // rather than replacing it.
            HttpContext.Current.Cache.Add(key, value, null, DateTime.MaxValue, new TimeSpan(1, 0, 0), CacheItemPriority.Normal, null);
        }

        /// <summary>
        /// Retrieves document from the cache by the specified document id
        /// </summary>
        /// <param name="key">Document ID</param>
        /// <returns>Document object</returns>
        public virtual object GetDocumentFromCache(string key)
        {
            // Returns null when the key was never added or has expired; callers must handle that.
            return HttpContext.Current.Cache.Get(key);
        }

        /// <summary>
        /// Adds page to cache
        /// </summary>
        /// <param name="key">Page ID</param>
        /// <param name="value">Page Info Model object</param>
        /// <param name="parameters">Optional parameters. They are not used here.</param>
        public virtual void AddPageToCache(string key, PageInfoModel value, params object[] parameters)
        {
            //set dependence on a document: if the document is removed from the cache, every page is removed from it automatically also
            var dependecy = new CacheDependency(null, new[] { value.DocumentId });
            // The dependency on the document key means evicting the document also evicts every
            // page added under it. The page must be added after its document, or ASP.NET treats
            // the missing dependency key as changed and drops the page straight away.
            HttpContext.Current.Cache.Add(key, value, dependecy, DateTime.MaxValue, new TimeSpan(0, 60, 0), CacheItemPriority.Normal, null);
        }

        /// <summary>
        /// Gets page from the cache by the specified page id
        /// </summary>
        /// <param name="key">Page ID</param>
        /// <returns>PageInfoModel object</returns>
        public virtual object GetPageFromCache(string key)
        {
            // Returns null for a missing or evicted page, including one evicted through its
            // document dependency.
            return HttpContext.Current.Cache.Get(key);
        }
    }
}
