using GarteTo.Controls.Licensing;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Shapes;

namespace GarteTo.Controls
{
	public partial class RadialMenuBase
	{
		/// <summary>
		/// Takes the template parts, the four storyboards from LayoutRoot's resources, and hooks the
		/// touch mask's pointer events, the tooltip press and the layout pass that sizes the body.
		/// </summary>
		protected override void OnApplyTemplate()
		{
			// Handlers are taken off the previous template's parts before the fields are replaced,
			// and LayoutUpdated is removed, so reapplying never subscribes twice.
			if (touchMask != null)
			{
				touchMask.PointerMoved -= OnPointerMoved;
				touchMask.PointerPressed -= OnPointerPressed;
				touchMask.PointerExited -= OnPointerExited;
			}
			if (toolTipContainer != null)
			{
				toolTipContainer.PointerPressed -= OnToolTipPointerPressed;
			}
			LayoutUpdated -= OnLayoutUpdated;

			base.OnApplyTemplate();

			layoutRoot = GetTemplateChild(LayoutRootName) as Grid;
			itemsBlock = GetTemplateChild(ItemsBlockName) as FrameworkElement;
			bodyEllipse = GetTemplateChild(BodyEllipseName) as Ellipse;
			touchMask = GetTemplateChild(TouckMaskName) as FrameworkElement;
			toolTipContainer = GetTemplateChild(ToolTipContainerName) as Grid;
			toolTipBorder = GetTemplateChild(ToolTipBorderName) as Border;
			toolTipTextBlock = GetTemplateChild(ToolTipTextBlockName) as TextBlock;
			childMenuContainer = GetTemplateChild(ChildMenuContainerName) as Border;

			if (layoutRoot != null)
			{
				// The storyboards come from LayoutRoot's resources, so they are looked up only
				// when LayoutRoot was found.
				rootOpenStoryboard = GetResource<Storyboard>(layoutRoot, RootOpenStoryboardName);
				rootCloseStoryboard = GetResource<Storyboard>(layoutRoot, RootCloseStoryboardName);
				submenuOpenStoryboard = GetResource<Storyboard>(layoutRoot, SubmenuOpenStoryboardName);
				submenuCloseStoryboard = GetResource<Storyboard>(layoutRoot, SubmenuCloseStoryboardName);
			}
			// Both open storyboards share one completion handler, and both close storyboards share
			// the other.
			SubscibeStoryboard(rootOpenStoryboard, OpenStoryboardCompleted);
			SubscibeStoryboard(submenuOpenStoryboard, OpenStoryboardCompleted);
			SubscibeStoryboard(rootCloseStoryboard, CloseStoryboardCompleted);
			SubscibeStoryboard(submenuCloseStoryboard, CloseStoryboardCompleted);

			if (touchMask != null)
			{
				touchMask.PointerMoved += OnPointerMoved;
				touchMask.PointerPressed += OnPointerPressed;
				touchMask.PointerExited += OnPointerExited;
			}
			if (toolTipContainer != null)
			{
				toolTipContainer.PointerPressed += OnToolTipPointerPressed;
			}
			LayoutUpdated += OnLayoutUpdated;

			SetToolTip(null, null);
			// Raised only after every part and handler is in place, just before the first visual
			// state update.
			isTemplateApplied = true;
			UpdateVisualState(null, false);

			// Applied last, to layoutRoot, which may be null when the template has no such part.
			if (licenseInfo.IsTrial)
			{
				TrialHelper.SetTrialMode(this, layoutRoot);
			}
		}
	}
}
