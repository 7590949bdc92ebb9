namespace GarteTo.Controls
{
    /// <summary>
    /// One level of a flat menu, shown by its host.
    /// </summary>
    public interface IPlainLayer
    {
        /// <summary>
        /// The menu that shows this level.
        /// </summary>
        IPlainHost Host { get; set; }

        void Open(PlainMenuOpenMode mode);

        void Close();
    }
}
