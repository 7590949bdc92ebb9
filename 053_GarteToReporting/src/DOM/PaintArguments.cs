#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Windows.Forms;

#endregion

namespace GarteTo.Reporting.DOM
{
    /// <summary>
    /// Represents paint parameters.
    /// </summary>
    public class PaintArguments
    {
        private Graphics graphics;
        /// <summary>
        /// Bounds are not shown by default.
        /// </summary>
        public PaintArguments(Graphics graphics, VectorRectangle clip) : this(graphics, clip, false)
        {
        }
        
        /// <summary>
        /// Starts at zero so painting without a set offset draws in place.
        /// </summary>
        private Vector _offset = new Vector(0, 0);
        
        public PaintArguments(Graphics graphics, VectorRectangle clip, bool showBounds)
        {
            this.graphics = graphics;
            this.clip = clip;
            this.showBounds = showBounds;

        }

        /// <summary>
        /// Gets the Graphics instance.
        /// </summary>
        public Graphics Graphics
        {
            get { return graphics; }
        }

        private VectorRectangle clip;
        /// <summary>
        /// Gets the clipped vector rectangle.
        /// </summary>
        public VectorRectangle Clip
        {
            get { return clip; }
        }
        
        private bool showBounds;
        /// <summary>
        /// Gets the values indicates whether to show the component bounds.
        /// </summary>
        public bool ShowBounds
        {
            get { return showBounds; }
        }
        
        /// <summary>Gets the offset.</summary>
        public Vector Offset
        {
            get { return _offset; }
            // The only mutable member, so callers can shift drawing while clip and graphics stay
            // fixed.
            set { _offset = value; }
        }
    }
}
