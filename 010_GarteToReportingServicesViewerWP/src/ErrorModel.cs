/*
 * Builds the error panel shown in place of a report. The exception and debug mode are fixed at
 * construction. On update, the caption is the localized server-error title and the body is chosen
 * by the debug mode, from a generic message up to the full exception dump; the panel is sized to
 * the client area.
 */
using System;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.WPF.Utils;
using GarteTo.ReportingServices.Viewer.WPF;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    internal class ErrorModel : StaticViewModel<ErrorMessagePresenter>
    {
        /// <summary>
        /// Passes no exception and Simple mode, so only the generic localized text is shown.
        /// </summary>
        internal ErrorModel(ViewManager viewManager) : this(viewManager, null, DebugModeEnum.Simple) {}

        internal ErrorModel(ViewManager viewManager, Exception ex, DebugModeEnum debugMode) : base(viewManager)
        {
            _exception = ex;
            _debugMode = debugMode;
        }

        protected override System.Windows.Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().ErrorPresenterStyle;
        }

        protected override void UpdateInstance(ErrorMessagePresenter instance)
        {
            instance.Caption = ViewManager.LocalizationManager.ServerError;
            instance.Text = GetMessage();
            // Width is fixed to the client width, while height is only capped by the client
            // height.
            instance.MaxWidth = ClientSize.Width;
            instance.Width = ClientSize.Width;
            instance.MaxHeight = ClientSize.Height;
        }

        private string GetMessage()
        {
            switch (_debugMode)
            {
                case DebugModeEnum.Message:
                    // An expired execution gets a localized message instead of the server's own
                    // wording.
                    if(_exception is ExecutionNotFoundException)
                    {
                        return ViewManager.LocalizationManager.DocumentIsExpiredErrorText;
                    }
                    else if (_exception.InnerException != null)
                    {
                        // For example, messages "Load failed" and "Timeout" become two lines,
                        // outer message first.
                        return string.Format("{0}\r\n{1}", _exception.Message, _exception.InnerException.Message);
                    }
                    return _exception.Message;
                case DebugModeEnum.Full:
                    // Full mode shows the whole exception text, including the type and stack
                    // trace.
                    return _exception.ToString();
                case DebugModeEnum.Simple:
                // Any other enum value falls back to the generic text.
                default:
                    return ViewManager.LocalizationManager.ServerErrorText;
            }
        }

        internal readonly Exception _exception;
        internal readonly DebugModeEnum _debugMode;
    }
}
