using System;
using System.Collections.Generic;
using System.Drawing;
using ComponentFactory.Krypton.Ribbon;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Designer.RibbonUI.Localization;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    /// <summary>
    /// Shows the context tab of the selected report controls' type: while the selection holds
    /// controls of one type only, the ribbon shows a tab with the groups that apply to the type
    /// (styles, text format, data, columns, picture, sub-report and content settings, render),
    /// each showing the selection's values. A type's tab is built the first time it is needed.
    /// </summary>
    internal class ContextTabManager : IDesignerTool, IDisposable
    {
        /// <summary>
        /// The groups a context tab may hold, in their order on the tab.
        /// </summary>
        private static readonly Type[] _groupTypes = new Type[]
        {
            typeof(GroupStyles), typeof(GroupTextFormat), typeof(GroupDataSettings), typeof(GroupColumns),
            typeof(GroupPictureSettings), typeof(GroupSubReportSettings), typeof(GroupContetSettings), typeof(GroupRender)
        };

        private class ContextTab
        {
            public KryptonRibbonTab Tab;
            public KryptonRibbonContext Context;
            public List<GroupBase> Groups = new List<GroupBase>();
        }

        private ReportDesigner _designer;
        private KryptonRibbon _ribbon;
        private ObjectLocalizer _localizer;
        private Dictionary<Type, ContextTab> _tabs = new Dictionary<Type, ContextTab>();
        private ContextTab _current;

        public ContextTabManager(ReportDesigner designer, KryptonRibbon ribbon, ObjectLocalizer localizer)
        {
            _designer = designer;
            _ribbon = ribbon;
            _localizer = localizer;
            _designer.Tools.Add(this);
        }

        /// <summary>
        /// A new selection, or a change of the document, shows the tab of the selection's type
        /// with its values.
        /// </summary>
        public void UpdateTool(DesignerToolArgs args)
        {
            if (args.Init || args.SelectionChange || args.DocumentChanged)
                ShowContextTab();
        }

        public void SetStatusText(string text)
        {
        }

        /// <summary>
        /// Gets the type of the selected controls, or null when nothing or controls of several
        /// types are selected.
        /// </summary>
        private Type GetSelectionType()
        {
            if (_designer.Document == null)
                return null;
            Type type = null;
            foreach (ReportControl control in _designer.Selection.Selection)
            {
                if (type == null)
                    type = control.GetType();
                else if (type != control.GetType())
                    return null;
            }
            return type;
        }

        private void ShowContextTab()
        {
            Type type = GetSelectionType();
            ContextTab tab = type != null ? GetTab(type) : null;
            if (tab != _current)
            {
                _current = tab;
                _ribbon.SelectedContext = tab != null ? tab.Context.ContextName : string.Empty;
            }
            if (tab != null)
            {
                foreach (GroupBase group in tab.Groups)
                    group.Update();
            }
        }

        /// <summary>
        /// Gets the tab of a type, building it the first time; null when no group applies.
        /// </summary>
        private ContextTab GetTab(Type type)
        {
            ContextTab tab;
            if (_tabs.TryGetValue(type, out tab))
                return tab;
            tab = new ContextTab();
            KryptonRibbonTab ribbonTab = new KryptonRibbonTab();
            foreach (Type groupType in _groupTypes)
            {
                GroupBase group = (GroupBase)Activator.CreateInstance(groupType, new object[] { _designer, type });
                KryptonRibbonGroup ribbonGroup = group.CreateGroup(_localizer);
                if (ribbonGroup == null)
                    continue;
                tab.Groups.Add(group);
                ribbonTab.Groups.Add(ribbonGroup);
            }
            if (tab.Groups.Count == 0)
            {
                ribbonTab.Dispose();
                _tabs[type] = null;
                return null;
            }
            string typeName = Language.CurrentLanguage.GetString("Reporting.Controls", type.Name, type.Name);
            tab.Context = new KryptonRibbonContext();
            tab.Context.ContextName = type.FullName;
            tab.Context.ContextTitle = typeName;
            tab.Context.ContextColor = Color.Gold;
            ribbonTab.ContextName = type.FullName;
            ribbonTab.Text = typeName;
            tab.Tab = ribbonTab;
            _ribbon.RibbonContexts.Add(tab.Context);
            _ribbon.RibbonTabs.Add(ribbonTab);
            _localizer.Localize();
            _tabs[type] = tab;
            return tab;
        }

        /// <summary>
        /// Disposes the groups of every context tab built.
        /// </summary>
        public void Dispose()
        {
            _designer.Tools.Remove(this);
            foreach (ContextTab tab in _tabs.Values)
            {
                if (tab == null)
                    continue;
                foreach (GroupBase group in tab.Groups)
                    group.Dispose();
            }
            _tabs.Clear();
        }
    }
}
