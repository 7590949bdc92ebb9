/*
 * Carries a MenuToggleMode value to the handlers of an event.
 */
using System;

namespace GarteTo.Controls
{
    public class MenuToggleModeEventArgs : EventArgs
    {
        public MenuToggleMode Mode { get; set; }
    }
}
