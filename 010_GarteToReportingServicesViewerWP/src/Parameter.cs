namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Class containing report parameter name and value.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Parameter name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Parameter value.
        /// </summary>
        public object Value { get; set; }
    }
}
