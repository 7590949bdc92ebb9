/*
 * Event data for a wheel turn: the delta, a location that the one-argument constructor sets to
 * (0,0), and a Handled flag that handlers may set.
 */
using System;
using System.Windows;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class MouseWheelEventArgs : EventArgs
    {
        public MouseWheelEventArgs(double delta) : this(delta, new Point()) { }

        public MouseWheelEventArgs(double delta, Point location)
        {
            Delta = delta;
            Location = location;
        }

        #region Public Properties

        public Point Location { get; private set; }
		
        public double Delta { get; private set; }

        public bool Handled { get; set; }

        #endregion
    }
}
