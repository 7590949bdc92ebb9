/*
 * Declares a language-selection dialog that exposes the chosen localization file and a toggle for
 * a panel's visibility.
 */
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Localization
{
    public interface ISelectLanguageForm : IFormBase
	{
        string LocalizationFile { get; }
        bool IsVisiblePanel { get; set;}
	}
}
