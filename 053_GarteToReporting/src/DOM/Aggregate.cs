using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// An aggregate of a data band: an expression summed up over the records, reset at the
	/// groups it lists.
	/// </summary>
	public class Aggregate
	{
		private string name = string.Empty;
		private string expression = string.Empty;
		private bool running;
		private AggregateGroupCollection groups = new AggregateGroupCollection();

		/// <summary>
		/// Gets or sets the name of the aggregate.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Name
		{
			get { return name; }
			set { name = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the expression aggregated for every record.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Expression
		{
			get { return expression; }
			set { expression = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets whether the aggregate runs on over its groups instead of restarting.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		public bool Running
		{
			get { return running; }
			set { running = value; }
		}

		/// <summary>
		/// Gets the groups at which the aggregate restarts.
		/// </summary>
		[XSerializable]
		public AggregateGroupCollection Groups
		{
			get { return groups; }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
