using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Defines a control that represents a single report parameter.
    /// </summary>
    public abstract class BaseParameterControl : Control
    {
        /// <summary>
        /// Set when SetFocus runs before the template parts exist, so that OnApplyTemplate can
        /// retry the focus request.
        /// </summary>
        internal bool _needFocus = false;

        /// <summary>
        /// This method is called whenever the simple focus
        /// on the parameters panel must be set to this control 
        /// for example. for user comfortable using keyboard only.
        /// </summary>
        public abstract void SetFocus();

        /// <summary>
        /// Initializes a new instance of the BaseParameterControl class.
        /// </summary>
        protected BaseParameterControl()
        {
            // The control itself is left out of the Tab order, so keyboard focus goes to the
            // editors inside its template.
            this.IsTabStop = false;
        }

        /// <summary>
        /// Gets the ParametersPanel.
        /// </summary>
        public ParametersPanel ParametersPanel { get; set; }
    }
}
