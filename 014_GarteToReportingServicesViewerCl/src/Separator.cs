/*
 * Declares a bare Control subclass that sets no default style key of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class Separator : Control
    {
        public Separator()
        {
            
        }
    }
}
