using System;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    /// <summary>
    /// Names the group of the ribbon's Insert tab in which a report element type is offered.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RibbonInsertGroupAttribute : Attribute
    {
        private InsertTabGroups group;

        public RibbonInsertGroupAttribute(InsertTabGroups group)
        {
            this.group = group;
        }

        /// <summary>
        /// Gets the Insert tab group of the element.
        /// </summary>
        public InsertTabGroups Group
        {
            get { return group; }
        }
    }
}
