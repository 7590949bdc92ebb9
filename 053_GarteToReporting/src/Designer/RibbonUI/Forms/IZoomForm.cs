/*
 * Contract for a dialog that reads and sets a zoom value.
 */
using System;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Designer.RibbonUI.Forms
{
    public interface IZoomForm : IFormBase, IDisposable
    {
        Zoom Zoom { get; set; }
    }
}
