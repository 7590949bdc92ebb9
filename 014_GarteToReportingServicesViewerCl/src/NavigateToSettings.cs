using System.Windows.Browser;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Holds the target window and popup window options used when navigating to a document.
    /// </summary>
    public class NavigateToSettings
    {
        /// <summary>
        /// Opens the resulting document in a new unnamed and unframed window.
        /// </summary>
        public const string blankTarget = "_blank";

        /// <summary>
        /// Opens the resulting document in the current window, replacing the current document.
        /// </summary>
        public const string selfTarget = "_self";

        /// <summary>
        /// Opens the resulting document in the parent frame of the current one.
        /// </summary>
        public const string parentTarget = "_parent";

        
        /// <summary>
        /// Opens the resulting document in the full body of the top-level window.
        /// </summary>
        public const string topTarget = "_top";

        private string _target;
        private HtmlPopupWindowOptions _targetFeatures;
        private bool _useHyperLinkButton;

        /// <summary>
        /// Builds a new options object on each call, so callers can change it freely. Position is
        /// always the top-left corner. Outside the browser the size stays 800 by 600.
        /// </summary>
        public static HtmlPopupWindowOptions CreateDefaultHtmlPopupWindowOptions()
        {
            var htmlPopupWindowOptions = new HtmlPopupWindowOptions
                {
                    Top = 0,
                    Left = 0,
                    Scrollbars = true,
                    Menubar = true,
                    Location = true,
                    Resizeable = true,
                    Width = 800,
                    Height = 600,
                    Status = true,
                    Toolbar = true,
                    Directories = false,
                };

            // HtmlPage.Window is only usable inside a browser page, so the screen size is read
            // only there.
            if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                // Eval returns an object, so it is converted to text before parsing. int.Parse
                // throws if that text is not a whole number.
                htmlPopupWindowOptions.Width = int.Parse(HtmlPage.Window.Eval("screen.availWidth").ToString());
                htmlPopupWindowOptions.Height = int.Parse(HtmlPage.Window.Eval("screen.availHeight").ToString());
            }

            return htmlPopupWindowOptions;
        }

        public override string ToString()
        {
            // TargetFeatures must be set. Booleans format as "True" or "False", giving for example
            // "top=0,left=0,width=800,height=600,scrollbars=True,...,directories=False".
            return string.Format("top={0},left={1},width={2},height={3},scrollbars={4},menubar={5},location={6},resizeable={7},status={8},toolbar={9},directories={10}",
                TargetFeatures.Top.ToString(),
                TargetFeatures.Left.ToString(),
                TargetFeatures.Width.ToString(),
                TargetFeatures.Height.ToString(),
                TargetFeatures.Scrollbars.ToString(),
                TargetFeatures.Menubar.ToString(),
                TargetFeatures.Location.ToString(),
                TargetFeatures.Resizeable.ToString(),
                TargetFeatures.Status.ToString(),
                TargetFeatures.Toolbar.ToString(),
                TargetFeatures.Directories.ToString()
                );
        }



        /// <summary>
        /// ShowWindowThroughHyperlinkButton keeps its default of false. Neither argument is
        /// checked.
        /// </summary>
        public NavigateToSettings(string target, HtmlPopupWindowOptions targetFeatures)
        {
            Target = target;
            TargetFeatures = targetFeatures;
        }

        public NavigateToSettings(string target, HtmlPopupWindowOptions targetFeatures, bool showWindowThroughHyperlinkButton)
        {
            Target = target;
            TargetFeatures = targetFeatures;
            ShowWindowThroughHyperlinkButton = showWindowThroughHyperlinkButton;
        }



        public string Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public HtmlPopupWindowOptions TargetFeatures
        {
            get { return _targetFeatures; }
            set { _targetFeatures = value; }
        }

        public bool ShowWindowThroughHyperlinkButton
        {
            get { return _useHyperLinkButton; }
            set { _useHyperLinkButton = value; }
        }
    }
}
