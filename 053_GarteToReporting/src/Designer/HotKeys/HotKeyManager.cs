/*
 * Maps keyboard shortcuts to report designer actions and runs them. InitializeHotKeys builds
 * ActionByKey from the designer's ActionByItem and Actions lookups, so it must run before
 * ContainsKey or HandleKeyDown, which read that dictionary. HandleKeyDown splits mapped keys into
 * two groups: keys listed in globalKeys fire only when the caller passes isGlobal true, and all
 * other keys fire only when it passes false, so each key belongs to exactly one context. A key
 * also runs only while its action is Enabled, and a false result tells the caller the key was not
 * consumed.
 */
using System;
using System.Collections.Generic;
using GarteTo.Reporting.Windows.Forms;
using System.Windows.Forms;
using GarteTo.Reporting.DOM;
using Action = GarteTo.Reporting.Windows.Forms.Action;

namespace GarteTo.Reporting.Designer.HotKeys
{
    /// <summary>
    /// Manages hot keys in report designer
    /// </summary>
    internal class HotKeyManager
    {
        /// <summary>
        /// Keyed by the whole key value, modifier flags included, so Ctrl+B and Ctrl+Shift+B are
        /// separate entries. Stays null until InitializeHotKeys runs.
        /// </summary>
        public Dictionary<Keys, Action> ActionByKey;
        private bool ignoreKeys = false;

        /// <summary>
        /// Indicates whether hot keys handling is ignored
        /// </summary>
        public bool IgnoreKeys
        {
            get { return ignoreKeys; }
            set { ignoreKeys = value; }
        }
        private ReportDesigner designer;

        /// <summary>
        /// Indicates whether manager contains specified key or not
        /// </summary>
        /// <param name="key">key to search for</param>
        /// <returns>true if manager contains specified key, false - otherwise</returns>
        public bool ContainsKey(Keys key)
        {
            return ActionByKey.ContainsKey(key);
        }

        /// <summary>
        /// Handles specified key
        /// </summary>
        /// <param name="key">key to handle</param>
        /// <param name="isGlobal">indicates whether handling is global or in report designer control</param>
        /// <returns>true if handled, false otherwise</returns>
        public bool HandleKeyDown(Keys key, bool isGlobal)
        {
            // The global test needs equality, not just membership. For example, F12 is in
            // globalKeys, so a call with isGlobal false returns false for it even though it is
            // mapped. Ctrl+C is not in globalKeys, so it runs only with isGlobal false.
            if (ActionByKey.ContainsKey(key) && (IsGlobalKey(key) == isGlobal) && ActionByKey[key].Enabled)
            {
                ActionByKey[key].ExecuteAction();
                return true;
            }
            return false;
        }

        /// <summary>
        /// These keys run their actions from HandleKeyDown only in the global context. Entries must
        /// equal dictionary keys exactly, modifiers included, to have any effect.
        /// </summary>
        private Keys[] globalKeys = new Keys[] {
            Keys.OemQuotes | Keys.Control, 
            Keys.OemQuotes | Keys.Shift | Keys.Control, 
            Keys.R | Keys.Shift | Keys.Control | Keys.Alt,
            Keys.B | Keys.Shift | Keys.Control | Keys.Alt,
            Keys.L | Keys.Shift | Keys.Control | Keys.Alt,
            Keys.C | Keys.Shift | Keys.Control | Keys.Alt,
            Keys.S | Keys.Shift | Keys.Control,
            Keys.F12,
            Keys.T | Keys.Control | Keys.Alt,
            Keys.P | Keys.Control | Keys.Alt,
            Keys.N | Keys.Shift | Keys.Control,
            Keys.F5 | Keys.Alt
        };

        /// <summary>
        /// Constructs new instance of HotKeyManager
        /// </summary>
        /// <param name="designer">report designer control which is source of actions</param>
        public HotKeyManager(ReportDesigner designer)
        {
            this.designer = designer;
        }

        /// <summary>
        /// Does a linear scan with exact equality over the combined value. So Ctrl+Alt+F12 is not
        /// treated as global just because F12 is.
        /// </summary>
        private bool IsGlobalKey(Keys key)
        {
            foreach (Keys k in globalKeys)
                if (k == key) return true;
            return false;
        }

