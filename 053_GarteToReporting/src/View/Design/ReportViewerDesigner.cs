/*
 * Supplies the design-time smart-tag panel for ReportViewer. ActionLists builds two action lists
 * on first request and reuses them afterwards: one for the report source and one for the three
 * bar-visibility toggles. Each list exposes properties that the panel binds to by item name. Reads
 * go straight to the viewer. Writes go through the viewer's TypeDescriptor property descriptor, so
 * the design environment sees a normal property change.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace GarteTo.Reporting.View.Design
{
    class ReportViewerDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        /// <summary>
        /// The cast uses as, so this is null if the designed component is not a ReportViewer; the
        /// action lists dereference it without checking.
        /// </summary>
        public ReportViewer Component
        {
            get
            {
                return base.Component as ReportViewer;
            }
        }

        /// <summary>
        /// Stays null until ActionLists is first read, then holds the same collection for the
        /// designer's lifetime.
        /// </summary>
        DesignerActionListCollection actionLists = null;
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    // The source list is added before the toggles list, and the panel lists them
                    // in that order.
                    actionLists.Add(new ReportViewerDesignerActionList(this));
                    actionLists.Add(new ReportViewerShowDesignerActionList(this));
                }
                return actionLists;
            }
        }

        private class ReportViewerDesignerActionList : DesignerActionList
        {
            ReportViewerDesigner owner;
            /// <summary>
            /// Passing owner.Component to the base ties the list to the viewer, so the designer
            /// must already be initialized with its component.
            /// </summary>
            public ReportViewerDesignerActionList(ReportViewerDesigner owner)
                : base(owner.Component)
            {
                this.owner = owner;
            }

            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection items = new DesignerActionItemCollection();
                // The name "Source" must match the Source property of this class exactly, because
                // the panel binds the item to that property by name.
                DesignerActionPropertyItem sourceProperty = new DesignerActionPropertyItem("Source", "Report source");
                sourceProperty.RelatedComponent = owner.Component;
                items.Add(sourceProperty);
                return items;
            }

            public GarteTo.Reporting.Components.IReportSource Source
            {
                get
                {
                    return owner.Component.Source;
                }
                set
                {
                    // The descriptor lookup returns null if ReportViewer has no public Source
                    // property, and SetValue would then throw.
                    PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(ReportViewer))["Source"];
                    prop.SetValue(owner.Component, value);
                }
            }
        }

        private class ReportViewerShowDesignerActionList : DesignerActionList
        {
            ReportViewerDesigner owner;
            public ReportViewerShowDesignerActionList(ReportViewerDesigner owner)
                : base(owner.Component)
            {
                this.owner = owner;
            }

            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection items = new DesignerActionItemCollection();
                items.Add(new DesignerActionPropertyItem("ShowToolBar", "Show tool bar"));
                items.Add(new DesignerActionPropertyItem("ShowStatusBar", "Show status bar"));
                items.Add(new DesignerActionPropertyItem("ShowStatusBarGrip", "Show status bar grip"));
                // All three items need the viewer as RelatedComponent, so they are set in one pass
                // after creation.
                foreach (DesignerActionPropertyItem item in items)
                {
                    item.RelatedComponent = owner.Component;
                }
                return items;
            }

            public bool ShowToolBar
            {
                get
                {
                    return owner.Component.ShowToolBar;
                }
                set
                {
                    // Same descriptor route as Source, keyed by the exact property name on
                    // ReportViewer.
                    PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(ReportViewer))["ShowToolBar"];
                    prop.SetValue(owner.Component, value);
                }
            }

            public bool ShowStatusBar
            {
                get
                {
                    return owner.Component.ShowStatusBar;
                }
                set
                {
                    PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(ReportViewer))["ShowStatusBar"];
                    prop.SetValue(owner.Component, value);
                }
            }

            public bool ShowStatusBarGrip
            {
                get
                {
                    return owner.Component.ShowStatusBarGrip;
                }
                set
                {
                    PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(ReportViewer))["ShowStatusBarGrip"];
                    prop.SetValue(owner.Component, value);
                }
            }
        }
    }
}
