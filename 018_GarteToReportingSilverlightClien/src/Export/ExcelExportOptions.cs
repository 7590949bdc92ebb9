namespace GarteTo.Reporting.Silverlight.Client.Export
{
    /// <summary>
    /// Параметры экспорта xls
    /// </summary>
    public class ExcelExportOptions : ExportOptions
    {
        /// <summary>
        /// Точность расчета
        /// </summary>
        public float Accuracy { get; set; }
        /// <summary>
        /// Экспортировать документ на одном листе
        /// </summary>
        public bool DocumentOnSheet { get; set; }
        /// <summary>
        /// Экспортировать страницу на отдельном листе
        /// </summary>
        public bool PagePerSheet { get; set; }
        /// <summary>
        /// Экспортировать без разделителей страниц
        /// </summary>
        public bool WithoutPageBreaks { get; set; }
    }
}
