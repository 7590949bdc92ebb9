using System.Collections;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// The actions of a viewer or designer, found by name.
	/// </summary>
	public class ActionCollection : IEnumerable
	{
		private Hashtable actions = new Hashtable();
		private ArrayList list = new ArrayList();

		/// <summary>
		/// Adds the action under its name; an action of the same name is replaced.
		/// </summary>
		public void Add(Action action)
		{
			Action old = (Action)actions[action.Name];
			if (old != null)
				list.Remove(old);
			actions[action.Name] = action;
			list.Add(action);
		}

		/// <summary>
		/// Gets the action of the name, or null.
		/// </summary>
		public Action this[string name]
		{
			get { return (Action)actions[name]; }
		}

		/// <summary>
		/// Gets the number of actions.
		/// </summary>
		public int Count
		{
			get { return list.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
