using System;

namespace GarteTo.Reporting.Components
{
    /// <summary>
    /// Arguments for resolving subreport. Used by an ResolveSubReport event.
    /// </summary>
    public class ResolveSubReportSourceEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new ResolveSubReportSourceEventArgs.
        /// </summary>
        /// <param name="templateName">Template name.</param>
        public ResolveSubReportSourceEventArgs(string templateName)
        {
            // Handlers match on this name to decide which report source to supply.
            this.templateName = templateName;
        }

        /// <summary>
        /// Stays null unless a handler supplies a source for the template name.
        /// </summary>
        private IReportSource reportSource;

        /// <summary>
        /// Contains an IReportSource.
        /// </summary>
        public IReportSource ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; }
        }

        private string templateName;

        /// <summary>
        /// Contains a name of report source.
        /// </summary>
        public string TemplateName
        {
            get { return templateName; }
        }
    }
}
