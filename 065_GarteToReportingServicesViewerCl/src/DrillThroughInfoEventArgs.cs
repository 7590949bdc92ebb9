namespace GarteTo.ReportingServices.Viewer.Client
{
    #region Usings

    using System;

    using GarteTo.ReportingServices.Viewer.Client.ReportService;

    #endregion

    /// <summary>
    /// Arguments of event, that fires when a user clicks by mouse on an element in the report,
    /// that has a hyperlink on some report
    /// </summary>
    public class DrillThroughInfoEventArgs : EventArgs
    {
        #region Declarations

        /// <summary>
        /// Stays null unless set; the setter stores any value, including null, without checks.
        /// </summary>
        private DrillThroughInfo drillThroughInformation;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets <see cref="DrillThroughInfo"/>, containing such information as <see cref="DrillThroughHyperlinkInfo.URL"/>,
        /// <see cref="DrillThroughInfo.ReportPath"/> and <see cref="DrillThroughInfo.Bookmark"/>.
        /// </summary>
        /// <value>
        /// An instance of <see cref="DrillThroughInfo"/>.
        /// </value>
        public DrillThroughInfo DrillThroughInformation
        {
            get
            {
                return this.drillThroughInformation;
            }

            set
            {
                drillThroughInformation = value;
            }
        }

        #endregion
    }
}
