using System;
using System.Windows.Input;

namespace GarteTo.Reporting.WPF.Commands
{
    /// <summary>
    /// Base for the viewer commands. A subclass must assign _canExecute before WPF first calls
    /// CanExecute, because CanExecute invokes it without a null check.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        /// <summary>
        /// for check can command executed 
        /// </summary>
        protected Func<bool> _canExecute;
        /// <summary>
        /// current can execute command
        /// </summary>
        protected bool _canExecuteCache = true;

        #region ICommand methods
        // The bool return value of CanExecute() is cached and the CanExecuteChanged event 
        // is raised only when the returned value is different from the last cached value. 
        public bool CanExecute(object parameter)
        {
            
            // The cache starts as true, so the first false result counts as a change and raises
            // CanExecuteChanged. Equal results raise nothing.
            bool rv = _canExecute();
            if (_canExecuteCache != rv)
            {
                _canExecuteCache = rv;
                // This is raised from inside CanExecute after the cache is updated. A handler that
                // queries again gets the same result and raises no second event, unless
                // _canExecute now returns a different value.
                if (_CanExecuteChanged != null) _CanExecuteChanged(this, new EventArgs());
            }
            return _canExecuteCache;
        }

        private EventHandler _CanExecuteChanged;

        public event EventHandler CanExecuteChanged
        {
            add { _CanExecuteChanged += value; }
            remove { _CanExecuteChanged -= value; }
        }

        public virtual void Execute(object parameter) {}
        /// <summary>
        /// Notifies listeners without calling _canExecute or touching the cache, so they re-query
        /// and the cache is refreshed then.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            if (_CanExecuteChanged != null)
                _CanExecuteChanged(this, EventArgs.Empty);
        }
        #endregion // ICommand methods 
    }

    /// <summary>
    /// base command for report viewer
    /// </summary>
    public class ReportViewerCommand<TParameterType> : CommandBase
    {
        /// <summary>
        /// action for command
        /// </summary>
        private Action<TParameterType> _executeAction;
        /// <summary>
        /// default value if action not defined
        /// </summary>
        private TParameterType _defaultValue;

        /// <summary>
        /// Constructor for Typed Command
        /// </summary>
        /// <param name="executeAction">action to invoke</param>
        /// <param name="canExecute">can command execute?</param>
        /// <param name="defaultValue">our default value, if command invoked without parameter</param>
        public ReportViewerCommand(Action<TParameterType> executeAction, Func<bool> canExecute, TParameterType defaultValue)
        {
            _executeAction = executeAction;
            _canExecute = canExecute;
            _defaultValue = defaultValue;
        }

        /// <summary>
        /// Contructor for non parameter types
        /// </summary>
        /// <param name="executeAction">action to invoke</param>
        /// <param name="canExecute">can command execute?</param>
        public ReportViewerCommand(Action executeAction, Func<bool> canExecute)
        {
            // The parameterless action ignores whatever parameter arrives. _defaultValue stays
            // default(TParameterType) because this constructor never sets it.
            _executeAction = new Action<TParameterType>(param => executeAction());
            _canExecute = canExecute;
        }

        public override void Execute(object parameter)
        {
            // Only null falls back to the default. A non-null parameter of another type throws
            // InvalidCastException in the cast below.
            if (parameter == null)
                this._executeAction(_defaultValue);
            else
                this._executeAction((TParameterType)parameter);
        }
    }
}
