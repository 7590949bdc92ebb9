/*
 * Shows a server error in an ErrorMessagePresenter that uses the viewer's error style. The caption
 * is a localized string, the text is the exception message, and the presenter's size follows the
 * client area.
 */
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
{
    internal class ErrorModel : StaticViewModel<ErrorMessagePresenter>
    {
        /// <summary>
        /// Is null when the first constructor was used, and UpdateInstance then shows no message.
        /// </summary>
        internal readonly ExceptionDetailBase exception;

        internal ErrorModel(ViewManager viewManager) : this(viewManager, null) { }

        internal ErrorModel(ViewManager viewManager, ExceptionDetailBase ex) : base(viewManager) { exception = ex; }

        protected override System.Windows.Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().ErrorPresenterStyle;
        }

        protected override void UpdateInstance(ErrorMessagePresenter instance)
        {
            instance.Caption = ViewManager.LocalizationManager.ServerError;
            // string.Format writes a null argument as empty text, so a model without an exception
            // shows a single space.
            instance.Text = string.Format("{0} ", exception != null ? exception.Message : null);
            // The width is fixed to the client width, but the height is only capped, so the
            // presenter can be shorter than the view.
            instance.MaxWidth = ClientSize.Width;
            instance.Width = ClientSize.Width;
            instance.MaxHeight = ClientSize.Height;
        }
    }
}
