namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Класс для описания параметра отчета
    /// </summary>
    public class Parameter
    {
        /// <summary>Имя параметра</summary>
        public string Name { get; set; }
        /// <summary>Значение параметра</summary>
        public object Value { get; set; }
    }
}
