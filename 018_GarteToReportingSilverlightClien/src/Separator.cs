/*
 * A memberless control; it sets no DefaultStyleKey, so its look comes from a style applied to it.
 */
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class Separator : Control
    {
    }
}
