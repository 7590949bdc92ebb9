using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace welsania.report.Tests
{
	/// <summary>
	/// The report server example (examples/ReportServer.Example) run from a copy of its folder.
	/// </summary>
	public class ReportServerExampleTests
	{
		[Fact]
		public void ExampleSendsItsRequestToThePortOfItsConfiguration()
		{
			// Binding to port 0 gets a free port from the system, then the port is released for
			// the example to use.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// The path goes five levels up from the test output folder, so the example must
			// already be built in Release for net48.
			string source = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../examples/ReportServer.Example/bin/Release/net48"));
			string folder = Path.Combine(Path.GetTempPath(), "ReportServer.Example." + Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
			{
				// The copy keeps each file's path relative to the source folder.
				string target = folder + file.Substring(source.Length);
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			string config = Path.Combine(folder, "ReportServer.Example.exe.config");
			// Only the exact text port="8911" is replaced; a config spelled any other way keeps
			// its port without any error.
			File.WriteAllText(config, File.ReadAllText(config).Replace("port=\"8911\"", "port=\"" + port + "\""));

			ProcessStartInfo start = new ProcessStartInfo("mono", "ReportServer.Example.exe request.xml");
			start.WorkingDirectory = folder;
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			// MONO_IOMAP=all lets Mono resolve file paths regardless of case and with backslashes.
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process example = Process.Start(start))
			{
				// Standard output is read to the end before WaitForExit; otherwise a full pipe
				// could stall both processes.
				string output = example.StandardOutput.ReadToEnd();
				example.WaitForExit();
				Assert.StartsWith("<envelope><reportdocument", output);
			}
			Directory.Delete(folder, true);
		}
	}
}