        /// <summary>
        /// Initializes key/action pairs
        /// </summary>
        public void InitializeHotKeys()
        {
            // The dictionary is recreated here, so calling this method again replaces earlier
            // entries instead of adding duplicates. Dictionary.Add throws on a repeated key, so
            // each key combination may appear only once below. The same action may sit under
            // several keys, for example Ctrl+C and Ctrl+Insert both copy.
            ActionByKey = new Dictionary<Keys, Action>();
            // Items in the format group, such as dialogs, fonts, alignment and sizing, come from
            // ActionByItem. Clipboard, view and document commands come from designer.Actions.
            // Every name used must already exist in the matching lookup when this runs.
            ActionByKey.Add(Keys.F | Keys.Shift | Keys.Control, designer.ActionByItem["FontDialog"]);
            ActionByKey.Add(Keys.B | Keys.Shift | Keys.Control, designer.ActionByItem["BorderDialog"]);
            ActionByKey.Add(Keys.M | Keys.Shift | Keys.Control, designer.ActionByItem["MarginsDialog"]);
            ActionByKey.Add(Keys.L | Keys.Shift | Keys.Control, designer.ActionByItem["FillDialog"]);
            ActionByKey.Add(Keys.T | Keys.Shift | Keys.Control, designer.ActionByItem["TextFormatDialog"]);
            ActionByKey.Add(Keys.OemPeriod | Keys.Shift | Keys.Control, designer.ActionByItem["tablesize++"]);
            ActionByKey.Add(Keys.Oemcomma | Keys.Shift | Keys.Control, designer.ActionByItem["tablesize--"]);
            ActionByKey.Add(Keys.OemCloseBrackets | Keys.Shift | Keys.Control, designer.ActionByItem["Clockwise"]);
            ActionByKey.Add(Keys.OemOpenBrackets | Keys.Shift | Keys.Control, designer.ActionByItem["CounterClockwise"]);
            ActionByKey.Add(Keys.A | Keys.Control, designer.ActionByItem["SelectAll"]);
            ActionByKey.Add(Keys.C | Keys.Control, designer.Actions["CopyObjects"]);
            ActionByKey.Add(Keys.X | Keys.Control, designer.Actions["CutObjects"]);
            // Shift+Delete cuts. Plain Delete, the last entry, deletes. The Shift flag makes them
            // different dictionary keys.
            ActionByKey.Add(Keys.Delete | Keys.Shift, designer.Actions["CutObjects"]);
            ActionByKey.Add(Keys.F5 | Keys.Alt, designer.Actions["Preview"]);
            ActionByKey.Add(Keys.Insert | Keys.Control, designer.Actions["CopyObjects"]);
            ActionByKey.Add(Keys.OemOpenBrackets | Keys.Control, designer.ActionByItem["size++"]);
            ActionByKey.Add(Keys.OemCloseBrackets | Keys.Control, designer.ActionByItem["size--"]);
            ActionByKey.Add(Keys.V | Keys.Control, designer.Actions["PasteObjects"]);
            ActionByKey.Add(Keys.B | Keys.Control, designer.ActionByItem["BoldFontStyleChange"]);
            ActionByKey.Add(Keys.I | Keys.Control, designer.ActionByItem["ItalicFontStyleChange"]);
            ActionByKey.Add(Keys.U | Keys.Control, designer.ActionByItem["UnderlineFontStyleChange"]);
            ActionByKey.Add(Keys.L | Keys.Control, designer.ActionByItem["TextAlignleft"]);
            ActionByKey.Add(Keys.R | Keys.Control, designer.ActionByItem["TextAlignright"]);
            ActionByKey.Add(Keys.E | Keys.Control, designer.ActionByItem["TextAligncenter"]);
            ActionByKey.Add(Keys.F | Keys.Control | Keys.Alt, designer.Actions["BringToFront"]);
            ActionByKey.Add(Keys.B | Keys.Control | Keys.Alt, designer.Actions["SendToBack"]);
            ActionByKey.Add(Keys.Insert | Keys.Shift, designer.Actions["PasteObjects"]);
            ActionByKey.Add(Keys.OemQuotes | Keys.Control, designer.Actions["ShowGrid"]);
            ActionByKey.Add(Keys.OemQuotes | Keys.Shift | Keys.Control, designer.Actions["SnapToGrid"]);
            ActionByKey.Add(Keys.R | Keys.Shift | Keys.Control | Keys.Alt, designer.Actions["ShowRulers"]);
            ActionByKey.Add(Keys.B | Keys.Shift | Keys.Control | Keys.Alt, designer.Actions["ShowObjectBounds"]);
            ActionByKey.Add(Keys.L | Keys.Shift | Keys.Control | Keys.Alt, designer.Actions["LayoutBands"]);
            ActionByKey.Add(Keys.N | Keys.Shift | Keys.Control, designer.Actions["AddPage"]);
            ActionByKey.Add(Keys.C | Keys.Shift | Keys.Control | Keys.Alt, designer.Actions["CheckScript"]);
            ActionByKey.Add(Keys.S | Keys.Shift | Keys.Control, designer.Actions["SaveAs"]);
            ActionByKey.Add(Keys.F12, designer.Actions["SaveAs"]);
            ActionByKey.Add(Keys.P | Keys.Control | Keys.Alt, designer.Actions["PageProperties"]);
            ActionByKey.Add(Keys.T | Keys.Control | Keys.Alt, designer.Actions["DocumentProperties"]);
            // Ctrl+PageUp maps to NextDocumentPage and Ctrl+PageDown to PredDocumentPage.
            ActionByKey.Add(Keys.PageUp | Keys.Control, designer.ActionByItem["NextDocumentPage"]);
            ActionByKey.Add(Keys.PageDown | Keys.Control, designer.ActionByItem["PredDocumentPage"]);
            ActionByKey.Add(Keys.V | Keys.Control | Keys.Alt, designer.ActionByItem["InsertIntoNewPage"]);
            // Ctrl+Enter, Enter and F2 all open the same edit action. None of them is in
            // globalKeys, so they fire only when HandleKeyDown is called with isGlobal false.
            ActionByKey.Add(Keys.Enter | Keys.Control, designer.ActionByItem["ReportControlEdit"]);
            ActionByKey.Add(Keys.Enter, designer.ActionByItem["ReportControlEdit"]);
            ActionByKey.Add(Keys.F2, designer.ActionByItem["ReportControlEdit"]);
            ActionByKey.Add(Keys.A | Keys.Shift | Keys.Control, designer.ActionByItem["SelectBrothersSelectParent"]);
            ActionByKey.Add(Keys.Delete, designer.Actions["DeleteObjects"]);
        }
    }
}
