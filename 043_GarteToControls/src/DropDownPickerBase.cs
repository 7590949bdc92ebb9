/*
 * Base picker control that opens a Flyout below itself when it is tapped or when Down, Enter or
 * Space is pressed. OnApplyTemplate must run before any opening, because it builds the Border and
 * the Flyout that FlyoutOpen uses. It also gives the optional ContentBlock part the control as its
 * DataContext. On every opening, the subclass supplies fresh content through GetFlyoutContent.
 * That content is placed in a Border whose Background follows PopupBrush.
 */
namespace GarteTo.Controls {
  using System;
  using Windows.Foundation;
  using Windows.Foundation.Collections;
  using Windows.System;
  using Windows.UI.Core;
  using Windows.UI.Text;
  using Windows.UI.Xaml;
  using Windows.UI.Xaml.Automation.Peers;
  using Windows.UI.Xaml.Automation.Provider;
  using Windows.UI.Xaml.Controls;
  using Windows.UI.Xaml.Controls.Primitives;
  using Windows.UI.Xaml.Data;
  using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Input;
  using Windows.UI.Xaml.Media;
  using Windows.UI.Xaml.Media.Animation;

  /// <summary>
  /// Provides a base class for a picker controls that show content in a popup
  /// from a toggle button.
  /// </summary>
  [TemplateVisualState(Name = "Unfocused", GroupName = "FocusStates")]
  [TemplateVisualState(Name = "Focused", GroupName = "FocusStates")]
  [TemplatePart(Name = ContentBlockName, Type = typeof(FrameworkElement))]
  public abstract class DropDownPickerBase : Control {
    #region PopupBrush DP

    /// <summary>
    /// Identifies the <see cref="PopupBrush"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty PopupBrushProperty = DependencyProperty.Register(
      "PopupBrush", typeof(Brush), typeof(DropDownPickerBase), new PropertyMetadata(null));
    #endregion

    public DropDownPickerBase() {
      DefaultStyleKey = typeof(DropDownPickerBase);
      InteractionHelper.Activate(this);
    }

    /// <summary>
    /// Stays null until OnApplyTemplate assigns it; FlyoutOpen reads it without a null check, so
    /// opening requires an applied template.
    /// </summary>
    protected Flyout Flyout { get; set; }

    private const string ContentBlockName = "ContentBlock";
    private FrameworkElement contentBlock;

    private Border flyoutContent;

    /// <summary>
    /// If the flyout is already open, it is closed before the child is swapped and then reopened,
    /// so each key press or tap rebuilds the shown content.
    /// </summary>
    private void FlyoutOpen() {
      if (Flyout.IsOpen) {
        Flyout.IsOpen = false;
      }

      // GetFlyoutContent is called on each opening and its result replaces whatever the Border
      // held before.
      flyoutContent.Child = GetFlyoutContent();
      Flyout.IsOpen = true;
    }

    protected override void OnApplyTemplate() {
      base.OnApplyTemplate();

      // The part is optional: if the template lacks it, the cast yields null and no DataContext is
      // set.
      contentBlock = GetTemplateChild(ContentBlockName) as FrameworkElement;
      if (contentBlock != null) {
        contentBlock.DataContext = this;
      }

      // The OneWay binding with the control as Source keeps the Border background in step with
      // later PopupBrush changes.
      flyoutContent = new Border();
      flyoutContent.SetBinding(Border.BackgroundProperty,
        new Binding() { Source = this, Path = new PropertyPath("PopupBrush"), Mode = BindingMode.OneWay });

      // A new Flyout is created each time the template is applied, anchored to this control and
      // shown beneath it.
      Flyout = new Flyout() {
        Placement = PlacementMode.Bottom,
        PlacementTarget = this,
        Content = flyoutContent
      };
    }

    protected abstract FrameworkElement GetFlyoutContent();

    protected override void OnKeyDown(KeyRoutedEventArgs e) {
      base.OnKeyDown(e);
      if (e.Key == VirtualKey.Down || e.Key == VirtualKey.Enter || e.Key == VirtualKey.Space)
        FlyoutOpen();
    }

    protected override void OnTapped(TappedRoutedEventArgs e) {
      base.OnTapped(e);
      // Focus is taken before opening, so later key presses reach OnKeyDown.
      Focus(FocusState.Programmatic);

      FlyoutOpen();
    }

    #region ContentTemplate DP

    /// <summary>
    /// Identifies the <see cref="ContentTemplate"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.Register(
      "ContentTemplate", typeof(DataTemplate), typeof(DropDownPickerBase), new PropertyMetadata(null));

    /// <summary>
    /// Gets or sets the brush used for the drop-down background.
    /// </summary>
    public Brush PopupBrush {
      get {
        return (Brush)GetValue(PopupBrushProperty);
      }
      set {
        SetValue(PopupBrushProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets an instance of the <see cref="DataTemplate"/> class that defines the visual representation of the content.
    /// </summary>
    public DataTemplate ContentTemplate {
      get {
        return (DataTemplate)GetValue(ContentTemplateProperty);
      }
      set {
        SetValue(ContentTemplateProperty, value);
      }
    }

    #endregion
  }

}
