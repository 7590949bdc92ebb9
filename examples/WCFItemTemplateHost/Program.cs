// Example host: runs one WCF item-template wizard the way Visual Studio does when a user adds the
// template's .svc item to a web project, and leaves the merged web.config in the project folder.
using System;
using System.IO;

namespace WCFItemTemplateHost
{
	public static class Program
	{
		/// <summary>
		/// Usage: WCFItemTemplateHost.exe projectFolder wizardAssembly wizardClass rootNamespace itemName
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length != 5)
			{
				Console.Error.WriteLine("usage: WCFItemTemplateHost.exe projectFolder wizardAssembly wizardClass rootNamespace itemName");
				return 2;
			}
			TemplateHost.AddItem(args[1], args[2], args[0], args[3], args[4]);
			string configPath = TemplateHost.ConfigPath(args[0]);
			if (!File.Exists(configPath))
			{
				Console.Error.WriteLine("no web.config in " + Path.GetDirectoryName(configPath));
				return 1;
			}
			Console.WriteLine(configPath);
			return 0;
		}
	}
}
