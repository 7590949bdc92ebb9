using System.ComponentModel;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    /// <summary>
    /// The page tabs of the ribbon designer's design area. The ribbon's palette has no theme of
    /// its own here, so they are drawn as the designer's page tabs are.
    /// </summary>
    [ToolboxItem(false)]
    internal class RibbonDesignerPageTab : DesignerPageTab
    {
    }
}
