/*
 * A templated control that holds a Color and, when tapped or on Down, Enter or Space, opens a
 * flyout below itself showing either a color editor or a color list, as chosen by Mode. The
 * flyout, its border and both editors are built once, on the first opening, and reused after that.
 * Both editors bind Color two-way, so a pick writes back here and raises ColorChanged. The list
 * also gets its standard colors and item size by binding, and PopupBrush colors the border. Each
 * constructor passes a lock and a license record, both shared by all instances, to the license
 * check, and OnApplyTemplate reads that record to decide on trial mode.
 */
using System;
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;
using GarteTo.WinRT.Framework.Licensing;
using GarteTo.Controls.Licensing;

namespace GarteTo.Controls
{
	[LicenseOption("Win8UIControls")]
	[TemplatePart(Name = LayoutRootName, Type = typeof(Grid))]
	[TemplateVisualState(Name = "Unfocused", GroupName = "FocusStates")]
	[TemplateVisualState(Name = "Focused", GroupName = "FocusStates")]
	public class ColorPicker : Control
	{
		#region Private fields

		private const string LayoutRootName = "LayoutRoot";

		/// <summary>
		/// Static, so every ColorPicker shares this lock and the license record below; both are
		/// handed to ValidateLicense in each constructor.
		/// </summary>
		private static object licenseSyncObject = new object();
		private static GarteToLicenseInfo licenseInfo;

		private Grid layoutRoot;

		/// <summary>
		/// Becomes true on the first FlyoutOpen call, so the flyout and its children are created
		/// only once per control.
		/// </summary>
		private bool isInitialized = false;
		private Flyout flyout;
		private Border flyoutContent;
		private ColorEditor colorEditor;
		private ColorList colorList;

		#endregion Private fields

		#region Constructors

		public ColorPicker()
		{
			DefaultStyleKey = typeof(ColorPicker);
			// licenseInfo is passed by ref, and OnApplyTemplate reads it later, after
			// construction.
			TrialHelper.ValidateLicense(typeof(ColorPicker), licenseSyncObject, ref licenseInfo);
			InteractionHelper.Activate(this);
		}

		#endregion Constructors

		#region Control overriden members

		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The as cast yields null when the template has no Grid named LayoutRoot, and that
			// null is what SetTrialMode then receives.
			layoutRoot = GetTemplateChild(LayoutRootName) as Grid;
			if (licenseInfo.IsTrial)
				TrialHelper.SetTrialMode(this, layoutRoot);
		}

