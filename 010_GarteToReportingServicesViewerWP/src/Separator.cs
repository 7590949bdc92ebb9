/*
 * Plain control with no members; it sets no default style key.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class Separator : Control
    {
        public Separator()
        {
        }
    }
}
