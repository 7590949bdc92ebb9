using System;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    /// <summary>
    /// Carries the text of a script as the script browser's editor holds it.
    /// </summary>
    internal class ScriptEventArgs : EventArgs
    {
        private string _script;

        public ScriptEventArgs(string script)
        {
            _script = script;
        }

        public string Script
        {
            get { return _script; }
        }
    }
}
