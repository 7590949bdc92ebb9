using System;
using System.Windows.Forms;

namespace SecurityInterfacer
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// In batch mode ("-f <folder>") the form converts the files and closes itself
			// before any window is built.
			MainForm form = new MainForm(args);
			if (!form.IsDisposed)
				Application.Run(form);
		}
	}
}
