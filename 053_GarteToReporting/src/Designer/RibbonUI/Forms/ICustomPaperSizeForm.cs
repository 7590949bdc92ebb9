/*
 * Contract for a dialog that edits a custom paper size vector in a chosen unit.
 */
using System;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Designer.RibbonUI.Forms
{
    internal interface ICustomPaperSizeForm : IFormBase, IDisposable
    {
		Vector CustomSize { get; set; }
        Unit Unit { get; set; }
    }
}
