namespace GarteTo.Controls
{
	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;
	using Windows.UI.Xaml.Controls.Primitives;
	using Windows.UI.Xaml.Shapes;

	public partial class RangeSlider
	{
		/// <summary>
		/// Takes the parts of both orientations, hooks the four thumbs' drags and the resize, and
		/// lays the slider out. A thumb's offset is half its size, so its centre marks the value.
		/// </summary>
		protected override void OnApplyTemplate()
		{
			// Detaches the old thumbs before the fields are replaced. HookThumb(true) below
			// attaches to the new ones.
			HookThumb(false);
			base.OnApplyTemplate();

			layoutRoot = GetTemplateChild(LayoutRootName) as Grid;
			verticalTemplate = GetTemplateChild(VerticalTemplateName) as Grid;
			verticalMinThumb = GetTemplateChild(VerticalMinThumbName) as Thumb;
			verticalMaxThumb = GetTemplateChild(VerticalMaxThumbName) as Thumb;
			verticalDecreaseRect = GetTemplateChild(VerticalDecreaseRectName) as Rectangle;
			verticalMiddleRect = GetTemplateChild(VerticalMiddleRectName) as Rectangle;
			horizontalTemplate = GetTemplateChild(HorizontalTemplateName) as Grid;
			horizontalMinThumb = GetTemplateChild(HorizontalMinThumbName) as Thumb;
			horizontalMaxThumb = GetTemplateChild(HorizontalMaxThumbName) as Thumb;
			horizontalDecreaseRect = GetTemplateChild(HorizontalDecreaseRectName) as Rectangle;
			horizontalMiddleRect = GetTemplateChild(HorizontalMiddleRectName) as Rectangle;

			// Only the min thumbs are measured. Height 20 gives an offset of 10. An unset (NaN)
			// Height uses ActualHeight, which is 0 before the first layout pass.
			verticalThumbOffset = verticalMinThumb != null ? HalfOf(verticalMinThumb.Height, verticalMinThumb.ActualHeight) : 0;
			horizontalThumbOffset = horizontalMinThumb != null ? HalfOf(horizontalMinThumb.Width, horizontalMinThumb.ActualWidth) : 0;

			HookThumb(true);
			// Removing before adding keeps exactly one subscription however often the template is
			// applied.
			SizeChanged -= OnSizeChanged;
			SizeChanged += OnSizeChanged;

			UpdateVisualState(false);

			// Applied last, to layoutRoot, which may be null when the template lacks it.
			if (licenseInfo.IsTrial)
			{
				Licensing.TrialHelper.SetTrialMode(this, layoutRoot);
			}
		}

		private static double HalfOf(double size, double actualSize)
		{
			// NaN is the value of an unset Width or Height.
			return (double.IsNaN(size) ? actualSize : size) / 2;
		}

		/// <summary>
		/// Handlers are always removed first, so calling with true twice never doubles them, and
		/// false only detaches. Null thumbs are skipped.
		/// </summary>
		private void HookThumb(bool hook)
		{
			if (verticalMinThumb != null)
			{
				verticalMinThumb.DragStarted -= OnVerticalMinThumbDragStarted;
				verticalMinThumb.DragDelta -= OnVerticalMinThumbDragDelta;
				verticalMinThumb.DragCompleted -= OnVerticalMinThumbDragCompleted;
				if (hook)
				{
					verticalMinThumb.DragStarted += OnVerticalMinThumbDragStarted;
					verticalMinThumb.DragDelta += OnVerticalMinThumbDragDelta;
					verticalMinThumb.DragCompleted += OnVerticalMinThumbDragCompleted;
				}
			}
			if (verticalMaxThumb != null)
			{
				verticalMaxThumb.DragStarted -= OnVerticalMaxThumbDragStarted;
				verticalMaxThumb.DragDelta -= OnVerticalMaxThumbDragDelta;
				verticalMaxThumb.DragCompleted -= OnVerticalMaxThumbDragCompleted;
				if (hook)
				{
					verticalMaxThumb.DragStarted += OnVerticalMaxThumbDragStarted;
					verticalMaxThumb.DragDelta += OnVerticalMaxThumbDragDelta;
					verticalMaxThumb.DragCompleted += OnVerticalMaxThumbDragCompleted;
				}
			}
			if (horizontalMinThumb != null)
			{
				horizontalMinThumb.DragStarted -= OnHorizontalMinThumbDragStarted;
				horizontalMinThumb.DragDelta -= OnHorizontalMinThumbDragDelta;
				horizontalMinThumb.DragCompleted -= OnHorizontalMinThumbDragCompleted;
				if (hook)
				{
					horizontalMinThumb.DragStarted += OnHorizontalMinThumbDragStarted;
					horizontalMinThumb.DragDelta += OnHorizontalMinThumbDragDelta;
					horizontalMinThumb.DragCompleted += OnHorizontalMinThumbDragCompleted;
				}
			}
			if (horizontalMaxThumb != null)
			{
				horizontalMaxThumb.DragStarted -= OnHorizontalMaxThumbDragStarted;
				horizontalMaxThumb.DragDelta -= OnHorizontalMaxThumbDragDelta;
				horizontalMaxThumb.DragCompleted -= OnHorizontalMaxThumbDragCompleted;
				if (hook)
				{
					horizontalMaxThumb.DragStarted += OnHorizontalMaxThumbDragStarted;
					horizontalMaxThumb.DragDelta += OnHorizontalMaxThumbDragDelta;
					horizontalMaxThumb.DragCompleted += OnHorizontalMaxThumbDragCompleted;
				}
			}
		}
	}
}
