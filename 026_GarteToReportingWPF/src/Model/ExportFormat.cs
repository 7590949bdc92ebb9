namespace GarteTo.Reporting.WPF.Model
{
    /// <summary>
    /// Формат экспорта
    /// </summary>
    public enum ExportFormat
    {
        /// <summary>
        /// PDF
        /// </summary>
        Pdf,
        /// <summary>
        /// XPS
        /// </summary>
        Xps,
        /// <summary>
        /// Экспорт в Excel
        /// </summary>
        Excel,
        /// <summary>
        /// Экспорт в Html
        /// </summary>
        Html,
        /// <summary>
        /// Экспорт в Rtf
        /// </summary>
        Rtf,
        /// <summary>
        /// Values follow declaration order, so inserting a member before Xlsx shifts the numbers of
        /// stored or cast values.
        /// </summary>
        Xlsx
    }
}
