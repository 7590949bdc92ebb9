/*
 * Builds the ribbon context tab for Ellipse elements, with an appearance group holding a
 * fill-and-stroke subgroup and a bindings group holding a binding combo box subgroup.
 */
using System;
using GarteTo.Instrumentation;
using GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.SubGroups;
using GarteTo.Instrumentation.Model;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.Tabs
{
	[ElementType(typeof(Ellipse))]
	internal class EllipseTab : BaseTab
	{
		FillAndStrokeSubGroup _fillStrokeGroup;
		BindingComboBoxSubGroup _bindingComboGroup;

		public EllipseTab(Type elementType, ContextTabManager contextManager)
			: base(elementType, contextManager)
		{
			// Appearence group
			_fillStrokeGroup = new FillAndStrokeSubGroup(ContextManager);
			// The appearance group is built by the context manager, with this tab passed along.
			contextManager.BuildUpGroup(AppearenceGroup, new object[] { _fillStrokeGroup}, this);

			// Bindings group
			_bindingComboGroup = new BindingComboBoxSubGroup(ContextManager);
			// Unlike the appearance group, the bindings group takes the subgroup's current items
			// directly, skipping BuildUpGroup.
			BindingsGroup.Items.AddRange(_bindingComboGroup.Items.ToArray());
		}
	}
}
