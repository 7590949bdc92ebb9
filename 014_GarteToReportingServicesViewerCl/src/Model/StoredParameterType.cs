/*
 * Lists five parameter value types whose numbers, zero through four, match ParameterTypeEnum's.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Client.Model
{
	public enum StoredParameterType
	{
		Boolean,
		DateTime,
		Float,
		Integer,
		String
	}
}
