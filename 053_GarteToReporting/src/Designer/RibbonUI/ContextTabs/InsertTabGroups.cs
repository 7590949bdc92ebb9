namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    /// <summary>
    /// Represents all ribbon tab groups.
    /// Each ribbon tab could contain different groups. Every group could contain own set of buttons.
    /// </summary>
    public enum InsertTabGroups
    {
        /// <summary>
        /// The group name is 'Page'
        /// </summary>
        Page = 0,

        /// <summary>
        /// The group name is 'Text'
        /// </summary>
        Text = 1,

        /// <summary>
        /// The group name is 'Illustration'
        /// </summary>
        Illustration = 2,

        /// <summary>
        /// The group name is 'Container'
        /// </summary>
        Container = 3,

        /// <summary>
        /// The group name is 'Custom'
        /// </summary>
        Custom = 4,

        /// <summary>
        /// The group name is 'Report'
        /// </summary>
        Report = 5
    }
}
