using System;
using System.ServiceModel;
using System.Threading;

namespace ReportingServicesViewerService.Example
{
	/// <summary>
	/// Hosts the Reporting Services viewers' service as its web.config would: its address, endpoints, bindings
	/// and report server come from App.config. The host is given the one instance, so that the SOAP and the
	/// REST endpoint share it (Mono makes a singleton of each endpoint otherwise). Runs until stopped.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			using (ServiceHost host = new ServiceHost(new ReportService()))
			{
				host.Open();
				Console.WriteLine("Report service listening at {0}", host.BaseAddresses[0]);
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
