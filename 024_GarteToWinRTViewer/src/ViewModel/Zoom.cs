/*
 * Holds a zoom factor that starts at 1 and announces changes to it.
 */
using GarteTo.WinRT.Viewer.Utils;
using System;

namespace GarteTo.WinRT.Viewer.ViewModel
{
    class Zoom
    {
        ReportViewModel _reportViewModel;
        float _zoomFactor = 1f;

        public EventHandler<EventArgs> ZoomFactorChanged;

        public Zoom(ReportViewModel reportViewModel)
        {
            this._reportViewModel = reportViewModel;
        }

        /// <summary>
        /// Converts the report's zero-based index to a page number, so index 2 gives page 3.
        /// </summary>
        public Int32 CurrentPage { get { return this._reportViewModel.Index + 1; } }

        public float ZoomFactor
        {
            get { return _zoomFactor; }
            set
            {
                // An exact float comparison means only a different value raises ZoomFactorChanged.
                if (_zoomFactor != value)
                {
                    _zoomFactor = value;
                    ZoomFactorChanged.Raise(this, EventArgs.Empty);
                }
            }
        }
    }
}
