/*
 * Declares a form that shows a message under a caption and returns a bool result.
 */
using System.Windows.Forms;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Windows.Forms
{
	public interface IMessageForm : IFormBase
	{
		bool ShowForm(string message, string caption);
	}
}
