/*
 * Runs a caller-supplied job on a BackgroundWorker behind a modal wait dialog and closes the
 * dialog with a result code when the job ends. Callers subscribe to DoWork, optionally set
 * Message, then show the form modally. OnShown starts the worker, the worker raises DoWork on its
 * own thread, and the completion handler, back on the UI thread, sets DialogResult and Result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    public partial class ModernTimeConsumingOperationForm : ComponentFactory.Krypton.Toolkit.KryptonForm, GarteTo.Framework.Localization.ILocalize
    {
        public ModernTimeConsumingOperationForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized strings replace the designer
            // defaults; a Message set after construction replaces the localized label text in
            // turn.
            Localize();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Handlers run on the worker thread, so they must not touch controls directly; a value
            // put in e.Result becomes Result, and setting e.Cancel makes the completion report
            // Cancelled.
            OnDoWork(e);
        }

        /// <summary>
        /// Setting DialogResult here closes the modal dialog; Result is only set when the work was
        /// neither cancelled nor failed; a failure closes it with Abort.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            if (e.Error != null)
            {
                DialogResult = DialogResult.Abort;
                return;
            }
            
            DialogResult = DialogResult.OK;
            Result = e.Result;
        }

        public object Result { get; private set; }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending on the worker; because the designer gives
            // this button DialogResult.Cancel, the click also closes the modal dialog at once,
            // without waiting for the job to stop.
            backgroundWorker.CancelAsync();
        }

        protected override void OnShown(EventArgs e)
        {
            backgroundWorker.RunWorkerAsync();
            base.OnShown(e);
        }

        public event EventHandler<DoWorkEventArgs> DoWork;

        private void OnDoWork(DoWorkEventArgs e)
        {
            EventHandler<DoWorkEventArgs> handler = DoWork;
            if (handler != null)
                handler(this, e);
        }
        public void Localize()
        {
            cancelButton.Values.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("Common.Dialogs", "Cancel", "Cancel");
            topMessageLabel.Values.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("Common.Strings", "OperationIsBeenProcessed", "Operation is been processed");
            Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("Common.Strings", "WaitForOperationToComplete", "Please, wait for operation to complete");
        }

        public string Message
        {
            get
            {
                return topMessageLabel.Values.Text;
            }
            set
            {
                topMessageLabel.Values.Text = value;
            }
        }
    }
}
