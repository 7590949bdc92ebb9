/*
 * Designer tool that receives tool updates and status text.
 */
namespace GarteTo.Reporting.Designer
{
	public interface IDesignerTool
	{
		void UpdateTool(DesignerToolArgs arg);
		void SetStatusText(string text);
	}
}
