using System;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Components
{
    /// <summary>
    /// Arguments for resolving subreport. Used by an ResolveSubReport event.
    /// </summary>
    public class ResolveSubReportEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new ResolveSubReportEventArgs.
        /// </summary>
        /// <param name="templateName">Template name.</param>
        public ResolveSubReportEventArgs(string templateName)
        {
            // Handlers match on this name to decide which template to supply.
            this.templateName = templateName;
        }

        /// <summary>
        /// Stays null unless a handler assigns a template, and callers have to cope with null.
        /// </summary>
        private Document template;

        /// <summary>
        /// Contains the document.
        /// </summary>
        public Document Template
        {
            get { return template; }
            set { template = value; }
        }

        private string templateName;

        /// <summary>
        /// Contains a name of document.
        /// </summary>
        public string TemplateName
        {
            get { return templateName; }
        }
    }
}
