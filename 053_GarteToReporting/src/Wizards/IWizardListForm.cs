/*
 * A disposable form that exposes the wizard it lists, read-only to callers.
 */
using System;
using GarteTo.Reporting.Designer;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Wizards
{
    internal interface IWizardListForm : IFormBase, IDisposable
    {
        WizardBase Wizard { get; }
    }
}
