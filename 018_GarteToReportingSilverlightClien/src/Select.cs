/*
 * An empty templated control whose look comes entirely from the style keyed to its type.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class Select: Control
    {
        public Select()
        {
            DefaultStyleKey = typeof(Select);
        }
    }
}
