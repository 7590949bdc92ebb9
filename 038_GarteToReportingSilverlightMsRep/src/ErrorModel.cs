/*
 * Shows a server error in an ErrorMessagePresenter inside the content layer, using the viewer's
 * error presenter style. The exception detail is fixed at construction. Each update sets a
 * localized caption and the message text, and sizes the presenter to the client area.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    class ErrorModel : StaticViewModel<ErrorMessagePresenter>
    {
        internal readonly ReportService.ExceptionDetailBase exception;
        
        internal ErrorModel(ViewManager viewManager)
            :this(viewManager, null)
        {
        }

        internal ErrorModel(ViewManager viewManager, ReportService.ExceptionDetailBase ex)
            : base(viewManager)
        {
            exception = ex;
        }

        protected override Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().
                ErrorPresenterStyle;
        }

        protected override void UpdateInstance(ErrorMessagePresenter instance)
        {
            instance.Caption = ViewManager.LocalizationManager.ServerError;
            // A null exception passes a null argument, which String.Format writes as empty, so the
            // text is then just a single space.
            instance.Text = String.Format("{0} ", exception != null ? exception.Message : null);
            // Width is pinned to the full client width, while height is only capped, so the
            // presenter can stay shorter than the client area.
            instance.MaxWidth = ClientSize.Width;
            instance.Width = ClientSize.Width;
            instance.MaxHeight = ClientSize.Height;
        }
    }
}
