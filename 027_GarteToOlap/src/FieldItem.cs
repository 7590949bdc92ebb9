/*
 * Forms a tree of field values, where each node holds a raw value, a display value, its parent and
 * children, a collapse flag and an index. The nested TotalValue, ErrorValue and NullValue classes
 * serve as special values for totals, errors and nulls. Leaf-slot and visible-slot counts are
 * cached per node, with -1 meaning not computed. Changing Collapsed or adding a child clears the
 * caches on that node and on each ancestor reached through Parent, so correct counts depend on
 * Parent being set.
 */
using System;
using GarteTo.Framework;
using GarteTo.Framework.Serialization;
using GarteTo.Olap.Licensing;
using GarteTo.Framework.Localization;

namespace GarteTo.Olap
{
	public class FieldItem
	{
		public class TotalValue 
		{
			private Field field;
			public TotalValue(Field field) 
			{
				this.field = field;
			}
			[ExcludeDocumentation()]
			public override string ToString() 
			{
				string str;
				if (field != null && field.TotalLabel.Length > 0) 
				{
					str = field.TotalLabel;
				}
				else 
				{
					str = Language.CurrentLanguage.GetString("Olap.Common", "Total", "Total");
				}
				// An unregistered license adds a trial suffix to the total caption built here.
				if (!OLAPLicenseProvider.Registered) 
				{
					str += "(TRIAL)";
				}
				return str;
			}
		}

		public class ErrorValue 
		{
			string message;
			public ErrorValue(string message) 
			{
				this.message = message;
			}
			[ExcludeDocumentation()]
			public override string ToString() 
			{
				return message;
			}
		}

		public class NullValue 
		{
			private NullValue() { }
			/// <summary>
			/// A single shared instance; FieldsComparer recognises nulls by comparing references to
			/// it.
			/// </summary>
			static NullValue value = new NullValue();
			public static NullValue Value 
			{
				get 
				{
					return value;
				}
			}
            [ExcludeDocumentation()]
            public override string ToString()
			{
				return "null";
			}
		}

		private object value;
		private object displayValue;
		private FieldItem parent;
		private FieldItemCollection childItems;
		private int index;
		private bool collapsed;
		private int sheetCount = -1;
		private int visibleSheetCount = -1;

		public FieldItem(object value, object displayValue, FieldItem parent) 
		{
			this.value = value;
			this.displayValue = displayValue;
			this.index = -1;
			this.parent = parent;
			// Only this constructor, and those that chain to it, create ChildItems and hook its
			// Changed event. The constructors that take an index leave ChildItems null, which the
			// counting and collapsing methods check for.
			this.childItems = new FieldItemCollection();
			this.childItems.Changed += new EventHandler(this.childItems_Changed);
		}

		public FieldItem(object value, FieldItem parent) : this(value, value, parent) 
		{
		}

		public FieldItem(object value, object displayValue, int index, FieldItem parent) 
		{
			this.value = value;
			this.displayValue = displayValue;
			this.index = index;
			this.parent = parent;
		}

		public FieldItem(object value, int index, FieldItem parent) : this(value, value, index, parent) 
		{
		}

		public FieldItem(object value, int index) : this(value, index, null) 
		{
		}

		public FieldItem(object value) : this(value, null) 
		{
		}

		public object Value 
		{
			get 
			{
				return value;
			}
		}

		public object DisplayValue 
		{
			get 
			{
				return displayValue;
			}
		}

		public FieldItem Parent 
		{
			get
			{
				return parent;
			}
			set 
			{
				parent = value;
			}
		}

		public FieldItemCollection ChildItems 
		{
			get 
			{
				return childItems;
			}
		}

		public int Index
		{
			get 
			{
				return index;
			}
			set 
			{
				index = value;
			}
		}

		public bool Collapsed
		{
			get 
			{
				return collapsed;
			}
			set 
			{
				if (collapsed != value)
				{
					collapsed = value;
					ResetSheetCount();
				}
			}
		}

		public bool IsTotal 
		{
			get 
			{
				// This is an exact type test, so only TotalValue itself marks a total.
				return this.Value != null && this.Value.GetType() == typeof(TotalValue);
			}
		}

		private void childItems_Changed(object sender, EventArgs e) 
		{
			ResetSheetCount();
		}

