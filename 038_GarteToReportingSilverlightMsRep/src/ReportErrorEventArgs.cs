/*
 * Event data for a report error, with the service's exception detail, the ViewModel concerned and
 * a Handled flag that handlers can set.
 */
using System;
using System.Windows;
using System.Windows.Messaging;
using System.Windows.Printing;
using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;
using ValidValue = GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ValidValue;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class ReportErrorEventArgs : EventArgs
    {

        public ExceptionDetailBase Exception { get; set; }
        public ViewModel ViewModel { get; set; }
        public bool Handled { get; set; }
    }
}
