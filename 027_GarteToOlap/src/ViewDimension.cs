namespace GarteTo.Olap
{
    /// <summary>
    /// Измерение таблицы
    /// </summary>
    public enum ViewDimension 
    {
        /// <summary>
        /// X and Y name the two axes of the table; their order fixes the underlying values 0 and 1.
        /// </summary>
        X,
        Y
    }
}
