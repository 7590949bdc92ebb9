using System;

namespace GarteTo.Framework.Drawing.Design
{
	/// <summary>
	/// Provides the edited fill for the ValueChanged event of the fill editors.
	/// </summary>
	[ExcludeDocumentation]
	public class FillChangedEventArgs : EventArgs
	{
		private Fill fill;

		/// <summary>
		/// Initializes a new instance of the <see cref="FillChangedEventArgs"/> class.
		/// </summary>
		/// <param name="fill">The new fill.</param>
		public FillChangedEventArgs(Fill fill)
		{
			this.fill = fill;
		}

		/// <summary>
		/// Gets the new fill.
		/// </summary>
		public Fill Fill
		{
			get { return fill; }
		}
	}
}
