/*
 * Passes the clicked link text to hyperlink handlers; a handler that sets Handled stops the
 * viewer's own anchor jump or URI navigation.
 */
using System;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class ReportHyperlinkEventArgs : EventArgs
    {
        public ReportHyperlinkEventArgs(string hyperlink)
        {
            Hyperlink = hyperlink;
        }

        /// <summary>
        /// Получает ссылку
        /// </summary>
        public string Hyperlink { get; private set; }

        /// <summary>
        /// Обработано ли событие
        /// </summary>
        public bool Handled { get; set; }
    }
}
