/*
 * Builds the ribbon context tab for rectangle elements by filling the inherited appearance group
 * with a fill-and-stroke subgroup and copying a binding combo subgroup's items into the inherited
 * bindings group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.SubGroups;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.Tabs
{
	[ElementType(typeof(Rectangle))]
	class RectangleTab : BaseTab
	{
		private FillAndStrokeSubGroup _fillStrokeGroup;
		private BindingComboBoxSubGroup _bindingComboGroup;
		
		public RectangleTab(Type elementType, ContextTabManager contextManager) : base(elementType, contextManager)
		{
			_fillStrokeGroup = new FillAndStrokeSubGroup(ContextManager);
			contextManager.BuildUpGroup(this.AppearenceGroup, new Object[] { _fillStrokeGroup }, this);

			_bindingComboGroup = new BindingComboBoxSubGroup(ContextManager);
			// Only the subgroup's items are added, not the subgroup itself; ToArray copies them as
			// they stand at construction.
			BindingsGroup.Items.AddRange(_bindingComboGroup.Items.ToArray());
		}
	}
}
