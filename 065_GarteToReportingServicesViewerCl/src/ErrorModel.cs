/*
 * Builds the view for a server error: an ErrorMessagePresenter styled with the ErrorPresenterStyle
 * of the registered IReportViewer service. UpdateInstance fills a localized caption and the
 * exception's message. It then sizes the presenter from ClientSize, fixing its width and capping
 * its height.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    using System.Windows;
    using GarteTo.ReportingServices.Viewer.Client.ReportService;

    class ErrorModel : StaticViewModel<ErrorMessagePresenter>
    {
        internal readonly ExceptionDetailBase exception;

        internal ErrorModel(ViewManager viewManager)
            : this(viewManager, null)
        {
        }

        internal ErrorModel(ViewManager viewManager, ExceptionDetailBase ex)
            : base(viewManager)
        {
            this.exception = ex;
        }

        protected override Style GetStyle()
        {
            // The IReportViewer service must already be registered with ViewManager.
            return ViewManager.GetService<IReportViewer>().ErrorPresenterStyle;
        }

        protected override void UpdateInstance(ErrorMessagePresenter instance)
        {
            instance.Caption = ViewManager.LocalizationManager.ServerError;
            // Reads exception.Message when a detail was given; the one-argument constructor leaves
            // it null, and the text then carries no message.
            instance.Text = string.Format("{0} ", this.exception != null ? this.exception.Message : null);
            // Width is set to the client width exactly, while height is only capped, so long
            // messages grow vertically up to the client height.
            instance.MaxWidth = ClientSize.Width;
            instance.Width = ClientSize.Width;
            instance.MaxHeight = ClientSize.Height;
        }
    }
}
