/*
 * Carries a service exception detail and the current ViewModel to an error handler, which sets
 * Handled to report that it dealt with the error.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Описывает аргументы обработчика ошибки
    /// </summary>
    public class ReportErrorEventArgs : EventArgs
    {
        #region Properties

        public ReportService.ExceptionDetailBase Exception
        { get; set; }

        public ViewModel ViewModel
        { get; set; }

        public bool Handled
        { get; set; }

        #endregion
    }
}
