using GarteTo.Controls.Licensing;
using GarteTo.WinRT.Framework.Licensing;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Shapes;
using WUX = Windows.UI.Xaml;

namespace GarteTo.Controls
{
	/// <summary>
	/// Represents base control radial menu.
	/// </summary>
	[TemplateVisualState(GroupName = GroupIndicator, Name = StateIndicatorNormal)]
	[TemplateVisualState(GroupName = GroupIndicator, Name = StateIndicatorDisabled)]
	[TemplateVisualState(GroupName = GroupIndicator, Name = StateIndicatorBack)]
	[TemplateVisualState(GroupName = GroupIndicator, Name = StateIndicatorBackDisabled)]
	[TemplateVisualState(GroupName = GroupIndicator, Name = StateIndicatorHidden)]
	[TemplateVisualState(GroupName = GroupIndicatorHover, Name = StateIndicatorHoverActive)]
	[TemplateVisualState(GroupName = GroupIndicatorHover, Name = StateIndicatorHoverNone)]
	[TemplatePart(Name = LayoutRootName, Type = typeof(Grid))]
	[TemplatePart(Name = ChildMenuContainerName, Type = typeof(Border))]
	[TemplatePart(Name = ItemsBlockName, Type = typeof(FrameworkElement))]
	[TemplatePart(Name = BodyEllipseName, Type = typeof(Ellipse))]
	[TemplatePart(Name = TouckMaskName, Type = typeof(FrameworkElement))]
	[TemplatePart(Name = ToolTipContainerName, Type = typeof(Grid))]
	[TemplatePart(Name = ToolTipBorderName, Type = typeof(Border))]
	[TemplatePart(Name = ToolTipTextBlockName, Type = typeof(TextBlock))]
	[LicenseOption("Win8UIControls")]
	public partial class RadialMenuBase : RadialObject, INotifyPropertyChanged
	{
		#region Gid names
		/// <summary>
		/// These names must match the x:Name values and resource keys used in the control template.
		/// </summary>
		private const string RootOpenStoryboardName = "RootOpenStoryboard";
		private const string RootCloseStoryboardName = "RootCloseStoryboard";
		private const string SubmenuOpenStoryboardName = "SubmenuOpenStoryboard";
		private const string SubmenuCloseStoryboardName = "SubmenuCloseStoryboard";
		private const string LayoutRootName = "LayoutRoot";
		private const string ItemsBlockName = "ItemsBlock";
		private const string BodyEllipseName = "BodyEllipse";
		private const string TouckMaskName = "TouchMask";
		private const string ToolTipContainerName = "ToolTipContainer";
		private const string ToolTipBorderName = "ToolTipBorder";
		private const string ToolTipTextBlockName = "ToolTipTextBlock";
		private const string ChildMenuContainerName = "ChildMenuContainer";
		#endregion
		#region Visual states
		private const string GroupIndicator = "IndicatorStates";
		// Normal visual state.
		protected const string StateIndicatorNormal = "IndicatorNormal";
		// Disabled visual state.
		protected const string StateIndicatorDisabled = "IndicatorDisabled";
		// Normal and the submenu with a back to level up the visual state.
		protected const string StateIndicatorBack = "IndicatorBack";
		// Same in the disabled state.
		protected const string StateIndicatorBackDisabled = "IndicatorBackDisabled";
		// Hidden visual state.
		private const string StateIndicatorHidden = "IndicatorHidden";
		// Pointer hover states
		private const string GroupIndicatorHover = "IndicatorHoverStates";
		// The mouse is over it and we must show an indicator.
		protected const string StateIndicatorHoverActive = "IndicatorHoverActive";
		// We do not have pointer or the indicator is obscured.
		protected const string StateIndicatorHoverNone = "IndicatorHoverNone";
		#endregion
		// Defaults values for depemdency properties.
		internal const double DefaultCenterRadiusFactor = 0.2;
		/// <summary>
		/// Must stay above DefaultCenterRadiusFactor and at most 1, so that Body, Ring and Outer
		/// can all be reached.
		/// </summary>
		internal const double DefaultRingRadiusFactor = 0.8;
		internal const int DefaultSectorCount = 8;
		// License checking.
		private static object licenseSyncObject = new object();
		private static GarteToLicenseInfo licenseInfo;
		// Storyboard for animating the activation menu.
		private Storyboard rootOpenStoryboard;
		// Storyboard for animating the deactivation menu.
		private Storyboard rootCloseStoryboard;
		// Storyboard for animating the activation submenu.
		private Storyboard submenuOpenStoryboard;
		// Storyboard for animating the deactivation submenu.
		private Storyboard submenuCloseStoryboard;
		// Root Panel menu.
		private Grid layoutRoot;
		// Indicator grid.
		private FrameworkElement itemsBlock;
		// Ellipse, which fills the body.
		private Ellipse bodyEllipse;
		// Panel covering the menu, and mouse events from it are processed.
		private FrameworkElement touchMask;
		// Container for the ToolTip.
		private Grid toolTipContainer;
		// Border around the ToolTip.
		private Border toolTipBorder;
		// TextBlock with the ToolTip.
		private TextBlock toolTipTextBlock;
		// The container for the child menu for animation.
		private Border childMenuContainer;
		// Template Applied?
		private bool isTemplateApplied;
		// Menu Open?
		private bool isOpen;
		// Becomes true, while the menu performs animation.
		private bool isRunningStoryboard;
		// The time of the Opening and Closing events menu.
		private MenuToggleMode currentToggleMode;

