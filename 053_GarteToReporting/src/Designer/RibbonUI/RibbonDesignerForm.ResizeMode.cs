/*
 * Declares a private enum, nested in the partial designer form, with three resize modes.
 */
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer.RibbonUI
{
    public partial class RibbonDesignerForm : KryptonForm, IDesignerTool, IMessageFilter, System.IDisposable
    {
        /// <summary>
        /// Being private, it is visible only within this form class.
        /// </summary>
        private enum ResizeMode
        {
            SameWidth,
            SameHeight,
            SameSize,
        }
    }
}
