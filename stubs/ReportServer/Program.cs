// Starts the stand-in report server (see ReportServerListener) as a program: on the port given, or on a
// free one, until Enter is pressed.
using System;
using System.Threading;

namespace ReportServer
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			using (ReportServerListener server = args.Length > 0 ? ReportServerListener.Start(int.Parse(args[0])) : ReportServerListener.Start())
			{
				Console.WriteLine("Report server at {0}", server.Url);
				if (Console.ReadLine() == null)
				{
					Thread.Sleep(Timeout.Infinite);
				}
			}
		}
	}
}
