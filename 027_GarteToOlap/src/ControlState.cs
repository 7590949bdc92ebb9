namespace GarteTo.Olap
{
    /// <summary>
    /// Состояния ячеек
    /// </summary>
    public enum ControlState
    {
        /// <summary>
        /// Обычный режим.
        /// </summary>
        Normal,

        /// <summary>
        /// Подсвеченный.
        /// </summary>
        Hot,

        /// <summary>
        /// Нажатый.
        /// </summary>
        Pressed
    }
}
