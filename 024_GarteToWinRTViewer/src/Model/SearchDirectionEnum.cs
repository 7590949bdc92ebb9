namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// The search direction enum( Dependent from <see cref="SearchTypeEnum"/>).
    /// </summary>
    public enum SearchDirectionEnum
    {
        /// <summary>
        /// Search by forward direction.
        /// </summary>
        Forward,
        /// <summary>
        /// Search by backrward direction (avaliables from shooter mode).
        /// </summary>
        Backward,
    }
}
