/*
 * Gives indexer access to report parameters by name, passing every read and write to the two
 * functions given to its internal constructor, with no storage of its own.
 */
using System;

namespace GarteTo.WinRT.Viewer.Model
{
    public class ReportParametersCollection
    {
        private Func<string, object> _getValue;
        private Action<string, object> _setValue;

        internal ReportParametersCollection(Func<string, object> getValue, Action<string, Object> setValue)
        {
            _getValue = getValue;
            _setValue = setValue;
        }

        public Object this[string name]
        {
            get
            {
                return _getValue(name);
            }
            set
            {
                _setValue(name, value);
            }
        }
    }
}
