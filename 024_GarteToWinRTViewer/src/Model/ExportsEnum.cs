namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// Тип экспортируемых данных.
    /// </summary>
    public enum ExportsEnum
    {
        /// <summary>
        /// PDF-файл.
        /// </summary>
        Pdf,
        /// <summary>
        /// RTF-файл.
        /// </summary>
        Rtf,
        /// <summary>
        /// HTML-файл.
        /// </summary>
        Html,
        /// <summary>
        /// XPS-файл.
        /// </summary>
        Xps,
        /// <summary>
        /// Excel-файл.
        /// </summary>
        Excel,
        /// <summary>
        /// Word-файл.
        /// </summary>
        Word,
        /// <summary>
        /// Image-файл.
        /// </summary>
        Image,
        /// <summary>
        /// CSV-файл.
        /// </summary>
        Csv,
        /// <summary>
        /// MHTML-файл.
        /// </summary>
        Mhtml,
        /// <summary>
        /// XML-файл.
        /// </summary>
        Xml,

        /// <summary>
        /// No export format.
        /// </summary>
        Null,

        /// <summary>
        /// XML-файл Excel в новом формате.
        /// </summary>
        OpenXMLExcel,
        /// <summary>
        /// New-format Word XML file. Members take implicit ordinals, so this one is 12. Null sits
        /// at 10, between Xml and OpenXMLExcel, so it is not the last value. Inserting a member
        /// earlier shifts every value after it.
        /// </summary>
        OpenXMLWord,
    }
}
