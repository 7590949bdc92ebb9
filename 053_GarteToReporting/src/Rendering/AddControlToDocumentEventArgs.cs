/*
 * Carries two ReportControl values, stored as Cloned and Clone in constructor argument order. Both
 * setters are public, so handlers can replace either value after construction.
 */
using System;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Rendering
{
    public class AddControlToDocumentEventArgs : EventArgs
    {
        public AddControlToDocumentEventArgs(ReportControl cloned, ReportControl clone)
        {
            Cloned = cloned;
            Clone = clone;
        }

        public ReportControl Cloned
        {
            get; set;
        }

        public ReportControl Clone
        {
            get; set;
        }
    }
}
