/*
 * Control that shows a text message in a template popup and closes it after CloseInterval
 * milliseconds, or when its close button is clicked. IsBalloonOpen drives everything: its change
 * callback opens or closes the popup and starts or stops a DispatcherTimer. The timer tick and the
 * button both just set IsBalloonOpen to false, which goes back through that callback. Text and
 * CloseInterval are forwarded to the text block and the timer when they change, and
 * OnApplyTemplate copies Text into the text block it finds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    [TemplatePart(Name = CloseButtonElementName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = PopupElementName, Type = typeof(Popup))]
    [TemplatePart(Name = TextBlockElementName, Type = typeof(TextBlock))]
    public class ToolBalloon : Control
    {
        private const string CloseButtonElementName = "CloseButtonElement";
        private const string PopupElementName = "PopupElement";
        private const string TextBlockElementName = "TextBlockElement";

        /// <summary>
        /// Starts at three seconds to match the 3000 ms default of CloseInterval, since that
        /// property's callback runs only when the value changes.
        /// </summary>
        private readonly DispatcherTimer _closeTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 3) };

        private ButtonBase _closeButtonElement;
        private Popup _popupElement;
        private TextBlock _textBlockElement;

        public ToolBalloon()
        {
            DefaultStyleKey = typeof(ToolBalloon);
            _closeTimer.Tick += _closeTimer_Tick;
        }

        #region PopupCloseInterval
        /// <summary>
        /// Identified the <see cref="CloseInterval"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CloseIntervalProperty = DependencyProperty.Register(
            "CloseInterval", typeof(int), typeof(ToolBalloon), new PropertyMetadata(3000, OnCloseIntervalChanged));
        /// <summary>
        ///  Gets or sets the popup close interval(ms).
        /// </summary>
        public int CloseInterval
        {
            get { return (int)GetValue(CloseIntervalProperty); }
            set { SetValue(CloseIntervalProperty, value); }
        }
        private static void OnCloseIntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // These static handlers assume d is a ToolBalloon, as each property is registered for
            // this type.
            var balloon = d as ToolBalloon;
            var newValue = (int) e.NewValue;
            var oldValue = (int) e.OldValue;
            balloon.OnCloseIntervalChanged(oldValue, newValue);
        }
        private void OnCloseIntervalChanged(int oldValue, int newValue)
        {
            // For example, CloseInterval = 1500 becomes an interval of 1.5 seconds.
            var newInterval = TimeSpan.FromMilliseconds(newValue);
            if (_closeTimer != null && _closeTimer.Interval != newInterval)
            {
                _closeTimer.Interval = newInterval;
            }
        }
        #endregion
        #region Text
        /// <summary>
        /// Identified the <see cref="Text"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof (string), typeof (ToolBalloon), new PropertyMetadata("", OnTextChanged));
        /// <summary>
        /// The text that should be writtern in balloon.
        /// </summary>
        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var balloon = d as ToolBalloon;
            var newValue = (string) e.NewValue;
            var oldValue = (string) e.OldValue;
            balloon.OnTextChanged(oldValue, newValue);
        }
        private void OnTextChanged(string oldValue, string newValue)
        {
            // Before the template is applied there is no text block, so the value is only stored
            // and OnApplyTemplate copies it later.
            if (_textBlockElement != null && _textBlockElement.Text != newValue)
            {
                _textBlockElement.Text = newValue;
            }
        }
        #endregion
        #region IsBalloonOpen
        /// <summary>
        /// Identified the <see cref="IsBalloonOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsBalloonOpenProperty = DependencyProperty.Register(
            "IsBalloonOpen", typeof(bool), typeof(ToolBalloon), new PropertyMetadata(false, OnIsBalloonOpenChanged));
        /// <summary>
        /// Hides or shows the balloon element.
        /// </summary>
        public bool IsBalloonOpen
        {
            get { return (bool)GetValue(IsBalloonOpenProperty); }
            set { SetValue(IsBalloonOpenProperty, value); }
        }
        private static void OnIsBalloonOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var balloon = d as ToolBalloon;
            var value = (bool) e.NewValue;
            var oldValue = (bool) e.OldValue;
            // Before the template is applied the new value is stored, but neither the popup nor
            // the timer is touched.
            if (balloon._popupElement != null)
            {
                if (value != oldValue)
                    balloon._popupElement.IsOpen = value;
                // Opening starts the countdown to auto-close; closing by timer, button or code
                // stops the timer so it does not tick again.
                if (value)
                    balloon._closeTimer.Start();
                else
                    balloon._closeTimer.Stop();
            }
        }
        #endregion
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _closeButtonElement = this.GetTemplateChild(CloseButtonElementName) as ButtonBase;
            if (_closeButtonElement != null)
            {
                _closeButtonElement.Click += _closeButtonElement_Click;
            }

            _popupElement = this.GetTemplateChild(PopupElementName) as Popup;
            // The popup starts closed whatever IsBalloonOpen holds, and it follows the property
            // only from the property's next change on.
            if (_popupElement != null) _popupElement.IsOpen = false;

            _textBlockElement = this.GetTemplateChild(TextBlockElementName) as TextBlock;
            if (_textBlockElement != null) _textBlockElement.Text = Text;
        }
        /// <summary>
        /// Closing goes through the property so that the timer is stopped along with the popup.
        /// </summary>
        void _closeButtonElement_Click(object sender, RoutedEventArgs e)
        {
            IsBalloonOpen = false;
        }
        /// <summary>
        /// One tick is enough, because setting the property to false stops the timer in the change
        /// callback.
        /// </summary>
        private void _closeTimer_Tick(object sender, EventArgs e)
        {
            IsBalloonOpen = false;
        }
    }
}
