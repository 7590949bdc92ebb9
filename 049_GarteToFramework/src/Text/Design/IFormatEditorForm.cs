/*
 * Declares a dialog contract that edits a TextFormat through a read-write property.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Text.Design
{
    public interface IFormatEditorForm : IFormBase
    {
        TextFormat TextFormat { get; set; }
    }
}
