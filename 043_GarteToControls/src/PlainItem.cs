using System;
using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Animation;

namespace GarteTo.Controls
{
    /// <summary>
    /// An entry of a flat menu level. A tap, Enter or Space clicks it; in Submenu mode its level
    /// opens the submenu.
    /// </summary>
    [TemplatePart(Name = StoryboardOpenName, Type = typeof(Storyboard))]
    public class PlainItem : ContentControl
    {
        private const string StoryboardOpenName = "StoryboardOpen";

        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(PlainItemMode), typeof(PlainItem),
            new PropertyMetadata(PlainItemMode.None));

        public static readonly DependencyProperty SubmenuProperty =
            DependencyProperty.Register("Submenu", typeof(IPlainLayer), typeof(PlainItem),
            new PropertyMetadata(null));

        private Storyboard storyboardOpen;

        public PlainItem()
        {
            DefaultStyleKey = typeof(PlainItem);
            IsTabStop = true;
        }

        public PlainItemMode Mode
        {
            get { return (PlainItemMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        /// <summary>
        /// The level shown when a Submenu item is clicked.
        /// </summary>
        public IPlainLayer Submenu
        {
            get { return (IPlainLayer)GetValue(SubmenuProperty); }
            set { SetValue(SubmenuProperty, value); }
        }

        public event EventHandler Click;

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            storyboardOpen = GetTemplateChild(StoryboardOpenName) as Storyboard;
        }

        /// <summary>
        /// Plays the item's own open animation; its level calls this once the level is shown.
        /// </summary>
        public void Open()
        {
            if (storyboardOpen != null)
                storyboardOpen.Begin();
        }

        protected override void OnTapped(TappedRoutedEventArgs e)
        {
            base.OnTapped(e);
            if (IsEnabled)
            {
                e.Handled = true;
                OnClick();
            }
        }

        protected override void OnKeyDown(KeyRoutedEventArgs e)
        {
            base.OnKeyDown(e);
            if (IsEnabled && (e.Key == VirtualKey.Enter || e.Key == VirtualKey.Space))
            {
                e.Handled = true;
                OnClick();
            }
        }

        protected virtual void OnClick()
        {
            var handler = Click;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
