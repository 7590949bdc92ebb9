/*
 * Declares an internal contract for reading parameter values and data source credentials back from
 * a panel.
 */
using System.Collections.Generic;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls
{
    internal interface IParametersPanel
    {
        List<ReportParameterValue> GetParameterValues();

        List<ReportDataSourceCredential> GetCredentials();
    }
}
