using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace GarteTo.Reporting.WebViewer.Client.Tests
{
	/// <summary>
	/// The web viewer example (examples/WebViewer.Example) serving on a free port of 127.0.0.1, with
	/// its document cache in a folder of its own, for the tests of one class.
	/// </summary>
	public sealed class WebViewerService : IDisposable
	{
		public readonly string Url;
		public readonly string CacheFolder;
		private readonly string temporaryFolder = Path.Combine(Path.GetTempPath(), "WebViewer.Client.Tests." + Guid.NewGuid().ToString("N"));
		private readonly Process process;

		public WebViewerService()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			// The test assembly sits in tests/<name>/bin/<configuration>/net48, the example in
			// examples/WebViewer.Example/bin/<configuration>/net48.
			DirectoryInfo output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			string example = Path.Combine(output.Parent.Parent.Parent.Parent.Parent.FullName, "examples", "WebViewer.Example", "bin", output.Parent.Name, "net48", "WebViewer.Example.exe");
			bool mono = System.Type.GetType("Mono.Runtime") != null;
			ProcessStartInfo start = new ProcessStartInfo(mono ? Process.GetCurrentProcess().MainModule.FileName : example, (mono ? "\"" + example + "\" " : "") + port);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			Directory.CreateDirectory(temporaryFolder);
			start.EnvironmentVariables["TMPDIR"] = start.EnvironmentVariables["TMP"] = start.EnvironmentVariables["TEMP"] = temporaryFolder;
			process = Process.Start(start);

			// The example says so once it listens.
			Task<string> line = process.StandardOutput.ReadLineAsync();
			if (!line.Wait(60000) || line.Result == null || !line.Result.Contains("listening"))
			{
				Dispose();
				throw new InvalidOperationException("The web viewer example did not start: " + example);
			}
			Url = "http://127.0.0.1:" + port + "/ReportService";
			CacheFolder = Path.Combine(temporaryFolder, "WebViewer.Example");
		}

		public void Dispose()
		{
			if (!process.HasExited)
				process.Kill();
			process.WaitForExit();
			process.Dispose();
			Directory.Delete(temporaryFolder, true);
		}
	}
}
