using System.Collections.Generic;
using System.Net;
using MSES;

namespace GarteTo.ReportingServices.Viewer.Server
{
	/// <summary>
	/// Process-wide pool of execution proxies, one group per service URL.
	/// </summary>
	internal class ServiceConnectionPool
	{
		private static readonly ServiceConnectionPool _instance = new ServiceConnectionPool();

		private readonly Dictionary<string, ServiceConnectionPoolGroup> _groups = new Dictionary<string, ServiceConnectionPoolGroup>();

		public static ServiceConnectionPool Instance
		{
			get { return _instance; }
		}

		public ReportExecutionService Pop(string url, ICredentials credentials)
		{
			return GetGroup(url).Pop(credentials);
		}

		public void Push(ReportExecutionService connection)
		{
			// The group is found from the proxy's Url. That Url must still equal the URL the proxy
			// was popped under, or it lands in another group.
			GetGroup(connection.Url).Push(connection);
		}

		private ServiceConnectionPoolGroup GetGroup(string url)
		{
			// Groups are created on first use and never removed. The lock covers only the lookup,
			// not the group's Pop and Push.
			lock (_groups)
			{
				ServiceConnectionPoolGroup group;
				if (!_groups.TryGetValue(url, out group))
				{
					group = new ServiceConnectionPoolGroup(url);
					_groups.Add(url, group);
				}
				return group;
			}
		}
	}
}
