/*
 * Immutable pair of a Windows Forms orientation and a count, fixed at construction and exposed
 * through read-only properties.
 */
using System.Windows.Forms;
using GarteTo.Framework;


namespace GarteTo.Olap
{
    [ExcludeDocumentation]
	public class Shift
	{
		#region fields
		Orientation orientation;
		int count;

		#endregion
	
		#region methods
		public System.Windows.Forms.Orientation Orientation
		{
			get { return orientation; }
		}

		public int Count
		{
			get { return count; }
		}

		#endregion

		#region constructors

		/// <summary>
		/// The count is stored without checks, so zero or negative values pass through.
		/// </summary>
		public Shift(Orientation orientation, int count)
		{
			this.orientation = orientation;
			this.count = count;
		}

		#endregion
	}
}
