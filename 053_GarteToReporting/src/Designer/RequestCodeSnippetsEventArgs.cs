using System;
using System.IO;

namespace GarteTo.Reporting.Designer
{
	using GarteTo.Reporting.DOM;

	/// <summary>
	/// Represent an event data of the RequestCodeSnippet event.
	/// </summary>
	public class RequestCodeSnippetsEventArgs : EventArgs
	{
		#region Data
		/// <summary>
		/// Starts as null; a handler supplies the snippet stream, and the caller must check for
		/// null when none was set.
		/// </summary>
		private Stream stream;
		/// <summary>
		/// Gets or sets a file stream.
		/// </summary>
		public Stream Stream 
		{
			set => stream = value;
			get => stream;
		}

		private GarteTo.Reporting.DOM.ScriptLanguage language;
		/// <summary>
		/// Gets the script language type.
		/// </summary>
		public GarteTo.Reporting.DOM.ScriptLanguage Language { get => language; }
		#endregion

		/// <summary>
		/// Initializes new instance of the <see cref="RequestCodeSnippetsEventArgs"/> class.
		/// </summary>
		public RequestCodeSnippetsEventArgs(
			GarteTo.Reporting.DOM.ScriptLanguage language)
		{
			// Fixed at construction, so every handler sees the same language.
			this.language = language;
		}
	}
}
