/*
 * Produces page thumbnails on the RenderTaskQueue worker. ProcessTask renders the requested page
 * into a stream, at the thumbnail size taken from the performance settings. It then posts that
 * stream and the page number to ThumbnailRendered subscribers on the dispatcher captured by the
 * base class.
 */
using System;
using System.IO;
using GarteTo.Reporting.Export.Image;
using GarteTo.Framework;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.WPF.Model;
using Document = GarteTo.Reporting.DOM.Document;
using System.Windows.Threading;

namespace GarteTo.Reporting.WPF.DocumentProcessing
{
    internal class RenderThumbnailQueue : RenderTaskQueue
    {
        private Document _document;
        private IPerformanceSettings _performanceSettings;

        /// <summary>
        /// Occurs when completed rendering thumbnail.
        /// </summary>
        public event EventHandler<ThumbnailRenderedEventArgs> ThumbnailRendered;

        public RenderThumbnailQueue(Document document, IPerformanceSettings performanceSettingsHolder)
        {
            _document = document;
            _performanceSettings = performanceSettingsHolder;

        }

        private void OnThumbnailRendered(Stream imageStream, int pageNumber)
        {
            if (ThumbnailRendered != null)
            {
                // The handler is re-read on the dispatcher because OnProcessQueryFinalize may
                // clear it in the meantime. The stream is handed over as it is and is not disposed
                // here.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    var handler = ThumbnailRendered;
                    if (handler != null)
                        handler(this, new ThumbnailRenderedEventArgs(imageStream, pageNumber));
                }));
            }
        }

        #region RenderProcessQueue members

        public override void OnProcessQueryFinalize()
        {
            // Clearing the subscribers stops thumbnails from being delivered after cancellation or
            // a failure.
            ThumbnailRendered = null;       
        }

        public override void ProcessTask(int pageNumber)
        {
            Stream imageStream = ReportDocumentUtils.CreateThumbnail(_document.Pages[pageNumber], _performanceSettings.GetThumbnailsSize());
            OnThumbnailRendered(imageStream, pageNumber);
        }

        #endregion
    }
}
