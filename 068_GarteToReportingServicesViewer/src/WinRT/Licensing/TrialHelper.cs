/*
 * Shows trial-license notices in a running app and does nothing in the designer. SetTrialMode can
 * add a faded watermark to a panel, and it starts one shared Notifier. The Notifier's
 * DispatcherTimer repeatedly opens a flyout with the unregistered message and a Buy Now link next
 * to a target control. With a panel it runs in Soft mode, about one to three minutes between
 * popups; without one it runs in Hard mode, every few seconds. Later calls retarget and re-mode
 * the same notifier.
 */
using System;
using Windows.ApplicationModel;
using Windows.Foundation.Collections;
using Windows.UI;
using Windows.System;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Controls;
using GarteTo.Controls;
using GarteTo.WinRT.Framework.Licensing;

namespace GarteTo.ReportingServices.Viewer.WinRT.Licensing
{
    internal class TrialHelper
    {
        private const string BuyNowLink = "http://www.vendor.example/Product.aspx?lang=en&pid=145&tid=winrtpricelist&utm_source=software&utm_medium=trial&utm_campaign=WinRTSSRSInstallation";
        private const string MessageText = "WinRT viewer for Reporting Services - Unregistered";
        private const string BuyNowText = "Buy Now";

        /// <summary>
        /// A watermark is added to layoutRoot on every call, so two calls with the same panel add
        /// two watermarks.
        /// </summary>
        public static void SetTrialMode(Control target, Panel layoutRoot = null)
        {
            if (DesignMode.DesignModeEnabled)
            {
                return;
            }

            if (layoutRoot != null)
            {
                layoutRoot.Children.Add(CreateWatermark());
                CreateNotifier(target, NotifierMode.Soft).Start();
            }
            else
            {
                CreateNotifier(target, NotifierMode.Hard).Start();
            }
        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the field is set, and
        /// the inner test stops two threads from both validating. The result is written into the
        /// caller's field through ref, so every caller sharing that field must pass the same
        /// syncObject.
        /// </summary>
        internal static void ValidateLicense(Type type, object syncObject, ref GarteToLicenseInfo licenseInfo)
        {
            if (licenseInfo == null)
            {
                lock (syncObject)
                {
                    if (licenseInfo == null)
                    {
                        licenseInfo = LicenseManager.ValidateLicense(type);
                    }
                }
            }
        }

        public static string ByteArrayToString(byte[] byteArray)
        {
            // BitConverter.ToString gives dash-separated uppercase hex pairs, e.g. {0x1A, 0x2B}
            // gives "1A-2B", and removing the dashes leaves "1A2B".
            return BitConverter.ToString(byteArray).Replace("-", "");
        }

        private static UIElement CreateWatermark()
        {
            var border = new Border();
            var watermark = border;
            // The text ignores pointer input; the border is half opaque, centred at the top and
            // pushed 60 pixels down.
            watermark.Child = new TextBlock()
            {
                Foreground = new SolidColorBrush(Colors.Red),
                Text = MessageText,
                FontSize = 20,
                IsHitTestVisible = false,
                Margin = new Thickness(),
                Padding = new Thickness()
            };

            border.Opacity = 0.5;
            border.HorizontalAlignment = HorizontalAlignment.Center;
            border.VerticalAlignment = VerticalAlignment.Top;
            border.Margin = new Thickness(0, 60, 3, 3);
            border.Padding = new Thickness();

            return border;
        }

        private static UIElement CreateTrialMessageControl()
        {
            var layout = new Grid();
            layout.RowDefinitions.Add(new RowDefinition());
            layout.RowDefinitions.Add(new RowDefinition());

            var messageText = new TextBlock
            {
                FontSize = 14,
                Foreground = new SolidColorBrush(Colors.White),
                Opacity = 0.9,
                FontWeight = FontWeights.Bold,
                Text = MessageText,
            };
            layout.Children.Add(messageText);

            // Negative left and top margins pull the link in row 1 toward the message text above
            // it.
            var buyNowButton = new HyperlinkButton()
            {
                Margin = new Thickness(-15, -5, 0, 0),
                FontSize = 14,
                HorizontalContentAlignment = HorizontalAlignment.Left,
                Foreground = new SolidColorBrush(Colors.Blue),
                Content = BuyNowText
            };
            layout.Children.Add(buyNowButton);
            Grid.SetRow(buyNowButton, 1);
            buyNowButton.Click += OnHyperlinkButtonClick;

            Grid.SetRow(messageText, 0);

            var border = new Border();
            border.CornerRadius = new CornerRadius(5);
            border.Padding = new Thickness(12);
            border.Background = new SolidColorBrush(Colors.Gray);
            border.BorderThickness = new Thickness(2);
            border.VerticalAlignment = VerticalAlignment.Top;
            border.HorizontalAlignment = HorizontalAlignment.Right;
            border.Opacity = 0.7;
            border.Margin = new Thickness(10);
            border.Child = layout;

            return border;
        }

        /// <summary>
        /// Opens the purchase link with the system launcher; the launch result is not used.
        /// </summary>
        private static async void OnHyperlinkButtonClick(object sender, RoutedEventArgs e)
        {
            await Launcher.LaunchUriAsync(new Uri(BuyNowLink));
        }

        /// <summary>
        /// Guards creation of the shared _notifier.
        /// </summary>
        private static object _locker = new object();

        enum NotifierMode
        {
            Soft,
            Hard
        }

        /// <summary>
        /// One notifier is shared by all targets; later calls only change its target and mode.
        /// </summary>
        private static Notifier _notifier;

        private static Notifier CreateNotifier(Control target, NotifierMode mode)
        {
            // If another thread created the notifier while this one waited for the lock, the inner
            // else branch just retargets it.
            if (_notifier == null)
            {
                lock (_locker)
                {
                    if (_notifier == null)
                    {
                        _notifier = new Notifier(mode);
                        _notifier.SetTarget(target);
                    }
                    else
                    {
                        _notifier.SetTarget(target);
                        _notifier.SetMode(mode);
                    }
                }
            }
            else
            {
                _notifier.SetTarget(target);
                _notifier.SetMode(mode);
            }
            return _notifier;
        }

        private class Notifier
        {
            // ReSharper disable UnusedField.Local
            private const int SoftMinutesMin = 1;
            private const int SoftMinutesMax = 3;
            private const int SoftSecondsMax = 59;

            private const int HardSecondsMin = 5;
            private const int HardSecondsMax = 59;
            // ReSharper restore UnusedField.Local

            private System.WeakReference<Control> targetControl;
            private readonly GarteTo.Controls.Flyout flyout;
            private readonly DispatcherTimer timer;
            private NotifierMode notifierMode;
            private readonly Random random;

            /// <summary>
            /// Builds the flyout, placed to the right of its target, and hooks the tick handler;
            /// the timer is not started here, and SetTarget sets its first interval.
            /// </summary>
            public Notifier(NotifierMode mode)
            {
                random = new Random();
                flyout = new GarteTo.Controls.Flyout();
                flyout.Content = CreateTrialMessageControl();
                flyout.Placement = Windows.UI.Xaml.Controls.Primitives.PlacementMode.Right;
                timer = new DispatcherTimer();
                notifierMode = mode;
                timer.Tick += OnTimerTick;
            }

            /// <summary>
            /// Stops the timer and sets a 1 to 4 second interval without restarting it.
            /// </summary>
            private void RefreshTimer()
            {
                if (timer != null)
                {
                    timer.Stop();
                    timer.Interval = new TimeSpan(0, 0, random.Next(SoftMinutesMin, HardSecondsMin));
                }
            }

            public void SetTarget(Control target)
            {
                // The weak reference does not keep the control alive, and once the control is
                // collected the next tick stops the timer. The first wait is random.Next(1, 5)
                // seconds, so 1 to 4 seconds.
                targetControl = new System.WeakReference<Control>(target);
                timer.Interval = new TimeSpan(0, 0, random.Next(SoftMinutesMin, HardSecondsMin));
            }

            public void SetMode(NotifierMode mode)
            {
                notifierMode = mode;
            }

            public void Start()
            {
                // Starting only when idle means a repeat call does not restart a countdown already
                // running.
                if (!timer.IsEnabled)
                {
                    timer.Start();
                }
            }

            public void Stop()
            {
                if (timer.IsEnabled)
                {
                    timer.Stop();
                }
            }

            private void OnTimerTick(object sender, object e)
            {
                // The interval comes from the current mode on every tick, so the first tick moves
                // from the short initial delay to the mode's delay, and a SetMode change applies
                // from the next tick.
                timer.Interval = GetNextInterval(notifierMode);
                try
                {
                    Control target = null;
                    // With no target, or a collected one, the timer stops and the reference is
                    // cleared; a later SetTarget and Start resume it.
                    if (targetControl == null || (targetControl != null && !targetControl.TryGetTarget(out target)))
                    {
                        timer.Stop();
                        targetControl = null;
                        return;
                    }
                    flyout.PlacementTarget = target;
                    // An already open flyout is closed first so that it opens again at the current
                    // placement target.
                    if (flyout.IsOpen)
                        flyout.IsOpen = false;

                    flyout.IsOpen = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
            }

            /// <summary>
            /// Random.Next excludes its upper bound, so minutes fall in [minMinutes, maxMinutes)
            /// and seconds in [minSeconds, maxSeconds); equal bounds return that value.
            /// </summary>
            private TimeSpan GenerateInterval(int minMinutes, int maxMinutes, int minSeconds, int maxSeconds)
            {
                return new TimeSpan(0, random.Next(minMinutes, maxMinutes), random.Next(minSeconds, maxSeconds));
            }

            private TimeSpan GetNextInterval(NotifierMode mode)
            {
                switch (mode)
                {
                    case NotifierMode.Hard:
                        return GetHardInterval();

                    case NotifierMode.Soft:
                        return GetSoftInterval();

                    default:
                        // Reached only for a NotifierMode value other than Soft or Hard.
                        throw new ArgumentException();
                }
            }

            private TimeSpan GetSoftInterval()
            {
                // Minutes are 1 or 2 and seconds 0 to 58, giving waits from 1:00 to 2:58.
                return GenerateInterval(SoftMinutesMin, SoftMinutesMax, 0, SoftSecondsMax);
            }

            private TimeSpan GetHardInterval()
            {
                // Next(0, 0) returns 0 minutes, and seconds are 5 to 58.
                return GenerateInterval(0, 0, HardSecondsMin, HardSecondsMax);
            }
        }
    }
}
