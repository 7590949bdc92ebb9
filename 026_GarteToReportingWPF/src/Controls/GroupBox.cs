using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.WPF.Controls
{
    /// <summary>
    /// A titled frame of the option dialogs; its look comes from the viewer's theme.
    /// </summary>
    public class GroupBox : HeaderedContentControl
    {
        static GroupBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupBox), new FrameworkPropertyMetadata(typeof(GroupBox)));
        }
    }
}
