// Stand-in for WPF's System.Windows.Application (PresentationFramework), which Mono does not ship.
// Only Current, which the Visual Studio SDK's ThreadHelper reads before it asks for a service.
using System.Windows.Threading;

namespace System.Windows
{
	/// <summary>
	/// The WPF application of the process; no WPF application runs under this stand-in.
	/// </summary>
	public class Application : DispatcherObject
	{
		/// <summary>
		/// The running WPF application: none here, so the SDK finds no UI-thread dispatcher.
		/// </summary>
		public static Application Current
		{
			get { return null; }
		}
	}
}