		private void ResetSheetCount() 
		{
			FieldItem item = this;
			while (item != null) 
			{
				item.sheetCount = -1;
				item.visibleSheetCount = -1;
				item = item.Parent;
			}
		}

		/// <summary>
		/// Counts leaf slots under an item: a leaf or collapsed item takes one slot, and any other
		/// item sums its children. An item with two children, one of them holding three leaves,
		/// gives 1 + 3 = 4. The one-slot result is not cached.
		/// </summary>
		private int GetSheetCount(FieldItem fieldItem) 
		{
			if (fieldItem.sheetCount >= 0) 
			{
				return fieldItem.sheetCount;
			}
			if (fieldItem.ChildItems == null || fieldItem.ChildItems.Count == 0 || fieldItem.Collapsed) 
			{
				return 1;
			}
			int sheetCount = 0;
			foreach(FieldItem item in fieldItem.ChildItems) 
			{
				sheetCount += GetSheetCount(item);
			}
			fieldItem.sheetCount = sheetCount;
			return sheetCount;
		}

		public int GetSheetCount()
		{
			return GetSheetCount(this); 
		}

		public int GetVisibleSheetCount(FieldsCollection fields) 
		{
			return GetVisibleSheetCount(fields, 0, this);
		}

		public int GetVisibleSheetCount(FieldsCollection fields, int fieldIndex) 
		{
			return GetVisibleSheetCount(fields, fieldIndex, this);
		}

		/// <summary>
		/// Works like GetSheetCount, but each tree level maps to a field by fieldIndex, and an item
		/// counts as one slot once the fields run out. Total children are skipped when the level's
		/// field hides totals, unless their Parent is collapsed. The cache ignores the fields and
		/// fieldIndex arguments, so a later call with other arguments returns the earlier result
		/// until the cache is reset.
		/// </summary>
		private int GetVisibleSheetCount(FieldsCollection fields, int fieldIndex, FieldItem fieldItem) 
		{
			if (fieldItem.visibleSheetCount >= 0) 
			{
				return fieldItem.visibleSheetCount;
			}
			if (fieldItem.ChildItems == null || fieldItem.ChildItems.Count == 0 || fieldItem.Collapsed || fields.Count <= fieldIndex) 
			{
				return 1;
			}
			int sheetCount = 0;
			foreach(FieldItem item in fieldItem.ChildItems) 
			{
				if (fields[fieldIndex].ShowTotal || !item.IsTotal || (item.Parent.Collapsed && item.IsTotal)) 
				{
					sheetCount += GetVisibleSheetCount(fields, fieldIndex + 1, item);
				}
			}
			fieldItem.visibleSheetCount = sheetCount;
			return sheetCount;
		}

		private int GetTreeDepth(FieldItem fieldItem) 
		{
			int d = 1;
			if (fieldItem.ChildItems != null && !fieldItem.Collapsed) 
			{
				for(int i = 0; i < fieldItem.ChildItems.Count; ++i) 
				{
					FieldItem childItem = fieldItem.ChildItems[i];
					int d1 = GetTreeDepth(childItem) + 1;
					if (d1 > d) 
					{
						d = d1;
					}
				}
			}
			return d;
		}

		public int GetTreeDepth()
		{
			// The private count includes the node itself. Subtracting one gives depth 0 for a node
			// with no expanded children and depth 2 for a root whose child has a child.
			return (GetTreeDepth(this) - 1);
		}

		private void SetCollapsed(bool isCollapse, int currentLevel, int level, bool isSubLevel) 
		{
			// Level 0 is the item SetCollapsed was called on. With isSubLevel, each item at or
			// below the given level changes; otherwise only that level changes. Setting through
			// Collapsed resets the caches, and the walk continues through collapsed items.
			if (currentLevel == level || (currentLevel >= level && isSubLevel != false)) 
			{
				Collapsed = isCollapse;
			}
			if (ChildItems != null) 
			{
				foreach (FieldItem item in ChildItems) 
				{
					item.SetCollapsed(isCollapse, currentLevel + 1, level, isSubLevel);
				}
			}
		}

		[ExcludeDocumentation()]
		public void SetCollapsed(bool isCollapse, int level, bool isSubLevel) 
		{
			SetCollapsed(isCollapse, 0, level, isSubLevel);
		}
	}
}
