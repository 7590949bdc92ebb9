namespace GarteTo.Olap.Windows.Forms
{
    /// <summary>
    /// Режимы вычислений
    /// </summary>
    public enum CalculationMode
    {
        /// <summary>
        /// Синхронный режим вычислеия отчета без обновления интерфейса.
        /// В этом режиме  строка состояния не обновляется
        /// </summary>
        Synchronous,

        /// <summary>
        /// Асинхронный режим вычислений
        /// В этом режиме неактивна панель инструментов
        /// </summary>
        Asynchronous
    }
}
