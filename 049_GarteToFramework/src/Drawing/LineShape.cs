using System.Drawing.Drawing2D;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Provides a line shape.
	/// </summary>
	[ExcludeDocumentation]
	public class LineShape : ShapeBase
	{
		private LineDirection lineKind;

		/// <summary>
		/// Represents the direction of a diagonal line.
		/// </summary>
		[LocalizableDescription("Framework.Desriptions", "LineShape.LineKind", "Indicates the direction of a diagonal line shape.")]
		[Serialization.XSerializable]
		public LineDirection LineKind
		{
			get { return this.lineKind; }
			set { this.lineKind = value; }
		}

		/// <exclude/>
		public override GraphicsPath CreatePath(System.Drawing.RectangleF rect)
		{
			// The path is returned to the caller, who owns it and must dispose it.
			GraphicsPath result = new GraphicsPath();
			// Slash runs from the bottom-left corner up to the top-right; any other value runs
			// from top-left down to bottom-right.
			if (this.lineKind == LineDirection.Slash)
				result.AddLine(rect.Left, rect.Bottom, rect.Right, rect.Top);
			else
				result.AddLine(rect.Left, rect.Top, rect.Right, rect.Bottom);

			return result;
		}

		/// <exclude/>
		public override object Clone()
		{
			return new LineShape
			{
				lineKind = this.lineKind
			};
		}

		/// <exclude/>
		public override bool Equals(object obj)
		{
			// Exact type match, so a subclass never equals a LineShape even with the same
			// direction.
			if (obj == null || this.GetType() != obj.GetType())
				return false;
			LineShape item = (LineShape)obj;

			return item.lineKind == this.lineKind;
		}

		/// <exclude/>
		public override int GetHashCode()
		{
			// Equal shapes may hash differently, because the hash comes from the base and not from
			// lineKind.
			return base.GetHashCode();
		}
	}
}
