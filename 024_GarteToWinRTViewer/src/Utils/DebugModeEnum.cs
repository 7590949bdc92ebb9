namespace GarteTo.WinRT.Viewer.Utils
{
    /// <summary>
    /// Операции для режимов стратегий.
    /// </summary>
    public enum DebugModeEnum
    {
        /// <summary>
        /// Упрощенная выводимая информацию.
        /// </summary>
        Simple,
        /// <summary>
        /// Полная выводимая информацию.
        /// </summary>
        Full,
        /// <summary>
        /// Вывод информации в окно сообщений.
        /// </summary>
        Message
    }
}
