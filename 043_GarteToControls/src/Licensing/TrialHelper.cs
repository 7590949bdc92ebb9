/*
 * Adds the unregistered-use reminders to a control unless the running app's assembly carries one
 * embedded public key or the designer is active. With a layout grid it adds a faint corner
 * watermark and a soft popup; without one it uses a hard popup that recurs much more often. One
 * shared Notifier holds a timer and a flyout with the purchase message, and each call to
 * SetTrialMode points it at the newest target and mode. The flyout is reopened on each tick until
 * the target is garbage collected. ValidateLicense separately caches a license result through a
 * caller-owned field.
 */
using GarteTo.WinRT.Framework.Licensing;
using System;
using System.Reflection;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.System;
using Windows.UI;
using Windows.UI.Popups;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;

namespace GarteTo.Controls.Licensing
{
    internal class TrialHelper
    {
        #region Constants

        private const string BuyNowLink = "http://www.vendor.example/Product.aspx?lang=en&pid=150&tid=pricelist";

        private const string MessageText = "UI Controls - Unregistered";
        private const string BuyNowText = "Buy Now";

        #endregion

        #region Locker

        /// <summary>
        /// Guards the first creation of the shared notifier so two threads cannot both construct
        /// one.
        /// </summary>
        private static object locker = new object();

        #endregion

        /// <summary>
        /// Shared by every control that calls SetTrialMode, so only the last target and mode passed
        /// in are used.
        /// </summary>
        private static Notifier notifier;

        /// <summary>
        /// Checks run in order: key match, then design mode, then the presence of layoutRoot
        /// chooses Soft (watermark plus slow popup) or Hard (popup only). Each call starts the
        /// shared timer if it is stopped.
        /// </summary>
        public static void SetTrialMode(Control target, Grid layoutRoot = null)
        {
            // Any exception while reading the application's assembly or its key is swallowed, so
            // the check fails and the reminders are still shown.
            try
            {
                // Compares the app assembly's public key as an uppercase hex string without
                // separators against the fixed value; only an exact match skips the reminders.
                if (ByteArrayToString(Windows.UI.Xaml.Application.Current.GetType().GetTypeInfo().Assembly.GetName().GetPublicKey()) == "00240000048000009400000006020000002400005253413100040000010001005d934837118e4602c71f39ef90f9ce483ba17c3ec44cf163143de913ae6e55dd54f0d22e5fdaaad67cf6efd8c0d3e6f4a1d4e5d4f724b51c81b28d251ec8faf89c17367aedfe0341ff9fabde0dfe8b9cdf16058a442cb45f71bdcaba35a0742c01c07a10b1decee5bbec0334f1f08afc6dda207d9848f6003d1f9304a53d4bb9")
                {
                    return;
                }
            }
            catch (Exception)
            {
            }
            // Keeps the watermark and popups out of the XAML designer.
            if (DesignMode.DesignModeEnabled)
            {
                return;
            }

            if (layoutRoot != null)
            {
                // The watermark is appended as a new child on every call, so calling this twice
                // with the same grid adds two watermarks.
                layoutRoot.Children.Add(CreateWatermark());
                var n = CreateNotifier(target, NotifierMode.Soft);
                n.Start();
                return;
            }

            CreateNotifier(target, NotifierMode.Hard).Start();
        }
        /// <summary>
        /// Double-checked locking on the caller's field: the validation runs only while the field
        /// is null and at most one thread runs it per syncObject. A null result leaves the field
        /// null, so the next call validates again.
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

        /// <summary>
        /// BitConverter writes bytes as "0A-1B"; removing the dashes gives "0A1B", the form the key
        /// comparison expects.
        /// </summary>
        public static string ByteArrayToString(byte[] byteArray)
        {
            return BitConverter.ToString(byteArray).Replace("-", "");
        }

        #region Watermark