		// Default colors for ToolTip.
		private readonly Brush toolTipBackground = Brushes.White;

		private readonly Brush toolTipLightForeground = Brushes.White;

		private readonly Brush toolTipDarkForeground = Brushes.Black;

		/// <summary>
		///  Initializes a new instance of the <see cref="RadialMenuBase"/> class.
		/// </summary>
		public RadialMenuBase()
		{
			// The lock object and cached licence info are static, so all instances share one
			// result.
			TrialHelper.ValidateLicense(typeof(RadialMenuBase), licenseSyncObject, ref licenseInfo);
		}

		#region Utilities

		/// <summary>
		/// Gets a resource from the specified element.
		/// </summary>
		/// <typeparam name="T">Type resource.</typeparam>
		/// <param name="resourceContainer">The control in which the resource is stored.</param>
		/// <param name="name">The key of the resource.</param>
		/// <returns>The resource related to <paramref name="resourceContainer"/> found by key <paramref name="name"/>;<br/>
		/// Otherwise -- <see langword="null"/>.</returns>
		private T GetResource<T>(FrameworkElement resourceContainer, string name) where T : class
		{
			if (!resourceContainer.Resources.ContainsKey(name))
			{
				return default(T);
			}

			// Returns null both when the key is missing and when the resource is of another type.
			return resourceContainer.Resources[name] as T;
		}

		#endregion

		#region Event handling

		/// <summary>
		/// Handles an event Layout updated.
		/// </summary>
		/// <param name="sender">An event source.</param>
		/// <param name="e">Event data.</param>
		private void OnLayoutUpdated(object sender, object e)
		{
			if (bodyEllipse != null && itemsBlock != null)
			{
				// Perform the calculation size ellipse, as a percentage of the area of the menu element.
				bodyEllipse.Width = itemsBlock.ActualWidth * RingRadiusFactor;
				bodyEllipse.Height = itemsBlock.ActualHeight * RingRadiusFactor;
			}
		}

		/// <summary>
		/// Subscribes to the completion of the storyboard.
		/// </summary>
		/// <param name="storyboard">The storyboard.</param>
		/// <param name="completedEventHandler">The completion.</param>
		private void SubscibeStoryboard(Storyboard storyboard, EventHandler<object> completedEventHandler)
		{
			// A template may leave out a storyboard. AnimateToggle then completes without waiting.
			if (storyboard != null)
			{
				storyboard.Completed += completedEventHandler;
			}
		}

