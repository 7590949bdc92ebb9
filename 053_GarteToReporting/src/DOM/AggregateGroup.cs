using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A group of an aggregate: the expression whose change restarts the aggregate.
	/// </summary>
	public class AggregateGroup
	{
		private string expression = string.Empty;

		/// <summary>
		/// Gets or sets the expression of the group.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Expression
		{
			get { return expression; }
			set { expression = value == null ? string.Empty : value; }
		}

		public override string ToString()
		{
			return expression;
		}
	}
}