        /// <summary>
        /// Red text at 20% opacity, anchored bottom-right 3 pixels in from the grid edges; the text
        /// ignores hit testing so it does not block input to controls beneath it.
        /// </summary>
        static UIElement CreateWatermark()
        {
            var border = new Border
                {
                    Child =
                    new TextBlock
                    {
                        Foreground = Brushes.Red,
                        Text = "UNREGISTERED",
                        FontSize = 16,
                        IsHitTestVisible = false,
                        FontWeight = FontWeights.ExtraBold,
                        Margin = new Windows.UI.Xaml.Thickness(0),
                        Padding = new Windows.UI.Xaml.Thickness(0)
                    },
                Opacity = 0.2,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Bottom,
                Margin = new Windows.UI.Xaml.Thickness(0, 0, 3, 3),
                Padding = new Windows.UI.Xaml.Thickness(0)
            };

            return border;
        }

        #endregion

        #region TrialMessageControl

        /// <summary>
        /// Builds the flyout body: the message in a star-sized first row and the purchase hyperlink
        /// in an auto-sized second row, inside a rounded, semi-transparent colored border aligned
        /// top-right.
        /// </summary>
        static UIElement CreateTrialMessageControl()
        {
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0, GridUnitType.Auto) });

            var textBlock =
                new TextBlock
                {
                    FontSize = 14,
                    Foreground = new SolidColorBrush(Colors.White),
                    Opacity = 0.9,
                    FontWeight = FontWeights.Bold,
                    Text = MessageText
                };
            grid.Children.Add(textBlock);

            // Initialize the button
            var b =
                new HyperlinkButton
                {
                    Margin = new Thickness(-15, -5, 0, 0),
                    FontSize = 14,
                    HorizontalContentAlignment = HorizontalAlignment.Left,
                    Foreground = new SolidColorBrush(Colors.Blue),
                    Content = BuyNowText
                };
            // Clicking opens the purchase page through the system launcher.
            b.Click += OnHyperlinkButtonClick;
            grid.Children.Add(b);
            Grid.SetRow(b, 1);

            // Border grid in which the message is located
            var border = new Border
            {
                CornerRadius = new Windows.UI.Xaml.CornerRadius(5),
                Padding = new Thickness(12),
                Background = new SolidColorBrush(Color.FromArgb(Byte.MaxValue, 193, 0, 79)),
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Right,
                Opacity = 0.7,
                Margin = new Thickness(10),
                Child = grid
            };

            Grid.SetRow(textBlock, 0);

            return border;
        }

        /// <summary>
        /// async void because it is an event handler; the launch result is not checked.
        /// </summary>
        private static async  void OnHyperlinkButtonClick(object sender, RoutedEventArgs e)
        {
            await Launcher.LaunchUriAsync(new Uri(BuyNowLink));
        }
        #endregion

        #region Notifier

        /// <summary>
        /// Creates the notifier on first use with the given mode; every later call only retargets
        /// it and replaces its mode. SetTarget also resets the pending interval, so the next popup
        /// comes within a few seconds of each call.
        /// </summary>
        private static Notifier CreateNotifier(Control target, NotifierMode mode)
        {
            if (notifier == null)
            {
                lock (locker)
                {
                    if (notifier == null)
                    {
                        notifier = new Notifier(mode);
                        notifier.SetTarget(target);
                    }
                    else
                    {
                        notifier.SetTarget(target);
                        notifier.SetMode(mode);
                    }
                }
            }
            else
            {
                notifier.SetTarget(target);
                notifier.SetMode(mode);
            }
            return notifier;
        }

        /// <summary>
        /// Drives the recurring popup: a DispatcherTimer fires OnTimerTick, which opens one
        /// reusable flyout next to the target and draws a new random delay from the current mode.
        /// </summary>
        private class Notifier
        {
            #region Constants

            private const int SoftMinutesMin = 1;
            private const int SoftMinutesMax = 3;
            private const int SoftSecondsMax = 59;

            private const int HardSecondsMin = 5;
            private const int HardSecondsMax = 59;

            #endregion

            /// <summary>
            /// Held weakly so the notifier does not keep a removed control alive; once it is
            /// collected the timer stops itself.
            /// </summary>
            private WeakReference<Control> targetControl;

            private readonly Flyout flyout;
            private readonly DispatcherTimer timer;
            private NotifierMode notifierMode;
            private readonly Random random;

            public Notifier(NotifierMode mode)
            {
                random = new Random();
                flyout = new Flyout
                {
                    Content = CreateTrialMessageControl(),
                    Placement = PlacementMode.Right
                };
                timer = new DispatcherTimer();
                notifierMode = mode;
                timer.Tick += OnTimerTick;
            }

            private void RefreshTimer()
            {
                if (timer != null)
                {
                    timer.Stop();
                    // Random.Next excludes its upper bound, so this gives 1 to 4 seconds.
                    timer.Interval = new TimeSpan(0, 0, random.Next(SoftMinutesMin, HardSecondsMin));
                }
            }

            public void SetTarget(Control target)
            {
                targetControl = new WeakReference<Control>(target);
                // First delay before a popup: Random.Next(1, 5) gives 1 to 4 seconds.
                timer.Interval = new TimeSpan(0, 0, random.Next(SoftMinutesMin, HardSecondsMin));
            }
            public void SetMode(NotifierMode mode)
            {
                notifierMode = mode;
            }

            public void Start()
            {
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

            /// <summary>
            /// The next interval is set first, so later ticks follow the mode's range even if this
            /// tick returns early.
            /// </summary>
            private void OnTimerTick(object sender, object e)
            {
                timer.Interval = GetNextInterval(notifierMode);
                try
                {
                    Control target = null;
                    // No target, or a collected one, stops the timer and clears the reference; a
                    // later SetTarget and Start is needed to resume.
                    if (targetControl == null || (targetControl != null && !targetControl.TryGetTarget(out target)))
                    {
                        timer.Stop();
                        targetControl = null;
                        return;
                    }
                    flyout.PlacementTarget = target;

                    // Closing and reopening the flyout makes it appear again at the new placement
                    // target even if it is still open.
                    if (flyout.IsOpen)
                    {
                        flyout.IsOpen = false;
                    }
                    flyout.IsOpen = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
            }

            /// <summary>
            /// Both Random.Next calls exclude their upper bounds; with equal bounds, as in
            /// GenerateInterval(0, 0, ...), the minutes are always 0.
            /// </summary>
            private TimeSpan GenerateInterval(int minMinutes, int maxMinutes, int minSeconds, int maxSeconds)
            {
                return new TimeSpan(0, random.Next(minMinutes, maxMinutes), random.Next(minSeconds, maxSeconds));
            }

            /// <summary>
            /// Values outside the two enum members throw ArgumentException.
            /// </summary>
            private TimeSpan GetNextInterval(NotifierMode mode)
            {
                switch (mode)
                {
                    case NotifierMode.Hard: return GetHardInterval();
                    case NotifierMode.Soft: return GetSoftInterval();
                    default: 
                        throw new ArgumentException();
                }
            }

            /// <summary>
            /// Minutes 1 to 2 and seconds 0 to 58, so a soft popup comes every 1:00 to 2:58.
            /// </summary>
            private TimeSpan GetSoftInterval()
            {
                return GenerateInterval(SoftMinutesMin, SoftMinutesMax, 0, SoftSecondsMax);
            }

            /// <summary>
            /// Zero minutes and 5 to 58 seconds between hard popups.
            /// </summary>
            private TimeSpan GetHardInterval()
            {
                return GenerateInterval(0, 0, HardSecondsMin, HardSecondsMax);
            }
        }

        enum NotifierMode { Soft, Hard };

        #endregion
    }
}
