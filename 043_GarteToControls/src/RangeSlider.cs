namespace GarteTo.Controls
{
	using System;
	using GarteTo.WinRT.Framework.Licensing;
	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;
	using Windows.UI.Xaml.Controls.Primitives;
	using Windows.UI.Xaml.Input;
	using Windows.UI.Xaml.Shapes;

	/// <summary>
	/// This <see cref="Control"/> provides the ability to select a range.
	/// This ability enables the end user to set the values by directly manipulating the control's thumb controls.
	/// </summary>
	[TemplatePart(Name = LayoutRootName, Type = typeof(Grid))]
	[TemplatePart(Name = VerticalTemplateName, Type = typeof(Grid))]
	[TemplatePart(Name = VerticalMinThumbName, Type = typeof(Thumb))]
	[TemplatePart(Name = VerticalMaxThumbName, Type = typeof(Thumb))]
	[TemplatePart(Name = VerticalDecreaseRectName, Type = typeof(Rectangle))]
	[TemplatePart(Name = VerticalMiddleRectName, Type = typeof(Rectangle))]
	[TemplatePart(Name = HorizontalTemplateName, Type = typeof(Grid))]
	[TemplatePart(Name = HorizontalMinThumbName, Type = typeof(Thumb))]
	[TemplatePart(Name = HorizontalMaxThumbName, Type = typeof(Thumb))]
	[TemplatePart(Name = HorizontalDecreaseRectName, Type = typeof(Rectangle))]
	[TemplatePart(Name = HorizontalMiddleRectName, Type = typeof(Rectangle))]
	[LicenseOption("Win8UIControls")]
	public partial class RangeSlider : Control
	{
		/// <summary>
		///  The value of <see cref="Minimum"/> <see cref="DependencyProperty"/>
		/// </summary>
		/// <remarks>
		/// This <see cref="DependencyProperty"/> specifies the value of <see cref="Minimum"/> property
		/// </remarks>
		public static readonly DependencyProperty MinimumProperty =
			DependencyProperty.Register("Minimum", typeof(double), typeof(RangeSlider), new PropertyMetadata(0.0));

		/// <summary>
		/// The value of <see cref="Maximum"/> <see cref="DependencyProperty"/>
		/// </summary>
		/// <remarks>
		/// This <see cref="DependencyProperty"/> specifies the value of <see cref="Maximum"/> property
		/// </remarks>
		public static readonly DependencyProperty MaximumProperty =
			DependencyProperty.Register("Maximum", typeof(double), typeof(RangeSlider), new PropertyMetadata(0.0));

		/// <summary>
		/// The value of <see cref="MinValue"/> <see cref="DependencyProperty"/>
		/// </summary>
		/// <remarks>
		///  This <see cref="DependencyProperty"/> specifies the value of <see cref="MinValue"/> property
		/// </remarks>
		public static readonly DependencyProperty MinValueProperty =
			DependencyProperty.Register("MinValue", typeof(double), typeof(RangeSlider), new PropertyMetadata(0.0, OnMinValuePropertyChanged));

		/// <summary>
		/// The value of <see cref="MaxValue"/> <see cref="DependencyProperty"/>
		/// </summary>
		/// <remarks>
		///  This <see cref="DependencyProperty"/> specifies the value of <see cref="MaxValue"/> property
		/// </remarks>
		public static readonly DependencyProperty MaxValueProperty =
			DependencyProperty.Register("MaxValue", typeof(double), typeof(RangeSlider), new PropertyMetadata(0.0, OnMaxValuePropertyChanged));

		/// <summary>
		/// The value of <see cref="DeltaValue"/> <see cref="DependencyProperty"/>
		/// </summary>
		/// <remarks>
		///  This <see cref="DependencyProperty"/> specifies the value of <see cref="DeltaValue"/> property
		/// </remarks>
		public static readonly DependencyProperty DeltaValueProperty =
			DependencyProperty.Register("DeltaValue", typeof(double), typeof(RangeSlider), new PropertyMetadata(0.0));

		/// <summary>
		/// The value of <see cref="Orientation"/> <see cref="DependencyProperty"/>.
		/// </summary>
		/// <remarks>
		/// This <see cref="DependencyProperty"/> specifies the value of <see cref="Orientation"/> property.
		/// </remarks>
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
			"Orientation", // Property name
			typeof(Orientation), // Property type
			typeof(RangeSlider), // Type of the owner
			new PropertyMetadata(Orientation.Horizontal, OnOrientationPropertyChanged)); // Default orientation of the control

		/// <summary>
		/// The value of <see cref="Change"/> <see cref="DependencyProperty"/>
		/// </summary>
		/// <remarks>
		///  This <see cref="DependencyProperty"/> specifies the value of <see cref="Change"/> property
		/// </remarks>
		public static readonly DependencyProperty ChangeProperty =
			DependencyProperty.Register("Change", typeof(double), typeof(RangeSlider), new PropertyMetadata(0.1));

		private const string LayoutRootName = "LayoutRoot";
		private const string VerticalTemplateName = "VerticalTemplate";
		private const string VerticalMinThumbName = "VerticalMinThumb";
		private const string VerticalMaxThumbName = "VerticalMaxThumb";
		private const string VerticalDecreaseRectName = "VerticalDecreaseRect";
		private const string VerticalMiddleRectName = "VerticalMiddleRect";
		private const string HorizontalTemplateName = "HorizontalTemplate";
		private const string HorizontalMinThumbName = "HorizontalMinThumb";
		private const string HorizontalMaxThumbName = "HorizontalMaxThumb";
		private const string HorizontalDecreaseRectName = "HorizontalDecreaseRect";
		private const string HorizontalMiddleRectName = "HorizontalMiddleRect";

		private static object licenseSyncObject = new object();
		private static GarteToLicenseInfo licenseInfo;

		private readonly InteractionHelper interaction;

		private Grid layoutRoot;
		private Grid verticalTemplate;
		private Grid horizontalTemplate;
		private Thumb verticalMinThumb;
		private Thumb verticalMaxThumb;
		private Thumb horizontalMinThumb;
		private Thumb horizontalMaxThumb;
		private Rectangle verticalDecreaseRect;
		private Rectangle verticalMiddleRect;
		private Rectangle horizontalDecreaseRect;
		private Rectangle horizontalMiddleRect;

		private double verticalThumbOffset;
		private double horizontalThumbOffset;

		private double verticalMinThumbDragStart;
		private double verticalMinThumbDragCurrent;
		private double verticalMinThumbDragValue;
		private double verticalMaxThumbDragStart;
		private double verticalMaxThumbDragCurrent;
		private double verticalMaxThumbDragValue;

		private double horizontalMinThumbDragStart;
		private double horizontalMinThumbDragCurrent;
		private double horizontalMinThumbDragValue;
		private double horizontalMaxThumbDragStart;
		private double horizontalMaxThumbDragCurrent;
		private double horizontalMaxThumbDragValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="RangeSlider"/> class.
		/// </summary>
		public RangeSlider()
		{
			this.DefaultStyleKey = typeof(RangeSlider);
			Licensing.TrialHelper.ValidateLicense(typeof(RangeSlider), licenseSyncObject, ref licenseInfo);
			this.interaction = new InteractionHelper(this);
		}

		/// <summary>
		/// Returns the value to store for a thumb: clamped into [min, max], then snapped to the
		/// nearest multiple of Change counted from Minimum, then clamped again. Example: Minimum 0,
		/// Change 0.25, value 0.37 within [0, 1] gives round(1.48) = 1, so 0.25.
		/// </summary>
		private double GetActualValue(double value, double min, double max)
		{
			value = MathHelper.Clamp(value, min, max);
			// A Change at or below 1e-9 turns snapping off, so a zero or negative step never
			// reaches the division below.
			if (this.Change > 1e-9)
			{
				value = Minimum + Math.Round((value - this.Minimum) / this.Change) * this.Change;
				// Snapping can round past min or max (value 0.9 with Change 0.5 and max 0.9 rounds
				// to 1.0), so the result is clamped a second time to keep MinValue no greater than
				// MaxValue.
				value = MathHelper.Clamp(value, min, max);
			}

			return value;
		}

		private void OnVerticalMinThumbDragStarted(object sender, DragStartedEventArgs e)
		{
			// Start and current both hold the offset at press time; each delta event adds to
			// current, so the total travel is measured from the press point and not from the last
			// event.
			this.verticalMinThumbDragCurrent = verticalMinThumbDragStart = e.VerticalOffset;
			// The value at press time is the base for the whole drag; each step recomputes from
			// this base plus total travel, so rounding error does not build up across events.
			this.verticalMinThumbDragValue = MinValue;
			this.interaction.IsPointerPressed = true;
			this.UpdateVisualState(true);
		}

		private void OnVerticalMinThumbDragDelta(object sender, DragDeltaEventArgs e)
		{
			this.verticalMinThumbDragCurrent += e.VerticalChange;
			double delta = this.verticalMinThumbDragCurrent - this.verticalMinThumbDragStart;

			// Pixels become value units by range over track length, where the track is the height
			// less one thumb offset at each end. Example: range 0..100, height 220, offset 10
			// gives 100 / 200 = 0.5 per pixel, so a 40 px drag adds 20. The lower thumb is bounded
			// by Minimum and the current MaxValue so the thumbs cannot cross.
			this.MinValue = GetActualValue(
				this.verticalMinThumbDragValue + (this.Maximum - this.Minimum) / (this.ActualHeight - 2 * this.verticalThumbOffset) * delta,
				this.Minimum,
				this.MaxValue);

			// Pressed is set again on every delta so the visual state stays pressed even if
			// something cleared the flag during the drag.
			this.interaction.IsPointerPressed = true;
			this.UpdateVisualState(true);
		}

		private void OnVerticalMinThumbDragCompleted(object sender, DragCompletedEventArgs e)
		{
			this.interaction.IsPointerPressed = false;
			this.UpdateVisualState(true);
		}

		private void OnVerticalMaxThumbDragStarted(object sender, DragStartedEventArgs e)
		{
			this.verticalMaxThumbDragCurrent = verticalMaxThumbDragStart = e.VerticalOffset;
			this.verticalMaxThumbDragValue = MaxValue;
			this.interaction.IsPointerPressed = true;
			this.UpdateVisualState(true);
		}

		private void OnVerticalMaxThumbDragDelta(object sender, DragDeltaEventArgs e)
		{
			this.verticalMaxThumbDragCurrent += e.VerticalChange;
			double delta = this.verticalMaxThumbDragCurrent - this.verticalMaxThumbDragStart;

			// The upper thumb is bounded below by the current MinValue and above by Maximum, the
			// mirror of the lower thumb.
			this.MaxValue = GetActualValue(
				this.verticalMaxThumbDragValue + (this.Maximum - this.Minimum) / (this.ActualHeight - 2 * this.verticalThumbOffset) * delta,
				this.MinValue,
				this.Maximum);

			this.interaction.IsPointerPressed = true;
			this.UpdateVisualState(true);
		}

		private void OnVerticalMaxThumbDragCompleted(object sender, DragCompletedEventArgs e)
		{
			this.interaction.IsPointerPressed = false;
			this.UpdateVisualState(true);
		}

		private void OnHorizontalMinThumbDragStarted(object sender, DragStartedEventArgs e)
		{
			this.horizontalMinThumbDragCurrent = horizontalMinThumbDragStart = e.HorizontalOffset;
			this.horizontalMinThumbDragValue = MinValue;
			this.interaction.IsPointerPressed = true;
			this.UpdateVisualState(true);
		}

		private void OnHorizontalMinThumbDragDelta(object sender, DragDeltaEventArgs e)
		{
			this.horizontalMinThumbDragCurrent += e.HorizontalChange;
			double delta = this.horizontalMinThumbDragCurrent - this.horizontalMinThumbDragStart;

			// Same mapping as the vertical case, using width and horizontal offset instead of
			// height and vertical offset.
			this.MinValue = GetActualValue(
				this.horizontalMinThumbDragValue + (this.Maximum - this.Minimum) / (this.ActualWidth - 2 * this.horizontalThumbOffset) * delta,
				this.Minimum,
				this.MaxValue);

			this.interaction.IsPointerPressed = true;
			this.UpdateVisualState(true);
		}

		private void OnHorizontalMinThumbDragCompleted(object sender, DragCompletedEventArgs e)
		{
			this.interaction.IsPointerPressed = false;
			this.UpdateVisualState(true);
		}

		private void OnHorizontalMaxThumbDragStarted(object sender, DragStartedEventArgs e)
		{
			this.horizontalMaxThumbDragCurrent = horizontalMaxThumbDragStart = e.HorizontalOffset;
			this.horizontalMaxThumbDragValue = MaxValue;
			this.interaction.IsPointerPressed = true;
			this.UpdateVisualState(true);
		}

		private void OnHorizontalMaxThumbDragDelta(object sender, DragDeltaEventArgs e)
		{
			this.horizontalMaxThumbDragCurrent += e.HorizontalChange;
			double delta = this.horizontalMaxThumbDragCurrent - this.horizontalMaxThumbDragStart;

			this.MaxValue = GetActualValue(
				this.horizontalMaxThumbDragValue + (this.Maximum - this.Minimum) / (this.ActualWidth - 2 * this.horizontalThumbOffset) * delta,
				this.MinValue,
				this.Maximum);

			this.interaction.IsPointerPressed = true;
			this.UpdateVisualState(true);
		}

		private void OnHorizontalMaxThumbDragCompleted(object sender, DragCompletedEventArgs e)
		{
			this.interaction.IsPointerPressed = false;
			this.UpdateVisualState(true);
		}

		/// <summary>
		/// Recomputes DeltaValue, shows only the template for the current Orientation, and lays out
		/// the rectangles and thumbs from the current values. It runs after every value,
		/// orientation or size change and every drag event.
		/// </summary>
		private void UpdateVisualState(bool useTransitions)
		{
			this.DeltaValue = this.MaxValue - this.MinValue;

			// Minimum and Maximum are ordered here so the percentages below stay in 0..1 even when
			// the two are set in reverse.
			double minimum = Math.Min(this.Minimum, this.Maximum);
			double maximum = Math.Max(this.Minimum, this.Maximum);
			// An empty range would divide by zero in the percentages; widening it by 1 places both
			// thumbs at the start instead.
			if (MathHelper.Equal(minimum, maximum))
			{
				maximum = minimum + 1;
			}

			// Values outside the range are clamped only for layout; the stored MinValue and
			// MaxValue are left unchanged.
			double min = MathHelper.Clamp(MinValue, Minimum, Maximum);
			double max = MathHelper.Clamp(MaxValue, min, Maximum);

			double minPercentage = (min - minimum) / (maximum - minimum);
			double deltaPercentage = (max - min) / (maximum - minimum);
			double maxPercentage = (max - minimum) / (maximum - minimum);

			if (this.verticalTemplate != null)
			{
				this.verticalTemplate.Visibility = this.Orientation == Orientation.Vertical ? Visibility.Visible : Visibility.Collapsed;
			}

			// Layout is skipped until the control has a height, so no sizes are computed before
			// the first measure; OnSizeChanged runs it again once a size exists.
			if (this.Orientation == Orientation.Vertical && this.ActualHeight > 1e-9)
			{
				if (this.verticalDecreaseRect != null)
				{
					// The decrease rect also covers the first thumb offset, so its length reaches
					// the lower thumb's edge and not only the track start.
					this.verticalDecreaseRect.Height = this.verticalThumbOffset + (this.ActualHeight - 2 * this.verticalThumbOffset) * minPercentage;
				}

				if (this.verticalMiddleRect != null)
				{
					this.verticalMiddleRect.Height = (this.ActualHeight - 2 * verticalThumbOffset) * deltaPercentage;
				}

				if (this.verticalMinThumb != null)
				{
					Windows.UI.Xaml.Controls.Canvas.SetTop(this.verticalMinThumb, (this.ActualHeight - 2 * verticalThumbOffset) * minPercentage);
				}

				if (this.verticalMaxThumb != null)
				{
					// The upper thumb is shifted one offset further than the lower thumb, which
					// lets the two thumbs sit next to each other when the values are equal.
					Windows.UI.Xaml.Controls.Canvas.SetTop(this.verticalMaxThumb, (this.ActualHeight - 2 * verticalThumbOffset) * (maxPercentage) + verticalThumbOffset);
				}
			}

			if (this.horizontalTemplate != null)
			{
				this.horizontalTemplate.Visibility = Orientation == Orientation.Horizontal ? Visibility.Visible : Visibility.Collapsed;
			}

			if (this.Orientation == Orientation.Horizontal && this.ActualWidth > 1e-9)
			{
				if (this.horizontalDecreaseRect != null)
				{
					this.horizontalDecreaseRect.Width = this.horizontalThumbOffset + (this.ActualWidth - 2 * this.horizontalThumbOffset) * minPercentage;
				}

				if (this.horizontalMiddleRect != null)
				{
					this.horizontalMiddleRect.Width = (this.ActualWidth - 2 * horizontalThumbOffset) * deltaPercentage;
				}

				if (this.horizontalMinThumb != null)
				{
					Windows.UI.Xaml.Controls.Canvas.SetLeft(this.horizontalMinThumb, (this.ActualWidth - 2 * horizontalThumbOffset) * minPercentage);
				}

				if (this.horizontalMaxThumb != null)
				{
					Windows.UI.Xaml.Controls.Canvas.SetLeft(this.horizontalMaxThumb, (this.ActualWidth - 2 * horizontalThumbOffset) * maxPercentage + horizontalThumbOffset);
				}
			}

			// The helper applies the visual state once sizes are set, so its transitions use the
			// updated layout.
			this.interaction.UpdateVisualState(useTransitions);
		}

		/// <summary>
		/// Gets or sets the minimum value of the range.
		/// </summary>
		/// <value>The minimum value of the range.</value>
		public double Minimum
		{
			get
			{
				return (double)GetValue(MinimumProperty);
			}

			set
			{
				SetValue(MinimumProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the maximum value.
		/// </summary>
		/// <value>The maximum value of the range.</value>
		public double Maximum
		{
			get
			{
				return (double)GetValue(MaximumProperty);
			}

			set
			{
				SetValue(MaximumProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the minimum value of the range.
		/// </summary>
		/// <value>The minimum value of the range.</value>
		public double MinValue
		{
			get
			{
				return (double)GetValue(MinValueProperty);
			}

			set
			{
				SetValue(MinValueProperty, value);
			}
		}

		/// <summary>
		/// The change event fires before layout, so handlers see the new value while the thumbs are
		/// still placed for the old one.
		/// </summary>
		private static void OnMinValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RangeSlider)d).OnMinValueChanged(new PropertyChangedEventArgs<double>(e.OldValue, e.NewValue));
			((RangeSlider)d).UpdateVisualState(true);
		}

		/// <summary>
		/// Raised when <see cref="MinValue"/> property changes.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs<double>> MinValueChanged;

		/// <summary>
		/// The handler is copied to a local first so a subscriber leaving between the null check
		/// and the call cannot cause a null invocation.
		/// </summary>
		private void OnMinValueChanged(PropertyChangedEventArgs<double> e)
		{
			var handler = this.MinValueChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Gets or sets the maximum value of the range.
		/// </summary>
		/// <value>The maximum value of the range.</value>
		public double MaxValue
		{
			get
			{
				return (double)GetValue(MaxValueProperty);
			}

			set
			{
				SetValue(MaxValueProperty, value);
			}
		}

		private static void OnMaxValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RangeSlider)d).OnMaxValueChanged(new PropertyChangedEventArgs<double>(e.OldValue, e.NewValue));
			((RangeSlider)d).UpdateVisualState(true);
		}

		/// <summary>
		/// Gets the difference between values of <see cref="MaxValue"/> and <see cref="MinValue"/> properties.
		/// </summary>
		/// <value>The difference between values of <see cref="MaxValue"/> and <see cref="MinValue"/>.</value>
		public double DeltaValue
		{
			get
			{
				return (double)GetValue(DeltaValueProperty);
			}

			// The setter is private because DeltaValue is only ever derived in UpdateVisualState;
			// anything set from outside would be overwritten on the next update.
			private set
			{
				SetValue(DeltaValueProperty, value);
			}
		}

		/// <summary>
		/// Raises when <see cref="MaxValue"/> property changes.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs<double>> MaxValueChanged;

		private void OnMaxValueChanged(PropertyChangedEventArgs<double> e)
		{
			var handler = this.MaxValueChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Gets or sets the orientation of the RangeSlider
		/// </summary>
		/// <value>The orientation of the RangeSlider.</value>
		public Orientation Orientation
		{
			get
			{
				return (Orientation)this.GetValue(OrientationProperty);
			}

			set
			{
				this.SetValue(OrientationProperty, value);
			}
		}

		private static void OnOrientationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RangeSlider)d).OnOrientationChanged(new PropertyChangedEventArgs<Orientation>(e.OldValue, e.NewValue));
			((RangeSlider)d).UpdateVisualState(true);
		}

		/// <summary>
		/// Raised when <see cref="Orientation"/> property changes.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs<Orientation>> OrientationChanged;

		/// <summary>
		/// Called when <see cref="Orientation"/> property changed.
		/// </summary>
		/// <param name="e">
		/// Event args of <see cref="OrientationChanged"/> event.
		/// </param>
		private void OnOrientationChanged(PropertyChangedEventArgs<Orientation> e)
		{
			var handler = this.OrientationChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Gets or sets the value by which 
		/// <see cref="MinValue"/> and <see cref="MaxValue"/> properties may change.
		/// </summary>
		/// <value>The value by which <see cref="MinValue"/> and <see cref="MaxValue"/> may change.</value>
		public double Change
		{
			get
			{
				return (double)GetValue(ChangeProperty);
			}

			set
			{
				SetValue(ChangeProperty, value);
			}
		}

		/// <summary>
		/// Handles SizeChanged event of RangeSlider.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="args">An instance of <see cref="SizeChangedEventArgs"/> object that contains the event data.</param>
		private void OnSizeChanged(object sender, SizeChangedEventArgs args)
		{
			// No transitions are used on resize, so the thumbs jump to their new positions instead
			// of animating.
			this.UpdateVisualState(false);
		}
	}
}
