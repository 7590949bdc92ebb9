/*
 * Starts the report server and the viewer service program once per test class. A free loopback
 * port is chosen, and the config is rewritten to point at the server and that port. The program
 * then runs under mono until it announces itself, and Dispose stops it before the server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Xml;
using ReportServer;
using Xunit;

namespace GarteTo.ReportingServices.Viewer.Server.Tests
{
	/// <summary>
	/// Shared for the class: the stand-in report server, and the example's viewers' service started as its
	/// users start it, a program with its configuration, here pointed at free ports on 127.0.0.1.
	/// </summary>
	public class ServiceFixture : IDisposable
	{
		/// <summary>
		/// Initialized before the constructor body runs, so Server.Url is ready for the config.
		/// </summary>
		public readonly ReportServerListener Server = ReportServerListener.Start();
		public readonly string ServiceUrl;
		public readonly IReportService Client;
		private readonly Process _service;

		public ServiceFixture()
		{
			// Port 0 lets the OS pick a free port, and stopping the probe releases it for the
			// service.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			ServiceUrl = string.Format("http://127.0.0.1:{0}/ReportService.svc", ((IPEndPoint)probe.LocalEndpoint).Port);
			probe.Stop();

			// This assembly's configuration is the example's.
			XmlDocument config = new XmlDocument();
			config.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
			((XmlElement)config.SelectSingleNode("//MsReportingServer")).SetAttribute("Url", Server.Url);
			((XmlElement)config.SelectSingleNode("//ReportServiceResourcesURL")).SetAttribute("value", ServiceUrl);
			((XmlElement)config.SelectSingleNode("//baseAddresses/add")).SetAttribute("baseAddress", ServiceUrl);
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			// Saved under the program's own config name, so the started program reads these
			// addresses.
			config.Save(Path.Combine(folder, "ReportingServicesViewerService.Example.exe.config"));

			_service = Process.Start(new ProcessStartInfo("mono", "ReportingServicesViewerService.Example.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true });
			// Blocks until the first output line, which must announce the chosen URL.
			Assert.StartsWith("Report service listening at " + ServiceUrl, _service.StandardOutput.ReadLine());
			Client = new ChannelFactory<IReportService>(new BasicHttpBinding { MaxReceivedMessageSize = 1 << 24 }, ServiceUrl + "/soap").CreateChannel();
		}

		public void Dispose()
		{
			_service.Kill();
			_service.WaitForExit();
			Server.Dispose();
		}
	}
}
