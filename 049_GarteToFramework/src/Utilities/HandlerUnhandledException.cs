/*
 * A process-wide singleton that catches unhandled exceptions from the Windows Forms UI thread and
 * from the AppDomain. AddExceptionHandling stores the product details and subscribes one shared
 * handler to both sources. For each exception it builds an analyser, raises
 * UnhandledExceptionEvent and logs the exception. It then shows the framework's
 * unhandled-exception dialog, sends the user's bug report, and restarts, exits or continues
 * according to the dialog result.
 */
using System;
using System.Windows.Forms;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Logging;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Utilities
{
    public class HandlerUnhandledException
    {
        /// <summary>
        /// Backing delegate for UnhandledExceptionEvent; subscribers are called before the
        /// exception is logged.
        /// </summary>
        private EventHandler<UnhandledEventArgs> unhandledExceptiondelegate;

        public event EventHandler<UnhandledEventArgs> UnhandledExceptionEvent
        {
            add { unhandledExceptiondelegate += value;}
            remove { unhandledExceptiondelegate -= value;}
        }

        /// <summary>
        /// Double-checked locking: volatile makes the published instance visible to other threads,
        /// and the second null check inside the lock stops two threads from both creating one.
        /// </summary>
        private static volatile HandlerUnhandledException _instance;
        private static object _syncRoot = new Object();
      
        public static HandlerUnhandledException Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                            _instance = new HandlerUnhandledException();
                    }
                }

                return _instance;
            }
        }


        /// <summary>
        /// Stays true until AddExceptionHandling supplies a value.
        /// </summary>
        bool _isRegistred = true;
        string _productName;
        string _productVersion;

        private HandlerUnhandledException()
        { }

        protected IExceptionAnalyser CreateAnalyzer(EventArgs e )
        {
            return new OurCompanyExceptionAnalyser(e,_productName,_productVersion,_isRegistred);
        }

        /// <summary>
        /// Replaced on every exception and read later by LogException and ExceptionDialogMessage,
        /// so both use the analyser of the current exception.
        /// </summary>
        IExceptionAnalyser _analyser;

        /// <summary>
        /// AddExceptionHandling
        /// </summary>
        public void AddExceptionHandling(string productName, string productVersion, bool isRegistred)
        {
            _productName = productName;
            _productVersion = productVersion;
            _isRegistred = isRegistred;
            // Calling this twice subscribes twice, so each exception would be handled twice.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(DomainAndApplicationExceptionHandler);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(DomainAndApplicationExceptionHandler);
        }

        public void RemoveExceptionHandling()
        {
            // Removal with new delegate instances works because delegates compare equal by target
            // and method.
            Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler(DomainAndApplicationExceptionHandler);
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(DomainAndApplicationExceptionHandler);
        }


        /// <summary>
        /// Takes EventArgs so that one method fits both the ThreadException and UnhandledException
        /// delegate types.
        /// </summary>
        private void DomainAndApplicationExceptionHandler(Object sender, EventArgs e)
        {
             _analyser=CreateAnalyzer(e);
            UnhandledEventArgs ex = new UnhandledEventArgs();
            try
            {
                // Returning here still runs the finally block, so the dialog is shown even when
                // handling stops early; only the event and the log are skipped.
                if (_analyser.StopHandling())
                    return;

                // Copied to a local so a subscriber removed on another thread cannot make it null
                // between the check and the call.
                EventHandler<UnhandledEventArgs> handler = unhandledExceptiondelegate;
                ex.Arg = e;
                if (handler != null)
                {
                    handler(this,ex);
                }

                //LogHandle
                LogException(ex);
            }
            finally
            {
                ExceptionDialogMessage(ex);
            }
        }

        private void LogException(UnhandledEventArgs e)
        {
            Logger.WriteFatal("Unhandled Exception Occurred: " + _analyser.Exception.ToString());
        }

        /// <summary>
        /// Create dialog form and and send error report.
        /// </summary>
        /// <param name="e"></param>
        private void ExceptionDialogMessage(UnhandledEventArgs e)
        {
            // Starts as Abort, so if the dialog cannot be created or shown, the finally block
            // still ends the application.
            DialogResult result = DialogResult.Abort;
            
            try
            {
                IUnhandledForm dialog = FrameworkFormFactory.Factory.CreateUnhandledForm(_analyser.Detail, _analyser.EmailBody, _analyser.BugMessage, _analyser.IsDomain);
                dialog.ShowDialog();

                result = dialog.Result;
                // The report is sent whatever the user chose; ErrorReportSender skips an empty
                // report.
                ErrorReportSender reportSender = new ErrorReportSender(dialog.BugReport, _analyser.ExceptionTypeName);
                reportSender.SendReport();

            }
            finally
            {
                // Retry restarts the application; if that throws, the process is ended through
                // Environment.Exit instead.
                if (result == DialogResult.Retry)
                    try
                    {
                        Logger.WriteInfo("Calling application restart.");
                        Application.Restart();
                    }
                    catch (Exception exc)
                    {
                        Logger.WriteError("Cannot restart application: " + exc.ToString());
                        Logger.WriteInfo("Calling environment.exit with code #1.");
                        Environment.Exit(0);
                    }
                // The else belongs to the inner if. For a domain-level exception the process is
                // ended at once; otherwise Application.Exit closes the message loops.
                if (result == DialogResult.Abort)
                    if (_analyser.IsDomain)
                    {
                        Logger.WriteInfo("Calling environment.exit with code #1.");
                        Environment.Exit(0);
                    }
                    else
                    {
                        Logger.WriteInfo("Calling application.exit.");
                        Application.Exit();
                    }
                // Ignore only logs, so execution continues after the failing event.
                if (result == DialogResult.Ignore)
                {
                    Logger.WriteInfo("Attempt to ignore exception.");
                }
            }
        }
    }
}
