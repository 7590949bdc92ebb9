namespace GarteTo.ReportingServices.Viewer.Client
{
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>Represents a helper that changes visual state of specified control.</summary>
	internal static class VisualStateHelper
	{
		/// <summary>Identifies the "CommonStates" group.</summary>
		public const string GroupCommon = "CommonStates";

		/// <summary>Identifies the "FocusStates" group.</summary>
		public const string GroupFocus = "FocusStates";

		/// <summary>Identifies the "SelectionStates" group.</summary>
		public const string GroupSelection = "SelectionStates";

		/// <summary>Identifies the "WatermarkStates" group.</summary>
		public const string GroupWatermark = "WatermarkStates";

		/// <summary>Identifies the "HiddenStates" group.</summary>
		public const string GroupHidden = "HiddenStates";

		/// <summary>Identifies the "Disabled" state.</summary>
		public const string StateDisabled = "Disabled";

		/// <summary>Identifies the "Focused" state.</summary>
		public const string StateFocused = "Focused";

		/// <summary>Identifies the "MouseOver" state.</summary>
		public const string StateMouseOver = "MouseOver";

		/// <summary>Identifies the "Normal" state.</summary>
		public const string StateNormal = "Normal";

		/// <summary>Identifies the "Unfocused" state.</summary>
		public const string StateUnfocused = "Unfocused";

		/// <summary>Identifies the "Hidden" state.</summary>
		public const string StateHidden = "Hidden";

		/// <summary>Identifies the "Shown" state.</summary>
		public const string StateShown = "Shown";

		/// <summary>
		/// Transitions the control between two states.
		/// </summary>
		/// <param name="control">The control to transition.</param>
		/// <param name="useTransitions">True to use transitions when updating the visual state; otherwise false.</param>
		/// <param name="stateNames">List of potential state names to transition to, in order of preference.</param>
		public static void GoToState(Control control, bool useTransitions, params string[] stateNames)
		{
			// A null array does nothing, and so does an empty one.
			if (stateNames != null)
			{
				// Names are tried in order of preference. The first state the control's template
				// defines is entered and the rest are ignored. If none is defined, the control
				// keeps its current state and no error is raised.
				foreach (string name in stateNames)
				{
					if (VisualStateManager.GoToState(control, name, useTransitions))
						break;
				}
			}
		}
	}
}
