using System.Collections;

namespace GarteTo.Instrumentation.Styles
{
	/// <summary>
	/// The styles of an instrument.
	/// </summary>
	public class StyleCollection : CollectionBase
	{
		public Style this[int index]
		{
			get { return (Style)List[index]; }
		}

		public int Add(Style style)
		{
			return List.Add(style);
		}
	}
}
