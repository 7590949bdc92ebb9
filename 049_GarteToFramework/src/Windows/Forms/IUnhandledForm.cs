/*
 * Declares an unhandled-error form that exposes its dialog result and a bug report text.
 */
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Windows.Forms
{
    public interface IUnhandledForm : IFormBase
    {
        System.Windows.Forms.DialogResult Result { get; }
        string BugReport { get; }
    }
}
