/*
 * Keeps a stack of typed, named levels and renders it as one path string. Callers pair each
 * EnterLevel with a LeaveLevel. For example, entering ("Band","Detail") and then ("Row","r",2)
 * gives "Band:Detail|Row:r[2]".
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GarteTo.Reporting.Rendering
{
    internal class HierarchyPathBuilder
    {
        private const string Splitter = "|";

        private List<string> _levels = new List<string>();

        public void EnterLevel(string type, string name)
        {
            _levels.Add(String.Format("{0}:{1}", type, name));
        }

        public void EnterLevel(string type, string name, int index)
        {
            _levels.Add(String.Format("{0}:{1}[{2}]", type, name, index));
        }

        public void LeaveLevel()
        {
            // Leaving when no level is open throws InvalidOperationException, so unbalanced calls
            // are not ignored.
            if (_levels.Count < 1)
            {
                throw new InvalidOperationException();
            }
            _levels.RemoveAt(_levels.Count - 1);
        }

        public string CurrentPath
        {
            get
            {
                return BuildPath();
            }
        }

        /// <summary>
        /// Places the splitter only between entries, so the path has no leading or trailing
        /// separator. An empty stack yields an empty string.
        /// </summary>
        private string BuildPath()
        {
            StringBuilder sb = new StringBuilder();
            if (_levels.Count > 0)
            {
                sb.Append(_levels[0]);
            }

            for (int i = 1; i < _levels.Count; i++)
            {
                sb.AppendFormat("{0}{1}", Splitter, _levels[i]);
            }

            return sb.ToString();
        }
        
    }
}
