/*
 * A Control with no behaviour of its own, so its appearance comes entirely from the style applied
 * to it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class Separator : Control
    {
        public Separator()
            : base()
        {

        }
    }
}
