/*
 * Binds an extended command to a button and hides the button when the command reports itself
 * unsupported.
 */
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Shapes;
using GarteTo.WinRT.Viewer.Commands;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;

namespace GarteTo.WinRT.Viewer.Extenders
{
    public static class ButtonExtender
    {
        public static void BindExtendedCommand(this Button button, IExtendedCommand command)
        {
            // A null command leaves the button's command and visibility untouched.
            if (null == command)
                return;

            button.Command = command;
            if (!command.GetIsSupported())
                button.Visibility = Visibility.Collapsed;
        }
    }
}
