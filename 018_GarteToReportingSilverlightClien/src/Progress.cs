/*
 * A templated control that shows a Text string, empty by default, and puts itself into the
 * "Normal" visual state. The state is applied only after the control has loaded. A template
 * applied before Loaded therefore changes nothing until the Loaded handler sets the flag and
 * repeats the call.
 */
using System.Windows;
using System.Windows.Controls;
using GarteTo.ReportingServices.Viewer.WPF;

namespace GarteTo.Reporting.Silverlight.Client
{
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    public class Progress : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(Progress), new PropertyMetadata(""));

        private bool isLoaded;

        public Progress()
        {
            this.DefaultStyleKey = typeof(Progress);
            this.Loaded += (param0, param1) =>
                {
                    this.isLoaded = true;
                    // Passing false jumps straight to the state without transitions.
                    this.UpdateVisualState(false);
                };
        }

        private void UpdateVisualState(bool useTransitions)
        {
            // Before Loaded this call does nothing.
            if (this.isLoaded)
            {
              VisualStateHelper.GoToState(this, useTransitions, "Normal");
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.UpdateVisualState(false);
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
