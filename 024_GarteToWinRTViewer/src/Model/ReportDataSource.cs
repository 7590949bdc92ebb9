namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// Data source description.
    /// </summary>
    public class ReportDataSource
    {
        /// <summary>
        /// Data source ID.
        /// </summary>
        public string DataSourceID { get; set; }
        
        /// <summary>
        /// Data source name.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Data source request string.
        /// </summary>
        public string Prompt { get; set; }

    }
}
