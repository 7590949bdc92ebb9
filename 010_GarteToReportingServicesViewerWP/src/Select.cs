/*
 * Empty control whose look comes entirely from the default style keyed to Select.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class Select : Control
    {
        public Select()
        {
            DefaultStyleKey = typeof(Select);
        }
    }
}
