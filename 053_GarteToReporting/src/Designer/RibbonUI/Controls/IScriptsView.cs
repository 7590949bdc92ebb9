/*
 * Script view that reacts to selection changes, either plain or with script selection and position
 * arguments.
 */
using System;

using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    interface IScriptsView
    {
        void SelectionChanged(Object sender, EventArgs e);

        void SelectionAndPositionChanged(Object sender, SelectedScriptEventArgs e);
    }
}
