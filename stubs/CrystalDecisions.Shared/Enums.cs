// Stand-in for the enums of CrystalDecisions.Shared (not served by any registry): only the
// members that GarteTo.Reporting.Import.CrystalReports reads.
namespace CrystalDecisions.Shared
{
	/// <summary>
	/// The kind of a report section.
	/// </summary>
	public enum AreaSectionKind
	{
		ReportHeader,
		PageHeader,
		GroupHeader,
		Detail,
		GroupFooter,
		PageFooter,
		ReportFooter
	}

	/// <summary>
	/// The kind of an object placed in a section.
	/// </summary>
	public enum ReportObjectKind
	{
		FieldObject,
		TextObject,
		LineObject,
		BoxObject,
		SubreportObject,
		OleObject,
		CrossTabObject
	}

	/// <summary>
	/// The style of a border side.
	/// </summary>
	public enum LineStyle
	{
		NoLine,
		SingleLine,
		DoubleLine,
		DashLine,
		DotLine
	}

	/// <summary>
	/// The horizontal alignment of an object's content.
	/// </summary>
	public enum Alignment
	{
		DefaultAlign,
		LeftAlign,
		HorizontalCenterAlign,
		RightAlign,
		Justified
	}
}
