/*
 * Takes an unhandled exception from an application-domain or thread exception event, together with
 * the product name, version and registration flag, and formats them into a detail text and a
 * report body. StopHandling inspects the stack traces of the exception chain to decide whether
 * handling should go on. Reading EmailBody moves the stored exception down its inner chain, so
 * properties read afterwards describe the innermost exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Utilities
{
    public class OurCompanyExceptionAnalyser : IExceptionAnalyser
    {
        private const string companyName = "GarteTo";
        private const string systemLib = "System";
        private bool _isDomain;
        private Exception _exception = new Exception();
        private string _productName;
        private string _productVersion;
        private bool _isRegistred;


        public Exception Exception
        {
            get { return _exception; }
        }

        public bool IsDomain
        {
            get { return _isDomain; }
        }

        public string BugMessage
        {
            get { return _exception.Message; }
        }

        public string Detail
        {
            get 
            { 
                 // Built from ErrMethodName, the message and the stack trace of whichever
                 // exception is stored at the time of the call.
                 return String.Format(@"Error Description:" + "\r\n {0}" + " was unhandled" + " " + "\r\n" +
                                     "Message = {1}" + "\r\n" +
                                     "Stack Trace:" + "\r\n" +
                                     "{2}", 
                                     //не убирать "\r\n" - иначе в тестере выводится без переносов
                                     ErrMethodName,
                                     BugMessage,
                                     _exception.StackTrace); 
            }
        }

       
        public string EmailBody
        {
            get
            {
                // Trial shows No when the product is registered and Yes otherwise.
                var str = String.Format(@"Time:" + "\r\n{0}" + "\r\n"
                                     + "Product: " + "{1}" + "\r\n"
                                     + "Product Version: {2}" + "\r\n"
                                     + "Trial: {3}" + "\r\n" + "\r\n"
                                     + "{4}",
                                     DateTime.Now.ToString(),
                                     _productName,
                                     _productVersion,
                                     _isRegistred?"No":"Yes",
                                     Detail);
                int i = 1;
                // Each pass replaces _exception with its inner exception and appends a numbered
                // block. An exception with one inner exception gives the base text plus an
                // InnerException 1 detail block, and a second read finds no inner exceptions left.
                while (_exception.InnerException != null)
                {
                    _exception = _exception.InnerException;
                    str = String.Format("{0}" + "\r\n" + "\r\n" + "InnerException {1} detail:" + "\r\n" + "{2}", str, i++, Detail);
                }
                return str;
            }

                
        }

        public string ErrMethodName
        {
            get 
            {
                var stacktrace = new StackTrace(_exception);

                // Frame 0 of the exception's stack trace is the method where it was thrown; an
                // exception whose trace has no frames gives the fallback text.
                if (stacktrace.GetFrame(0) != null && stacktrace.GetFrame(0).GetMethod() != null)
                    return stacktrace.GetFrame(0).GetMethod().Name;
                else
                    return "No method name";
            }
        }

        public OurCompanyExceptionAnalyser(EventArgs argument, string productName, string productVersion, bool isRegistred)
        {
            _productName = productName;
            _productVersion = productVersion;
            _isRegistred = isRegistred;

            // UnhandledExceptionEventArgs marks a domain-level event; any other argument is read
            // as ThreadExceptionEventArgs.
            if (argument is System.UnhandledExceptionEventArgs)
            {
                _isDomain = true;
                _exception = (argument as System.UnhandledExceptionEventArgs).ExceptionObject as Exception;
            }
            else
            {
                _isDomain = false;
                _exception = (argument as System.Threading.ThreadExceptionEventArgs).Exception;
            }
        }

        public bool StopHandling()
        {
            try
            {
                var exceptions = new List<Exception>();

                // Collects the chain with the outermost exception first, so the loop below scans
                // from the innermost exception outward.
                var ex = _exception;
                do
                {
                    exceptions.Add(ex); ;
                    ex = ex.InnerException;
                } while (ex != null);

                for (int i = exceptions.Count - 1; i >= 0; i--)
                    {
                        var st = new StackTrace(exceptions[i]);
                        int index = 0;
                        // Frame 0 of each trace is always checked, and later frames only while
                        // their module names start with System. A checked frame whose module name
                        // starts with GarteTo ends the scan with false.
                        do
                        {
                            if (st.GetFrame(index++).GetMethod().Module.Name.StartsWith(companyName))
                                return false;
                        }
                        while (index < st.FrameCount && st.GetFrame(index).GetMethod().Module.Name.StartsWith(systemLib));
                    }
                    // True means no checked frame belonged to a module whose name starts with the
                    // company prefix.
                    return true;
            }
            catch (Exception ex)
            {
                // Any failure while scanning is logged through Logger and answered with false, so
                // handling goes on.
                Logger.WriteError("Unexpected exception: " + Environment.NewLine + ex.ToString());
                return false;
            }
        }

        public string ExceptionTypeName
        {
            get 
            {
                return _exception.GetType().ToString(); 
            }
        }
    }
}
