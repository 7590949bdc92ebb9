using System;

namespace GarteTo.Reporting.WPF
{
	/// <summary>
	/// Contains arguments for mouse operation events on report element.
	/// </summary>
	public class ReportElementMouseEventArgs:EventArgs
	{
	    /// <summary>
		/// Initializes new instance of <see cref="ReportElementMouseEventArgs"/>.
		/// </summary>
		/// <param name="uniqueName">Found element UniqueName.</param>
		/// <param name="marker">Marker to remember some context.</param>
        public ReportElementMouseEventArgs(string uniqueName, string marker)
        {
            // Both values are stored as given and may be null or empty.
            ElementUniqueName = uniqueName;
            ElementMarker = marker;
        }

		/// <summary>
		/// Gets an element <see cref="GarteTo.Reporting.DOM.DocumentElement.UniqueName"/> where event occured.
		/// </summary>
		public string ElementUniqueName { get; set; }

		/// <summary>
		/// Gets a marker defined using "Marker" attribute at report template.
		/// </summary>
		public string ElementMarker { get; set; }
	}
}
