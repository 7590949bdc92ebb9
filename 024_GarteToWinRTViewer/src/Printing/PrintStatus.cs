namespace GarteTo.WinRT.Viewer.Printing
{
    /// <summary>
    /// Возможные состояния печати.
    /// </summary>
    public enum PrintStatus
    {
        /// <summary>
        /// Подготовка данных к печати.
        /// </summary>
        Preparing,
        /// <summary>
        /// Процесс печати.
        /// </summary>
        Printing,
        /// <summary>
        /// Показ окна предварительного просмотра печати.
        /// </summary>
        Previewing
    }
}
