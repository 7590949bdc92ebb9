/*
 * Holds shared visual state group and state names, plus a GoToState helper that tries several
 * states in order and stops at the first one the control's template accepts.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    internal static class VisualStateHelper
    {
        public const string GroupCommon = "CommonStates";
        public const string GroupFocus = "FocusStates";
        public const string GroupSelection = "SelectionStates";
        public const string GroupWatermark = "WatermarkStates";
        public const string GroupHidden = "HiddenStates";

        public const string StateDisabled = "Disabled";
        public const string StateFocused = "Focused";
        public const string StateMouseOver = "MouseOver";
        public const string StateNormal = "Normal";
        public const string StateUnfocused = "Unfocused";
        public const string StateHidden = "Hidden";
        public const string StateShown = "Shown";

        public static void GoToState(Control control, bool useTransitions, params string[] stateNames)
        {
            // A null list of names is ignored.
            if (stateNames != null)
            {
                foreach (var name in stateNames)
                {
                    // For example, passing StateMouseOver then StateNormal falls back to Normal
                    // when no MouseOver state exists; if none succeeds, the control keeps its
                    // current state.
                    if (VisualStateManager.GoToState(control, name, useTransitions))
                        break;
                }
            }
        }
    }
}
