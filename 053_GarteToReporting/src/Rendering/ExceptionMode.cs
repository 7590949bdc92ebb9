namespace GarteTo.Reporting.Rendering
{
    /// <summary>
    /// Режим обработки исключительных ситуаций при построении отчета.
    /// </summary>
	public enum ExceptionMode
	{
        /// <summary>
        /// Остановить выполнение при ошибке в коде.
        /// </summary>
		Fail,

        /// <summary>
        /// Отображать предупреждения при ошибках в коде.
        /// </summary>
        Warning,

        /// <summary>
        /// Игнорировать ошибки в коде.
        /// </summary>
		Ignore,

		/// <summary>
		/// Passes the error on to the caller of the rendering.
		/// </summary>
		Throw
	}

    /// <summary>
    /// Possible answers when the user is asked about an exception during report building. IgnoreAll
    /// differs from Ignore by covering later errors as well.
    /// </summary>
    internal enum ExceptionQueryResult 
	{
		Abort,
		Ignore,
		IgnoreAll
	}
}