		/// <summary>
		/// Handles an event Pointer moved.
		/// </summary>
		/// <param name="sender">An event source.</param>
		/// <param name="e">Event data.</param>
		private void OnPointerMoved(object sender, PointerRoutedEventArgs e)
		{
			var area = GetArea(e);

			// Hover is tracked even while the menu is closed, so the centre indicator reacts
			// before the menu opens.
			IsIndicatorHover = area.Placement == RadialAreaPlacement.Center;

			if (IsOpen)
			{
				OnPointerMove(area);
			}

			this.UpdateVisualState(area);
		}

		/// <summary>
		/// Handles an event Pointer pressed .
		/// </summary>
		/// <param name="sender">An event source.</param>
		/// <param name="e">Event data.</param>
		private void OnPointerPressed(object sender, PointerRoutedEventArgs e)
		{
			// Presses are ignored while any open or close animation runs.
			if (isRunningStoryboard)
			{
				return;
			}

			var area = GetArea(e);

			if (IsOpen)
			{
				// The subclass sees the press first. IsOpen is read again afterwards, so a hook
				// that opens or closes the menu changes which branch runs below.
				OnPointerPressed(area);
			}

			// The first branch returns, so the next one only sees a menu that was already open. A
			// centre press on an open menu goes back one level, or closes the root. Body and Ring
			// presses get no default action here.
			if (area.Placement == RadialAreaPlacement.Center && IsOpen == false)
			{
				this.Open();
				return;
			}
			if (area.Placement == RadialAreaPlacement.Center && IsOpen)
			{
				GoToBack();
				return;
			}

			if (area.Placement == RadialAreaPlacement.Outer && IsOpen)
			{
				Close();
			}
		}

		/// <summary>
		/// Handles an event Pointer exited.
		/// </summary>
		/// <param name="sender">An event source.</param>
		/// <param name="e">Event data.</param>
		private void OnPointerExited(object sender, PointerRoutedEventArgs e)
		{
			// Leaving the control always clears hover, whatever the pointer was over.
			IsIndicatorHover = false;
			if (IsOpen)
			{
				OnPointerExited();
			}

			UpdateVisualState();
		}

		/// <summary>
		/// Handles an event tooltip pointer pressed .
		/// </summary>
		/// <param name="sender">An event source.</param>
		/// <param name="e">Event data.</param>
		private void OnToolTipPointerPressed(object sender, PointerRoutedEventArgs e)
		{
			// Tapping the tooltip closes the menu.
			if (IsOpen)
			{
				Close();
			}
		}

		/// <summary>
		/// Handles an event mouse moved.
		/// </summary>
		/// <param name="area">Information about the area to be addressed to the mouse pointer.</param>
		protected virtual void OnPointerMove(RadialArea area)
		{
		}

		/// <summary>
		/// Handles an event mouse pressed .
		/// </summary>
		/// <param name="area">Information about the area to be addressed to the mouse pointer.</param>
		protected virtual void OnPointerPressed(RadialArea area)
		{
		}

