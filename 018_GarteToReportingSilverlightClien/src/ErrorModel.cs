/*
 * Builds the panel that reports a server error. Its style comes from the report viewer service,
 * its caption from localization, and its text from the stored exception detail. The panel is sized
 * to the client area.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GarteTo.Reporting.Silverlight.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.Client
{
    internal class ErrorModel : StaticViewModel<ErrorMessagePresenter>
    {
        internal readonly ExceptionDetailBase exception;

        internal ErrorModel(ViewManager viewManager)
            : this(viewManager, null)
        {
        }

        /// <summary>
        /// The exception may be null through the other constructor; UpdateInstance then leaves the
        /// text unset.
        /// </summary>
        internal ErrorModel(ViewManager viewManager, ExceptionDetailBase ex)
            : base(viewManager)
        {
            exception = ex;
        }

        protected override Style GetStyle()
        {
            var viewer = ViewManager.GetService<IReportViewer>();
            return viewer.ErrorPresenterStyle;
        }

        protected override void UpdateInstance(ErrorMessagePresenter instance)
        {
            instance.Caption = ViewManager.LocalizationManager.ServerError;
            // When Details is null or empty, the text falls back to the detail object's runtime
            // type name plus its message, in the form "TypeName: message".
            if (exception != null && string.IsNullOrEmpty(exception.Details))
            {
                instance.Text = string.Format("{0}: {1}", exception.GetType().Name, exception.Message);
            }
            else if (exception != null)
            {
                instance.Text = exception.Details;
            }
            // Width is fixed to the client width, but height is only capped, so the panel is never
            // taller than the client area.
            instance.MaxWidth = ClientSize.Width;
            instance.Width = ClientSize.Width;
            instance.MaxHeight = ClientSize.Height;
        }
    }
}
