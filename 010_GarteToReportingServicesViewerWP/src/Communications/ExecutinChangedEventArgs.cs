using System;

namespace GarteTo.ReportingServices.Viewer.WPF.Communications
{
    /// <summary>
    /// Класс содержит параметры для события изменения Execution ID.
    /// </summary>
    public class ExecutinChangedEventArgs: EventArgs
    {
        /// <summary>
        /// Получает старый Execution ID.
        /// </summary>
        public string OldExecution { get; private set; }

        /// <summary>
        /// Получает новый Execution ID.
        /// </summary>
        public string NewExecution { get; private set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса ExecutinChangedEventArgs.
        /// </summary>
        /// <param name="oldExecution">Старый Execution ID.</param>
        /// <param name="newExecution">Новый Execution ID.</param>
        public ExecutinChangedEventArgs(string oldExecution, string newExecution)
        {
            // Either ID may be null, for example when no execution existed before. Both values are
            // set only here, so the arguments cannot change once the event has been raised.
            OldExecution = oldExecution;
            NewExecution = newExecution;
        }
    }
}
