/*
 * Keeps an ordered list of ScriptInfo objects on top of CollectionBase; Add returns the same
 * object it stored, so a caller can keep using it after adding.
 */
#region using

using System.Collections;
using System.Collections.Generic;
using GarteTo.Framework;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Rendering;

#endregion

namespace GarteTo.Reporting.Rendering {
	public class ScriptInfoCollection : System.Collections.CollectionBase {

		// Methods
		public ScriptInfo Add(ScriptInfo value) {
			List.Add(value);
			return value;
		}

		public void Remove(ScriptInfo value) {
			List.Remove(value);
		}

		public void Insert(int index, ScriptInfo value) {
			List.Insert(index, value);
		}

		// Properties
		public ScriptInfo this[int index] {
			// The as cast yields null instead of throwing if an entry that is not a ScriptInfo was
			// added through the untyped IList interface.
			get { return (List[index] as ScriptInfo); }
		}

	}

}
