namespace GarteTo.Framework.Windows.Forms
{
	/// <summary>
	/// The dialog that warns that the licence is registered on another computer.
	/// </summary>
	public interface IWarningForm : IFormBase
	{
	}
}
