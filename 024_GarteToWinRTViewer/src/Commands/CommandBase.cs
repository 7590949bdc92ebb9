using System;
using System.Windows.Input;

namespace GarteTo.WinRT.Viewer.Commands
{
    /// <summary>
    /// Base for the viewer's commands. A command can run only while it is supported by the report
    /// source, enabled, and its _canExecute predicate agrees; a change of the first two raises
    /// CanExecuteChanged.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        /// <summary>
        /// The predicate of a command made without one: always true.
        /// </summary>
        protected static readonly Func<bool> _defaultCanExecute = () => true;

        protected Func<bool> _canExecute = _defaultCanExecute;

        private bool _isSupported = true;
        private bool _isEnabled = true;

        /// <summary>
        /// Gets or sets whether the assigned report source supports the command.
        /// </summary>
        protected bool IsSupported
        {
            get { return _isSupported; }
            set
            {
                if (_isSupported != value)
                {
                    _isSupported = value;
                    RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the viewer allows the command now.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    RaiseCanExecuteChanged();
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            return _isSupported && _isEnabled && (_canExecute == null || _canExecute());
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Does nothing unless overridden.
        /// </summary>
        public virtual void Execute(object parameter)
        {
        }

        public void RaiseCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
