using System.Windows;
using System.Windows.Controls;

// The Silverlight viewer (018) compiles this control too, beside its other controls.
#if SILVERLIGHT
namespace GarteTo.Reporting.Silverlight.Client
#else
namespace GarteTo.Reporting.WPF.Controls
#endif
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
