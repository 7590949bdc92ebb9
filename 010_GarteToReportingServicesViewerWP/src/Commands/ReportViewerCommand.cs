using System;
using GarteTo.ReportingServices.Viewer.Core;
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.WPF.Commands
{
    /// <summary>
    /// Общий класс команды для параметров запросов Viewer'a.
    /// </summary>
    /// <typeparam name="TParameterType">Тип параметра команды.</typeparam>
    public class ReportViewerCommand<TParameterType> : CommandBase
    {
        /// <summary>
        /// Содержит действие, выполняемое при выполнении команды.
        /// </summary>
        private Action<TParameterType> _executeAction;

        /// <summary>
        /// Значение параметра по умолчанию.
        /// </summary>
        private TParameterType _defaultValue;

        /// <summary>
        /// Инициализирует новый экземпляр класса ReportViewerCommand.
        /// </summary>
        /// <param name="executeAction">Действие, выполняемое при выполнении команды.</param>
        /// <param name="canExecute">Предикат, определаяющий доступность команды.</param>
        /// <param name="defaultValue">Инициализирующий параметр команды.</param>
        public ReportViewerCommand(Action<TParameterType> executeAction, Func<bool> canExecute, TParameterType defaultValue)
        {
            // A null default value is allowed. Execute passes it on whenever the command parameter
            // is null.
            _executeAction = executeAction;
            _canExecute = canExecute;
            _defaultValue = defaultValue;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ReportViewerCommand.
        /// </summary>
        /// <param name="executeAction">Действие, выполняемое при выполнении команды.</param>
        /// <param name="canExecute">Предикат, определаяющий доступность команды.</param>
        public ReportViewerCommand(Action executeAction, Func<bool> canExecute)
        {
            // The parameter is dropped here. _defaultValue keeps the default of TParameterType, so
            // with this constructor a null parameter runs the action with that default.
            _executeAction = (param) => executeAction();
            _canExecute = canExecute;
        }

        /// <summary>
        /// Определяет метод выполнения команды.
        /// </summary>
        /// <param name="parameter">Параметр команды.</param>
        public override void Execute(object parameter)
        {
            // CanExecute is checked again because Execute can be called directly and not only
            // through a bound control. This call may also raise CanExecuteChanged.
            if (CanExecute(parameter))
            {
                // Если параметр не определен - инициализируем его значением по умолчанию.
                if (parameter == null)
                {
                    _executeAction(_defaultValue);
                    return;
                }

                // This is a direct cast, so a parameter of any other type throws
                // InvalidCastException. A XAML CommandParameter given as a string for a numeric
                // TParameterType fails the same way.
                var param = (TParameterType)parameter;
                _executeAction(param);
            }
        }
    }
}
