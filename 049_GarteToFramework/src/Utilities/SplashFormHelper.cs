/*
 * Shows a splash form on its own thread with its own message loop, so it stays responsive while
 * the main thread starts up. ShowForm must be called before HideForm; HideForm closes the form on
 * its owning thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Utilities
{
	public class SplashFormHelper
	{
        /// <summary>
        /// Matches CloseForm so it can be passed to Control.Invoke.
        /// </summary>
        private delegate void CloseFormDelegate();

        private Thread _formThread;
        private Form _splashForm;

        public SplashFormHelper(Form splashForm)
        {
            this._splashForm = splashForm;
        }

        private void Execute()
        {
            // Runs a message loop on the splash thread; it returns once the form closes, and the
            // thread then ends.
            Application.Run(_splashForm);
        }

        public void ShowForm()
        {
            _formThread = new Thread(new ThreadStart(this.Execute));
            _formThread.Priority = ThreadPriority.AboveNormal;
            _formThread.Start();
        }

        private void CloseForm()
        {
            _splashForm.Close();
        }

        public void HideForm()
        {
            if (_formThread != null)
            {
                try
                {
                    // The form belongs to the splash thread, so Close is marshalled there through
                    // Invoke.
                    _splashForm.Invoke(new CloseFormDelegate(this.CloseForm));
                }
                catch (Exception exc)
                {
                    Logger.WriteError("Exception hiding Splash: " + exc.ToString());
                    // If closing fails, the splash thread is aborted instead.
                    _formThread.Abort();
                }

                // Cleared so a second HideForm call does nothing.
                _formThread = null;
            }
        }

	}
}
