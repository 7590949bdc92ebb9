using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace GarteTo.Controls
{
	/// <summary>
	/// Hands an items control's ItemContainerStyle on to its containers that have no style of their
	/// own.
	/// </summary>
	internal sealed class ItemsControlHelper
	{
		private readonly ItemsControl itemsControl;
		private Panel itemsHost;

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemsControlHelper"/> class.
		/// </summary>
		/// <param name="control">The items control the helper serves.</param>
		public ItemsControlHelper(ItemsControl control)
		{
			itemsControl = control;
		}

		/// <summary>
		/// Gets the panel that holds the containers; looked up again after a new template.
		/// </summary>
		private Panel ItemsHost
		{
			get
			{
				if (itemsHost == null)
					itemsHost = itemsControl.ItemsPanelRoot;
				return itemsHost;
			}
		}

		/// <summary>
		/// A new template brings a new items panel.
		/// </summary>
		public void OnApplyTemplate()
		{
			itemsHost = null;
		}

		/// <summary>
		/// Gives the container the parent's container style unless it has a style already.
		/// </summary>
		public static void PrepareContainerForItemOverride(DependencyObject element, Style parentItemContainerStyle)
		{
			var control = element as Control;
			if (parentItemContainerStyle != null && control != null && control.ReadLocalValue(FrameworkElement.StyleProperty) == DependencyProperty.UnsetValue)
				control.Style = parentItemContainerStyle;
		}

		/// <summary>
		/// Applies a changed container style to the containers shown that have no style yet.
		/// </summary>
		public void UpdateItemContainerStyle(Style itemContainerStyle)
		{
			if (itemContainerStyle == null)
				return;
			var host = ItemsHost;
			if (host == null)
				return;
			foreach (var element in host.Children)
			{
				var container = element as FrameworkElement;
				if (container != null && container.Style == null)
					container.Style = itemContainerStyle;
			}
		}
	}
}
