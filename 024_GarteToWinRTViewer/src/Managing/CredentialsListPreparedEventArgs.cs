/*
 * Event data carrying a list of report data sources and whether to show a panel.
 */
using GarteTo.WinRT.Viewer.Model;
using System;
using System.Collections.Generic;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class CredentialsListPreparedEventArgs : EventArgs
    {
        public List<ReportDataSource> Credentials { get; set; }

        public Boolean ShowPanel { get; set; }
    }
}
