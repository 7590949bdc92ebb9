/*
 * Immutable zoom setting that pairs a mode with a scale; a scale alone implies ZoomMode.Scale, and
 * a mode alone gets scale 1. Equals compares both fields exactly.
 */
namespace GarteTo.Reporting.WPF.Model
{
    public struct Zoom
    {
        readonly double scale;
        readonly ZoomMode mode;
        public Zoom(double scale)
        {
            this.scale = scale;
            this.mode = ZoomMode.Scale;
        }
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
        public double Scale { get { return scale; } }
        public ZoomMode Mode { get { return mode; } }
        public override bool Equals(object obj)
        {
            if (obj is Zoom)
            {
                Zoom zoom = (Zoom)obj;
                return this.scale == zoom.scale && this.mode == zoom.mode;
            }
            return false;
        }
        public override int GetHashCode()
        {
 	        // A constant hash keeps equal Zoom values hashing equal, as Equals requires; hash
 	        // containers then tell Zooms apart only through Equals.
 	        return 0;
        }
    }
}
