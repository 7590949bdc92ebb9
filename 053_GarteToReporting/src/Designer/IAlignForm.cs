/*
 * Contract for an alignment tool window that the designer feeds tool arguments and status text,
 * and that can be owned, shown, hidden and brought to the front.
 */
using System;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer
{
	internal interface IAlignForm : IFormBase, IDisposable, IDesignerTool
	{
		void BringToFront();

		void SetStatusText(string text);

		void UpdateTool(DesignerToolArgs arg);

		Form Owner { get; set; }

		bool Visible { get; set; }
	}
}
