using System;
using System.IO;
using System.Threading;
using System.Web.Hosting;

namespace WebHost.Example
{
	/// <summary>
	/// Does ASP.NET's part for the site folder beside the program (Debian's xsp4 does not start under
	/// Mono 6.8): WebHost.Example.exe [port] serves Site/ on http://127.0.0.1:port/ until stopped.
	/// </summary>
	internal static class Program
	{
		private static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
			string site = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Site");
			ListenerHost host = (ListenerHost)ApplicationHost.CreateApplicationHost(typeof(ListenerHost), "/", site);
			host.Start("http://127.0.0.1:" + port + "/");
			Console.WriteLine("Serving " + site + " at http://127.0.0.1:" + port + "/ (Ctrl+C to stop)");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
