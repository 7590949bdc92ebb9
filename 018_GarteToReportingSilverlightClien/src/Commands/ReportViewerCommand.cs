/*
 * Generic command that runs a stored action with the caller's parameter, and uses a default value
 * when the parameter is null.
 */
using System;

namespace GarteTo.Reporting.Silverlight.Client.Commands
{
    public class ReportViewerCommand<TParameterType> : CommandBase
    {
        #region Fields

        private Action<TParameterType> _executeAction = null;
        private TParameterType _defaultValue;

        #endregion

        #region Ctors

        public ReportViewerCommand(Action<TParameterType> executeAction, Func<bool> canExecute, TParameterType defaultValue)
        {
            _executeAction = executeAction;
            _canExecute = canExecute;
            _defaultValue = defaultValue;
        }

        public ReportViewerCommand(Action executeAction, Func<bool> canExecute)
        {
            // Wraps the parameterless action so Execute can call it like the typed one;
            // _defaultValue stays default(TParameterType).
            _executeAction = (param) => { executeAction(); };
            _canExecute = canExecute;
        }

        #endregion

        #region override methods

        public override void Execute(object parameter)
        {
            if (parameter == null)
            {
                _executeAction(_defaultValue);
                return;
            }

            // A non-null parameter of another type makes this cast throw InvalidCastException.
            TParameterType param = (TParameterType)parameter;
            _executeAction(param);
        }

        #endregion
    }
}
