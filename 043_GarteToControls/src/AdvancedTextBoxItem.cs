namespace GarteTo.Controls {

  using Windows.UI.Xaml;

  /// <summary>
  /// Represents a dependency object that describes a templated item with highlight and placement settings.
  /// </summary>
  public class AdvancedTextBoxItem : DependencyObject {
    /// <summary>
    /// Identifies the <see cref="Template"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty TemplateProperty = DependencyProperty.Register(
      "Template", typeof(DataTemplate), typeof(AdvancedTextBoxItem), new PropertyMetadata(null));

    /// <summary>
    /// Gets or sets the data template of the item.
    /// </summary>
    public DataTemplate Template {
      // Returns null when no template has been assigned, so callers must handle a missing
      // template.
      get { return (DataTemplate)GetValue(TemplateProperty); }
      set { SetValue(TemplateProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="IsHighlight"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsHighlightProperty = DependencyProperty.Register(
      "IsHighlight", typeof(bool), typeof(AdvancedTextBoxItem), new PropertyMetadata(false));

    /// <summary>
    /// Gets or sets a value indicating whether the item is highlighted.
    /// </summary>
    public bool IsHighlight {
      // Defaults to false, so an item is not highlighted until this is set explicitly.
      get { return (bool)GetValue(IsHighlightProperty); }
      set { SetValue(IsHighlightProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="Placement"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register(
      "Placement", typeof(AdvancedTextBoxItemPlacement), typeof(AdvancedTextBoxItem), new PropertyMetadata(AdvancedTextBoxItemPlacement.Left));

    /// <summary>
    /// Gets or sets the placement of the item.
    /// </summary>
    public AdvancedTextBoxItemPlacement Placement {
      // Defaults to Left when no placement is set; the value is read back through a cast to the
      // enum type.
      get { return (AdvancedTextBoxItemPlacement)GetValue(PlacementProperty); }
      set { SetValue(PlacementProperty, value); }
    }
  }

}
