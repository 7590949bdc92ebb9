/*
 * Launches the instrument designer form, first loading an instrument when exactly one existing
 * file path is passed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Windows.Forms.Design;


namespace GarteTo.Instrumentation
{
	class Designer
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			var designer = Instrument.CreateInstrumentDesignerForm();
			
			// Otherwise the form opens without reading any file.
			if ((args.Length == 1) && (File.Exists(args[0]))) 
				designer.Instrument = Instrument.Read(args[0]);

			Application.Run(designer);
		} 
	}
}
