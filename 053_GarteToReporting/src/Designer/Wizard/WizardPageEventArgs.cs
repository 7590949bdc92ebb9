/*
 * Carries a wizard page's name together with CancelEventArgs, so an event handler can set Cancel
 * to veto.
 */
using System.ComponentModel;

namespace GarteTo.Reporting.Designer.Wizard
{
    public class WizardPageEventArgs : CancelEventArgs
    {
        private string _pageName;
        public string PageName
        {
            get { return _pageName;}
            set { _pageName = value;}
        }
    }
}
