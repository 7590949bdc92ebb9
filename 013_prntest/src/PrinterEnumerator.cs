/*
 * Lists each printer reported by WMI's Win32_Printer class, writing its name and then "valid" when
 * System.Drawing's PrinterSettings accepts that name.
 */
using System;
using System.Management;

namespace prn_test
{
	class PrinterEnumerator
	{
		[STAThread]
		static void Main(string[] args)
		{
			string cmd_b;

			ManagementObjectCollection searcher = new ManagementClass("Win32_Printer").GetInstances();
			
			foreach ( ManagementObject queryObj in searcher )
			{
				cmd_b = queryObj["Name"].ToString();
				Console.WriteLine(cmd_b);
				System.Drawing.Printing.PrinterSettings oPS = new System.Drawing.Printing.PrinterSettings();
				oPS.PrinterName = cmd_b;
				// IsValid is read after PrinterName is set, so it checks this printer; names it
				// rejects get no second line.
				bool validPrinter = oPS.IsValid;
				if (validPrinter)
				{
					System.Console.WriteLine(validPrinter ? "valid" : "no printer");
				}
			}
		}
	}
}
