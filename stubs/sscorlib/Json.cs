// Stand-in for Script#'s System.Serialization.Json (the browser's JSON object): JSON text of an
// object's public fields and properties, written by Json.NET.
using Newtonsoft.Json;

namespace System.Serialization
{
	/// <summary>
	/// Writes objects as JSON.
	/// </summary>
	public static class Json
	{
		/// <summary>
		/// The JSON text of the value, as JSON.stringify gives it.
		/// </summary>
		public static string Stringify(object value)
		{
			return JsonConvert.SerializeObject(value);
		}
	}
}
