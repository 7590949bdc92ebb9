using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Managing;

namespace GarteTo.Reporting.WPF.Printing
{
    /// <summary>
    /// Dialog box that displays the printing progress.
    /// </summary>
    public class PrintingDialog : ExtendedWindow
    {
        private ViewManager _viewManager;
        private TextBlock _messageTextBlock;
        private Button _cancelButton;
        private bool _isCancelling;

        /// <summary>
        /// The close button is hidden, so the dialog offers only the cancel button as a way out.
        /// </summary>
        internal PrintingDialog(ViewManager viewManager)
        {
            CloseButtonVisible = false;
            _viewManager = viewManager;
            _isCancelling = false;
        }

        /// <summary>
        /// Named parts are looked up again each time the template changes, and handlers move from
        /// the old button to the new one.
        /// </summary>
        protected override void WindowContentTemplateChanged(ControlTemplate oldValue, ControlTemplate newValue)
        {
            base.WindowContentTemplateChanged(oldValue, newValue);
            // With no previous template there is nothing subscribed yet, so unsubscribing is
            // skipped on the first apply.
            if (oldValue != null) UnsubscribeEvents();

            CollectControls();
            SubscribeToEvents();

            // The bindings are set after the controls are collected, because the PrintingMessage
            // change handler writes into the message text block.
            _viewManager.LocalizationManager.SetBinding(this, TitleProperty, "PrintingDialogTitle");
            _viewManager.LocalizationManager.SetBinding(this, CancellingButtonCaptionProperty, "PrintingDialogCancellingCaption");
            _viewManager.LocalizationManager.SetBinding(this, PrintingMessageProperty, "PrintingDialogPrintingMessage");
            _viewManager.LocalizationManager.SetBinding(this, CancellingMessageProperty, "PrintingDialogCancellingMessage");

            // The message is copied once here, since the binding can set the value before the text
            // block exists.
            _messageTextBlock.Text = PrintingMessage;
        }

        private void SubscribeToEvents()
        {
            _cancelButton.Click += new RoutedEventHandler(CancelButton_Click);
        }

        private void CollectControls()
        {
            // LoadElement takes the field expression, so the field name must match the template
            // part name.
            _messageTextBlock = this.LoadElement(() => _messageTextBlock);
            _cancelButton = this.LoadElement(() => _cancelButton);
        }

        private void UnsubscribeEvents()
        {
            _cancelButton.Click -= new RoutedEventHandler(CancelButton_Click);
        }

        /// <summary>
        /// Occurs when a user clicks the cancel button.
        /// </summary>
        public event EventHandler CancelEvent;

        private void OnCancelEvent()
        {
            if (CancelEvent!=null)
            {
                CancelEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Identifies the PrintingDialogTitle dependency property.
        /// </summary>
        public static readonly DependencyProperty PrintingDialogTitleProperty =
            DependencyProperty.Register("PrintingDialogTitle", typeof(string), typeof(PrintingDialog), null);

        /// <summary>
        /// Gets or sets text of dialog title.
        /// </summary>
        public string PrintingDialogTitle
        {
            get { return (string)GetValue(PrintingDialogTitleProperty); }
            set { SetValue(PrintingDialogTitleProperty, value); }
        }

        /// <summary>
        /// Identifies the CancellingButtonCaption dependency property.
        /// </summary>
        public static readonly DependencyProperty CancellingButtonCaptionProperty =
            DependencyProperty.Register("CancellingButtonCaption", typeof(string), typeof(PrintingDialog), null);

        /// <summary>
        /// Gets or sets text of cancelling button.
        /// </summary>
        public string CancellingButtonCaption
        {
            get { return (string)GetValue(CancellingButtonCaptionProperty); }
            set { SetValue(CancellingButtonCaptionProperty, value); }
        }

        /// <summary>
        /// Identifies the PrintingMessage dependency property.
        /// </summary>
        public static readonly DependencyProperty PrintingMessageProperty =
            DependencyProperty.Register("PrintingMessage", typeof(string), typeof(PrintingDialog),
            new PropertyMetadata(delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
            { (o as PrintingDialog).OnPrintMessageChanged(e); }));

        /// <summary>
        /// Gets or sets text of printing message.
        /// </summary>
        public string PrintingMessage
        {
            get { return (string)GetValue(PrintingMessageProperty); }
            set { SetValue(PrintingMessageProperty, value); }
        }

        /// <summary>
        /// After cancelling starts, later printing messages are ignored so the cancelling text
        /// stays visible.
        /// </summary>
        private void OnPrintMessageChanged(DependencyPropertyChangedEventArgs e)
        {
          if (!_isCancelling && _messageTextBlock != null)
          {
              // This runs for any value change; before the template is applied the text block is
              // still null, and the value is copied once the template is applied.
              _messageTextBlock.Text = (string)e.NewValue;
          }
        }

        /// <summary>
        /// Identifies the CancellingMessage dependency property.
        /// </summary>
        public static readonly DependencyProperty CancellingMessageProperty =
            DependencyProperty.Register("CancellingMessage", typeof(string), typeof(PrintingDialog), null);

        /// <summary>
        /// Gets or sets text of cancelling message.
        /// </summary>
        public string CancellingMessage
        {
            get { return (string)GetValue(CancellingMessageProperty); }
            set { SetValue(CancellingMessageProperty, value); }
        }

        /// <summary>
        /// The button is disabled first so that a second click cannot raise the cancel event twice.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _isCancelling = true;
            _cancelButton.IsEnabled = false;
            _cancelButton.Content = CancellingButtonCaption;
            _messageTextBlock.Text = CancellingMessage;
            // The event is raised last, so handlers already see the dialog in its cancelling
            // state.
            OnCancelEvent();
        }
    }
}
