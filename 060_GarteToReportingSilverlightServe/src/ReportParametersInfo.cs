/*
 * Serializable data contract holding parameter descriptions and a flag for whether every parameter
 * passed validation.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarteTo.Reporting.Silverlight.Server
{
	[DataContract]
	public class ReportParametersInfo
	{
		public ReportParametersInfo()
		{
			// Starts empty so callers can add items despite the private setter.
			Parameters = new List<ParameterInfo>();
		}

		[DataMember]
		public List<ParameterInfo> Parameters
		{
			get; 
			private set;
		}

		[DataMember]
		public bool AllParametersValidatedSuccessfully { get; set; }
	}
}
