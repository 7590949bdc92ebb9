namespace GarteTo.Olap
{
    /// <summary>
    /// Направление.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Справа -> налево.
        /// </summary>
        RightToLeft,

        /// <summary>
        /// Слева -> направо.
        /// </summary>
        LeftToRight,

        /// <summary>
        /// Сверху -> вниз.
        /// </summary>
        TopDown,

        /// <summary>
        /// Снизу -> вверх.
        /// </summary>
        BottomUp
    }
}
