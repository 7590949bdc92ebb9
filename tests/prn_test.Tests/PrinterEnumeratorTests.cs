using System;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

namespace prn_test.Tests
{
	public class PrinterEnumeratorTests
	{
		[Fact]
		public void ListsEachInstalledPrinterAndMarksTheValidOnes()
		{
			// The expected text is built with the same PrinterSettings calls: each printer name on
			// its own line, followed by a "valid" line when IsValid.
			StringBuilder expected = new StringBuilder();
			foreach (string name in PrinterSettings.InstalledPrinters)
			{
				expected.AppendLine(name);
				PrinterSettings settings = new PrinterSettings();
				settings.PrinterName = name;
				if (settings.IsValid)
					expected.AppendLine("valid");
			}

			// throwOnError true makes a missing assembly or type fail here instead of returning
			// null.
			Type program = Type.GetType("prn_test.PrinterEnumerator, prn_test", true);
			StringWriter output = new StringWriter();
			// Console.Out is process-wide, so the original writer is put back in finally even if
			// Main throws.
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				// The string array is wrapped in an object array so it is passed as Main's single
				// argument.
				program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
			}
			finally
			{
				Console.SetOut(console);
			}

			Assert.Equal(expected.ToString(), output.ToString());
			// CI defines two CUPS printers (.ci/run); where CUPS has any, they are listed.
			if (Environment.GetEnvironmentVariable("CI") == "true")
				Assert.Contains("valid", output.ToString());
		}
	}
}
