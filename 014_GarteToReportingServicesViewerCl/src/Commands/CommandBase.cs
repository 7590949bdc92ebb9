/*
 * A base class for commands whose availability comes from a Func<bool> that derived classes
 * assign. CanExecute re-evaluates that function on every call, caches the result, and raises
 * CanExecuteChanged only when the result flips. RaiseCanExecuteChanged lets callers ask bound
 * controls to query again. Execute does nothing unless it is overridden.
 */
namespace GarteTo.ReportingServices.Viewer.Client.Commands
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    
    public abstract class CommandBase : ICommand
    {
        protected Func<bool> _canExecute;
        protected bool _canExecuteCache = true;
        private EventHandler _canExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // _canExecute must be assigned before the first query. For example, with the cache at
            // true and the function returning false, the cache becomes false, the event fires, and
            // false is returned.
            bool canExecuteCache = this._canExecute();
            if (_canExecuteCache != canExecuteCache)
            {
                _canExecuteCache = canExecuteCache;
                if (_canExecuteChanged != null)
                {
                    _canExecuteChanged(this, new EventArgs());
                }
            }
            return _canExecuteCache;
        }
        
        public event EventHandler CanExecuteChanged
        {
            add { _canExecuteChanged += value; }
            remove { _canExecuteChanged -= value; }            
        }

        public virtual void Execute(object parameter) { }

        public void RaiseCanExecuteChanged()
        {
            if (this._canExecuteChanged != null)
            {
                _canExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
}
