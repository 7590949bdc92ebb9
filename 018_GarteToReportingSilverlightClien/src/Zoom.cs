/*
 * Holds a zoom setting as a mode plus a scale factor, which are fixed once constructed and
 * compared by value.
 */
namespace GarteTo.Reporting.Silverlight.Client
{
    public struct Zoom
    {
        private double scale;
        private ZoomMode mode;

        public Zoom(double scale)
        {
            this.scale = scale;
            mode = ZoomMode.Scale;
        }

        /// <summary>
        /// A mode-only zoom gets a scale of 1, so two mode-only zooms with the same mode compare
        /// equal.
        /// </summary>
        public Zoom(ZoomMode mode)
        {
            this.scale = 1;
            this.mode = mode;
        }

        public Zoom(ZoomMode mode, double scale)
        {
            this.scale = scale;
            this.mode = mode;
        }

        public double Scale
        {
            get { return scale; }
        }

        public ZoomMode Mode
        {
            get { return mode; }
        }

        public override bool Equals(object obj)
        {
            if(obj is Zoom)
            {
                var zoom = (Zoom) obj;
                // Scales must match exactly, so 1.0 and 0.9999 count as different zooms.
                return scale == zoom.scale && mode == zoom.mode;
            }
            
            return false;
        }

        public override int GetHashCode()
        {
            // A constant hash stays consistent with Equals, since equal zooms always share it.
            return 0;
        }
    }
}
