/*
 * Raises an event asking to add a script or navigate to it.
 */
using System;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    interface IScriptAddOrNavigate
    {
        event EventHandler<SelectedScriptEventArgs> _addOrNavigate;
    }
}
