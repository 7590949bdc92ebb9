using System.Collections.Generic;
using System.Net;
using System.ServiceModel;

namespace GarteTo.ReportingServices.Viewer.Server.Tests
{
	/// <summary>
	/// The report service as a WCF self-host (outside ASP.NET) gives it: a cache and a cookie store of its own.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class SelfHostedReportService : ReportServiceRemote
	{
		protected override IReportCache CreateCache()
		{
			return new MemoryReportCache();
		}

		protected override Storage.ParametersStorage CreateParametersStorage()
		{
			return new CookieStorage();
		}

		private class CookieStorage : Storage.ParametersStorage
		{
			private Cookie _cookie;

			public override Cookie AuthenticationCookie
			{
				get { return _cookie; }
				set { _cookie = value; }
			}
		}

		private class MemoryReportCache : IReportCache
		{
			private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

			public void AddDocumentToCache(string key, object value, params object[] parameters)
			{
				lock (_items) _items[key] = value;
			}

			public object GetDocumentFromCache(string key)
			{
				object value;
				lock (_items) return _items.TryGetValue(key, out value) ? value : null;
			}

			public void AddExecutionToCache(string executionId, object executionCacheObject)
			{
				AddDocumentToCache(executionId, executionCacheObject);
			}

			public object GetExecutionFromCache(string executionId)
			{
				return GetDocumentFromCache(executionId);
			}

			public void DeleteFromCache(string key)
			{
				lock (_items) _items.Remove(key);
			}
		}
	}
}
