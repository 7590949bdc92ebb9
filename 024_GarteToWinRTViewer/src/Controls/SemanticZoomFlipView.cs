using Windows.UI.Xaml.Controls;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// A flip view that can be the zoomed-in view of a SemanticZoom: zooming in opens the page
	/// picked in the other view, zooming out shows the page open here.
	/// </summary>
	public class SemanticZoomFlipView : FlipView, ISemanticZoomInformation
	{
		public bool IsActiveView { get; set; }

		public bool IsZoomedInView { get; set; }

		public SemanticZoom SemanticZoomOwner { get; set; }

		public void InitializeViewChange()
		{
		}

		public void CompleteViewChange()
		{
		}

		public void MakeVisible(SemanticZoomLocation item)
		{
			if (item != null && item.Item != null)
				SelectedItem = item.Item;
		}

		public void StartViewChangeFrom(SemanticZoomLocation source, SemanticZoomLocation destination)
		{
			destination.Item = SelectedItem;
		}

		public void StartViewChangeTo(SemanticZoomLocation source, SemanticZoomLocation destination)
		{
		}

		public void CompleteViewChangeFrom(SemanticZoomLocation source, SemanticZoomLocation destination)
		{
		}

		public void CompleteViewChangeTo(SemanticZoomLocation source, SemanticZoomLocation destination)
		{
			MakeVisible(source);
		}
	}
}
