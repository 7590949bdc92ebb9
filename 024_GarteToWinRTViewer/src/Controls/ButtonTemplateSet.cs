/*
 * Holds three control templates for a button's normal, hover and pressed looks and has no
 * behaviour of its own.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace GarteTo.WinRT.Viewer.Controls
{
	public class ButtonTemplateSet
	{
		public ControlTemplate NormalTemplate { get; set; }
		public ControlTemplate HoverTemplate { get; set; }
		public ControlTemplate PressedTemplate { get; set; }
	}
}
