using System;
using System.Windows;

#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client
#else
namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    /// <summary>
    /// Wheel event data; the location defaults to (0,0) when only a delta is given.
    /// </summary>
    public class MouseWheelEventArgs : EventArgs
    {
        public MouseWheelEventArgs(double delta) : this(delta, new Point())
        {
        }

        public MouseWheelEventArgs(double delta, Point location)
        {
            Delta = delta;
            Location = location;
        }

        public Point Location { get; private set; }
        public double Delta { get; private set; }
        /// <summary>
        /// Settable so a handler can stop further processing of the wheel event.
        /// </summary>
        public bool Handled { get; set; }
    }
}
