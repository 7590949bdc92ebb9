/*
 * A RichTextBox whose CreateParams tries to load msftedit.dll and, when that succeeds, switches
 * the window class to RICHEDIT50W. Otherwise it keeps the base class name.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GarteTo.Framework.ComponentModel;

namespace GarteTo.Reporting.DOM.Design
{
    /// <summary>
    /// Represents RichEditBox for WinNT, 2000, WinXP. 
    /// </summary>
    [ToolboxItem(false)]
    public class RichEditExtended : RichTextBox
    {
        // This methods need for load RichEdit 5.0
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parameters = base.CreateParams;
                // LoadLibrary runs on every read of CreateParams. A zero handle means the library
                // could not be loaded, and the base window class is kept.
                if (LoadLibrary("msftedit.dll") != IntPtr.Zero)
                {
                    // This class name exists only once msftedit.dll is loaded into the process,
                    // which is why the load is checked first.
                    parameters.ClassName = "RICHEDIT50W";
                }
                return parameters;
            }
        }
    }
}
