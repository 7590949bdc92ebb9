/*
 * Declares a contract whose only member is a parameterless, void Init call.
 */
namespace GarteTo.ReportingServices.XamlRendering
{
	public interface IRenderingExtensionManager
	{
		void Init();
	}
}
