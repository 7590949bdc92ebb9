namespace GarteTo.Olap 
{
    /// <summary>
    /// Порядок сортировки
    /// </summary>
    public enum SortOrder 
    {
        /// <summary>
        /// По возрастанию.
        /// </summary>
        Ascending,

        /// <summary>
        /// По убыванию.
        /// </summary>
        Descending
    }
}
