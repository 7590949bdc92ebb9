/*
 * Report cache backed by the ASP.NET application cache of the current request, so it works only
 * while HttpContext.Current is set. Documents and pages both get a one-hour sliding expiration.
 */
using System;
using System.Web;
using System.Web.Caching;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Silverlight.Server.Cache
{
    public class AspNetCache : IReportCache
    {
        public virtual void AddDocumentToCache(string key, Document value, params object[] parameters)
        {
            // Cache.Add leaves any existing entry with the same key in place instead of replacing
            // it.
            HttpContext.Current.Cache.Add(key, value, null, System.Web.Caching.Cache.NoAbsoluteExpiration, new TimeSpan(1, 0, 0), CacheItemPriority.Normal, null);
        }

        public virtual object GetDocumentFromCache(string key)
        {
            return HttpContext.Current.Cache.Get(key);
        }

        public virtual void AddPageToCache(string key, PageInfo value, params object[] parameters)
        {
            // Each page depends on the cache key equal to its DocumentId, so when that entry is
            // removed, the page is evicted with it.
            var depends = new CacheDependency(null, new string[] { value.DocumentId });
            HttpContext.Current.Cache.Add(key, value, depends, System.Web.Caching.Cache.NoAbsoluteExpiration, new TimeSpan(0, 60, 0), CacheItemPriority.Normal, null);
        }

        public virtual object GetPageFromCache(string key)
        {
            return HttpContext.Current.Cache.Get(key);
        }
    }   
}
