namespace GarteTo.Reporting.WPF.Model
{
    /// <summary>
    /// Вид отображения страниц.
    /// </summary>
    internal enum PageModel
    {
        /// <summary>
        /// Single is zero and is the default value.
        /// </summary>
        Single,
        Continued,
    }
}
