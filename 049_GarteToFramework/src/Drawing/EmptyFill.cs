using System.Drawing;
using System.Xml.Serialization;

using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Fill that paints nothing.
	/// </summary>
	public class EmptyFill : Fill
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyFill"/> class.
        /// </summary>
		public EmptyFill()
		{
		}


        /// <inheritdoc/>
        public override Brush CreateBrush(VectorRectangle rect)
        {
			// Callers get no brush here, so code that paints with this fill must skip the paint
			// call rather than pass the result to a Graphics method.
			return null;
        }

        /// <inheritdoc/>
        public override Color GetReplaceColor()
        {
            // Color.Empty is the result when there is no single colour to stand in for this fill.
            return Color.Empty; 
        }

        /// <inheritdoc/>
        public override object Clone()
        {
			return new EmptyFill();
		}

        /// <inheritdoc/>
		public override bool Equals(object obj)
		{
			// Every EmptyFill equals every other one, but a derived type never equals it, because
			// the exact runtime type is compared.
			if(obj == null || obj.GetType() != GetType())
			{
				return false;
			}
			return true;
		}

        /// <inheritdoc/>
		public override int GetHashCode()
		{
			// This hash code is per instance, so two EmptyFill objects that compare equal can
			// still hash differently in a dictionary or set.
			return base.GetHashCode ();
		}
	}
}
