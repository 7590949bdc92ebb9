/*
 * Carries a mouse wheel delta and a pointer location to handlers. Handled is the only member that
 * can be set after construction.
 */
namespace GarteTo.ReportingServices.Viewer.Client {
    using System;
    using System.Windows;

    public class MouseWheelEventArgs : EventArgs {
        /// <summary>
        /// Without a location, the point defaults to (0,0).
        /// </summary>
        public MouseWheelEventArgs(double delta) : this(delta, default(Point)) {
        }

        public MouseWheelEventArgs(double delta, Point location) {
            Delta = delta;
            Location = location;
        }

        public Point Location { get; private set; }

        public double Delta { get; private set; }

        public bool Handled { get; set; }
    }
}
