namespace GarteTo.Reporting.VelneNo.Common
{
	/// <summary>
	/// An object whose changes can be batched: calls between BeginUpdate and the matching
	/// EndUpdate count as one change.
	/// </summary>
	public interface IUpdate
	{
		/// <summary>
		/// Opens a batch; batches nest. Returns the nesting level after the call.
		/// </summary>
		int BeginUpdate();

		/// <summary>
		/// Closes a batch. Returns the nesting level after the call; zero closes the outermost one.
		/// </summary>
		int EndUpdate();
	}
}