		/// <summary>
		/// Handles an event mouse exited .
		/// </summary>
		protected virtual void OnPointerExited()
		{
		}
		#endregion
		#region ToolTip
		/// <summary>
		/// Sets up a ToolTip.
		/// </summary>
		/// <param name="toolTip">The text to be displayed in the ToolTip.</param>
		/// <param name="brush">Background Color ToolTip.</param>
		protected void SetToolTip(string toolTip, Brush brush = null)
		{
			if (toolTipBorder == null || toolTipTextBlock == null)
			{
				return;
			}

			// Null or whitespace hides the tooltip. The text is still replaced, and null becomes
			// empty.
			toolTipBorder.Visibility = string.IsNullOrWhiteSpace(toolTip) ? Visibility.Collapsed : Visibility.Visible;

			if (brush == null)
			{
				brush = toolTipBackground;
			}
			toolTipBorder.Background = brush;
			if (brush is SolidColorBrush)
			{
				var color = (brush as SolidColorBrush).Color;
				// An HSV value under 0.9 counts as a darker fill and gets white text. The default
				// white background has value 1, so it gets black text.
				toolTipTextBlock.Foreground = HsvColor.FromRgbColor(RgbColor.FromColor(color)).Value < 0.9
					? toolTipLightForeground
					: toolTipDarkForeground;
			}
			else
			{
				// Non-solid brushes have no single colour to test, so they always get dark text.
				toolTipTextBlock.Foreground = toolTipDarkForeground;
			}

			toolTipTextBlock.Text = toolTip ?? string.Empty;
		}
		#endregion

		#region IsOpen property

