using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Stroke that draws nothing.
	/// </summary>
	public class EmptyStroke : Stroke
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyStroke"/> class.
        /// </summary>
        [DesignConstructor()]
        public EmptyStroke()
		{
		}

        /// <inheritdoc/>
        public override Pen CreatePen()
        {
            // Callers get no pen here, so code that draws with this stroke must skip the draw call
            // rather than pass the result to a Graphics method.
            return null;
        }


		/// <summary>
        /// Gets or sets the width.
		/// </summary>
        /// <value>The width.</value>
		[Browsable(false)]
        public override double Width
		{
			get
			{
                // The width is always reported as zero, whatever was assigned.
                return 0.0;
			}
            // Assignments are ignored so that the width stays zero, for example when a designer or
            // a deserializer sets it.
            set
            {
            }
		}

        /// <inheritdoc/>
		public override bool Equals(object obj)
		{
			// Equality depends only on the exact runtime type, because the stroke holds no state
			// of its own.
			if(obj == null || obj.GetType() != GetType())
			{
				return false;
			}
			return true;
		}

        /// <inheritdoc/>
		public override int GetHashCode()
		{
			// Like Equals, the hash depends only on the runtime type, so equal strokes hash alike.
			return GetType().GetHashCode();
		}

        /// <inheritdoc/>
        public override object Clone()
        {
            return new EmptyStroke();
        }

	}
}
