using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.Server;
using GarteTo.ReportingServices.Viewer.Server.Storage;

namespace ReportingServicesViewerService.Example
{
	/// <summary>
	/// The web site's service class (the .svc's), self-hosted: outside ASP.NET there is no session, so one
	/// instance serves every call and keeps the executions, documents and the report server's login in
	/// memory. Its report server is the one the GarteToServices section names for this type.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class ReportService : ReportServiceRemote
	{
		/// <summary>
		/// Without a licence key the service runs as a trial (its pages carry the trial mark), and the base
		/// constructor stops before it sets the thumbnail size: the host gives it.
		/// </summary>
		public ReportService()
		{
			ThumbnailSize = new ThumbnailSize(360, 480);
		}

		protected override IReportCache CreateCache()
		{
			return new MemoryCache();
		}

		protected override ParametersStorage CreateParametersStorage()
		{
			return new CookieStorage();
		}

		private class CookieStorage : ParametersStorage
		{
			private Cookie _cookie;

			public override Cookie AuthenticationCookie
			{
				get { return _cookie; }
				set { _cookie = value; }
			}
		}

		private class MemoryCache : IReportCache
		{
			private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

			public void AddDocumentToCache(string key, object value, params object[] parameters)
			{
				lock (_items)
				{
					_items[key] = value;
				}
			}

			public object GetDocumentFromCache(string key)
			{
				object value;
				lock (_items)
				{
					return _items.TryGetValue(key, out value) ? value : null;
				}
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
				lock (_items)
				{
					_items.Remove(key);
				}
			}
		}
	}
}
