/*
 * Event data that carries one DrillThroughInfo to its handlers. The property only reads and writes
 * its backing field.
 */
using System;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class DrillThroughInfoEventArgs : EventArgs
    {
	    #region fields 
	    private DrillThroughInfo drillThroughInformation;	    
	    #endregion fields
	
        public DrillThroughInfo DrillThroughInformation
        {
            get { return drillThroughInformation; }
            set { drillThroughInformation = value; }
        }
    }
}
