/*
 * Drives a modal Silverlight ChildWindow through the stages of a print job: loading pages with a
 * counter, preparing them, asking the user to confirm, and printing. Each stage method rewrites
 * the same shared controls: the progress bar, the heights of the progress and counter rows, the OK
 * and Cancel buttons and the message text. What the user sees is therefore whatever the last call
 * set, and the class enforces no order. Labels come from string dependency properties that the
 * constructor binds to the view manager's localization manager, and the stage methods copy them
 * into the controls when called. The two buttons surface as PrintEvent and CancelEvent, whose
 * handlers live in delegate fields updated with compare-and-swap loops. Closing the window sets
 * the application's main window back to enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace GarteTo.Reporting.Silverlight.Client.Printing
{
    /// <summary>
    /// Диалоговое окно для печати
    /// </summary>
    public partial class PrintingDialog : ChildWindow
    {
        /// <summary>
        /// Chrome and ContentRoot are registered with null metadata, so they have no default value
        /// or change callback and read as null until something assigns them.
        /// </summary>
        public static readonly DependencyProperty ChromeProperty =
            DependencyProperty.Register("Chrome", typeof(Brush), typeof(PrintingDialog), null);

        public static readonly DependencyProperty ContentRootProperty =
            DependencyProperty.Register("ContentRoot", typeof(Brush), typeof(PrintingDialog), null);

        public static readonly DependencyProperty PrintingDialogStyleProperty =
            DependencyProperty.Register("PrintingDialogStyle", typeof(Style), typeof(PrintingDialog), null);

        #region properties
        /// <summary>
        /// Заголовок
        /// </summary>
        public static readonly DependencyProperty PrintingDialogTitleProperty =
            DependencyProperty.Register("PrintingDialogTitle", typeof(string), typeof(PrintingDialog), null);

        /// <summary>
        /// Подготовка к печати
        /// </summary>
        public static readonly DependencyProperty PrintingDialogLoadingPageProperty =
            DependencyProperty.Register("PrintingDialogLoadingPage", typeof(string), typeof(PrintingDialog), null);

        /// <summary>
        /// Постепенная загрузка страницы
        /// </summary>
        public static readonly DependencyProperty PrintingDialogLoadedProperty =
            DependencyProperty.Register("PrintingDialogLoaded", typeof(string), typeof(PrintingDialog), null);

        /// <summary>
        /// Подготовка страницы
        /// </summary>
        public static readonly DependencyProperty PrintingDialogPreparingPagesProperty =
            DependencyProperty.Register("PrintingDialogPreparingPages", typeof(string), typeof(PrintingDialog), null);


        /// <summary>
        /// Текст кнопки печати
        /// </summary>
        public static readonly DependencyProperty PrintingDialogPrintButtonProperty =
            DependencyProperty.Register("PrintingDialogPrintButton", typeof(string), typeof(PrintingDialog), null);

        /// <summary>
        /// Текст кнопки отмены
        /// </summary>
        public static readonly DependencyProperty PrintingDialogCancelButtonProperty =
            DependencyProperty.Register("PrintingDialogCancelButton", typeof(string), typeof(PrintingDialog), null);

        /// <summary>
        /// Нажмите для печати
        /// </summary>
        public static readonly DependencyProperty PrintingDialogClickToPrintProperty =
            DependencyProperty.Register("PrintingDialogClickToPrint", typeof(string), typeof(PrintingDialog), null);

        /// <summary>
        /// Печать
        /// </summary>
        public static readonly DependencyProperty PrintingDialogPrintingProperty =
            DependencyProperty.Register("PrintingDialogPrinting", typeof(string), typeof(PrintingDialog), null);

        /// <summary>
        /// Из
        /// </summary>
        public static readonly DependencyProperty PrintingDialogOfProperty =
            DependencyProperty.Register("PrintingDialogOf", typeof(string), typeof(PrintingDialog), null);

        #endregion

        #region events
        /// <summary>
        /// Backing delegates for PrintEvent and CancelEvent; each stays null until a handler is
        /// added, and the custom accessors below are the only code that writes them.
        /// </summary>
        event EventHandler printClicked;
        event EventHandler cancelClicked;

        /// <summary>
        /// Событие нажатия кнопки печать
        /// </summary>
        public event EventHandler PrintEvent
        {
            // Adds a handler without a lock. It reads the current list, builds a new combined
            // list, and publishes it only if the field still holds what was read. If another
            // thread changed the field in between, the loop retries with the newer value, so
            // neither addition is lost.
            add
            {
                EventHandler current = this.printClicked;
                EventHandler expected;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
                    // CompareExchange returns the value the field held before the call; when that
                    // equals expected the swap took place and the loop ends, otherwise the
                    // returned value seeds the next attempt.
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.printClicked, updated, expected);
                }
                while (current != expected);
            }
            // Same retry pattern for removal. Removing a expected that was never added leaves an
            // equal list, and the loop still ends after one pass.
            remove
            {
                EventHandler current = this.printClicked;
                EventHandler expected;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.printClicked, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Событие нажатия кнопки отмена
        /// </summary>
        public event EventHandler CancelEvent
        {
            // Same compare-and-swap scheme as PrintEvent, applied to the cancel delegate.
            add
            {
                EventHandler current = this.cancelClicked;
                EventHandler expected;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.cancelClicked, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                EventHandler current = this.cancelClicked;
                EventHandler expected;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.cancelClicked, updated, expected);
                }
                while (current != expected);
            }
        }
        #endregion

       

        /// <summary>
        /// Total pages set by LoadPages, and the number reported so far through PageLoaded; both
        /// start at zero and only feed the counter text.
        /// </summary>
        int CountPage
        {
            get;
            set;
        }
        int CountLoaded
        {
            get;
            set;
        }

        /// <summary>
        /// CLR wrappers over the dependency properties; the casts expect the stored value to be of
        /// the registered type, and an unset property yields null.
        /// </summary>
        public Brush Chrome
        {
            get
            {
                return (Brush)GetValue(PrintingDialog.ChromeProperty);
            }
            set
            {
                SetValue(PrintingDialog.ChromeProperty, value);
            }
        }

        public Brush ContentRoot
        {
            get
            {
                return (Brush)GetValue(PrintingDialog.ContentRootProperty);
            }
            set
            {
                SetValue(PrintingDialog.ContentRootProperty, value);
            }
        }

        public Style PrintingDialogStyle
        {
            get
            {
                return (Style)GetValue(PrintingDialog.PrintingDialogStyleProperty);
            }
            set
            {
                SetValue(PrintingDialog.PrintingDialogStyleProperty, value);
            }
        }

        /// <summary>
        /// Локализация
        /// </summary>
        public string PrintingDialogTitle
        {
            get
            {
                return (string)GetValue(PrintingDialog.PrintingDialogTitleProperty);
            }
            set
            {
                SetValue(PrintingDialog.PrintingDialogTitleProperty, value);
            }
        }
        /// <summary>
        /// Each string property holds a localized label. The stage methods read it at call time and
        /// copy the text into a control, so a later change to the property appears only after the
        /// next such call.
        /// </summary>
        public string PrintingDialogLoadingPage
        {
            get
            {
                return (string)GetValue(PrintingDialog.PrintingDialogLoadingPageProperty);
            }
            set
            {
                SetValue(PrintingDialog.PrintingDialogLoadingPageProperty, value);
            }
        }
        public string PrintingDialogLoaded
        {
            get
            {
                return (string)GetValue(PrintingDialog.PrintingDialogLoadedProperty);
            }
            set
            {
                SetValue(PrintingDialog.PrintingDialogLoadedProperty, value);
            }
        }
        public string PrintingDialogPreparingPages
        {
            get
            {
                return (string)GetValue(PrintingDialog.PrintingDialogPreparingPagesProperty);
            }
            set
            {
                SetValue(PrintingDialog.PrintingDialogPreparingPagesProperty, value);
            }
        }
        public string PrintingDialogPrintButton
        {
            get
            {
                return (string)GetValue(PrintingDialog.PrintingDialogPrintButtonProperty);
            }
            set
            {
                SetValue(PrintingDialog.PrintingDialogPrintButtonProperty, value);
            }
        }
        public string PrintingDialogCancelButton
        {
            get
            {
                return (string)GetValue(PrintingDialog.PrintingDialogCancelButtonProperty);
            }
            set
            {
                SetValue(PrintingDialog.PrintingDialogCancelButtonProperty, value);
            }
        }
        public string PrintingDialogClickToPrint
        {
            get
            {
                return (string)GetValue(PrintingDialog.PrintingDialogClickToPrintProperty);
            }
            set
            {
                SetValue(PrintingDialog.PrintingDialogClickToPrintProperty, value);
            }
        }
        public string PrintingDialogPrinting
        {
            get
            {
                return (string)GetValue(PrintingDialog.PrintingDialogPrintingProperty);
            }
            set
            {
                SetValue(PrintingDialog.PrintingDialogPrintingProperty, value);
            }
        }
        public string PrintingDialogOf
        {
            get
            {
                return (string)GetValue(PrintingDialog.PrintingDialogOfProperty);
            }
            set
            {
                SetValue(PrintingDialog.PrintingDialogOfProperty, value);
            }
        }


        /// <summary>
        /// viewManager must not be null, since its LocalizationManager is dereferenced for every
        /// binding.
        /// </summary>
        public PrintingDialog(ViewManager viewManager)
        {
            InitializeComponent();
            // Hides the ChildWindow title-bar close button; within this class only EndPrint calls
            // Close.
            this.HasCloseButton = false;
            //Загрузка локализации
            viewManager.LocalizationManager.SetBinding(this, PrintingDialog.TitleProperty, "PrintingDialogTitle");
            // The title binding just above targets the inherited ChildWindow Title property, so
            // the header follows the key PrintingDialogTitle directly.
            viewManager.LocalizationManager.SetBinding(this, PrintingDialog.PrintingDialogLoadingPageProperty, "PrintingDialogLoadingPage");
            viewManager.LocalizationManager.SetBinding(this, PrintingDialog.PrintingDialogLoadedProperty, "PrintingDialogLoaded");
            viewManager.LocalizationManager.SetBinding(this, PrintingDialog.PrintingDialogPreparingPagesProperty, "PrintingDialogPreparingPages");
            // Most keys match the property names, but the printing text and both button captions
            // use differently named keys: PrintingDialogPrintingEvent, PrintingDialogButtonPrint
            // and PrintingDialogButtonCancel.
            viewManager.LocalizationManager.SetBinding(this, PrintingDialog.PrintingDialogPrintingProperty, "PrintingDialogPrintingEvent");
            viewManager.LocalizationManager.SetBinding(this, PrintingDialog.PrintingDialogClickToPrintProperty, "PrintingDialogClickToPrint");
            viewManager.LocalizationManager.SetBinding(this, PrintingDialog.PrintingDialogOfProperty, "PrintingDialogOf");
            viewManager.LocalizationManager.SetBinding(this, PrintingDialog.PrintingDialogPrintButtonProperty, "PrintingDialogButtonPrint");
            viewManager.LocalizationManager.SetBinding(this, PrintingDialog.PrintingDialogCancelButtonProperty, "PrintingDialogButtonCancel");

        }

        /// <summary>
        /// Загрузка страниц
        /// </summary>
        /// <param name="countPage">Количество страниц</param>
        public void LoadPages(int countPage)
        {
            //устанавливает прогресс бар в состояние загрузки
            _progressBar.IsIndeterminate = true;
            // A 20-pixel row shows the indeterminate bar, which animates without reporting any
            // value.
            _viewProgress.Height = new GridLength(20);
            //кнопки
            _okButton.Visibility = Visibility.Collapsed;
            _cancelButton.Visibility = Visibility.Visible;

            // Resets the counter so a second LoadPages restarts from zero of countPage instead of
            // continuing from an earlier run.
            this.CountPage = countPage;
            CountLoaded = 0;
            //сообщения
            _messageText.Text = PrintingDialogLoadingPage;
            // The title slot gets the loaded text while the message slot gets the loading text;
            // both are copies taken now.
            _viewTitle.Text = PrintingDialogLoaded;
            // Opens the 30-pixel action row that PageLoaded writes its counter into; PreparePages,
            // ConfirmPrint and Printing all set it back to zero height.
            _viewActionRow.Height = new GridLength(30);
            this.UpdateLayout();
        }

        /// <summary>
        /// Загрузка страницы
        /// </summary>
        public void PageLoaded()
        {
            //увеличивает ход загрузки страници
            CountLoaded++;
            // The argument order puts the localized word between the two numbers. After
            // LoadPages(10) and three calls, with PrintingDialogOf set to "of", the text reads "3
            // of 10". Nothing caps CountLoaded, so an eleventh call shows "11 of 10".
            _viewAction.Text = String.Format("{0} {2} {1}", CountLoaded, CountPage, PrintingDialogOf);
            
        }

        public void pageLoadedComplite()
        {
            // Uses CountPage for both numbers, e.g. "10 of 10", whatever CountLoaded has reached.
            _viewAction.Text = String.Format("{0} {2} {1}", CountPage, CountPage, PrintingDialogOf);
            this.UpdateLayout();
        }
        
        /// <summary>
        /// Switches to the preparing stage: it keeps the indeterminate bar and the Cancel button
        /// and collapses the counter row to zero height.
        /// </summary>
        public void PreparePages()
        {
            //устанавливает прогресс бар в состояние загрузки
            _progressBar.IsIndeterminate = true;
            _viewProgress.Height = new GridLength(20);
            //кнопки
            _okButton.Visibility = Visibility.Collapsed;
            _cancelButton.Visibility = Visibility.Visible;
            //Скрывает  уменьшаеться окно
            _viewActionRow.Height = new GridLength(0);
            //сообщения
            _messageText.Text = PrintingDialogPreparingPages;
            this.UpdateLayout();
        }

        /// <summary>
        /// Скрывает  лишнее чтобы отобразить кнопки
        /// </summary>
        public void ConfirmPrint()
        {
            //Скрывает  информацию о прогрессе прогрессбара тоесть устанавливает обычный режим
            _progressBar.IsIndeterminate = false;
            // Zero heights collapse both the counter row and the progress row, leaving only the
            // message and the buttons.
            _viewActionRow.Height = new GridLength(0);
            //устанавливает прогресс бар в состояние загрузки(тоесть скрывает)
            _viewProgress.Height = new GridLength(0);
            //кнопки отображаются
            _okButton.Visibility = Visibility.Visible;
            // Both buttons are shown here, and their captions are copied from the localized
            // properties; this is the only method that sets button content.
            _cancelButton.Visibility = Visibility.Visible;
            //Используеться для того, чтобы можна было прочитать текст на кнопке
            _okButton.Content = PrintingDialogPrintButton;
            _cancelButton.Content = PrintingDialogCancelButton;
            _messageText.Text = PrintingDialogClickToPrint;
            this.UpdateLayout();
        }

        public void Printing()
        {
            // Makes the dialog visible again if it was hidden, then collapses both buttons so no
            // input is offered while printing.
            this.Visibility = Visibility.Visible;
            //устанавливает прогресс бар в состояние загрузки
            _progressBar.IsIndeterminate = true;
            _viewProgress.Height = new GridLength(20);
            _viewActionRow.Height = new GridLength(0);
            //кнопки
            _okButton.Visibility = Visibility.Collapsed;
            _cancelButton.Visibility = Visibility.Collapsed;
            _messageText.Text = PrintingDialogPrinting;
            this.UpdateLayout();
        }

        /// <summary>
        /// Closing runs OnClosed, which re-enables the main window.
        /// </summary>
        public void EndPrint()
        {
            this.Close();
        }

        /// <summary>
        /// Replaces the page content of _page_panel with the given panels, in order; an empty
        /// sequence leaves it empty. A Silverlight element can have only one parent, so Add throws
        /// for a panel that already sits in another tree.
        /// </summary>
        public void CreatePage(IEnumerable<Panel> items)
        {
            // Clearing first detaches the earlier pages, so nothing keeps their panels alive
            // through this container.
            if (this._page_panel.Children.Count != 0)
            {
                this._page_panel.Children.Clear();
            }
            for (int i = 0; i < this._page_panel.Children.Count; i++)
            {
                this._page_panel.Children[i] = null;
            }
            // Forces a full collection so memory held by the removed pages can be reclaimed before
            // the new pages are added.
            System.GC.Collect();
            // The sequence is pulled item by item, and UpdateLayout after each Add measures and
            // arranges that page at once rather than at the next layout pass.
            foreach (Panel panel in items)
            {
                this._page_panel.Children.Add(panel);
                this.UpdateLayout();
            }
            this.UpdateLayout();
        }


        /// <summary>
        /// Base ChildWindow close handling runs first.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Sets IsEnabled to true on the application's main window on every close of this
            // dialog, whatever that property held while the dialog was open.
            Application.Current.MainWindow.SetValue(Control.IsEnabledProperty, true);
        }

        /// <summary>
        /// Raises PrintEvent with the dialog as sender; the window's state is left unchanged, so
        /// the next stage is up to the handler.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            printClicked.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Drops the loaded pages and forces a collection before raising CancelEvent, so handlers
        /// run after the pages are gone; the dialog itself is not closed here.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            //Очистка памяти
            if (this._page_panel.Children.Count != 0)
            {
                this._page_panel.Children.Clear();
            }
            for (int i = 0; i < this._page_panel.Children.Count; i++)
            {
                this._page_panel.Children[i] = null;
            }
            System.GC.Collect();
            //Обработка нажатия кнопки отмена
            cancelClicked(this, EventArgs.Empty);
        }
    }
}
