/*
 * Empty control whose only setup selects its default style, keyed by its own type.
 */
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class Select : Control
    {
  
        public Select()
        {
            DefaultStyleKey = typeof(Select);
        }
    }
}
