/*
 * Base user control for a designer page-tab strip. It holds a tab index and an array of tab
 * captions, and exposes IndexChanged and OrderChanged events that derived classes raise through
 * the protected On… helpers. Setting a property does not raise any event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Printing;
using GarteTo.Framework.Design;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer
{
	/// <exclude />
	internal class DesignerPageTabBase : UserControl
	{
        private int index;
        [DefaultValue(0)]
        public virtual int Index
        {
            get { return index; }
            set
            {
                // The setter only stores the value, so derived classes must call OnIndexChanged
                // themselves to notify subscribers.
                index = value;
            }
        }

        public event EventHandler IndexChanged;
        protected void OnIndexChanged(object sender, EventArgs args)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot leave a null to invoke.
            EventHandler handler = IndexChanged;
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        public event PageOrderEventHandler OrderChanged;
        protected void OnOrderChanged(object sender, PageOrderEventArgs args)
        {
            PageOrderEventHandler handler = OrderChanged;
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        /// <summary>
        /// Starting with an empty array makes TabCount return 0 before Tabs is ever assigned.
        /// </summary>
        private string[] tabs = new string[0];
        public virtual string[] Tabs
        {
            get { return tabs; }
            set
            {
                tabs = value;
            }
        }

        public virtual int TabCount
        {
            get { return tabs.Length; }
        }

        public DesignerPageTabBase()
		{
			// ResizeRedraw repaints the whole control on every resize, DoubleBuffer cuts flicker,
			// and Selectable lets the control take focus.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, true);
		}
	}
}
