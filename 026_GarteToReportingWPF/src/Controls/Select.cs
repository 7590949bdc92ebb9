/*
 * Bare control whose only code points WPF at the default style keyed by its type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GarteTo.Reporting.WPF.Controls
{
    public class Select : Control
    {
               public Select()
        {
            DefaultStyleKey = typeof(Select);
        }

    }
}
