/*
 * Read-only event data holding a progress state and sub-state string. ReportSource builds one for
 * each render-site progress callback and raises ProgressChanged with it.
 */
using System;

namespace GarteTo.Reporting.WPF
{
    public class ProgressChangedEventArgs : EventArgs
    {
        private string _state;
        private string _subState;

        public ProgressChangedEventArgs(string state, string subState)
        {
            _state = state;
            _subState = subState;
        }

        public string State
        {
            get { return _state; }
        }

        public string SubState
        {
            get { return _subState; }
        }
    }
}
