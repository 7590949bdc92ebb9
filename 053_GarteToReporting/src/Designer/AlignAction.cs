using GarteTo.Framework;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Описывает автоматическое выравнивание
	/// </summary>
	public enum AlignAction
	{
		/// <summary>
		/// None is zero, so a default value means no alignment.
		/// </summary>
		None, Near,	Center, Far, Justify
	}
}
