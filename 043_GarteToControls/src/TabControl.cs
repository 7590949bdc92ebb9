namespace GarteTo.Controls
{
	using System.Linq;
	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;

	/// <summary>
	/// Shows its items as tabs; the selected tab's content is SelectedContent. A tab is selected by
	/// a tap on it or through SelectedIndex or SelectedItem; the first tab is selected when none is.
	/// </summary>
	public class TabControl : ItemsControl
	{
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
			"SelectedItem", typeof(object), typeof(TabControl), new PropertyMetadata(null, OnSelectedItemPropertyChanged));

		public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register(
			"SelectedIndex", typeof(int), typeof(TabControl), new PropertyMetadata(-1, OnSelectedIndexPropertyChanged));

		public static readonly DependencyProperty SelectedContentProperty = DependencyProperty.Register(
			"SelectedContent", typeof(object), typeof(TabControl), new PropertyMetadata(null));

		public static readonly DependencyProperty TabStripPlacementProperty = DependencyProperty.Register(
			"TabStripPlacement", typeof(Dock), typeof(TabControl), new PropertyMetadata(Dock.Top, OnTabStripPlacementPropertyChanged));

		/// <summary>
		/// Each selection callback sets the other property. The flag makes the inner callback
		/// return, so the pair does not loop and UpdateSelection runs once.
		/// </summary>
		private bool isSyncing;

		public TabControl()
		{
			DefaultStyleKey = typeof(TabControl);
		}

		public object SelectedItem
		{
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}

		public int SelectedIndex
		{
			get { return (int)GetValue(SelectedIndexProperty); }
			set { SetValue(SelectedIndexProperty, value); }
		}

		/// <summary>
		/// Gets the content of the selected tab.
		/// </summary>
		public object SelectedContent
		{
			get { return GetValue(SelectedContentProperty); }
			private set { SetValue(SelectedContentProperty, value); }
		}

		public Dock TabStripPlacement
		{
			get { return (Dock)GetValue(TabStripPlacementProperty); }
			set { SetValue(TabStripPlacementProperty, value); }
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new TabItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is TabItem;
		}

		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			base.PrepareContainerForItemOverride(element, item);
			var tabItem = (TabItem)element;
			tabItem.ParentTabControl = this;
			tabItem.TabStripPlacement = TabStripPlacement;
			// A data item with no header becomes its own header.
			if (tabItem.Header == null && !(item is TabItem))
				tabItem.Header = item;
			// A container that comes selected takes the selection. With nothing selected, the
			// first prepared container makes index 0 selected.
			if (tabItem.IsSelected)
				SelectedItem = item;
			else if (SelectedIndex < 0 && Items.Count > 0)
				SelectedIndex = 0;
			else
				UpdateSelection();
		}

		protected override void OnItemsChanged(object e)
		{
			base.OnItemsChanged(e);
			// When the selected item is removed, the selection moves to the first item, or to null
			// when Items is empty.
			if (SelectedItem != null && !Items.Contains(SelectedItem))
				SelectedItem = Items.Count > 0 ? Items[0] : null;
			else
				UpdateSelection();
		}

		/// <summary>
		/// Called by a tab when it is tapped or set selected.
		/// </summary>
		internal void SelectTab(TabItem tabItem)
		{
			var item = ItemFromContainer(tabItem);
			// When no item maps to the tab, the tab itself becomes SelectedItem.
			SelectedItem = item ?? tabItem;
		}

		private static void OnSelectedItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (TabControl)d;
			if (control.isSyncing)
				return;
			control.isSyncing = true;
			// A value not in Items gives -1, so SelectedItem keeps it while no tab is marked.
			control.SelectedIndex = e.NewValue == null ? -1 : control.Items.IndexOf(e.NewValue);
			control.isSyncing = false;
			control.UpdateSelection();
		}

		private static void OnSelectedIndexPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (TabControl)d;
			if (control.isSyncing)
				return;
			var index = (int)e.NewValue;
			control.isSyncing = true;
			// An out-of-range index sets SelectedItem to null, while SelectedIndex keeps the
			// number.
			control.SelectedItem = index >= 0 && index < control.Items.Count ? control.Items[index] : null;
			control.isSyncing = false;
			control.UpdateSelection();
		}

		private static void OnTabStripPlacementPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (TabControl)d;
			// Only existing containers are updated. Containers prepared later get the placement in
			// PrepareContainerForItemOverride.
			foreach (var tabItem in control.Containers())
				tabItem.TabStripPlacement = (Dock)e.NewValue;
		}

		/// <summary>
		/// Marks the selected tab and shows its content.
		/// </summary>
		private void UpdateSelection()
		{
			object content = null;
			foreach (var tabItem in Containers())
			{
				// Matched by index, so the marked tab always follows SelectedIndex, not
				// SelectedItem.
				var selected = SelectedIndex >= 0 && ContainerFromIndex(SelectedIndex) == tabItem;
				tabItem.SetSelected(selected);
				if (selected)
					content = tabItem.Content;
			}
			SelectedContent = content;
		}

		private System.Collections.Generic.IEnumerable<TabItem> Containers()
		{
			// Items without a generated container are skipped. They are marked when they are
			// prepared. ToList takes a snapshot of the containers.
			return Enumerable.Range(0, Items.Count).Select(i => ContainerFromIndex(i) as TabItem).Where(c => c != null).ToList();
		}
	}
}
