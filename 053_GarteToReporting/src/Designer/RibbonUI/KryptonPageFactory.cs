using System.Drawing;
using ComponentFactory.Krypton.Navigator;

namespace GarteTo.Reporting.Designer.RibbonUI
{
	/// <summary>
	/// Sets up the pages of the designer's docked windows.
	/// </summary>
	internal class KryptonPageFactory
	{
		/// <summary>
		/// Gives a page its texts (the tab's, the title's and the description's), its unique
		/// name, by which the docking layout knows it, and its image.
		/// </summary>
		public void InitPage(KryptonPage page, string text, string textTitle, string textDescription, string uniqueName, Image image)
		{
			page.Text = text;
			page.TextTitle = textTitle;
			page.TextDescription = textDescription;
			page.UniqueName = uniqueName;
			page.ImageSmall = image;
		}
	}
}
