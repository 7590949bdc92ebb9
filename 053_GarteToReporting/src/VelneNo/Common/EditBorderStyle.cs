/*
 * Border styles for an edit control: none, 3D, single line or system.
 */
namespace GarteTo.Reporting.VelneNo.Common
{
	public enum EditBorderStyle
	{
		None,
		Fixed3D,
		FixedSingle,
		System
	}
}
