/*
 * Holds a settable display unit for IMeasureUnitService lookups, starting at the internal unit.
 */
namespace GarteTo.Framework.Drawing.Design
{
	[ExcludeDocumentation]
	public class MeasureUnitService : IMeasureUnitService
	{
		private Unit measureUnit = Unit.InternalUnit;
		public Unit MeasureUnit
		{
			get { return measureUnit; }
			set { measureUnit = value; }
		}
	}
}
