using System.Collections.Generic;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	/// <summary>
	/// A library of sets of pivot table styles: style sheets whose styles are named after the
	/// regions of a pivot table (<see cref="PivotTableStyleRegion"/>). The current library is empty
	/// and read-only until a program registers one, such as a folder of style sheet files.
	/// </summary>
	public class PivotTableStylesLibrary
	{
		private static PivotTableStylesLibrary current = new PivotTableStylesLibrary();

		private List<StyleSheet> items;

		/// <summary>
		/// Gets the library the appearance editors offer.
		/// </summary>
		public static PivotTableStylesLibrary Current
		{
			get { return current; }
		}

		/// <summary>
		/// Makes a library the current one.
		/// </summary>
		public static void RegisterLibrary(PivotTableStylesLibrary library)
		{
			current = library == null ? new PivotTableStylesLibrary() : library;
		}

		/// <summary>
		/// Gets the sets of styles, loading them on first use.
		/// </summary>
		public IList<StyleSheet> Items
		{
			get
			{
				if (items == null)
					Init();
				return items;
			}
		}

		public bool IsEmpty
		{
			get { return Items.Count == 0; }
		}

		/// <summary>
		/// Gets whether sets of styles can be added.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Loads the sets of styles anew.
		/// </summary>
		public void Init()
		{
			items = new List<StyleSheet>();
			Load(items);
		}

		/// <summary>
		/// Fills the list with the library's sets of styles; the base library has none.
		/// </summary>
		protected virtual void Load(List<StyleSheet> list)
		{
		}

		/// <summary>
		/// Adds a set of styles, titled, to the library.
		/// </summary>
		public void AddStyleSet(StyleSheet styleSheet)
		{
			Save(styleSheet);
			Items.Add(styleSheet);
		}

		/// <summary>
		/// Stores a set of styles; a read-only library cannot.
		/// </summary>
		protected virtual void Save(StyleSheet styleSheet)
		{
			throw new System.NotSupportedException();
		}
	}
}
