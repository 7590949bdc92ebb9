using System;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer
{
	public class ProccessExportParametersEventArgs : EventArgs
	{
		/// <summary>
		/// Наличие обработанных значиений параметров отображения
		/// </summary>
		public bool Handled { get; set; }

		/// <summary>
		/// Наименование формата отображения
		/// </summary>
		public string FormatName { get; set; }


		public ExportOptions ExportOptions { get;  set; }

		/// <summary>
		/// Handled starts false, so the options count as unprocessed until a handler sets it.
		/// </summary>
		internal ProccessExportParametersEventArgs(string formatName)
		{
			Handled = false;
			FormatName = formatName;
		}
	}
}
