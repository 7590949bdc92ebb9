namespace GarteTo.WinRT.Viewer.Extenders
{
    /// <summary>
    /// Определяет поведение при резком окончании текста.
    /// </summary>
    public enum StringTrimming
    {
        /// <summary>
        /// Строка не прерывается.
        /// </summary>
        None,
        /// <summary>
        /// Строка прерывается по символу.
        /// </summary>
        Character,
        /// <summary>
        /// Строка прерывается по слову.
        /// </summary>
        Word,
        /// <summary>
        /// Строка прерывается символом и добавляются в конец '...'.
        /// </summary>
        EllipsisCharacter,
        /// <summary>
        /// Строка прерывается словом и добавляются в конец '...'.
        /// </summary>
        EllipsisWord,
        /// <summary>
        /// Строка прерывается словом и в центр прерывания добавляются '...'.
        /// </summary>
        EllipsisPath
    }
}
