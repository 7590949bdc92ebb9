namespace GarteTo.Controls {
  using System;
  using Windows.UI.Xaml;
  using Windows.UI.Xaml.Controls;
  using Windows.UI.Xaml.Media;
  using Windows.UI.Xaml.Shapes;
  using Windows.UI.Xaml.Media.Imaging;

  /// <summary>
  /// A Button control which shows a text.
  /// </summary>
  public sealed class AdvancedTextBoxButton : Button {
    public AdvancedTextBoxButton() {
      DefaultStyleKey = typeof(AdvancedTextBoxButton);
    }

    #region Text DP

    /// <summary>
    /// Identifies the <see cref="Text"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
      "Text", typeof(string), typeof(AdvancedTextBoxButton), new PropertyMetadata(null, OnTextPropertyChanged));

    /// <summary>
    /// Gets or sets the text shown in the Button.
    /// </summary>
    public string Text {
      get { return (string)GetValue(TextProperty); }
      set { SetValue(TextProperty, value); }
    }

    /// <summary>
    /// Routes the static property callback to the instance so subscribers receive both the old and
    /// the new text.
    /// </summary>
    private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      var control = (AdvancedTextBoxButton)d;
      control.OnTextChanged(new PropertyChangedEventArgs<string>(e.OldValue, e.NewValue));
    }

    /// <summary>
    /// Raised only when the Text value actually changes, including changes made through bindings or
    /// styles.
    /// </summary>
    public event EventHandler<PropertyChangedEventArgs<string>> TextChanged;

    public void OnTextChanged(PropertyChangedEventArgs<string> e) {
      // Copies the delegate first so a subscriber removed on another thread cannot cause a null
      // call.
      var handler = TextChanged;
      if (handler != null) {
        handler(this, e);
      }
    }

    #endregion
  }
}
