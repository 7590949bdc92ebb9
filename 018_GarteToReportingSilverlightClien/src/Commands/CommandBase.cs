/*
 * Base for commands whose enabled state comes from a delegate that subclasses assign to
 * _canExecute; CanExecute evaluates it and, when the result differs from the last one, raises
 * CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace GarteTo.Reporting.Silverlight.Client.Commands
{
    public abstract class CommandBase : ICommand
    {
        #region Fields

        protected Func<bool> _canExecute;
        /// <summary>
        /// Starts true, so a first evaluation that returns true raises nothing, while one that
        /// returns false raises the event.
        /// </summary>
        protected bool _canExecuteCache = true;

        #endregion

        #region ICommand implemetation

        public bool CanExecute(object parameter)
        {
            bool value = _canExecute();
            if (_canExecuteCache != value)
            {
                _canExecuteCache = value;
                if (CanExecuteChanged != null)
                    CanExecuteChanged(this, new EventArgs());
            }

            return _canExecuteCache;
        }

        public event EventHandler CanExecuteChanged;

        public virtual void Execute(object parameter)
        {
        }

        public void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
