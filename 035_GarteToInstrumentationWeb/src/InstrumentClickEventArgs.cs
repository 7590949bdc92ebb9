/*
 * Carries an X/Y click position and an Element, set once through the constructor and exposed
 * read-only to handlers of the delegate declared alongside.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Renderers;

namespace GarteTo.Instrumentation.Web
{
    public delegate void InstrumentClickEventHandler(object sender, InstrumentClickEventArgs args);

    public class InstrumentClickEventArgs : EventArgs
    {
        private int x;
        private int y;
        /// <summary>
        /// The constructor stores whatever it is given, null included.
        /// </summary>
        private Element element;

        public InstrumentClickEventArgs(int x, int y, Element element)
        {
            this.x = x;
            this.y = y;
            this.element = element;
        }

        public int X
        {
            get { return x; }
        }

        public int Y
        {
            get { return y; }
        }

        public Element Element
        {
            get { return element; }
        }
    }    
}
