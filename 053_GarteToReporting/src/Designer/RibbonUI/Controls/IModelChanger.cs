/*
 * Raises an event when the selected script changes.
 */
using System;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    interface IModelChanger
    {
        event EventHandler<SelectedScriptEventArgs> SelectionChange;
    }
}
