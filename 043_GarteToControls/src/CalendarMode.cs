namespace GarteTo.Controls
{
    /// <summary>
    /// Specifies the Calendar viewing mode.
    /// </summary>
    public enum CalendarMode
    {
        /// <summary>
        /// Year viewing mode.
        /// </summary>
        Year,
        /// <summary>
        /// Month viewing mode.
        /// </summary>
        Month,
        /// <summary>
        /// Day viewing mode.
        /// </summary>
        Day
    }
}
