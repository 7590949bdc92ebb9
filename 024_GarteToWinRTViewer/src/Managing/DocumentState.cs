namespace GarteTo.WinRT.Viewer.Managing
{
    /// <summary>
    /// Состояния внутренней синхронизации ReportingManger при обращении к отчету.
    /// </summary>
    public enum DocumentState
    {
        /// <summary>
        /// Состояние инициализации объекта.
        /// </summary>
        Init,
        /// <summary>
        /// Состояние получения информации о диалоге ввода параметров.
        /// </summary>
        ParameterDefining,
        /// <summary>
        /// Состояние формирования отчета.
        /// </summary>
        Rendering,
        /// <summary>
        /// Состояние остутствия активных задач.
        /// </summary>
        Loading,
        /// <summary>
        /// Состояние наличия в ReportingManger сформированного отчета.
        /// </summary>
        Loaded,
        /// <summary>
        /// Состояние поиска строки в отчете.
        /// </summary>
        Search,
        /// <summary>
        /// Имеет значение true если ReportingManger закрыт. 
        /// </summary>
        Disposed,
        /// <summary>
        /// Состояние ошибки при работе с dll.
        /// </summary>
        Error
    }
}
