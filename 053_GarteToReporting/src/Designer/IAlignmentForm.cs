/*
 * Contract for a dialog that picks a content alignment through one read-write property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Designer
{
	internal interface IAlignmentForm : IFormBase, IDisposable
	{
		System.Drawing.ContentAlignment ContentAlignment { get; set; }
	}
}
