/*
 * A templated balloon that shows Text in a popup and closes itself after a delay. Setting
 * IsBalloonOpen to true opens the popup and starts a timer. The timer's tick or a click on the
 * close button sets it back to false, which closes the popup and stops the timer, so each opening
 * ticks at most once. CloseInterval, in milliseconds, feeds the timer interval. Text is copied
 * into the template's text block both on change and when the template is applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace GarteTo.Reporting.Silverlight.Client
{
    [TemplatePart(Name = CloseButtonElementName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = PopupElementName, Type = typeof(Popup))]
    [TemplatePart(Name = TextBlockElementName, Type = typeof(TextBlock))]
    public class ToolBalloon : Control
    {
        public static readonly DependencyProperty CloseIntervalProperty = DependencyProperty.Register("CloseInterval",
            typeof (int), typeof (ToolBalloon), new PropertyMetadata(3000, OnCloseIntervalChanged));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text",
            typeof (string), typeof (ToolBalloon), new PropertyMetadata(string.Empty, OnTextChanged));

        public static readonly DependencyProperty IsBalloonOpenProperty = DependencyProperty.Register("IsBalloonOpen",
            typeof (bool), typeof (ToolBalloon), new PropertyMetadata(false, OnIsBalloonOpenChanged));

        #region Constatnts
        private const string CloseButtonElementName = "CloseButtonElement";
        private const string PopupElementName = "PopupElement";
        private const string TextBlockElementName = "TextBlockElement";
        #endregion

        #region Class members
        private ButtonBase _closeButtonElement;
        private Popup _popupElement;
        private TextBlock _textBlockElement;
        /// <summary>
        /// Three seconds matches CloseInterval's default of 3000 ms. Dependency properties raise no
        /// change callback for their default value, so this is where the default interval is set.
        /// </summary>
        private readonly DispatcherTimer _closeTimer = new DispatcherTimer {Interval = new TimeSpan(0, 0, 3)};
        #endregion

        public ToolBalloon()
        {
            DefaultStyleKey = typeof(ToolBalloon);
            _closeTimer.Tick += _closeTimer_Tick;
        }

        public int CloseInterval
        {
            get { return (int)GetValue(CloseIntervalProperty); }
            set { SetValue(CloseIntervalProperty, value); }
        }

        private static void OnCloseIntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var toolBalloon = d as ToolBalloon;
            var newValue = (int)e.NewValue;
            var oldValue = (int)e.OldValue;
            // The property is registered on ToolBalloon, so d is a ToolBalloon here.
            toolBalloon.OnCloseIntervalChanged(oldValue, newValue);
        }

        private void OnCloseIntervalChanged(int oldValue, int newValue)
        {
            // Example: a value of 1500 gives an interval of 1.5 seconds. The assignment is skipped
            // when the timer already has that interval.
            var interval = TimeSpan.FromMilliseconds(newValue);
            if (_closeTimer != null && _closeTimer.Interval != interval)
            {
                _closeTimer.Interval = interval;
            }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var toolBalloon = d as ToolBalloon;
            var newValue = (string)e.NewValue;
            var oldValue = (string)e.OldValue;
            toolBalloon.OnTextChanged(oldValue, newValue);
        }

        private void OnTextChanged(string oldValue, string newValue)
        {
            // Before the template is applied there is no text block; OnApplyTemplate copies Text
            // in later.
            if (_textBlockElement != null)
            {
                if (_textBlockElement.Text != newValue)
                {
                    _textBlockElement.Text = newValue;
                }
            }
        }

        public bool IsBalloonOpen
        {
            get { return (bool)GetValue(IsBalloonOpenProperty); }
            set { SetValue(IsBalloonOpenProperty, value); }
        }

        private static void OnIsBalloonOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var toolBalloon = d as ToolBalloon;
            var newValue = (bool)e.NewValue;
            var oldValue = (bool)e.OldValue;
            // Without a popup, the call changes neither the popup nor the timer. Dependency
            // properties call back only on a change, so setting the same value again after the
            // template arrives does not retry it.
            if (toolBalloon._popupElement != null)
            {
                if (newValue != oldValue)
                {
                    toolBalloon._popupElement.IsOpen = newValue;
                }

                // Closing stops the timer, so each opening starts a fresh, full interval.
                if (newValue)
                {
                    toolBalloon._closeTimer.Start();
                }
                else
                {
                    toolBalloon._closeTimer.Stop();
                }
            }
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _closeButtonElement = GetTemplateChild(CloseButtonElementName) as ButtonBase;
            if (_closeButtonElement != null)
            {
                _closeButtonElement.Click += _closeButtonElement_Click;
            }
            _popupElement = GetTemplateChild(PopupElementName) as Popup;
            if (_popupElement != null)
            {
                // The popup starts closed, whatever IsBalloonOpen holds at this point.
                _popupElement.IsOpen = false;
            }
            _textBlockElement = GetTemplateChild(TextBlockElementName) as TextBlock;
            if (_textBlockElement != null)
            {
                _textBlockElement.Text = Text;
            }

        }

        private void _closeButtonElement_Click(object sender, RoutedEventArgs e)
        {
            // Setting false runs the change callback, which closes the popup and stops the timer.
            IsBalloonOpen = false;
        }

        void _closeTimer_Tick(object sender, EventArgs e)
        {
            // The timer runs only while the balloon is open, so this fires once and its own reset
            // stops it.
            IsBalloonOpen = false;
        }

    }
}
