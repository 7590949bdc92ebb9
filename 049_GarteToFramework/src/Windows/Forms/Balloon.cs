using System;
using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Windows.Forms
{
    /// <summary>
    /// Implements Baloon Control.
    /// </summary>
    [ToolboxItem(false)]
    public class Balloon : System.Windows.Forms.ToolTip
    {
        private System.Windows.Forms.IWin32Window  hostWindow;
        //Hide the tooltip
        private System.Windows.Forms.Timer timer;

        public Balloon()
        {
            IsBalloon = true; // Tell it to use balloon format  
            InitialDelay = 500;
            AutomaticDelay = 500;
            AutoPopDelay = 5000;
            ShowAlways = true;

            timer = new System.Windows.Forms.Timer();
            // Hides after 3.5 seconds when autoClose is set, sooner than AutoPopDelay.
            timer.Interval = 3500;
            timer.Tick += new EventHandler(timer_Tick);            
        }

        void timer_Tick(object sender, EventArgs e)
        {

            timer.Stop();
            try
            {                
                Hide(hostWindow);
            }
            catch (Exception ex)
            {
                Logger.WriteDebug("Cannot hide baloon " + ex.ToString());
                // for prevent crash when exception occurred in Form.Dispose
                base.Dispose();
            }
        }

        /// <summary>
        /// Shows the balloon.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="summary">The summary.</param>
        /// <param name="resolve">The resolve.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="window">The window.</param>
        /// <param name="position">The position.</param>
        /// <param name="autoClose">if set to <c>true</c> [auto close].</param>

        public void ShowBalloon(string title, string summary, string resolve, System.Windows.Forms.ToolTipIcon icon, System.Windows.Forms.IWin32Window window,  Point position, bool autoClose)
        {
             hostWindow = window;

            ToolTipIcon = icon;
            ToolTipTitle = title;
            // An empty Point means no explicit position, so the tooltip uses its default
            // placement.
            if (!position.IsEmpty)
            {
                // Shown twice on purpose; with balloon tooltips the first Show often does not
                // position the balloon correctly.
                Show(summary + "\n" + resolve, window, position);
                Show(summary + "\n" + resolve, window, position);
            }
            else
            {
                Show(summary + "\n" + resolve, window);
                Show(summary + "\n" + resolve, window);
            }

            if (autoClose)
            {
                timer.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }     
    }    
}
