using System;

namespace GarteTo.Framework.Windows.Forms
{
	/// <summary>
	/// The data of the grid sub-item events (no grid of this assembly raises them yet).
	/// </summary>
	[ExcludeDocumentation]
	public class SubItemEventArgs : EventArgs
	{
	}

	/// <summary>
	/// The data of the event that ends editing a grid sub-item.
	/// </summary>
	[ExcludeDocumentation]
	public class SubItemEndEditingEventArgs : SubItemEventArgs
	{
	}
}
