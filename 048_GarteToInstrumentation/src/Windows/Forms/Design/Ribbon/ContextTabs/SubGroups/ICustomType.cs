/*
 * Declares a settable name and a settable image for an item.
 */
using System.Drawing;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.SubGroups {
	internal interface ICustomType  {
		string Name { get; set; }
		Image Image { get; set; }
	}
}