		protected override void OnKeyDown(Windows.UI.Xaml.Input.KeyRoutedEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.Key == Windows.System.VirtualKey.Down || e.Key == Windows.System.VirtualKey.Enter || e.Key == Windows.System.VirtualKey.Space)
				FlyoutOpen();
		}

		protected override void OnTapped(Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
		{
			base.OnTapped(e);

			// Takes focus first, so the key handling in OnKeyDown applies to this control while
			// the flyout is in use.
			Focus(FocusState.Programmatic);
			FlyoutOpen();
		}

		#endregion Control overriden members

		#region Private members

		/// <summary>
		/// Builds the content on the first call, then picks the child from the current Mode on
		/// every call, so a Mode change takes effect at the next opening.
		/// </summary>
		private void FlyoutOpen()
		{
			if (!isInitialized)
			{
				isInitialized = true;

				flyoutContent = new Border();
				// One-way, so the border only follows PopupBrush and never writes back to it.
				flyoutContent.SetBinding(Border.BackgroundProperty, new Binding { Source = this, Path = new PropertyPath("PopupBrush"), Mode = BindingMode.OneWay });

				flyout = new Flyout
				{
					Placement = Windows.UI.Xaml.Controls.Primitives.PlacementMode.Bottom,
					PlacementTarget = this,
					Content = flyoutContent,
				};

				// Fill the flyout content

				colorEditor = new ColorEditor();
				// Both editors bind the same Color, so switching Mode between openings still shows
				// the current value, and an edit in either one updates Color and fires
				// ColorChanged.
				colorEditor.SetBinding(ColorEditor.ColorProperty, new Binding { Source = this, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });

				colorList = new ColorList();
				colorList.SetBinding(ColorList.ColorProperty, new Binding { Source = this, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });
				colorList.SetBinding(ColorList.StandardColorsProperty, new Binding { Source = this, Path = new PropertyPath("ColorListStandardColors"), Mode = BindingMode.TwoWay });
				colorList.SetBinding(ColorList.ItemSizeProperty, new Binding { Source = this, Path = new PropertyPath("ColorListItemSize"), Mode = BindingMode.TwoWay });
			}

			if (flyout.IsOpen)
				flyout.IsOpen = false; // Close it to apply the updated colors in the borders background because of nested bindings.

			// Example: with Mode set to ColorList, the border's child becomes colorList; a Mode
			// value outside these two cases leaves the previous child, or none on the first
			// opening.
			switch (Mode)
			{
				case ColorPickerMode.ColorEditor:
					flyoutContent.Child = colorEditor;
					break;
				case ColorPickerMode.ColorList:
					flyoutContent.Child = colorList;
					break;
			}

			flyout.IsOpen = true;
		}

		#endregion Private members

		#region ColorProperty

		public Color Color
		{
			get { return (Color)GetValue(ColorProperty); }
			set { SetValue(ColorProperty, value); }
		}

		public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
			"Color",
			typeof(Color),
			typeof(ColorPicker),
			new PropertyMetadata(default(Color), new PropertyChangedCallback(OnColorPropertyChanged)));

		/// <summary>
		/// The dependency system passes old and new values boxed, so they go to the object overload
		/// of the event arguments, which casts them back to Color.
		/// </summary>
		private static void OnColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ColorPicker)d).OnColorChanged(new PropertyChangedEventArgs<Color>(e.OldValue, e.NewValue));
		}

		public event EventHandler<PropertyChangedEventArgs<Color>> ColorChanged;

		private void OnColorChanged(PropertyChangedEventArgs<Color> e)
		{
			// The handler is copied to a local, so an unsubscribe between the null check and the
			// call cannot leave a null delegate to invoke.
			EventHandler<PropertyChangedEventArgs<Color>> handler = this.ColorChanged;
			if (handler != null)
				handler(this, e);
		}

		#endregion ColorProperty

		#region ModeProperty

		public ColorPickerMode Mode
		{
			get { return (ColorPickerMode)GetValue(ModeProperty); }
			set { SetValue(ModeProperty, value); }
		}

		/// <summary>
		/// Defaults to the editor view when Mode is never set.
		/// </summary>
		public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
			"Mode",
			typeof(ColorPickerMode),
			typeof(ColorPicker),
			new PropertyMetadata(ColorPickerMode.ColorEditor));


		#endregion ModeProperty

		#region ColorListStandardColorsProperty

		public IEnumerable<Color> ColorListStandardColors
		{
			get { return (IEnumerable<Color>)GetValue(ColorListStandardColorsProperty); }
			set { SetValue(ColorListStandardColorsProperty, value); }
		}

		public static readonly DependencyProperty ColorListStandardColorsProperty = DependencyProperty.Register(
			"ColorListStandardColors",
			typeof(IEnumerable<Color>),
			typeof(ColorPicker),
			new PropertyMetadata(null));

		#endregion ColorListStandardColorsProperty

		#region ColorListItemSizeProperty

		public double ColorListItemSize
		{
			get { return (double)GetValue(ColorListItemSizeProperty); }
			set { SetValue(ColorListItemSizeProperty, value); }
		}

		/// <summary>
		/// Defaults to 0.0; this value goes straight to the list's ItemSize through the binding.
		/// </summary>
		public static readonly DependencyProperty ColorListItemSizeProperty = DependencyProperty.Register(
			"ColorListItemSize",
			typeof(double),
			typeof(ColorPicker),
			new PropertyMetadata(0.0));


		#endregion ColorListItemSizeProperty

		#region PopupBrushProperty

		public Brush PopupBrush
		{
			get { return (Brush)GetValue(PopupBrushProperty); }
			set { SetValue(PopupBrushProperty, value); }
		}

		public static readonly DependencyProperty PopupBrushProperty = DependencyProperty.Register(
			"PopupBrush",
			typeof(Brush),
			typeof(ColorPicker),
			new PropertyMetadata(null));

		#endregion PopupBrushProperty
	}
}
