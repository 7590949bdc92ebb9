/*
 * Wraps one Field, read-only, as the payload of field-related events.
 */
namespace GarteTo.Olap
{
	public class FieldEventArgs
	{
		Field field;

		public FieldEventArgs(Field field)
		{
			this.field = field;
		}

		public Field Field
		{
			get
			{
				return field;
			}
		}
	}
}
