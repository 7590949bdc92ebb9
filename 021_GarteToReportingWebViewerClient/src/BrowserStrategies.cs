/*
 * Picks a display strategy for a browser from strategies registered by browser name and minimum
 * version. AddStrategy stores each name/version pair at the same index in two parallel lists.
 * GetAppropriateStrategy walks those lists and returns the strategy for the highest registered
 * version that does not exceed the requested one. BrowserVersion does this comparison segment by
 * segment. A shared default strategy is returned when nothing matches.
 */
#region using

using System.Collections.Generic;

#endregion

namespace GarteTo.Reporting.WebViewer.Client
{
    public class BrowserInfo
    {
        [System.Runtime.CompilerServices.PreserveCase]
        public static string BROWSER_IE = "MSIE";

        [System.Runtime.CompilerServices.PreserveCase]
        public static string BROWSER_OPERA = "Opera";

        [System.Runtime.CompilerServices.PreserveCase]
        public static string BROWSER_CHROME = "Chrome";

        [System.Runtime.CompilerServices.PreserveCase]
        public static string BROWSER_SAFARI = "Safari";

        [System.Runtime.CompilerServices.PreserveCase]
        public static string BROWSER_MOZILLA = "Mozilla";

        [System.Runtime.CompilerServices.PreserveCase]
        public static string BROWSER_DEFAULTBEHAVIOR = "BehaviorByDefault";

        /// <summary>
        /// Version is expected as dot-separated integers, since BrowserVersion parses each segment
        /// with int.Parse, which throws FormatException on anything else.
        /// </summary>
        public string Version;
        public string BrowserName;
    }

    public class BrowserVersion
    {
        public string Version;

        /// <summary>
        /// Returns 1, 0 or -1. When every shared segment is equal, the version with more segments
        /// is greater. For example, "10.2" against "10.2.1" matches at 10 and 2, then stops at the
        /// last index of the shorter one and returns -1.
        /// </summary>
        public int CompareTo(string inputVersion)
        {
            var currentVersionArray = Version.Split('.');
            var inputVersionArray = inputVersion.Split('.');

            var i = 0;
            while (true)
            {
                // Numeric comparison makes "9" lower than "10", where a string comparison would
                // rank it higher.
                if (int.Parse(currentVersionArray[i]) > int.Parse(inputVersionArray[i]))
                {
                    return 1;
                }
                if (int.Parse(currentVersionArray[i]) < int.Parse(inputVersionArray[i]))
                {
                    return -1;
                }
                if (i == currentVersionArray.Length - 1 || i == inputVersionArray.Length - 1)
                {
                    if (currentVersionArray.Length == inputVersionArray.Length)
                    {
                        return 0;
                    }
                    if (currentVersionArray.Length > inputVersionArray.Length)
                    {
                        return 1;
                    }
                    return -1;
                }
                i++;
            }
        }
    }

    public class BrowserStrategies
    {
        private List<BrowserInfo> _browsers;
        private List<BrowserStrategy> _strategies;

        /// <summary>
        /// This single instance is returned for every lookup that finds no match.
        /// </summary>
        private BrowserStrategy _defaultStrategy = new BrowserStrategy();

        public BrowserStrategies()
        {
            _browsers = new List<BrowserInfo>();
            _strategies = new List<BrowserStrategy>();
        }

        public void AddStrategy(BrowserInfo browserVersion, BrowserStrategy strategy)
        {
            // Matching is exact string equality, so "1.0" and "1.0.0" are stored as separate
            // entries. A repeated pair replaces the strategy in place, which keeps both lists
            // aligned.
            for (var i = 0; i < _strategies.Count; i++)
            {
                if (_browsers[i].BrowserName == browserVersion.BrowserName
                    && _browsers[i].Version == browserVersion.Version)
                {
                    _strategies[i] = strategy;
                    return;
                }    
            }

            _browsers.Add(browserVersion);
            _strategies.Add(strategy);
        }

        public BrowserStrategy GetAppropriateStrategy(BrowserInfo browserInfo)
        {
            var appropriateStrategy = _defaultStrategy;
            BrowserInfo lastStrategySuit = null;

            for (var i = 0; i < _browsers.Count; i++)
            {
                // Versions here are compared with BrowserVersion.CompareTo, not string.CompareTo.
                var candidateVersion = new BrowserVersion();
                candidateVersion.Version = _browsers[i].Version;
                // Example: with Chrome 4 and Chrome 10 registered, a request for Chrome 12 accepts
                // 4 and then switches to 10 because it is higher. A request for Chrome 3 matches
                // neither and gets the default.
                if (browserInfo.BrowserName == _browsers[i].BrowserName
                    && candidateVersion.CompareTo(browserInfo.Version) <= 0
                    && (lastStrategySuit == null || (lastStrategySuit != null && candidateVersion.CompareTo(lastStrategySuit.Version) > 0)))
                {
                    lastStrategySuit = _browsers[i];
                    appropriateStrategy = _strategies[i];
                }
            }

            return appropriateStrategy;
        }
    }

    /// <summary>
    /// Turns zoom off and inherits all other behaviour from BrowserStrategy.
    /// </summary>
    public class UnsupportedBrowserStrategy : BrowserStrategy
    {
        public override bool SupportZoom()
        {
            return false;
        }
    }
}
