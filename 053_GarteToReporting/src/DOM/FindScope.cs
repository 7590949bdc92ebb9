using System;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	///   <para>Specifies at all items correspond to a search criterion.</para>
	/// </summary>
	[Serializable]
	public enum FindScope
	{
		/// <summary>
		/// Sets where a search starts: the first item, the current item, or the last item.
		/// </summary>
		FromBegin,
		FromCurrent,
		FromEnd
	}
}
