/*
 * Event data carrying a prepared list of report parameters and a flag for whether the parameter
 * panel should be shown.
 */
using System;
using System.Collections.Generic;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class ParameterListPreparedEventArgs : EventArgs
    {
        #region public List<ReportParameter> Parameters { get; set; }

        public List<ReportParameter> Parameters
        {
            get;
            set;
        }

        #endregion

        #region public bool ShowPanel { get; set; }

        /// <summary>
        /// Stored as given; no rule here ties it to whether Parameters is empty.
        /// </summary>
        public bool ShowPanel
        {
            get;
            set;
        }

        #endregion
    }
}
