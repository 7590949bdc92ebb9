namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// Определение уровеня доступа к операциям с файлом для pdf-файла.
    /// </summary>
    public enum SecurityLevel
    {
        /// <summary>
        /// Доступ отсутствует.
        /// </summary>
        None,
        /// <summary>
        /// Доступ RC4 низкого уровня 40 безопастност..
        /// </summary>
        Low40RC4,
        /// <summary>
        /// Доступ RC4 высокого уровня 128 безопастности.
        /// </summary>
        High128RC4
    }
}
