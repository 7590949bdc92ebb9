/*
 * Contract for a data wizard control that reports its data source, raises an event when it
 * changes, and can hold nested controls.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using GarteTo.Reporting.DOM;
using System.Drawing.Design;
using GarteTo.Framework.ComponentModel;
using System.Drawing.Text;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Designer;

namespace GarteTo.Reporting.Wizards
{
    interface IDataWizardControl
    {
        /// <summary>
        /// The interface makes this read-only, so callers learn of changes through
        /// DataSourceChanged rather than by setting it.
        /// </summary>
        string DataSource { get; }

        event EventHandler DataSourceChanged;

        DataWizardControlCollection NestedControls { get; }

        IReportDesignerService Rds { get; set; }

        ScriptLanguage ScriptLanguage { get; set; }

        DataWizardInfo Section { get;  set; }

        void UpdateWizard();
    }
}
