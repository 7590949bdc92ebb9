using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// A list nested in the records of a pivot table's data source, given by its path below the
	/// data source ("Lines" or "Orders.Lines"): its items are joined with their parent records into
	/// the records of the cube.
	/// </summary>
	public class NestedField
	{
		private string path = string.Empty;

		public NestedField()
		{
		}

		public NestedField(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// Gets or sets the path of the list below the data source.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Path
		{
			get { return path; }
			set { path = value == null ? string.Empty : value; }
		}

		public override string ToString()
		{
			return path;
		}
	}
}
