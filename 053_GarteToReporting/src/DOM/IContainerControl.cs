namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Adds members to a control to indicate whether it should contain and host other controls.
	/// </summary>
	public interface IContainerControl
	{
		/// <summary>
		/// Specifies the collection of controls contained within the container control.
		/// </summary>
		ReportControlCollection Controls { get;}
		/// <summary>
		/// Validates control to entry to container.
		/// </summary>
		bool IsValidChild(ReportControl c);
	}
}
