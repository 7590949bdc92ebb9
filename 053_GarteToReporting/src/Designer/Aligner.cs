/*
 * Aligns rectangles against a bounding rectangle one axis at a time. The public Align passes each
 * box through the private per-axis helper twice, first along X with the horizontal action and then
 * along Y with the vertical action, and collects the results in a new array of the same length.
 */
namespace GarteTo.Reporting.Designer
{
	public sealed class Aligner
	{
		private Aligner()
		{
			//nothing here
		}
		
		/// <summary>
		/// Changes only the given direction of the box; the other axis keeps its position and size.
		/// An action not matched by any case returns the box unchanged.
		/// </summary>
		private static GarteTo.Framework.Drawing.VectorRectangle Align(GarteTo.Framework.Drawing.VectorRectangle  box, AlignAction  action, GarteTo.Framework.Drawing.VectorRectangle  bounds, GarteTo.Framework.Drawing.Direction  direction)
		{
			GarteTo.Framework.Drawing.Vector location = box.Location;
			GarteTo.Framework.Drawing.Vector size = box.Size;
			switch (action)
			{
				case AlignAction.Near: 
					location[direction] = bounds.Location[direction];  break;
				case AlignAction.Center: 
					// For example, a bounds center of 50 and a box size of 20 give a location of
					// 40.
					location[direction] = bounds.Center[direction] - box.Size[direction] / 2d;  break;
				case AlignAction.Far: 
					// Puts the box's far edge on the bounds' far edge: location 10, size 100 and
					// box size 20 give 90.
					location[direction] = bounds.Location[direction] + bounds.Size[direction] - box.Size[direction];  break;
				case AlignAction.Justify: 
					// Justify is the only action that also resizes, stretching the box over the
					// full extent of the bounds.
					location[direction] = bounds.Location[direction];  size[direction] = bounds.Size[direction]; break;
			}
			return new GarteTo.Framework.Drawing.VectorRectangle(location, size);
		}
		
		public static GarteTo.Framework.Drawing.VectorRectangle[] Align(GarteTo.Framework.Drawing.VectorRectangle[]  boxes, AlignAction  hAction, AlignAction  vAction, GarteTo.Framework.Drawing.VectorRectangle  alignBounds)
		{
			GarteTo.Framework.Drawing.VectorRectangle[] alignedBoxes = new GarteTo.Framework.Drawing.VectorRectangle[boxes.Length];
			for (int i = 0; i < boxes.Length; i++)
			{
				alignedBoxes[i] = Align(boxes[i], hAction, alignBounds, GarteTo.Framework.Drawing.Direction.X);
				// Starts from the X-aligned result rather than the original box, so both
				// alignments appear in the output.
				alignedBoxes[i] = Align(alignedBoxes[i], vAction, alignBounds, GarteTo.Framework.Drawing.Direction.Y);
			}
			return alignedBoxes;
		}
		
	}
}