		/// <summary>
		/// Gets a value indicating whether this instance is open.
		/// </summary>
		/// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
		public bool IsOpen
		{
			get
			{
				return this.isOpen;
			}

			private set
			{
				// PropertyChanged is raised on every set, even when the value is unchanged.
				this.isOpen = value;
				this.RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Handles an event Completed a storyboard toggle menu.
		/// </summary>
		/// <param name="sender">An event source.</param>
		/// <param name="e">Event data.</param>
		private void OpenStoryboardCompleted(object sender, object e)
		{
			isRunningStoryboard = false;
			OnOpened(currentToggleMode);
		}

		/// <summary>
		/// Handles an event Completed a storyboard toggle submenu.
		/// </summary>
		/// <param name="sender">An event source.</param>
		/// <param name="e">Event data.</param>
		private void CloseStoryboardCompleted(object sender, object e)
		{
			isRunningStoryboard = false;
			// The tooltip is cleared only after the close animation has finished.
			SetToolTip(null, null);

			OnClosed(currentToggleMode);
		}

		/// <summary>
		/// Shows a animation.
		/// </summary>
		/// <param name="rootStoryboard">Storyboard of the animation for the root menu.</param>
		/// <param name="submenuStoryboard">Storyboard of the animation for the submenu.</param>
		/// <param name="onCompleted">An event that will be handling  a completion of animation.</param>
		private void AnimateToggle(Storyboard rootStoryboard, Storyboard submenuStoryboard, Action<MenuToggleMode> onCompleted)
		{
			// Reset on every toggle, so a mode with no storyboard never leaves presses blocked.
			isRunningStoryboard = false;
			switch (currentToggleMode)
			{
				case MenuToggleMode.Root:
					if (rootStoryboard != null)
					{
						isRunningStoryboard = true;
						rootStoryboard.Begin();
					}
					break;
				case MenuToggleMode.Submenu:
				case MenuToggleMode.Back:
					if (submenuStoryboard != null)
					{
						isRunningStoryboard = true;
						submenuStoryboard.Begin();
					}
					break;
			}
			if (!isRunningStoryboard)
			{
				onCompleted(currentToggleMode);
			}
		}

		/// <summary>
		/// Opens the menu.
		/// </summary>
		/// <param name="mode">Mode opening.</param>
		public virtual void Open(MenuToggleMode mode = MenuToggleMode.Root)
		{
			if (!this.isTemplateApplied)
			{
				// The template parts below are looked up by the template, so they are missing
				// until it has been applied.
				ApplyTemplate();
			}

			// IsOpen changes before the animation starts, so PropertyChanged fires before Opened.
			IsOpen = true;
			if (childMenuContainer != null)
			{
				// Any nested submenu still shown in this menu is dropped on reopen, for example
				// when returning with Back.
				childMenuContainer.Child = null;
			}
			this.currentToggleMode = mode;
			AnimateToggle(rootOpenStoryboard, submenuOpenStoryboard, OnOpened);
		}

		/// <summary>
		/// Closes the menu.
		/// </summary>
		/// <param name="mode">Mode closing.</param>
		public virtual void Close(MenuToggleMode mode = MenuToggleMode.Root)
		{
			// IsOpen changes before the animation starts, so PropertyChanged fires before Closed.
			IsOpen = false;
			this.currentToggleMode = mode;
			AnimateToggle(rootCloseStoryboard, submenuCloseStoryboard, OnClosed);
		}

		/// <summary>
		/// Occurs when the menu is opened.
		/// </summary>
		public event EventHandler<MenuToggleModeEventArgs> Opened;

		/// <summary>
		/// Called when to open the menu.
		/// </summary>
		/// <param name="mode">Mode opening.</param>
		private void OnOpened(MenuToggleMode mode)
		{
			UpdateVisualState();

			// A local copy is used so a handler removed between the check and the call cannot
			// cause a null invoke.
			var onOpenend = this.Opened;
			if (onOpenend != null)
			{
				onOpenend(this, new MenuToggleModeEventArgs { Mode = mode });
			}
		}

		/// <summary>
		/// Occurs when the menu is closed.
		/// </summary>
		public event EventHandler<MenuToggleModeEventArgs> Closed;

		/// <summary>
		/// Called when to close the menu.
		/// </summary>
		/// <param name="mode">Mode closing.</param>
		private void OnClosed(MenuToggleMode mode)
		{
			// Taken before ParentMenu is reset below, so the Root close can still reach the
			// parent.
			var parent = ParentMenu;
			if (mode == MenuToggleMode.Back || mode == MenuToggleMode.Root)
			{
				if (ParentMenu != null)
				{
					// Back and Root both detach this menu from its parent's container. Submenu
					// mode leaves the link, because that mode is used on the parent that is
					// showing a child.
					ParentMenu.childMenuContainer.Child = null;
					ParentMenu = null;
				}
			}

			var onClosed = this.Closed;
			if (onClosed != null)
			{
				onClosed(this, new MenuToggleModeEventArgs { Mode = mode });
			}

			if (mode == MenuToggleMode.Root && childMenuContainer != null && childMenuContainer.Child != null)
			{
				// A Root close also drops any child still shown in this menu.
				childMenuContainer.Child = null;
			}

			// A Root close travels up the chain, so every ancestor raises Closed with Root too. It
			// calls OnClosed directly, so ancestors run no animation and their IsOpen is not
			// touched. parent was captured above because ParentMenu has already been cleared by
			// now.
			if (mode == MenuToggleMode.Root && parent != null)
			{
				parent.OnClosed(MenuToggleMode.Root);
			}
		}

		/// <summary>
		/// Gets or sets the parent menu, in which this menu is a submenu.
		/// </summary>
		/// <value>Parent menu.</value>
		protected RadialMenuBase ParentMenu { get; set; }

		/// <summary>
		/// Close the submenu and opens the parent menu.
		/// </summary>
		protected virtual void GoToBack()
		{
			if (this.ParentMenu != null)
			{
				// Action back = close submenu  + open parent menu.
				var parent = this.ParentMenu;
				Close(MenuToggleMode.Back);
				parent.Open(MenuToggleMode.Back);
				return;
			}

			// if there is no parent  -> close  the menu.
			Close(MenuToggleMode.Root);
		}

		/// <summary>
		/// Locks on the current menu and opens a submeny.
		/// </summary>
		/// <param name="submenu">The submenu.</param>
		protected virtual void GoToSubmenu(RadialMenuBase submenu)
		{
			// ParentMenu is set first so the submenu's visual state switches at once, without
			// transition, to the Back indicator.
			submenu.ParentMenu = this;
			submenu.UpdateVisualState(null, false);

			// The child goes into the container before this menu closes. A Submenu-mode close
			// keeps it there, while a Root close would clear it. childMenuContainer must exist, so
			// the template must have been applied.
			childMenuContainer.Child = submenu;

			Close(MenuToggleMode.Submenu);
			submenu.Open(MenuToggleMode.Submenu);
		}
		#endregion
		#region Visual States
		/// <summary>
		/// Gets or sets a value indicating whether the pointer is over the indicator in the center.
		/// </summary>
		/// <value>The flag indicating whether the pointer is over the indicator.</value>
		protected bool IsIndicatorHover { get; set; }

		/// <summary>
		/// Updates a state of the visual objects.
		/// </summary>
		/// <param name="area">Information of the area under the mouse pointer.</param>
		/// <param name="useTransition">Specifies whether to use the transition animation between states visual objects.</param>
		protected virtual void UpdateVisualState(RadialArea area = null, bool useTransition = true)
		{
			var hasParent = this.ParentMenu != null;

			if (!IsEnabled)
			{
				VisualStateManager.GoToState(this, hasParent ? StateIndicatorBackDisabled : StateIndicatorDisabled, useTransition);
			}
			else
			{
				VisualStateManager.GoToState(this, hasParent ? StateIndicatorBack : StateIndicatorNormal, useTransition);
			}

			// The hover group always uses transitions, whatever useTransition says.
			VisualStateManager.GoToState(this, IsIndicatorHover ? StateIndicatorHoverActive : StateIndicatorHoverNone, true);
		}
		#endregion

		#region Center Radius Factor Property

		/// <summary>
		/// Identifies the <see cref="CenterRadiusFactor"/> dependency property.
		/// </summary>
		/// <value>The dependency radius factor of the center.</value>
		public static readonly DependencyProperty CenterRadiusFactorProperty = DependencyProperty.Register("CenterRadiusFactor", typeof(double), typeof(RadialMenuBase), new PropertyMetadata(DefaultCenterRadiusFactor));

		/// <summary>
		/// Gets or sets the factor <see cref="CenterRadiusFactor"/> radius of the center as a percentage of the bounding area for a menu.
		/// </summary>
		public double CenterRadiusFactor
		{
			get { return (double)GetValue(CenterRadiusFactorProperty); }
			set { SetValue(CenterRadiusFactorProperty, value); }
		}

		#endregion

		#region Ring Radius Factor Property

		/// <summary>
		/// Identifies the <see cref="RingRadiusFactor"/> dependency property.
		/// </summary>
		/// <value>The dependency property factor radius section.</value>
		public static readonly DependencyProperty RingRadiusFactorProperty = DependencyProperty.Register("RingRadiusFactor", typeof(double), typeof(RadialMenuBase), new PropertyMetadata(DefaultRingRadiusFactor, OnRadiusFactorChanged));

		/// <summary> 
		/// Gets or sets the factor <see cref="RingRadiusFactor"/> radius of the section as a percentage of the bounding area for a menu.
		/// </summary>
		public double RingRadiusFactor
		{
			get { return (double)GetValue(RingRadiusFactorProperty); }
			set { SetValue(RingRadiusFactorProperty, value); }
		}

		/// <summary>
		/// Called when <see cref="RingRadiusFactorProperty"/> has been changed.
		/// </summary>
		/// <param name="d">Object <see cref="DependencyObject"/>, which property has changed.</param>
		/// <param name="e">A intormation  about the change.</param>
		private static void OnRadiusFactorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var menu = d as RadialMenuBase;
			if (menu != null)
			{
				// Forces a layout pass so the body ellipse can be resized to the new factor.
				// CenterRadiusFactor has no callback and takes effect at the next hit test.
				menu.UpdateLayout();
			}
		}

		#endregion

		#region Sector Count Property

		/// <summary>
		/// Identifies the <see cref="SectorCount"/> dependency property.
		/// </summary>
		/// <value>The dependency property the number of sectors.</value>
		public static readonly DependencyProperty SectorCountProperty = DependencyProperty.Register("SectorCount", typeof(int), typeof(RadialMenuBase), new PropertyMetadata(DefaultSectorCount));

		/// <summary>
		/// Gets or sets the number of sectors <see cref="SectorCount"/>.
		/// </summary>
		public int SectorCount
		{
			get { return (int)GetValue(SectorCountProperty); }
			set { SetValue(SectorCountProperty, value); }
		}
		#endregion

		#region Get Area
		/// <summary>
		/// Gets the area to which belongs mouse pointer.
		/// </summary>
		/// <param name="e">The PointerRoutedEventArgs.</param>
		/// <returns>A Information about the area to be addressed to the mouse pointer.</returns>
		private RadialArea GetArea(PointerRoutedEventArgs e)
		{
			var actualWidth = this.touchMask.ActualWidth;
			var actualHeight = this.touchMask.ActualHeight;

			var radiusX = actualWidth / 2;
			var radiusY = actualHeight / 2;

			// Specifying local coordinates of the initial point.
			var point0 = new Point(actualWidth / 2, actualHeight / 2);

			var pointerPoint = e.GetCurrentPoint(null);
			// The pointer comes in window coordinates, and the inverse transform maps it into the
			// touch mask's own space. touchMask must already be set when this runs.
			var toLocal = this.touchMask.TransformToVisual(null).Inverse;
			// Define the local coordinates of the mouse pointer.
			var global = toLocal.TransformPoint(pointerPoint.Position);

			var dx = global.X - point0.X;
			var dy = global.Y - point0.Y;
			var angleInRadians = Math.Atan2(dy, dx);
			var angleInDegrees = (int)Math.Round(MathHelper.ToDegrees(angleInRadians));
			if (angleInDegrees < 0)
			{
				angleInDegrees += 360;
			}

			// The angle of the sector.
			var sectorAngle = 2 * Math.PI / SectorCount;
			// A sector is shifted by half  a sector from the zero to the left.
			var startAngle = -(Math.PI / 2) - (sectorAngle / 2);
			// Angle of the mouse relative to the center sector - as if the first sector is 0.
			var angleInCenter = angleInRadians - startAngle;
			while (angleInCenter < 0)
			{
				angleInCenter += 2 * Math.PI;
			}

			// Counts sectors.
			var sector = (int)Math.Truncate(angleInCenter / sectorAngle);

			// Calculates polar coordinates. At the end of the distance will be a multiple of the ratio of R.
			var actualDistanceBig = Math.Sqrt(
				dx * dx
					/ radiusX / radiusX
				+ dy * dy
					/ radiusY / radiusY);

			// Determines to which key belongs mouse pointer.
			var placement = RadialAreaPlacement.Center;

			// Later checks override earlier ones, so the bands only work while CenterRadiusFactor
			// < RingRadiusFactor < 1. With the defaults, up to 0.2 is Center, up to 0.8 is Body,
			// up to 1 is Ring, and beyond that is Outer.
			if (actualDistanceBig > this.CenterRadiusFactor)
			{
				placement = RadialAreaPlacement.Body;
			}
			if (actualDistanceBig > this.RingRadiusFactor)
			{
				placement = RadialAreaPlacement.Ring;
			}
			if (actualDistanceBig > 1)
			{
				placement = RadialAreaPlacement.Outer;
			}

			// The reported angle puts 0 at the top and rises clockwise. Up is -90 + 360 + 90,
			// which wraps to 0. Right is 90. Down is 180.
			return new RadialArea(sector, (angleInDegrees + 90) % 360, placement, actualDistanceBig);
		}
		#endregion

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="name">The name of changed property.</param>
		protected void RaisePropertyChanged([CallerMemberName] string name = null)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(name));
		}

		/// <summary>
		/// The function that raises the PropertyChanged event.
		/// </summary>
		/// <param name="args">Information about the changed property.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
		{
			var onPropertyChanged = PropertyChanged;
			if (onPropertyChanged != null)
			{
				onPropertyChanged(this, args);
			}
		}

		/// <summary>
		/// Occurs when the property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
	}
}
