using System.ComponentModel;

namespace GarteTo.Reporting.Data.Olap.Design
{
	/// <summary>
	/// Shows a pivot field in the property grid by its caption (Field.ToString), with its
	/// properties expandable.
	/// </summary>
	internal class FieldTypeConverter : ExpandableObjectConverter
	{
	}
}
