using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// Model representing parameters of the report.
	/// </summary>
	[DataContract(Name = "ParameterModel")]
	public class ParameterModel
	{
		/// <summary>
		/// Gets or sets the name of the parameter.
		/// </summary>
		[DataMember(Name = "Name", IsRequired = true, Order = 0)]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the value of the parameter.
		/// </summary>
		[DataMember(Name = "Value", IsRequired = true, Order = 1)]
		public string Value { get; set; }

		/// <summary>
		/// Gets or sets the parameter type.
		/// </summary>
		[DataMember(Name = "Type", IsRequired = true, Order = 2)]
		public string Type { get;set; }

		/// <summary>
		/// Gets or sets the default value of the parameter.
		/// </summary>
		[DataMember(Name = "DefaultValue", IsRequired = true, Order = 3)]
		public string DefaultValue { get; set; }
	}
}
