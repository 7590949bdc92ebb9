/*
 * Keeps report documents and executions in the ASP.NET cache reached through the current HTTP
 * request, so calls need a live request; both kinds share one key space, and DeleteFromCache
 * removes either.
 */
using System;
using System.Web;
using System.Web.Caching;

namespace GarteTo.ReportingServices.Viewer.Server
{
	public class AspNetCache : IReportCache
	{
		#region ICache Members

		public virtual void AddDocumentToCache(string key, object value, params object[] parameters)
		{
			// Each entry drops after one idle hour. Cache.Add leaves an existing entry under the
			// same key in place.
			HttpContext.Current.Cache.Add(key, value, null, DateTime.MaxValue, new TimeSpan(1, 0, 0), CacheItemPriority.Normal, null);
		}

		public virtual object GetDocumentFromCache(string key)
		{
			// Returns null once the entry has expired or been removed.
			return HttpContext.Current.Cache.Get(key);
		}

		public virtual void AddExecutionToCache(string executionId, object executionCacheObject)
		{
			HttpContext.Current.Cache.Add(executionId, executionCacheObject, null, DateTime.MaxValue, new TimeSpan(1, 0, 0), CacheItemPriority.Normal, null);
		}

		public virtual object GetExecutionFromCache(string executionId)
		{
			return HttpContext.Current.Cache.Get(executionId);
		}

		public virtual void DeleteFromCache(string key)
		{
			HttpContext.Current.Cache.Remove(key);
		}

		#endregion
	}
}
