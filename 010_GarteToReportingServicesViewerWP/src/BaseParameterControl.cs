/*
 * Common base for parameter input controls; the control itself is created with IsTabStop off, so
 * only its inner inputs take focus.
 */
namespace GarteTo.ReportingServices.Viewer.WPF
{
    public abstract class BaseParameterControl : System.Windows.Controls.Control
    {
        // Fields
        internal bool _needFocus;

        // Methods
        protected BaseParameterControl()
        {
            this.IsTabStop = false;
        }

        /// <summary>
        /// Implementations focus their first input, or set _needFocus so the next OnApplyTemplate
        /// can finish the request.
        /// </summary>
        public abstract void SetFocus();

        // Properties
        public ParametersPanel ParametersPanel { get; set; }
    }
}
