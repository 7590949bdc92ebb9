/*
 * Event data carrying a single Handled flag, which stays false until a handler sets it.
 */
using System;

namespace GarteTo.Reporting.Windows.Forms
{
    public class ExecutingEventArgs : EventArgs
    {
        bool handled;

        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }
    }
}
