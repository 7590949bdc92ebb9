using System;
using System.Windows.Input;

namespace GarteTo.ReportingServices.Viewer.WPF.Commands
{
    /// <summary>
    /// Базовый общий класс команды, реализующй интерфейс ICommand.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        /// <summary>
        /// Предикат определяет доступна ли команда для выполнения.
        /// </summary>
        protected Func<bool> _canExecute;

        /// <summary>
        /// Значение доступности команды для выполнения, кешируемое при вызове метода <see cref="CanExecute"/>.
        /// </summary>
        protected bool _canExecuteCache = true;

        /// <summary>
        /// Определяет доступна ли команда для выполнения.
        /// </summary>
        /// <param name="parameter">Параметр команды.</param>
        /// <returns>Значение true, если команда доступна для выполнения, иначе - false.</returns>
        public bool CanExecute(object parameter)
        {
            // The predicate is evaluated on every query rather than only when a refresh is
            // requested, so each WPF requery picks up the current state. If _canExecute was never
            // assigned, this throws a NullReferenceException.
            var newValue = _canExecute();

            // The event is raised only when the value actually flips. Without the cache, every
            // requery would fire CanExecuteChanged, WPF would call CanExecute again, and the two
            // would loop.
            if (_canExecuteCache != newValue)
            {
                _canExecuteCache = newValue;

                // The handler is copied into a local first, so an unsubscribe between the null
                // check and the call cannot leave a null delegate to invoke.
                var handler = CanExecuteChanged;
                if (handler != null)
                    handler(this, new EventArgs());
            }

            // The cache already holds the new value here, so the next call compares against it.
            return _canExecuteCache;
        }

        /// <summary>
        /// Событие, генерируемое в момент изменения доступности команды.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Определяет метод выполнения команды.
        /// </summary>
        /// <param name="parameter">Параметр команды.</param>
        public virtual void Execute(object parameter)
        {

        }

        /// <summary>
        /// Метод генерирует событие CanExecuteChanged, чтобы проинформировать View об изменении доступности команды.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // Unlike CanExecute, this always raises the event and leaves the cache alone. WPF then
            // calls CanExecute again, which refreshes the cached value.
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, EventArgs.Empty);
        }
    }
}
