/*
 * Carries an exception detail to error listeners, with a Handled flag that a listener can set.
 */
using System;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class ErrorHandledEventArgs : EventArgs
    {
        #region public bool Handled { get; set; }

        /// <summary>
        /// A listener sets this to true to mark the error as dealt with.
        /// </summary>
        public bool Handled { get; set; }
        #endregion

        #region public ExceptionDetailBase Exception { get; set; }

        public ExceptionDetailBase Exception { get; set; }

        #endregion
    }
}
