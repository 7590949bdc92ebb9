/*
 * Pop-up message balloon that closes itself after a delay. The template supplies a Popup, a
 * TextBlock and a close button by name; OnApplyTemplate picks them up and copies the current Text
 * and IsBalloonOpen into them, and from then on the property callbacks keep them in sync. Opening
 * the balloon starts a DispatcherTimer. The timer tick or the close button sets IsBalloonOpen to
 * false, and that change both closes the popup and stops the timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace GarteTo.Reporting.WPF.Controls
{
    [TemplatePart(Name = ToolBalloon.CloseButtonElementName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = ToolBalloon.PopupElementName, Type = typeof(Popup))]
    [TemplatePart(Name = ToolBalloon.TextBlockElementName, Type = typeof(TextBlock))]
    public class ToolBalloon : Control
    {
        #region Constants

        private const string CloseButtonElementName = "CloseButtonElement";
        private const string PopupElementName = "PopupElement";
        private const string TextBlockElementName = "TextBlockElement";

        #endregion

        #region Fields

        private ButtonBase _closeButtonElement;
        private Popup _popupElement;
        private TextBlock _textBlockElement;
        /// <summary>
        /// Starts at 3 seconds to match the CloseInterval default of 3000 ms, since
        /// OnCloseIntervalChanged only runs once the value moves away from that default.
        /// </summary>
        private readonly DispatcherTimer _closeTimer = new DispatcherTimer {Interval = new TimeSpan(0, 0, 3)};

        #endregion

        #region DependencyProperties

        /// <summary>
        /// Value in milliseconds; the callback turns it into the timer interval.
        /// </summary>
        public static readonly DependencyProperty CloseIntervalProperty =
            DependencyProperty.Register("CloseInterval", typeof (int), typeof (ToolBalloon),
                                        new PropertyMetadata(3000, OnCloseIntervalChanged));

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof (string), typeof (ToolBalloon), new PropertyMetadata("",OnTextChanged));

        public static readonly DependencyProperty IsBalloonOpenProperty =
            DependencyProperty.Register("IsBalloonOpen", typeof (bool), typeof (ToolBalloon),
                                        new PropertyMetadata(false, OnIsBalloonOpenChanged));

        #endregion

        #region Constructors

        public ToolBalloon()
        {
            DefaultStyleKey = typeof (ToolBalloon);

            _closeTimer.Tick += _closeTimer_Tick;
        }

        #endregion

        #region Properties

        #region CloseInterval

        /// <summary>
        /// Время, по истечении которого баллон закроется
        /// </summary>
        public int CloseInterval
        {
            get { return (int) GetValue(CloseIntervalProperty); }
            set { SetValue(CloseIntervalProperty, value); }
        }

        private static void OnCloseIntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var baloon = d as ToolBalloon;
            var newValue = (int) e.NewValue;
            var oldValue = (int) e.OldValue;
            baloon.OnCloseIntervalChanged(oldValue, newValue);
        }

        /// <summary>
        /// Example: CloseInterval set to 1500 gives TimeSpan.FromMilliseconds(1500), 1.5 seconds;
        /// the timer is only touched when that differs from its current interval.
        /// </summary>
        void OnCloseIntervalChanged(int oldValue, int newValue)
        {
            TimeSpan interval = TimeSpan.FromMilliseconds(newValue);
            if (_closeTimer != null && _closeTimer.Interval != interval)
                _closeTimer.Interval = interval;
        }

        #endregion

        #region Text

        /// <summary>
        /// Текст, выводимый в баллоне
        /// </summary>
        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var baloon = d as ToolBalloon;
            var newValue = (string) e.NewValue;
            var oldValue = (string) e.OldValue;
            baloon.OnTextChanged(oldValue, newValue);
        }

        void OnTextChanged(string oldValue, string newValue)
        {
            // Before the template is applied there is no TextBlock, so the text lives only in the
            // property and OnApplyTemplate copies it in later.
            if (_textBlockElement != null && _textBlockElement.Text != newValue)
                _textBlockElement.Text = newValue;
        }

        #endregion

        #region IsBalloonOpen

        /// <summary>
        /// Открыт ли баллон
        /// </summary>
        public bool IsBalloonOpen
        {
            get { return (bool) GetValue(IsBalloonOpenProperty); }
            set { SetValue(IsBalloonOpenProperty, value); }
        }

        private static void OnIsBalloonOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var baloon = d as ToolBalloon;
            var newValue = (bool) e.NewValue;
            var oldValue = (bool) e.OldValue;

            // Without a popup, before the template is applied, the change is only stored;
            // OnApplyTemplate later opens the popup and starts the timer when the value is true.
            if (baloon._popupElement != null)
            {
                if (newValue != oldValue)
                    baloon._popupElement.IsOpen = newValue;


                // Opening starts the CloseInterval countdown; closing by the tick or the close
                // button stops it, so the tick fires at most once per opening.
                if (newValue)
                    baloon._closeTimer.Start();
                else
                    baloon._closeTimer.Stop();
            }
        }

        #endregion

        #endregion

        #region Overridden Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each template part is optional; a missing part stays null and the behavior tied to
            // it is skipped.
            _closeButtonElement = GetTemplateChild(CloseButtonElementName) as ButtonBase;
            if (_closeButtonElement != null)
                _closeButtonElement.Click += _closeButtonElement_Click;

            _popupElement = GetTemplateChild(PopupElementName) as Popup;
            // The popup starts in the state of IsBalloonOpen once the template is applied.
            if (_popupElement != null)
            {
                // Starting the timer here covers IsBalloonOpen having been set to true before the
                // template existed, when the change callback skipped the timer.
                _popupElement.IsOpen = IsBalloonOpen;
                if (IsBalloonOpen)
                    _closeTimer.Start();
            }

            _textBlockElement = GetTemplateChild(TextBlockElementName) as TextBlock;
            if (_textBlockElement != null)
                _textBlockElement.Text = Text;
        }

        #endregion

        #region Event Handlers

        void _closeButtonElement_Click(object sender, RoutedEventArgs e)
        {
            IsBalloonOpen = false;
        }

        /// <summary>
        /// Closing through the property rather than the popup keeps IsBalloonOpen, the popup and
        /// the timer in step.
        /// </summary>
        void _closeTimer_Tick(object sender, EventArgs e)
        {
            IsBalloonOpen = false;
        }

        #endregion
    }
}
