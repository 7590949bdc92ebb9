namespace GarteTo.Controls
{
	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;
	using Windows.UI.Xaml.Input;

	/// <summary>
	/// One tab of a <see cref="TabControl"/>: a header, and content shown while the tab is selected.
	/// </summary>
	[TemplateVisualState(GroupName = "SelectionStates", Name = "Selected")]
	[TemplateVisualState(GroupName = "SelectionStates", Name = "Unselected")]
	public class TabItem : ContentControl
	{
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
			"Header", typeof(object), typeof(TabItem), new PropertyMetadata(null, OnHeaderPropertyChanged));

		public static readonly DependencyProperty HasHeaderProperty = DependencyProperty.Register(
			"HasHeader", typeof(bool), typeof(TabItem), new PropertyMetadata(false));

		public static readonly DependencyProperty HeaderTemplateProperty = DependencyProperty.Register(
			"HeaderTemplate", typeof(DataTemplate), typeof(TabItem), new PropertyMetadata(null));

		public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
			"IsSelected", typeof(bool), typeof(TabItem), new PropertyMetadata(false, OnIsSelectedPropertyChanged));

		public static readonly DependencyProperty TabStripPlacementProperty = DependencyProperty.Register(
			"TabStripPlacement", typeof(Dock), typeof(TabItem), new PropertyMetadata(Dock.Top));

		public static readonly DependencyProperty IsFocusedProperty = DependencyProperty.Register(
			"IsFocused", typeof(bool), typeof(TabItem), new PropertyMetadata(false));

		private bool isSetting;

		public TabItem()
		{
			// Uses the style whose key is TabItem rather than the one inherited from
			// ContentControl.
			DefaultStyleKey = typeof(TabItem);
		}

		public object Header
		{
			get { return GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}

		/// <summary>
		/// Gets whether a header is set.
		/// </summary>
		public bool HasHeader
		{
			get { return (bool)GetValue(HasHeaderProperty); }
			private set { SetValue(HasHeaderProperty, value); }
		}

		public DataTemplate HeaderTemplate
		{
			get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
			set { SetValue(HeaderTemplateProperty, value); }
		}

		public bool IsSelected
		{
			get { return (bool)GetValue(IsSelectedProperty); }
			set { SetValue(IsSelectedProperty, value); }
		}

		/// <summary>
		/// Gets the side of the tab strip, as the tab control says.
		/// </summary>
		public Dock TabStripPlacement
		{
			get { return (Dock)GetValue(TabStripPlacementProperty); }
			internal set { SetValue(TabStripPlacementProperty, value); }
		}

		/// <summary>
		/// Gets whether the tab has the focus.
		/// </summary>
		public bool IsFocused
		{
			get { return (bool)GetValue(IsFocusedProperty); }
			private set { SetValue(IsFocusedProperty, value); }
		}

		internal TabControl ParentTabControl { get; set; }

		/// <summary>
		/// Marks the tab as the tab control decided, without asking it again.
		/// </summary>
		internal void SetSelected(bool value)
		{
			// The flag stops OnIsSelectedPropertyChanged from calling SelectTab again while the
			// tab control itself is setting the value.
			isSetting = true;
			IsSelected = value;
			isSetting = false;
			// The visual state changes only here, so setting IsSelected directly does not switch
			// it. It is set even when the value did not change.
			VisualStateManager.GoToState(this, value ? "Selected" : "Unselected", true);
		}

		protected override void OnTapped(TappedRoutedEventArgs e)
		{
			base.OnTapped(e);
			// The change callback runs only when the value changes, so tapping a tab that is
			// already selected does not call SelectTab again.
			IsSelected = true;
		}

		protected override void OnGotFocus(RoutedEventArgs e)
		{
			base.OnGotFocus(e);
			IsFocused = true;
		}

		protected override void OnLostFocus(RoutedEventArgs e)
		{
			base.OnLostFocus(e);
			IsFocused = false;
		}

		private static void OnHeaderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TabItem)d).HasHeader = e.NewValue != null;
		}

		private static void OnIsSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var tabItem = (TabItem)d;
			// Only a change to true is passed to the tab control. Setting false, or setting true
			// on a tab with no parent, just stores the value.
			if (!tabItem.isSetting && (bool)e.NewValue && tabItem.ParentTabControl != null)
				tabItem.ParentTabControl.SelectTab(tabItem);
		}
	}
}
