using System;
using System.Collections.Generic;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	/// <summary>
	/// The styles of the regions of a pivot table's appearance preview, resolved by name in its
	/// style sheet. Before the style of the selected region is changed it is copied under a name of
	/// the pivot table's own, unless the region already has such a style to itself, so that the
	/// report's other elements and regions keep theirs.
	/// </summary>
	internal class AppearanceControlStyleContainer : IStyleResolver
	{
		private Dictionary<PivotTableStyleRegion, StyleWrap> wraps = new Dictionary<PivotTableStyleRegion, StyleWrap>();
		private StyleSheet styleSheet;
		private string styleNamePrefix = string.Empty;
		private PivotTableStyleRegion selectedRegion;

		public AppearanceControlStyleContainer(StyleSheet styleSheet)
		{
			this.styleSheet = styleSheet;
			foreach (PivotTableStyleRegion region in Enum.GetValues(typeof(PivotTableStyleRegion)))
				wraps[region] = new StyleWrap(string.Empty, this);
		}

		/// <summary>
		/// Occurs when a style is added to the style sheet.
		/// </summary>
		public event EventHandler StyleSheetModified;

		public StyleWrap this[PivotTableStyleRegion region]
		{
			get { return wraps[region]; }
			set { wraps[region] = value; }
		}

		public StyleSheet StyleSheet
		{
			get { return styleSheet; }
			set { styleSheet = value == null ? new StyleSheet() : value; }
		}

		/// <summary>
		/// Gets or sets the start of the names of the styles copied for the pivot table.
		/// </summary>
		public string StyleNamePrefix
		{
			get { return styleNamePrefix; }
			set { styleNamePrefix = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the region whose style is being edited.
		/// </summary>
		public PivotTableStyleRegion SelectedRegion
		{
			get { return selectedRegion; }
			set { selectedRegion = value; }
		}

		/// <summary>
		/// Gets the style of the name; a name the sheet does not hold reads as a default style.
		/// </summary>
		public Style ResolveStyle(string name)
		{
			Style style = styleSheet.Styles[name];
			return style != null ? style : new Style();
		}

		/// <summary>
		/// Gives the selected region a style of its own to change and returns its name.
		/// </summary>
		public string BeforeStyleModifying(string name)
		{
			Style style = styleSheet.Styles[name];
			bool shared = false;
			foreach (KeyValuePair<PivotTableStyleRegion, StyleWrap> pair in wraps)
			{
				if (pair.Key != selectedRegion && pair.Value.Name == name)
					shared = true;
			}
			if (style != null && !shared && name.StartsWith(styleNamePrefix))
				return name;
			string newName = styleNamePrefix + selectedRegion.ToString();
			for (int i = 1; styleSheet.Styles[newName] != null; i++)
				newName = styleNamePrefix + selectedRegion.ToString() + i;
			Style copy = style != null ? (Style)style.Clone() : new Style();
			copy.Name = newName;
			styleSheet.Styles.Add(copy);
			if (StyleSheetModified != null)
				StyleSheetModified(this, EventArgs.Empty);
			return newName;
		}
	}
}
