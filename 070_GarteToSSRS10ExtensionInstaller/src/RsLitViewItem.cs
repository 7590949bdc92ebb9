/*
 * List view row that carries the RsItem it shows, so the Apply handler can act on it.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	using System.Windows.Forms;

	internal class RsLitViewItem : ListViewItem
	{
		public RsItem RsItem { get; set; }
	}
}
