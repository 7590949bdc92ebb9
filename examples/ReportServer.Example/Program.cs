using System;
using System.IO;
using System.Net.Sockets;
using welsania.report.server;

namespace ReportServer.Example
{
	/// <summary>
	/// Hosts the report server on 127.0.0.1 at the port of its App.config (8911). Given a request file, it sends the
	/// request as a client does, prints the answer and stops; otherwise it serves until Enter.
	/// The PDF goes to export/ beside the program.
	/// </summary>
	internal static class Program
	{
		private static void Main(string[] args)
		{
			Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
			Directory.CreateDirectory("export");
			welsania.report.server.ReportServer server = new welsania.report.server.ReportServer();
			server.Start();
			string port = Config.GetSection("ReportServer")["port"];
			if (args.Length > 0)
			{
				using (TcpClient client = new TcpClient("127.0.0.1", int.Parse(port)))
				{
					byte[] request = File.ReadAllBytes(args[0]);
					client.GetStream().Write(request, 0, request.Length);
					client.Client.Shutdown(SocketShutdown.Send);
					Console.WriteLine(new StreamReader(client.GetStream()).ReadToEnd());
				}
			}
			else
			{
				Console.WriteLine("Report server on 127.0.0.1:{0}; Enter stops it.", port);
				Console.ReadLine();
			}
			server.Stop();
		}
	}
}
