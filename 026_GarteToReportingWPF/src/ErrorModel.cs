using System;
using System.Windows;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Presentation;

namespace GarteTo.Reporting.WPF
{
    /// <summary>
    /// Shows the error that stopped the report in place of the document, styled by the viewer's
    /// ErrorPresenterStyle.
    /// </summary>
    internal class ErrorModel : StaticViewModel<ErrorMessagePresenter>
    {
        private readonly Exception _exception;

        public ErrorModel(ViewManager viewManager, Exception exception)
            : base(viewManager)
        {
            _exception = exception;
        }

        protected override Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().ErrorPresenterStyle;
        }

        protected override void UpdateInstance(ErrorMessagePresenter instance)
        {
            base.UpdateInstance(instance);
            instance.Caption = ViewManager.LocalizationManager.ReportProcessingError;
            instance.Text = _exception.Message;
            // The message wraps inside the view: as wide as the view and no higher.
            instance.MaxWidth = ClientSize.Width;
            instance.Width = ClientSize.Width;
            instance.MaxHeight = ClientSize.Height;
        }
    }
}
