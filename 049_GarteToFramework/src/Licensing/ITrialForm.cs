/*
 * Declares a trial form contract with a settable Text on top of IFormBase.
 */
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Licensing
{
    public interface ITrialForm : IFormBase
    {
        string Text { get; set;}
    }
}
