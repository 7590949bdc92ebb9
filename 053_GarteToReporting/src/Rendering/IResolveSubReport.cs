namespace GarteTo.Reporting.Rendering
{
    using System.Collections.Specialized;
    using GarteTo.Reporting.Components;
    using GarteTo.Reporting.DOM;

    /// <summary>
    /// Определяет методы получения "отсоединенных" подотчетов. 
    /// </summary>
    public interface IResolveSubReport
    {
        /// <summary>
        /// Получает шаблон подотчета по его имени.
        /// </summary>
        /// <param name="name">Уникальное имя подотчета.</param>
        /// <returns><see cref="Document"/> шаблона отчета.</returns>
        Document GetSubReportTemplate(string name);

        /// <summary>
        /// Получает набор уникальных имен шаблонов подотчетов. 
        /// </summary>
        /// <returns>Набор уникальных имен подотчетов.</returns>
        StringCollection GetAvailableTemplateNames();

        /// <summary>
        /// Получает источник данных подотчета по его имени.
        /// </summary>
        /// <param name="name">Имя подотчета.</param>
        /// <returns><see cref="IReportSource"/> источника данных подотчета.</returns>
    	IReportSource GetSubReportSource(string name);
    }
}
