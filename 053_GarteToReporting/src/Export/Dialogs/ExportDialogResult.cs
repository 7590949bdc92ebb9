/*
 * Carries the outcome of an export dialog: the Windows Forms DialogResult together with the chosen
 * export options keyed by string.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarteTo.Reporting.Export.Dialogs
{
    public class ExportDialogResult
    {
        public DialogResult DialogResult { get; set; }
        public Dictionary<string, object> DialogExportOptions { get; set; }
    }
}
