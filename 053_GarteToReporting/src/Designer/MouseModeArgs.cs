/*
 * Extends MouseEventArgs with the keys held during the event and a writable SelectionHandled flag;
 * button, clicks, position and wheel delta are copied from the wrapped event.
 */
using System.Windows.Forms;
using GarteTo.Framework;

namespace GarteTo.Reporting.Designer
{
    [ExcludeDocumentation]
    public class MouseModeArgs : MouseEventArgs
    {
        private Keys _keys;
        private bool _selectionHandled;

        public MouseModeArgs(MouseEventArgs e, Keys keys)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            _keys = keys;
        }

        public Keys Keys
        {
            get { return _keys; }
            set { _keys = value; }
        }

        public bool SelectionHandled
        {
            get { return _selectionHandled; }
            set { _selectionHandled = value; }
        }
    }
}
