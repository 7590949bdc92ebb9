/*
 * Declares a disposable contract for a hosted control, with a toggleable close button, a Closed
 * event, and font, text, color and size properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Resources;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Windows.Forms
{
	public interface IFormControl : IDisposable
	{
		void ChangeVisibleCloseButton();
		event FormControl.CloseEventHandler Closed;

		Control Control {get;}
		Font Font { get; set; }
		bool ShowCloseButton { get; set; }
		string Text { get; set;}
		Color BackColor { get; set;}
		Size MinimumSize { get; set;}
		Size Size { get; set;}
	}
}
