using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Framework.Windows.Forms.Design
{
    /// <summary>
    /// Transparent label.
    /// </summary>
    [ToolboxItem(false)]
    [ExcludeDocumentation]
    public class TransparentLabel : Label
    {
        /// <summary>
        /// Extended window style that lets whatever lies behind the control show through.
        /// </summary>
        private const int WS_EX_TRANSPARENT = 0x20;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TransparentLabel()
        {
            // Opaque skips the background erase so the parent stays visible; double buffering is
            // turned off because a buffer would paint over it.
            this.SetStyle(ControlStyles.Opaque, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
        }

        /// <summary>
        /// Params for create control.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Read fresh each time the window handle is created, so the flag applies on every
                // re-create.
                CreateParams param = base.CreateParams;
                // for take parent background color and draw it.
                param.ExStyle |= WS_EX_TRANSPARENT;
                return param;
            }
        }
    }
}
