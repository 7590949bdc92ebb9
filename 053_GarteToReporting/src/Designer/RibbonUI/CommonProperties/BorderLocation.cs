/*
 * Which borders a setting covers: none, one side, all of them, or a custom set.
 */
namespace GarteTo.Reporting.Designer.RibbonUI.CommonProperties
{
	internal enum BorderLocation
	{
		None, Bottom, Top, Left, Right, All, Custom
	}
}
