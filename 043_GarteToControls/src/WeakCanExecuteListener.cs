/*
 * Keeps a control's IsEnabled in step with a command's CanExecute while holding the control only
 * weakly, so the command's event subscription does not keep the control alive.
 */
namespace GarteTo.Controls
{
    using System;
    using System.Windows.Input;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;

    [ExcludeDocumentation]
    public sealed class WeakCanExecuteListener
    {
        private readonly ICommand command;
        private readonly object commandParameter;
        private readonly WeakReference reference;

        public WeakCanExecuteListener(Control control, ICommand command, object commandParameter)
        {
            this.command = command;
            this.commandParameter = commandParameter;
            this.reference = new WeakReference(control);
            command.CanExecuteChanged += new EventHandler(this.OnCanExecuteChanged);
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            // Once the control has been collected, the next CanExecuteChanged unsubscribes this
            // listener instead of updating anything.
            var target = this.reference.Target as Control;
            if (target != null)
                target.IsEnabled = this.command.CanExecute(this.commandParameter);
            else
                this.Deregister();
        }

        public void Deregister()
        {
            // A new delegate over the same instance and method compares equal, so this removes the
            // handler added in the constructor.
            this.command.CanExecuteChanged -= new EventHandler(this.OnCanExecuteChanged);
        }
    }
}
