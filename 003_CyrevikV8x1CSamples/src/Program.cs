/*
 * Starts the samples window on an STA thread with visual styles enabled. It also shows a message
 * box for each unhandled exception the application domain reports.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cyrevik.V8x1C.Samples
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The handler is attached before Application.Run starts the message loop.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			Application.Run(new MainSamplesForm());            
        }

        /// <summary>
        /// Перехват исключений.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // A LicenseException is checked first, so it shows a fixed license message rather than
            // its own text. An exception object that is not a System.Exception shows nothing.
            if(e.ExceptionObject is LicenseException)
            {
                MessageBox.Show("Лицензия истекла или отсутствует",
                "Лицензия", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
                
            if(e.ExceptionObject is System.Exception)
            {
                MessageBox.Show((e.ExceptionObject as System.Exception).Message,
                    "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
