/*
 * A disposable pivot table wizard form whose wizard and designer service are both settable, so
 * callers can assign them after the form is created.
 */
using System;
using System.Windows.Forms;
using GarteTo.Reporting.Wizards;
using GarteTo.Reporting.DOM;
using System.Resources;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Designer;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Wizards.PivotTableWizard
{
    internal interface IPivotTableWizardForm : IFormBase, IDisposable
    {
        IReportDesignerService Rds { get; set; }

        PivotTableWizard Wizard { get; set; }
    }
}
