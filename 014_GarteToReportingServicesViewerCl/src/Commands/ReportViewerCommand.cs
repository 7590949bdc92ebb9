/*
 * A command that runs an action with a typed parameter once the base CanExecute check passes. A
 * null parameter is replaced by the stored default value. The parameterless-action constructor
 * ignores the argument, and its default stays default(TParameterType).
 */
namespace GarteTo.ReportingServices.Viewer.Client.Commands
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Controls.Primitives;

    public class ReportViewerCommand<TParameterType> : CommandBase
    {
        private Action<TParameterType> _executeAction;
        private TParameterType _defaultValue;

        public ReportViewerCommand(Action<TParameterType> executeAction, Func<bool> canExecute, TParameterType defaultValue)
        {
            this._executeAction = executeAction;
            this._canExecute = canExecute;
            this._defaultValue = defaultValue;
        }

        public ReportViewerCommand(Action executeAction, Func<bool> canExecute)
        {
            this._executeAction = param => executeAction();
            this._canExecute = canExecute;
        }

        public override void Execute(object parameter)
        {
            // Checking CanExecute here also updates the base cache and may raise
            // CanExecuteChanged, even when the command is invoked directly rather than from a
            // bound control.
            if (CanExecute(parameter))
            {
                if (parameter == null)
                {
                    this._executeAction(this._defaultValue);
                    return;
                }
                // This is a direct cast, so the parameter must already be a TParameterType. For
                // example, a boxed int passed to a ReportViewerCommand<double> throws
                // InvalidCastException.
                TParameterType param = (TParameterType)parameter;
                this._executeAction(param);
            }
        }
    }
}
