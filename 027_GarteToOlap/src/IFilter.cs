using GarteTo.Framework.Expressions;

namespace GarteTo.Olap
{
    /// <summary>
    /// Фильтр значений
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// Проверить , проходит ли объект
        /// </summary>
        /// <param name="value">Проверяемый объект</param>
        /// <returns>Истина , если проходит</returns>
        bool IsFiltered(object value, IExpressionSite site);

        /// <summary>
        /// When false, the filter is presumably ignored, though that depends on callers.
        /// </summary>
        bool IsActive { get;}
    }
}
