using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public abstract class BaseParameterControl : Control
    {
        /// <summary>
        /// Set when SetFocus is called before the template exists, so OnApplyTemplate can apply the
        /// focus later.
        /// </summary>
        internal bool _needFocus = false;

        protected BaseParameterControl()
        {
            // The control itself takes no tab stop; focus goes to its inner editor through
            // SetFocus.
            IsTabStop = false;
        }

        public ParametersPanel ParametersPanel { get; set; }

        /// <summary>
        /// Whether the entered value may be sent; a control without a check of its own accepts it.
        /// </summary>
        public virtual bool IsValid
        {
            get { return true; }
        }

        /// <summary>
        /// Переводит фокус на код параметра
        /// </summary>
        public abstract void SetFocus();
    }
}
