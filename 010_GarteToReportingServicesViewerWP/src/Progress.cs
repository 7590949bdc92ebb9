/*
 * Templated busy indicator with a Text dependency property and one visual state, Normal, which it
 * enters without transitions once loaded and again on each template application.
 */
namespace GarteTo.ReportingServices.Viewer.WPF
{
    [System.Windows.TemplateVisualState(Name="Normal", GroupName="CommonStates")]
    public class Progress : System.Windows.Controls.Control
    {
        // Fields
        private bool isLoaded;
        /// <summary>
        /// Text defaults to an empty string.
        /// </summary>
        public static readonly System.Windows.DependencyProperty TextProperty = System.Windows.DependencyProperty.Register("Text", typeof(string), typeof(Progress), new System.Windows.PropertyMetadata(""));

        // Methods
        public Progress()
        {
            this.DefaultStyleKey = typeof(Progress);
            this.Loaded += (s, e) =>
                {
                    isLoaded = true;
                    UpdateVisualState(false);
                };
        }

        private void UpdateVisualState(bool useTransitions)
        {
            // Before Loaded fires the state change is skipped; the Loaded handler enters the state
            // once the control is in the tree.
            if (isLoaded)
            {
                VisualStateHelper.GoToState(this, useTransitions, new string[] { "Normal" });
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateVisualState(false);
        }

        // Properties
        public string Text
        {
            get
            {
                return (string)this.GetValue(TextProperty);
            }
            set
            {
                this.SetValue(TextProperty, value);
            }
        }
    }
}
