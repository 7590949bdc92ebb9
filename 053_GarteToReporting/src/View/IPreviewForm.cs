/*
 * A disposable preview window exposing its ReportViewer, a menu switch and its WindowState.
 */
namespace GarteTo.Reporting.View
{
	using System;
	using System.Windows.Forms;
	
	using GarteTo.Framework.Windows.Forms;
	
	internal interface IPreviewForm : IFormBase, IDisposable
	{
		ReportViewer ReportViewer
		{
			get;
		}

		bool ShowMenu
		{
			get;
			set;
		}

		FormWindowState WindowState
		{
			get;
			set;
		}

	}
}
