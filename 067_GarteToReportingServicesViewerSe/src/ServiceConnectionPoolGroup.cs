/*
 * Keeps a list of idle ReportExecutionService proxies for one service URL. Push appends a returned
 * proxy. Pop removes the oldest one, or builds a new proxy for the URL when the list is empty.
 */
using System.Collections.Generic;
using System.Net;
using MSES;

namespace GarteTo.ReportingServices.Viewer.Server
{
	internal class ServiceConnectionPoolGroup
	{
		/// <summary>
		/// Because this field is static, every group instance shares one lock, not only the groups
		/// for this URL.
		/// </summary>
		private static readonly object _syncObject   = new object();

		private readonly string								_serviceUrl;
		private readonly List<ReportExecutionService>		_connections = new List<ReportExecutionService>();

		public ServiceConnectionPoolGroup(string serviceUrl)
		{
			_serviceUrl = serviceUrl;
		}

		public void Push(ReportExecutionService connection)
		{
			lock (_syncObject)
			{
				_connections.Add(connection);
			}
		}

		public ReportExecutionService Pop(ICredentials credentials)
		{
			ReportExecutionService result;

			lock (_syncObject)
			{
				if (_connections.Count > 0)
				{
					result = _connections[0];
					_connections.RemoveAt(0);
					result.Credentials = credentials;
				}
				else
				{
					// Credentials are set on every proxy handed out, whether reused or newly
					// created.
					result = new ReportExecutionService(_serviceUrl);
					result.Credentials = credentials;
				}
			}

			return result;
		}
	}
}
