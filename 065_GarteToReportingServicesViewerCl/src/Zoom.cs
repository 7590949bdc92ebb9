/*
 * Immutable value pairing a scale with a ZoomMode; the single-argument constructors fill the
 * missing part with ZoomMode.Scale or 1.0. Equality compares both fields exactly, so new Zoom(1.0)
 * equals new Zoom(ZoomMode.Scale) but not a scale of 1.0000001.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Описывает мастштаб отображения
    /// </summary>
    public struct Zoom
    {
        private readonly double _scale;
        private readonly ZoomMode _mode;

        public Zoom(double scale)
        {
            _scale = scale;
            _mode = ZoomMode.Scale;
        }

        public Zoom(ZoomMode mode)
        {
            _scale = 1.0;
            _mode = mode;
        }

        public Zoom(ZoomMode mode, double scale)
        {
            _scale = scale;
            _mode = mode;
        }

        public double Scale
        {
            get { return _scale; }
        }

        public ZoomMode Mode
        {
            get { return _mode; }
        }

        public override bool Equals(object obj)
        {
            if (obj is Zoom)
            {
                Zoom that = (Zoom)obj;
                return that._scale == this._scale && that._mode == this._mode;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps equal values hashing alike, and puts every Zoom in the same
            // bucket of a hash-based collection.
            return 0;
        }
    }
}
