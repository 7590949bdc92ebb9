/*
 * Holds one parent-to-child table relation read from a Crystal report link, compared by both table
 * names.
 */
namespace GarteTo.Reporting.Import.CrystalReports
{
	public struct Link
	{
		public readonly string ParentTableName;
		public readonly string ChildTableName;

		internal Link(string sourceTableName, string destinationTableName)
		{
			ParentTableName=sourceTableName;
			ChildTableName=destinationTableName;
		}
 
		public override string ToString()
		{
			return ParentTableName+"->"+ChildTableName;
		}

		public override bool Equals(object obj)
		{
			Link right=(Link)obj;
			return ParentTableName==right.ParentTableName && ChildTableName==right.ChildTableName;
		}

		/// <summary>
		/// Hashes the "Parent-&gt;Child" text, so links with equal names hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

	}
}
