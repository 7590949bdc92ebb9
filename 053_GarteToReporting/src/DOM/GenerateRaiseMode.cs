using System;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Specifies a way of the report page generation by rendering engine.
	/// </summary>
	[Serializable]
	public enum GenerateRaiseMode
	{
		/// <summary>
		/// Generate page twice in beginning and in end of rendering.
		/// </summary>
		Both,

		/// <summary>
		/// Generate page once in beginning of rendering.
		/// </summary>
		Once,

		/// <summary>
		/// Generate page for every page instance.
		/// </summary>
		ForEveryInstance
	}
}
