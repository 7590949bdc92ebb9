using System;
using System.Collections;
using System.Windows.Forms;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.SubGroups;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs
{
	/// <summary>
	/// Shows on the ribbon the context tab of the selected element's type, and hands the tabs'
	/// sub-groups the selected element and the designer's services.
	/// </summary>
	internal class ContextTabManager : IServiceProvider, IDisposable
	{
		private TabControl ribbon;
		private IServiceProvider serviceProvider;
		private Hashtable tabs = new Hashtable();
		private BaseTab currentTab;
		private Element element;

		/// <summary>
		/// Makes a tab for each element type that a tab of this assembly names with
		/// <see cref="ElementTypeAttribute"/>.
		/// </summary>
		public ContextTabManager(TabControl ribbon, IServiceProvider serviceProvider)
		{
			this.ribbon = ribbon;
			this.serviceProvider = serviceProvider;
			foreach (Type type in typeof(BaseTab).Assembly.GetTypes())
			{
				if (!type.IsSubclassOf(typeof(BaseTab)))
					continue;
				foreach (ElementTypeAttribute attribute in type.GetCustomAttributes(typeof(ElementTypeAttribute), false))
					tabs[attribute.ElementType] = Activator.CreateInstance(type, new object[] { attribute.ElementType, this });
			}
		}

		/// <summary>
		/// Gets the selected element.
		/// </summary>
		public Element Element
		{
			get { return element; }
		}

		/// <summary>
		/// Shows the tab of the element's type in place of the previous one; an element without a
		/// tab, or null, leaves only the Home tab.
		/// </summary>
		public void ShowTab(Element element)
		{
			this.element = element;
			BaseTab tab = element == null ? null : (BaseTab)tabs[element.GetType()];
			if (tab != currentTab)
			{
				if (currentTab != null)
					ribbon.TabPages.Remove(currentTab);
				currentTab = tab;
				if (tab != null)
					ribbon.TabPages.Add(tab);
			}
			if (tab != null)
			{
				ribbon.SelectedTab = tab;
				tab.UpdateValues();
			}
		}

		/// <summary>
		/// Shows the selected element's values again after it changed elsewhere.
		/// </summary>
		public void UpdateValues()
		{
			if (currentTab != null)
				currentTab.UpdateValues();
		}

		/// <summary>
		/// Puts the sub-groups' items into the group, each sub-group as a container of its own set
		/// off by a separator, and registers the sub-groups with the tab, which shows them the
		/// selected element.
		/// </summary>
		public void BuildUpGroup(ToolStrip group, object[] subGroups, BaseTab tab)
		{
			foreach (SubGroup subGroup in subGroups)
			{
				group.Items.Add(new ToolStripSeparator());
				group.Items.AddRange(subGroup.Items.ToArray());
				tab.SubGroups.Add(subGroup);
			}
		}

		public object GetService(Type serviceType)
		{
			return serviceProvider.GetService(serviceType);
		}

		/// <summary>
		/// Disposes the tabs, also those that are not on the ribbon, which the window does not
		/// dispose with its controls.
		/// </summary>
		public void Dispose()
		{
			foreach (BaseTab tab in tabs.Values)
				tab.Dispose();
		}
	}
}
