/*
 * Declares a form contract that shows a trial-expiry warning for a given LicenseHolder.
 */
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Licensing
{
    public interface ITrialExpireWarningForm : IFormBase
    {
        void ShowForm(LicenseHolder licenseHolder);
    }
}
