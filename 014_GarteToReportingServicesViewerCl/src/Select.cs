/*
 * Declares a control whose look comes entirely from the default style keyed to its own type.
 */
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class Select : Control
    {
        public Select()
        {
            base.DefaultStyleKey = typeof(Select);
        }
    }
}
