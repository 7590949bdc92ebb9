/*
 * Contract for a component that handles mouse wheel events.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
	internal interface IMouseWheelListener
	{
		void OnMouseWheel(MouseWheelEventArgs e);
	}
}
