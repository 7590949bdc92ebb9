/*
 * Child window that shows a print job's progress through its stages and asks the user to confirm
 * printing. Its label texts are dependency properties bound in the constructor to the view
 * manager's LocalizationManager. Each stage method rewrites the message text, progress bar, row
 * heights and button visibility for that stage. CreatePage fills an inner panel with the pages,
 * and the host learns the user's choice through PrintEvent or CancelEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GarteTo.ReportingServices.Viewer.Client;

namespace GarteTo.ReportingServices.Viewer.Client.Printing
{
    public partial class PrintingDialog : ChildWindow
    {
        #region Members

        private int count;
        #endregion

        #region Constructor

        public PrintingDialog(ViewManager viewManager)
        {
            // Must run first, so the named parts used by the stage methods exist.
            this.InitializeComponent();

            bool locale = false;

            // Hides the close button, so the dialog is left through its own buttons or closed by
            // the caller.
            this.HasCloseButton = locale;

            // Each binding copies a named LocalizationManager property into this dialog, so the
            // texts follow the manager's values. The stage methods read them when they run. The
            // title goes straight to ChildWindow.Title.
            this.SetBinding(ChildWindow.TitleProperty, new System.Windows.Data.Binding("PrintingDialogTitle") { Source = viewManager.LocalizationManager });
            this.SetBinding(PrintingDialogLoadingPageProperty, new System.Windows.Data.Binding("PrintingDialogLoadingPage") { Source = viewManager.LocalizationManager });
            this.SetBinding(PrintingDialogLoadedProperty, new System.Windows.Data.Binding("PrintingDialogLoaded") { Source = viewManager.LocalizationManager });
            this.SetBinding(PrintingDialogPreparingPagesProperty, new System.Windows.Data.Binding("PrintingDialogPreparingPages") { Source = viewManager.LocalizationManager });
            this.SetBinding(PrintingDialogPrintingProperty, new System.Windows.Data.Binding("PrintingDialogPrintingEvent") { Source = viewManager.LocalizationManager });
            this.SetBinding(PrintingDialogClickToPrintProperty, new System.Windows.Data.Binding("PrintingDialogClickToPrint") { Source = viewManager.LocalizationManager });
            this.SetBinding(PrintingDialogOfProperty, new System.Windows.Data.Binding("PrintingDialogOf") { Source = viewManager.LocalizationManager });
            this.SetBinding(PrintingDialogPrintButtonProperty, new System.Windows.Data.Binding("PrintingDialogButtonPrint") { Source = viewManager.LocalizationManager });
 
        }

        #endregion

        #region Fields

        public static readonly DependencyProperty ChromeProperty = DependencyProperty.Register("Chrome", typeof(Brush), typeof(PrintingDialog), null);    
        public static readonly DependencyProperty ContentRootProperty = DependencyProperty.Register("ContentRoot", typeof(Brush), typeof(PrintingDialog), null);    
        public static readonly DependencyProperty PrintingDialogStyleProperty = DependencyProperty.Register("PrintingDialogStyle", typeof(Style), typeof(ChildWindow), null);

        /// <summary>
        /// Localized texts used by the stage methods, which copy the current values into the named
        /// text elements.
        /// </summary>
        public static readonly DependencyProperty PrintingDialogTitleProperty = DependencyProperty.Register("PrintingDialogTitle", typeof(String), typeof(PrintingDialog), null);
        public static readonly DependencyProperty PrintingDialogLoadingPageProperty = DependencyProperty.Register("PrintingDialogLoadingPage", typeof(String), typeof(PrintingDialog), null);
        public static readonly DependencyProperty PrintingDialogLoadedProperty = DependencyProperty.Register("PrintingDialogLoaded", typeof(String), typeof(PrintingDialog), null);
        public static readonly DependencyProperty PrintingDialogPreparingPagesProperty = DependencyProperty.Register("PrintingDialogPreparingPages", typeof(String), typeof(PrintingDialog), null);

        public static readonly DependencyProperty PrintingDialogPrintButtonProperty = DependencyProperty.Register("PrintingDialogPrintButton", typeof(String), typeof(PrintingDialog), null);
        public static readonly DependencyProperty PrintingDialogClickToPrintProperty = DependencyProperty.Register("PrintingDialogClickToPrint", typeof(String), typeof(PrintingDialog), null);
        public static readonly DependencyProperty PrintingDialogPrintingProperty = DependencyProperty.Register("PrintingDialogPrinting", typeof(String), typeof(PrintingDialog), null);
        public static readonly DependencyProperty PrintingDialogOfProperty = DependencyProperty.Register("PrintingDialogOf", typeof(String), typeof(PrintingDialog), null);
        
        #endregion

        #region Events

        /// <summary>
        /// Raised from the OK button after the dialog has closed.
        /// </summary>
        public event EventHandler PrintEvent;
        /// <summary>
        /// Raised from the Cancel button after the page panel is emptied. That handler does not
        /// close the window.
        /// </summary>
        public event EventHandler CancelEvent;
        #endregion

        #region Public Properties
        /// <summary>
        /// Total expected pages and pages reported so far. LoadPages sets them and PageLoaded
        /// advances them.
        /// </summary>
        private int CountPage { get; set; }
        private int CountLoaded { get; set; }

        public Brush Chrome
        {
            get { return (Brush)GetValue(ChromeProperty); }
            set { SetValue(ChromeProperty, value); }
        }

        public Brush ContentRoot
        {
            get { return (Brush)GetValue(ContentRootProperty); }
            set { SetValue(ContentRootProperty, value); }
        }

        public Style PrintingDialogStyle
        {
            get { return (Style)GetValue(PrintingDialogStyleProperty); }
            set { this.SetValue(PrintingDialogStyleProperty, value); }
        }

        public string PrintingDialogTitle
        {
            get { return (string)GetValue(PrintingDialogTitleProperty); }
            set { this.SetValue(PrintingDialogTitleProperty, value); }
        }

        public string PrintingDialogLoadingPage
        {
            get { return (string)GetValue(PrintingDialogLoadingPageProperty); }
            set { this.SetValue(PrintingDialogLoadingPageProperty, value); }
        }

        public string PrintingDialogLoaded
        {
            get { return (string)GetValue(PrintingDialogLoadedProperty); }
            set { this.SetValue(PrintingDialogLoadedProperty, value); }
        }

        public string PrintingDialogPreparingPages
        {
            get { return (string)GetValue(PrintingDialogPreparingPagesProperty); }
            set { this.SetValue(PrintingDialogPreparingPagesProperty, value); }
        }

        public string PrintingDialogPrintButton
        {
            get { return (string)GetValue(PrintingDialogPrintButtonProperty); }
            set { this.SetValue(PrintingDialogPrintButtonProperty, value); }
        }

        public string PrintingDialogClickToPrint
        {
            get { return (string)GetValue(PrintingDialogClickToPrintProperty); }
            set { this.SetValue(PrintingDialogClickToPrintProperty, value); }
        }

        public string PrintingDialogPrinting
        {
            get { return (string)GetValue(PrintingDialogPrintingProperty); }
            set { this.SetValue(PrintingDialogPrintingProperty, value); }
        }

        public string PrintingDialogOf
        {
            get { return (string)GetValue(PrintingDialogOfProperty); }
            set { this.SetValue(PrintingDialogOfProperty, value); }
        }

        #endregion

        /// <summary>
        /// Loading stage: indeterminate progress, a 30-pixel action row for the counter, and only
        /// Cancel shown. It resets the counter, so it must precede the PageLoaded calls for the
        /// counts to be right.
        /// </summary>
        public void LoadPages(int countPage)
        {
            this._progressBar.IsIndeterminate = true;
            this._viewProgress.Height = new GridLength(20);
            this._okButton.Visibility = Visibility.Collapsed;
            this._cancelButton.Visibility = Visibility.Visible;
            this.CountPage = countPage;
            this.CountLoaded = 0;
            this._messageText.Text = this.PrintingDialogLoadingPage;
            this._viewTitle.Text = this.PrintingDialogLoaded;
            this._viewActionRow.Height = new GridLength(30);
            UpdateLayout();
        }

        public void PageLoaded()
        {
            this.CountLoaded++;
            // The format puts the PrintingDialogOf text between the counts. After LoadPages(5) and
            // two calls it shows 2, that text, then 5. Nothing stops CountLoaded from passing
            // CountPage.
            this._viewAction.Text = string.Format("{0} {2} {1}", this.CountLoaded, this.CountPage, this.PrintingDialogOf);
        }

        public void pageLoadedComplite()
        {
            // Shows the total on both sides, e.g. 5, the PrintingDialogOf text, 5, whatever count
            // PageLoaded reached.
            this._viewAction.Text = string.Format("{0} {2} {1}", this.CountPage, this.CountPage, this.PrintingDialogOf);
            UpdateLayout();
        }

        /// <summary>
        /// Preparing stage: the action row drops to zero height, so the page counter disappears.
        /// Progress stays indeterminate and only Cancel is shown.
        /// </summary>
        public void PreparePages()
        {
            this._progressBar.IsIndeterminate = true;
            this._viewProgress.Height = new GridLength(20);
            this._okButton.Visibility = Visibility.Collapsed;
            this._cancelButton.Visibility = Visibility.Visible;
            this._viewActionRow.Height = new GridLength(0);
            this._messageText.Text = this.PrintingDialogPreparingPages;
            UpdateLayout();
        }

        /// <summary>
        /// Confirmation stage: the progress bar and action row are hidden, and OK is relabelled
        /// with the print-button text and shown beside Cancel.
        /// </summary>
        public void ConfirmPrint()
        {
            this._progressBar.IsIndeterminate = false;
            this._viewActionRow.Height = new GridLength(0);
            this._viewProgress.Height = new GridLength(0);
            this._okButton.Visibility = Visibility.Visible;
            this._cancelButton.Visibility = Visibility.Visible;
            this._okButton.Content = this.PrintingDialogPrintButton;
            this._messageText.Text = this.PrintingDialogClickToPrint;
            UpdateLayout();
        }

        /// <summary>
        /// Printing stage: forces the window visible and hides both buttons, so neither can be
        /// clicked while it runs.
        /// </summary>
        public void Printing()
        {
            this.Visibility = Visibility.Visible;
            this._progressBar.IsIndeterminate = true;
            this._viewProgress.Height = new GridLength(20);
            this._viewActionRow.Height = new GridLength(0);
            this._okButton.Visibility = Visibility.Collapsed;
            this._cancelButton.Visibility = Visibility.Collapsed;
            this._messageText.Text = this.PrintingDialogPrinting;
            UpdateLayout();
        }

        /// <summary>
        /// Closes the window without raising either event.
        /// </summary>
        public void EndPrint()
        {
            this.Close();
        }

        /// <summary>
        /// Replaces the inner panel's pages with the given panels and forces a garbage collection
        /// once the old ones are removed. Layout is updated after each panel is added and once more
        /// at the end. An empty sequence leaves the panel empty.
        /// </summary>
        public void CreatePage(IEnumerable<Panel> items)
        {            
            if(this._page_panel.Children.Count != 0)
                this._page_panel.Children.Clear();
            for (int i = 0; i < this._page_panel.Children.Count; i++)
                this._page_panel.Children[i] = null;
            GC.Collect();
            foreach (Panel item in items)
            {                
                this._page_panel.Children.Add(item);
                UpdateLayout();
            }
            UpdateLayout();
        }

        #region Event Handlers

        /// <summary>
        /// Closes first and then raises PrintEvent, so its handlers run with the dialog already
        /// closed.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            this.PrintEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Empties the page panel and forces a collection before raising CancelEvent.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (this._page_panel.Children.Count != 0)
                this._page_panel.Children.Clear();
            for (int i = 0; i < this._page_panel.Children.Count; i++)
                this._page_panel.Children[i] = null;
            GC.Collect();
            this.CancelEvent(this, EventArgs.Empty);
        }
        #endregion
    }
}
