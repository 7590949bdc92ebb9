using System;

namespace GarteTo.Reporting.Components
{
	#region HyperlinkEventArgs
	/// <summary>
	/// Represents event data.
	/// </summary>
	public class HyperlinkEventArgs : EventArgs
	{
		#region Private Variables
		/// <summary>
		/// Starts false; a handler sets it true to tell the raiser the link was dealt with.
		/// </summary>
		private bool handled;
		#endregion

		#region Public Properties
		public string Hyperlink
		{
			get { return hyperlink; }
		}

		public bool Handled
		{
			get { return handled; }
			set { handled = value; }
		}
		#endregion

		/// <summary>
		/// Set only by the constructor; a null argument replaces the empty default.
		/// </summary>
		private string hyperlink = string.Empty;

		#region Constructors
		/// <summary>
		/// Initialize a new instance of the <see cref='GarteTo.Reporting.Components.HyperlinkEventArgs'/> class
		/// with the specified arguments.
		/// </summary>
		public HyperlinkEventArgs(string hyperlink)
		{
			this.hyperlink = hyperlink;
		}
		#endregion
	}
	#endregion
}
