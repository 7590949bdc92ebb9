/*
 * A disposable dialog whose ZoomScale property presets and returns a zoom.
 */
namespace GarteTo.Reporting.View
{
	using System;
	
	using GarteTo.Framework.Windows.Forms;
	
	internal interface IZoomScaleForm : IFormBase, IDisposable
	{
		double ZoomScale
		{
			get;
			set;
		}		
	}
}
