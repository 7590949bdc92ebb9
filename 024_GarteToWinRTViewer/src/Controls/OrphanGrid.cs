using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// Page content that moves between hosts: it leaves the panel it is in before it joins another,
	/// as an element can have one parent only.
	/// </summary>
	public class OrphanGrid : Grid
	{
		/// <summary>
		/// Takes the grid out of its present panel and adds it to parent.
		/// </summary>
		public void AddToParent(Panel parent)
		{
			var oldParent = (Parent ?? VisualTreeHelper.GetParent(this)) as Panel;
			if (oldParent == parent)
				return;
			if (oldParent != null)
				oldParent.Children.Remove(this);
			parent.Children.Add(this);
		}
	}
}
