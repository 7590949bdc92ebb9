/*
 * Event data carrying one Shadow that is fixed at construction and exposed read-only.
 */
namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    using System;
    using GarteTo.Framework.Drawing;

    internal class ShadowEventArgs : EventArgs
    {
        private Shadow _shadow;
        public Shadow Shadow
        {
            get
            {
                return _shadow;
            }
        }
        
        /// <summary>
        /// The reference is stored as given, with no null check.
        /// </summary>
        public ShadowEventArgs(Shadow shadow)
        {
            _shadow = shadow;
        }
    }
}
