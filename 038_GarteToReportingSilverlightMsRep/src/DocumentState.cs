namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Specifies the document state.
    /// </summary>
    internal enum DocumentState
    {
        /// <summary>
        /// Document is in Init state.
        /// </summary>
        Init,

        /// <summary>
        /// Document is in ParameterDefining state.
        /// </summary>
        ParameterDefining,

        /// <summary>
        /// Document is in Rendering state.
        /// </summary>
        Rendering,

        /// <summary>
        /// Document is in Loading state.
        /// </summary>
        Loading,

        /// <summary>
        /// Document is in Loaded state.
        /// </summary>
        Loaded,

        /// <summary>
        /// Document is in Search state.
        /// </summary>
        Search,

        /// <summary>
        /// Document is in Disposed state.
        /// </summary>
        Disposed,

        /// <summary>
        /// Document is in Error state.
        /// </summary>
        Error
    }
}
