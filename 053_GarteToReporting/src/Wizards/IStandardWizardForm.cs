/*
 * A disposable form bound to a StandardWizard that it can refresh.
 */
using System;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Wizards
{
    internal interface IStandardWizardForm : IFormBase, IDisposable
    {
        void UpdateWizard();
        StandardWizard Wizard { get; set; }
    }
}
