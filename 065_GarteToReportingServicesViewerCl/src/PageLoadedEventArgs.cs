namespace GarteTo.ReportingServices.Viewer.Client {
    using System;
    
    
    /// <summary>
    /// Carries a loaded document and its page number to page-loaded handlers.
    /// </summary>
    public class PageLoadedEventArgs : EventArgs {
        
        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        /// <value>The document.</value>
        public Document Document { get; set; }

        /// <summary>
        /// Gets or sets the page number.
        /// </summary>
        /// <value>The page number.</value>
        public int PageNumber { get; set; }
    }
}
