/*
 * Flags for shape line properties, which can be combined; for example, Color | Width is 3.
 */
using System;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    [Flags]
    public enum ShapeLineProperty
    {
        None = 0,
        Color = 1,
        Width = 2,
        Style = 4
    }
}
