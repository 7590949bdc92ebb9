using System;
using System.Collections.Specialized;

namespace GarteTo.Reporting.Components
{
	#region GetAvailableTemplateNamesEventArgs
	/// <summary>
	/// Represents event data.
	/// </summary>
	public class GetAvailableTemplateNamesEventArgs : EventArgs
	{
		/// <summary>
		/// Null is stored as given; handlers that add names need the raiser to supply a collection.
		/// </summary>
		private StringCollection templateNames;

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref='GarteTo.Reporting.Components.GetAvailableTemplateNamesEventArgs'/> class
		/// with the specified arguments.
		/// </summary>
		/// <param name="templateNames">A <see cref="StringCollection"/> with template names.</param>
		public GetAvailableTemplateNamesEventArgs(StringCollection templateNames)
		{
			// The collection is kept by reference, so names a handler adds reach the code that
			// raised the event.
			this.templateNames = templateNames;
		}
		#endregion

		/// <summary>
		/// Gets a <see cref="StringCollection"/> with template names.
		/// </summary>
		public StringCollection TemplateNames { get { return templateNames; } }
	}
	#endregion
}
