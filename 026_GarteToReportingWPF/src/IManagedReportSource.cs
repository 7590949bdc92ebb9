/*
 * Extends a report source with a way to cancel its preparation and an event that reports progress
 * while it prepares.
 */
using System;
using GarteTo.Reporting.Components;

namespace GarteTo.Reporting.WPF
{
    internal interface IManagedReportSource : IReportSource
    {
        void CancelPrepare();
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
    }
}
