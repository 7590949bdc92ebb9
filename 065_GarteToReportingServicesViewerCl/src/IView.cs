/*
 * Describes a view surface: its content and adorner canvases, client size, a redraw call and page
 * buffering lengths on either side.
 */
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
	public interface IView
	{
		Canvas ContentLayer { get; }
		Canvas AdornersLayer { get; }
		ViewManager ViewManager { get; }
		void UpdateView();
		System.Windows.Size ClientSize { get; }
		bool UsePageBuffer { get; set; }
		int PageBufferLengthAfter { get; set; }
		int PageBufferLengthBefore { get; set; }
	}
}
