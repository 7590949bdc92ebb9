/*
 * Declares the fill-editing contracts. A delegate carries fill-change notifications, and a
 * disposable editor component exposes a Fill, raises ValueChanged and raises a cancelable EndEdit.
 * A control gets and sets a Fill through methods and raises the same change event.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Utilities;

using System.Windows.Forms.Design;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Drawing.Design
{
    [ExcludeDocumentation]
    public delegate void FillChangedEventHandler(object sender, FillChangedEventArgs e);

    public interface IFillEditorComponent : IDisposable
    {
        event FillChangedEventHandler ValueChanged;
        Fill Fill { get; set; }
        /// <summary>
        /// Handlers receive a CancelEventArgs whose Cancel flag they can set.
        /// </summary>
        event CancelEventHandler EndEdit;
    }

    public interface IFillEditorControl
    {
        Fill GetFill();
        void SetFill(Fill fill);

        event FillChangedEventHandler ValueChanged;
    }
}
