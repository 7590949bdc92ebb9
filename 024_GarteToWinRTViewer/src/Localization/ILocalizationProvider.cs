namespace GarteTo.WinRT.Viewer.Localization
{
    /// <summary>
    /// Представляет интерфейс класса, предоставляющего сервисы локализации. 
    /// </summary>
    public interface ILocalizationProvider
    {
        /// <summary>
        /// Возвращает локализованное строковое значение для указанного ключа. Если строковое значение не найдено возвращает переданную строку по умолчанию.
        /// </summary>
        /// <param name="key">Ключ строкового значения.</param>
        /// <param name="defaultValue">Строковое значение по умолчанию.</param>
        /// <returns>Локализованное строковое значение для указанного ключа.</returns>
        string GetLocalizedString(string key, string defaultValue);
    }
}
